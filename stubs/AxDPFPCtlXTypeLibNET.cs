// Stand-in for the fingerprint reader's ActiveX controls (a device). It has no reader behind it: a
// reader event comes only from the Raise methods, which is how a test or a host plays a finger.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxDPFPCtlXTypeLibNET
{
	#region Event arguments and handlers
	public class _IDPFPEnrollmentControlEvents_OnDeleteEvent
	{
		public int lFingerMask;
		public object pStatus;

		public _IDPFPEnrollmentControlEvents_OnDeleteEvent(int lFingerMask, object pStatus)
		{
			this.lFingerMask = lFingerMask;
			this.pStatus = pStatus;
		}
	}

	public class _IDPFPEnrollmentControlEvents_OnEnrollEvent
	{
		public int lFingerMask;
		public object pTemplate;
		public object pStatus;

		public _IDPFPEnrollmentControlEvents_OnEnrollEvent(int lFingerMask, object pTemplate, object pStatus)
		{
			this.lFingerMask = lFingerMask;
			this.pTemplate = pTemplate;
			this.pStatus = pStatus;
		}
	}

	/// <summary>
	/// Arguments of the enrollment control's notifications: the reader and the finger.
	/// </summary>
	public class ReaderNotificationEvent
	{
		public string pSerialNumber;
		public int lEnrolledFinger;

		public ReaderNotificationEvent(string pSerialNumber, int lEnrolledFinger)
		{
			this.pSerialNumber = pSerialNumber;
			this.lEnrolledFinger = lEnrolledFinger;
		}
	}

	public class _IDPFPEnrollmentControlEvents_OnFingerTouchEvent : ReaderNotificationEvent
	{
		public _IDPFPEnrollmentControlEvents_OnFingerTouchEvent(string pSerialNumber, int lEnrolledFinger) : base(pSerialNumber, lEnrolledFinger) { }
	}

	public class _IDPFPEnrollmentControlEvents_OnFingerRemoveEvent : ReaderNotificationEvent
	{
		public _IDPFPEnrollmentControlEvents_OnFingerRemoveEvent(string pSerialNumber, int lEnrolledFinger) : base(pSerialNumber, lEnrolledFinger) { }
	}

	public class _IDPFPEnrollmentControlEvents_OnCompleteEvent : ReaderNotificationEvent
	{
		public _IDPFPEnrollmentControlEvents_OnCompleteEvent(string pSerialNumber, int lEnrolledFinger) : base(pSerialNumber, lEnrolledFinger) { }
	}

	public class _IDPFPEnrollmentControlEvents_OnReaderConnectEvent : ReaderNotificationEvent
	{
		public _IDPFPEnrollmentControlEvents_OnReaderConnectEvent(string pSerialNumber, int lEnrolledFinger) : base(pSerialNumber, lEnrolledFinger) { }
	}

	public class _IDPFPEnrollmentControlEvents_OnReaderDisconnectEvent : ReaderNotificationEvent
	{
		public _IDPFPEnrollmentControlEvents_OnReaderDisconnectEvent(string pSerialNumber, int lEnrolledFinger) : base(pSerialNumber, lEnrolledFinger) { }
	}

	public class _IDPFPEnrollmentControlEvents_OnStartEnrollEvent : ReaderNotificationEvent
	{
		public _IDPFPEnrollmentControlEvents_OnStartEnrollEvent(string pSerialNumber, int lEnrolledFinger) : base(pSerialNumber, lEnrolledFinger) { }
	}

	public class _IDPFPEnrollmentControlEvents_OnCancelEnrollEvent : ReaderNotificationEvent
	{
		public _IDPFPEnrollmentControlEvents_OnCancelEnrollEvent(string pSerialNumber, int lEnrolledFinger) : base(pSerialNumber, lEnrolledFinger) { }
	}

	public class _IDPFPEnrollmentControlEvents_OnSampleQualityEvent : ReaderNotificationEvent
	{
		public int lSampleQuality;

		public _IDPFPEnrollmentControlEvents_OnSampleQualityEvent(string pSerialNumber, int lEnrolledFinger, int lSampleQuality) : base(pSerialNumber, lEnrolledFinger)
		{
			this.lSampleQuality = lSampleQuality;
		}
	}

	public class _IDPFPVerificationControlEvents_OnCompleteEvent
	{
		public object pFeatureSet;
		public object pStatus;

		public _IDPFPVerificationControlEvents_OnCompleteEvent(object pFeatureSet, object pStatus)
		{
			this.pFeatureSet = pFeatureSet;
			this.pStatus = pStatus;
		}
	}

	public delegate void _IDPFPEnrollmentControlEvents_OnDeleteEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnDeleteEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnEnrollEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnEnrollEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnFingerTouchEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnFingerTouchEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnFingerRemoveEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnFingerRemoveEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnCompleteEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnCompleteEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnReaderConnectEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnReaderConnectEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnReaderDisconnectEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnReaderDisconnectEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnSampleQualityEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnSampleQualityEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnStartEnrollEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnStartEnrollEvent e);
	public delegate void _IDPFPEnrollmentControlEvents_OnCancelEnrollEventHandler(object sender, _IDPFPEnrollmentControlEvents_OnCancelEnrollEvent e);
	public delegate void _IDPFPVerificationControlEvents_OnCompleteEventHandler(object sender, _IDPFPVerificationControlEvents_OnCompleteEvent e);
	#endregion

	#region Controls
	/// <summary>
	/// What both reader controls share: the reader has state once the window handle exists.
	/// </summary>
	public class ReaderControl : Control, ISupportInitialize
	{
		private object _OcxState;

		/// <summary>
		/// Null until the window handle is created.
		/// </summary>
		public object OcxState
		{
			get { return _OcxState; }
		}

		protected override void OnHandleCreated(System.EventArgs e)
		{
			_OcxState = new object();
			base.OnHandleCreated(e);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>
	/// The reader's enrollment control.
	/// </summary>
	public class AxDPFPEnrollmentControl : ReaderControl
	{
		public string ReaderSerialNumber { get; set; }
		public int MaxEnrollFingerCount { get; set; }
		public int EnrolledFingersMask { get; set; }

		public event _IDPFPEnrollmentControlEvents_OnDeleteEventHandler OnDelete;
		public event _IDPFPEnrollmentControlEvents_OnEnrollEventHandler OnEnroll;
		public event _IDPFPEnrollmentControlEvents_OnFingerTouchEventHandler OnFingerTouch;
		public event _IDPFPEnrollmentControlEvents_OnFingerRemoveEventHandler OnFingerRemove;
		public event _IDPFPEnrollmentControlEvents_OnCompleteEventHandler OnComplete;
		public event _IDPFPEnrollmentControlEvents_OnReaderConnectEventHandler OnReaderConnect;
		public event _IDPFPEnrollmentControlEvents_OnReaderDisconnectEventHandler OnReaderDisconnect;
		public event _IDPFPEnrollmentControlEvents_OnSampleQualityEventHandler OnSampleQuality;
		public event _IDPFPEnrollmentControlEvents_OnStartEnrollEventHandler OnStartEnroll;
		public event _IDPFPEnrollmentControlEvents_OnCancelEnrollEventHandler OnCancelEnroll;

		/// <summary>
		/// This method exists only in this stub, as do the other Raise methods. It calls the
		/// subscribed handlers at once on the caller's thread with a new argument object, and does
		/// nothing when none is subscribed. The real control has no such method, and its events
		/// come from the device.
		/// </summary>
		public void RaiseOnDelete(int lFingerMask, object pStatus) { OnDelete?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnDeleteEvent(lFingerMask, pStatus)); }
		public void RaiseOnEnroll(int lFingerMask, object pTemplate, object pStatus) { OnEnroll?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnEnrollEvent(lFingerMask, pTemplate, pStatus)); }
		public void RaiseOnFingerTouch(string pSerialNumber, int lEnrolledFinger) { OnFingerTouch?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnFingerTouchEvent(pSerialNumber, lEnrolledFinger)); }
		public void RaiseOnFingerRemove(string pSerialNumber, int lEnrolledFinger) { OnFingerRemove?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnFingerRemoveEvent(pSerialNumber, lEnrolledFinger)); }
		public void RaiseOnComplete(string pSerialNumber, int lEnrolledFinger) { OnComplete?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnCompleteEvent(pSerialNumber, lEnrolledFinger)); }
		public void RaiseOnReaderConnect(string pSerialNumber, int lEnrolledFinger) { OnReaderConnect?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnReaderConnectEvent(pSerialNumber, lEnrolledFinger)); }
		public void RaiseOnReaderDisconnect(string pSerialNumber, int lEnrolledFinger) { OnReaderDisconnect?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnReaderDisconnectEvent(pSerialNumber, lEnrolledFinger)); }
		public void RaiseOnSampleQuality(string pSerialNumber, int lEnrolledFinger, int lSampleQuality) { OnSampleQuality?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnSampleQualityEvent(pSerialNumber, lEnrolledFinger, lSampleQuality)); }
		public void RaiseOnStartEnroll(string pSerialNumber, int lEnrolledFinger) { OnStartEnroll?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnStartEnrollEvent(pSerialNumber, lEnrolledFinger)); }
		public void RaiseOnCancelEnroll(string pSerialNumber, int lEnrolledFinger) { OnCancelEnroll?.Invoke(this, new _IDPFPEnrollmentControlEvents_OnCancelEnrollEvent(pSerialNumber, lEnrolledFinger)); }
	}

	/// <summary>
	/// The reader's verification control.
	/// </summary>
	public class AxDPFPVerificationControl : ReaderControl
	{
		public string ReaderSerialNumber { get; set; }
		public bool Active { get; set; }

		public event _IDPFPVerificationControlEvents_OnCompleteEventHandler OnComplete;

		/// <summary>
		/// Same as the enrollment Raise methods, for the verification control's only event.
		/// </summary>
		public void RaiseOnComplete(object pFeatureSet, object pStatus) { OnComplete?.Invoke(this, new _IDPFPVerificationControlEvents_OnCompleteEvent(pFeatureSet, pStatus)); }
	}
	#endregion
}
