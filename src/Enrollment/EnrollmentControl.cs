using System;

// Import COM Class
using AxDPFPCtlXTypeLibNET;
using DPFP;
using DPFP.Error;
using DPFP.Gui;
using System.Windows.Forms;
using DPFPCtlXTypeLibNET;
using DPFPShrXTypeLibNET;

using System.Drawing;
using System.ComponentModel;



namespace DPFP.Gui.Enrollment
{
	/// <summary>
	/// Enrollment control.
	/// </summary>
	public class EnrollmentControl : UserControl
	{
		#region Declarations
		/// <summary>
		/// Hosted ActiveX control. Its properties are written only once OcxState is non-null; until
		/// then the settings live in the fields below.
		/// </summary>
		private AxDPFPEnrollmentControl _myEnrollmentControl;
		private string _ReaderSerialNumber;
		/// <summary>
		/// Cached until the ActiveX control has state. Zero until set.
		/// </summary>
		private int _EnrolledFingerMask;      
		/// <summary>
		/// Cached maximum, pushed into the ActiveX control at delayed init.
		/// </summary>
		private int _MaxEnrollFingerCount = 10;
		/// <summary>
		/// True until _AttemptDelayInit has pushed the cached settings into an ActiveX control that
		/// has state.
		/// </summary>
		private bool _DelayedInit = true;
		#endregion 
		#region Private Methods
		/**
		 * Synchronous invoke wrapper.
		 * @param fn Invokable function.
		*/
		private delegate void Function();
		/// <summary>
		/// Runs fn on the UI thread through Control.Invoke and blocks the calling thread until it
		/// returns, so a ref status set by a host handler can be read back straight afterwards.
		/// When called from the UI thread itself, Invoke runs fn directly.
		/// </summary>
		private void InvokeEx(Function fn)
		{
			this.Invoke
			(
				new Function
				(
					delegate
					{
						try
						{
							fn();
						}
						catch (System.Exception exc)
						{
							// Exceptions from host code go to the application's thread-exception
							// handling and then back out of Invoke, so that the catch blocks in
							// the relay methods see them too.
							Application.OnThreadException(exc);
							throw;
						}
					}
				)
			);
		}
		/**
		 * Relay COM event handler to OnDelete event.
		 * @param FingerMask Finger Mask.
		 * @param Status Event handler status object.
		*/
		private void _RelayOnDelete
		(
			int FingerMask,
			System.Object Status
		)
		{
			// Check for parameters.
			if (FingerMask == 0 || Status == null)
			{
				// A zero finger mask or a missing status object is rejected before any cast of the
				// COM arguments.
				ExceptionFactory.Throw
				(
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadDeleteData
				);
			}

			// Read status
			DPFPEventHandlerStatus myStatus = (DPFPEventHandlerStatus)Status; 

			//
			//  Make callback
			//
			EventHandlerStatus EventHandlerStatus = EventHandlerStatus.Success;

			// Invoke event handler
			try
			{
				// Fire event.
				if (OnDelete != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							// The handler may change EventHandlerStatus through the ref parameter.
							// It starts as Success, so a deletion with no subscriber, or with a
							// handler that leaves it alone, is accepted.
							OnDelete
							(
								this,
								FingerMask,
								ref EventHandlerStatus
							);
						}
					);
			}
			catch (System.Exception exc)
			{
				// A failed handler rejects the deletion.
				myStatus.Status = DPFPEventHandlerStatusEnum.DPFES_FAILURE;

				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}

			// Save back status.
			switch (EventHandlerStatus)
			{
				// Only Success and Failure are mapped onto the COM status object. Any other value
				// returns without touching it.
				case EventHandlerStatus.Success: myStatus.Status = DPFPEventHandlerStatusEnum.DPFES_SUCCESS; return;
				case EventHandlerStatus.Failure: myStatus.Status = DPFPEventHandlerStatusEnum.DPFES_FAILURE; return;
			}
		}


		/**
		 * Relay COM event handler to OnEnroll event.
		 * @param FingerMask Fingermask.
		 * @param Template Template object.
		 * @param Status Event handler status object.
		*/
		private void _RelayOnEnroll
		(
			int FingerMask,
			System.Object Template,
			System.Object Status
		)
		{
			// Check for parameters.
			if (FingerMask == 0 || 
				Template == null ||
				Status == null)
			{
				// Enroll needs a non-zero mask, a template and a status object before the COM
				// arguments are cast.
				ExceptionFactory.Throw
				(
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING, 
					DPFPGuiResources.DPFPErrorMessage_BadEnrollmentData
				);
			}

			// Read parameters.
			DPFPEventHandlerStatus myStatus = (DPFPEventHandlerStatus)Status;
			// The COM template is serialized to bytes and then deserialized into a managed
			// Template. The host therefore receives a DPFP.Template and never the COM object.
			DPFPTemplate myNativeTemplate = (DPFPTemplate)Template;


			// Export template from COM provider.
			byte[] myTemplateData = (byte[])myNativeTemplate.Serialize();

			//
			//  Make callback
			//
			EventHandlerStatus EventHandlerStatus = EventHandlerStatus.Success;

			// Emulate Template Data.
			Template myTemplate = new Template();
			// The byte array comes from the COM template's Serialize, so both sides share one
			// serialized form.
			myTemplate.DeSerialize(myTemplateData);

			// Invoke event handler.
			try
			{
				// Update mask.
				EnrolledFingerMask = _myEnrollmentControl.EnrolledFingersMask;

				// Fire event.
				if (OnEnroll != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							// The mask was refreshed from the ActiveX control just before this
							// call, so a handler reading EnrolledFingerMask sees the control's
							// current mask.
							OnEnroll
							(
								this, 
								FingerMask, 
								myTemplate,
								ref EventHandlerStatus
							);
						}
					);
			}
			catch (System.Exception exc)
			{
				// A failed handler rejects the enrollment.
				myStatus.Status = DPFPEventHandlerStatusEnum.DPFES_FAILURE;

				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}

			// Save back status.
			switch (EventHandlerStatus)
			{
				case EventHandlerStatus.Success: myStatus.Status = DPFPEventHandlerStatusEnum.DPFES_SUCCESS; return;
				case EventHandlerStatus.Failure: myStatus.Status = DPFPEventHandlerStatusEnum.DPFES_FAILURE; return;
			}
		}

		/**
		 * Relay COM event handler to OnDelete event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnDelete
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnDeleteEvent e
		)
		{
			// Unpacks the COM event arguments. Validation and the status write-back happen in
			// _RelayOnDelete.
			_RelayOnDelete(e.lFingerMask, e.pStatus);
		}

		/**
		 * Relay COM event handler to OnEnroll event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnEnroll
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnEnrollEvent e
		)
		{
			// Unpacks the COM event arguments. Validation, template conversion and the status
			// write-back happen in _RelayOnEnroll.
			_RelayOnEnroll(e.lFingerMask, e.pTemplate, e.pStatus);
		}

		/**
		 * Relay COM event handler to OnFingerTouch event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnFingerTouch
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnFingerTouchEvent e
		)
		{
			// Invoke event handler
			try
			{
				// Fire event.
				if (OnFingerTouch != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							// Invoke blocks the COM event until this handler returns on the UI
							// thread. A slow handler therefore holds up the reader events.
							OnFingerTouch(this, e.pSerialNumber, e.lEnrolledFinger);
						}
					);
			}
			catch (System.Exception exc)
			{
				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}
		}

		/**
		 * Relay COM event handler to OnFingerRemove event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnFingerRemove
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnFingerRemoveEvent e
		)
		{
			// Invoke event handler
			try
			{
				// Fire event.
				if (OnFingerRemove != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							OnFingerRemove(this, e.pSerialNumber, e.lEnrolledFinger);
						}
					);
			}
			catch (System.Exception exc)
			{
				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}
		}

		/**
		 * Relay COM event handler to OnComplete event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnComplete
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnCompleteEvent e
		)
		{
			// Invoke event handler
			try
			{
				// Fire event.
				if (OnComplete != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							OnComplete(this, e.pSerialNumber, e.lEnrolledFinger);
						}
					);
			}
			catch (System.Exception exc)
			{
				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}
		}

		/**
		 * Relay COM event handler to OnReaderConnect event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnReaderConnect
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnReaderConnectEvent e
		)
		{
			// Invoke event handler
			try
			{
				// Fire event.
				if (OnReaderConnect != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							OnReaderConnect(this, e.pSerialNumber, e.lEnrolledFinger);
						}
					);
			}
			catch (System.Exception exc)
			{
				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}
		}

		/**
		 * Relay COM event handler to OnReaderDisconnect event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnReaderDisconnect
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnReaderDisconnectEvent e
		)
		{
			// Invoke event handler
			try
			{
				// Fire event.
				if (OnReaderDisconnect != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							OnReaderDisconnect(this, e.pSerialNumber, e.lEnrolledFinger);
						}
					);
			}
			catch (System.Exception exc)
			{
				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}
		}

		/**
		 * Relay COM event handler to OnSampleQuality event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnSampleQuality
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnSampleQualityEvent e
		)
		{
			// Invoke event handler
			try
			{
				// Fire event.
				if (OnSampleQuality != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							// Casts the COM quality code straight to CaptureFeedback. This relies
							// on both using the same numeric values.
							OnSampleQuality
							(
								this, 
								e.pSerialNumber, 
								e.lEnrolledFinger, 
								(DPFP.Capture.CaptureFeedback)e.lSampleQuality
							);
						}
					);
			}
			catch (System.Exception exc)
			{
				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}
		}

		/**
		 * Relay COM event handler to OnStartEnroll event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnStartEnroll
		(
			object sender, 
			_IDPFPEnrollmentControlEvents_OnStartEnrollEvent e
		)
		{
			// Invoke event handler
			try
			{
				// Fire event.
				if (OnStartEnroll != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							OnStartEnroll(this, e.pSerialNumber, e.lEnrolledFinger);
						}
					);
			}
			catch (System.Exception exc)
			{
				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}
		}


		/**
		 * Relay COM event handler to OnCancelEnroll event.
		 * @param sender Sender object.
		 * @param e COM event description argument.
		*/
		private void _myEnrollmentControl_OnCancelEnroll(object sender, _IDPFPEnrollmentControlEvents_OnCancelEnrollEvent e)
		{
			// Invoke event handler
			try
			{
				// Fire event.
				if (OnCancelEnroll != null) 

					// Run user code synchronously.
					InvokeEx
					(
						delegate 
						{
							OnCancelEnroll(this, e.pSerialNumber, e.lEnrolledFinger);
						}
					);
			}
			catch (System.Exception exc)
			{
				// Call exception factory.
				ExceptionFactory.Throw
				(
					exc,
					ErrorCodes.DPFP_E_BAD_EVENT_HANDLING,
					DPFPGuiResources.DPFPErrorMessage_BadEventHandling
				);
			}
		}

		/**
		 * Help method: set reader serial number.
		 * @param SerialNumber Capture GUID.
		*/
		private void _SetReaderSerialNumber(string SerialNumber)
		{
			// A null serial number maps to Guid.Empty. The field is therefore never null after the
			// first set or delayed init. A string that is not a GUID makes the Guid constructor
			// throw FormatException before anything is stored.
			Guid myGUID = Guid.Empty;

			if (SerialNumber != null)
			{
				// Parse string GUID.
				myGUID = new Guid(SerialNumber);
			}

			// Save it locally.
			_ReaderSerialNumber = myGUID.ToString();

			// Attemp immidiate initalization.
			if (_myEnrollmentControl.OcxState != null)
				_myEnrollmentControl.ReaderSerialNumber = "{"+myGUID.ToString()+"}";
		}

		/**
		 * Help method: set max enroll finger count.
		 * @param FingerCount Max enroll finger count.
		*/
		private void _SetMaxEnrollFingerCount(int FingerCount)
		{
			// Cached first, so that _AttemptDelayInit can replay it if the ActiveX control has no
			// state yet.
			_MaxEnrollFingerCount = FingerCount;

			// Attemp immidiate initalization.
			if (_myEnrollmentControl.OcxState != null)
				_myEnrollmentControl.MaxEnrollFingerCount = _MaxEnrollFingerCount;
		}

		/**
		 * Help method: set enrolled finger mask.
		 * @param FingerMask Enrolled finger mask.
		*/
		private void _SetEnrolledFingerMask(int FingerMask)
		{
			// Cached first for the same replay. Once delayed init is over, the getter reads the
			// ActiveX control rather than this field.
			_EnrolledFingerMask = FingerMask;

			// Attemp immidiate initalization.
			if (_myEnrollmentControl.OcxState != null)
				_myEnrollmentControl.EnrolledFingersMask = _EnrolledFingerMask;
		}

		/**
		 * Help method: Attempt delayed initialization.
		*/
		private void _AttemptDelayInit()
		{
			// Settings given before the ActiveX control had state were only cached. This replays
			// all three into it. The flag stays set until OcxState is non-null, so it is safe to
			// call this from Enter, VisibleChanged and the EventHandler setter any number of
			// times.
			if (_DelayedInit)
			{
				// Initialize.
				_SetReaderSerialNumber(_ReaderSerialNumber);
				// Replays the cached count; its default of 10 is used if it was never set.
				_SetMaxEnrollFingerCount(_MaxEnrollFingerCount);
				// Replays the cached mask into the ActiveX control.
				_SetEnrolledFingerMask(_EnrolledFingerMask);

				// Check for further delayed init.
				_DelayedInit = _myEnrollmentControl.OcxState == null;
			}
		}
		#endregion 
		
		#region Construction & Destruction
		/// <summary>
		/// Enrollment control.
		/// </summary>
		public EnrollmentControl()
		{
			// Subscribes Load, VisibleChanged, Resize and Enter. Enter and VisibleChanged are the
			// points where delayed init is retried.
			InitializeComponent();

			// Create COM control.
			_myEnrollmentControl = new AxDPFPEnrollmentControl();
			((System.ComponentModel.ISupportInitialize)(this._myEnrollmentControl)).BeginInit();
			// Layout stays suspended while the ActiveX control is configured and added. It is
			// resumed at the end of the constructor.
			this.SuspendLayout();

			// Setup parameters.
			this._myEnrollmentControl.Enabled = true;
			this._myEnrollmentControl.Location = new System.Drawing.Point(0, 0);
			this._myEnrollmentControl.Name = "_myEnrollmentControl";
			// Fixes the size of the whole control. The Resize handler copies this size back onto
			// the container, so the container stays at 492 by 314 unless the ActiveX control
			// itself is resized.
			this._myEnrollmentControl.Size = new System.Drawing.Size(492, 314);
			this._myEnrollmentControl.TabIndex = 0;
			this._myEnrollmentControl.OnDelete += new _IDPFPEnrollmentControlEvents_OnDeleteEventHandler(this._myEnrollmentControl_OnDelete);
			this._myEnrollmentControl.OnEnroll += new _IDPFPEnrollmentControlEvents_OnEnrollEventHandler(this._myEnrollmentControl_OnEnroll);
			this._myEnrollmentControl.OnFingerTouch += new _IDPFPEnrollmentControlEvents_OnFingerTouchEventHandler(this._myEnrollmentControl_OnFingerTouch);
			this._myEnrollmentControl.OnFingerRemove += new _IDPFPEnrollmentControlEvents_OnFingerRemoveEventHandler(this._myEnrollmentControl_OnFingerRemove);
			this._myEnrollmentControl.OnReaderConnect += new _IDPFPEnrollmentControlEvents_OnReaderConnectEventHandler(this._myEnrollmentControl_OnReaderConnect);
			this._myEnrollmentControl.OnReaderDisconnect += new _IDPFPEnrollmentControlEvents_OnReaderDisconnectEventHandler(this._myEnrollmentControl_OnReaderDisconnect);
			this._myEnrollmentControl.OnComplete += new _IDPFPEnrollmentControlEvents_OnCompleteEventHandler(this._myEnrollmentControl_OnComplete);
			this._myEnrollmentControl.OnSampleQuality += new _IDPFPEnrollmentControlEvents_OnSampleQualityEventHandler(this._myEnrollmentControl_OnSampleQuality);
			this._myEnrollmentControl.OnStartEnroll += new _IDPFPEnrollmentControlEvents_OnStartEnrollEventHandler(this._myEnrollmentControl_OnStartEnroll);
			this._myEnrollmentControl.OnCancelEnroll += new _IDPFPEnrollmentControlEvents_OnCancelEnrollEventHandler(this._myEnrollmentControl_OnCancelEnroll);
			// DesignMode reports false until the control is sited, so in the constructor this
			// enables the control even in the designer. The Load handler applies it again once
			// siting has happened.
			this._myEnrollmentControl.Enabled = !this.DesignMode;
			this._myEnrollmentControl.Visible = true;

			// Add enrollment control.
			((System.ComponentModel.ISupportInitialize)(this._myEnrollmentControl)).EndInit();
			// Adding the ActiveX control to Controls makes the base Dispose dispose it along with
			// this control.
			this.Controls.Add(this._myEnrollmentControl);

			// Initial size.
			this.Size = _myEnrollmentControl.Size;

			// Initial enable state.
			this.Enabled = !this.DesignMode;

			// Passing false resumes layout without forcing an immediate layout pass.
			this.ResumeLayout(false);
		}
		#endregion

		#region Control properties region

		/// <summary>
		/// Gets or Sets reader serial number.
		/// </summary>
		/// 
		/// <returns>
		/// Device serial number (guid)
		/// </returns>
		/// 
		public string ReaderSerialNumber
		{
			// Returns the GUID in plain form without braces. For example, a value set with braces
			// is stored without them but is passed to the ActiveX control with them.
			get { return _ReaderSerialNumber; }
			set	{ _SetReaderSerialNumber(value); }
		}
        
		/// <summary>
		/// Gets or Sets enrolled finger mask.
		/// </summary>
		/// 
		/// <returns>
		/// Enrolled finger mask (int).
		/// </returns>
		/// 
		public int EnrolledFingerMask
		{
			// While delayed init is pending, the ActiveX control holds no state yet, so the cached
			// value is returned. After that, the live mask is returned, which reflects enrollments
			// and deletions made in the control.
			get 
			{
				// Attemp immidiate initalization.
				if (_DelayedInit) return _EnrolledFingerMask;
					
				// Give out real mask.
				return _myEnrollmentControl.EnrolledFingersMask; 
			}

			// Goes through the helper so the value is cached and, when possible, written into the
			// ActiveX control at once.
			set	{ _SetEnrolledFingerMask(value); }
		}
        
		/// <summary>
		/// Gets or Sets max enroll finger count.
		/// </summary>
		/// 
		/// <returns>
		/// Max enroll finger count (int).
		/// </returns>
		public int MaxEnrollFingerCount
		{
			get { return _MaxEnrollFingerCount; }
			set	{ _SetMaxEnrollFingerCount(value); }
		}

		/// <summary>
		/// Sets delegate event Handler to handle control events.
		/// </summary>
		/// 
		/// <returns>
		/// Delegate object.
		/// </returns>
		[Obsolete("EventHandler property is deprecated. Use evens of EnrollmentControl directly instead.")]  
		public EventHandler EventHandler
		{
			// A null value clears OnDelete, OnEnroll and OnFingerTouch completely, including
			// handlers attached to the events directly. The other events are left as they are. A
			// non-null value adds handlers, so assigning the same object twice subscribes it
			// twice.
			set
			{
				// Drain subscription.
				if (value == null)
				{
					// Drain subscription.
					OnDelete = null;
					// Cleared together with OnDelete, matching the three handlers the non-null
					// branch attaches.
					OnEnroll = null;
					OnFingerTouch = null;
					return;
				}

				// Attach event handler
				OnDelete += new _OnDelete(value.OnDelete);
				OnEnroll += new _OnEnroll(value.OnEnroll);
				OnFingerTouch += new _OnFingerTouch(value.OnFingerTouch);

				// Attemp immidiate initalization.
				_AttemptDelayInit();
			}
		}
		#endregion

		#region Events
		///
		/// <summary>
		/// Invoked when deleting.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="FingerMask">Finger mask.</param>
		/// <param name="EventHandlerStatus">Event handler status.</param>
		/// 
		public delegate void _OnDelete(
			object Control, 
			int FingerMask,
			ref EventHandlerStatus EventHandlerStatus);
		/// <summary>
		/// Occurs when on delete event.
		/// </summary>
		/// 
		public event _OnDelete OnDelete;

		///
		/// <summary>
		/// Invoked when enrolling.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="FingerMask">Finger mask.</param>
		/// <param name="Template">Template object.</param>
		/// <param name="EventHandlerStatus">Event handler status.</param>
		/// 
		public delegate void _OnEnroll(
			object Control,
			int FingerMask,
			Template Template,
			ref EventHandlerStatus EventHandlerStatus);
		/// <summary>
		/// Occurs when on enroll event.
		/// </summary>
		/// 
		public event _OnEnroll OnEnroll;

		///
		/// <summary>
		/// Invoked when receiving OnFingerTouch notification.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="ReaderSerialNumber">Reader serial number.</param>
		/// <param name="Finger">Finger.</param>
		/// 
		public delegate void _OnFingerTouch(
			object Control, 
			string ReaderSerialNumber, 
			int Finger);
		/// <summary>
		/// Occurs when on finger touch event.
		/// </summary>
		/// 
		public event _OnFingerTouch OnFingerTouch;

		/// <summary>
		/// Invoked when receiving OnFingerRemove notification.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="ReaderSerialNumber">Reader serial number.</param>
		/// <param name="Finger">Finger.</param>
		/// 
		public delegate void _OnFingerRemove(	
			object Control, 
			string ReaderSerialNumber, 
			int Finger);
		/// <summary>
		/// Occurs when on finger remove event.
		/// </summary>
		/// 
		public event _OnFingerRemove OnFingerRemove;

		/// <summary>
		/// Invoked when receiving OnComplete notification.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="ReaderSerialNumber">Reader serial number.</param>
		/// <param name="Finger">Finger.</param>
		public delegate void _OnComplete(
			object Control, 
			string ReaderSerialNumber, 
			int Finger);
		/// <summary>
		/// Occurs when on complete event.
		/// </summary>
		/// 
		public event _OnComplete OnComplete;

		/// <summary>
		/// Invoked when receiving OnReaderConnect notification.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="ReaderSerialNumber">Reader serial number.</param>
		/// <param name="Finger">Finger.</param>
		public delegate void _OnReaderConnect(
			object Control, 
			string ReaderSerialNumber, 
			int Finger);
		/// <summary>
		/// Occurs when on reader connect event.
		/// </summary>
		/// 
		public event _OnReaderConnect OnReaderConnect;

		/// <summary>
		/// Invoked when receiving OnReaderDisconnect notification.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="ReaderSerialNumber">Reader serial number.</param>
		/// <param name="Finger">Finger.</param>
		public delegate void _OnReaderDisconnect(
			object Control, 
			string ReaderSerialNumber, 
			int Finger);
		/// <summary>
		/// Occurs when on reader disconnect event.
		/// </summary>
		/// 
		public event _OnReaderDisconnect OnReaderDisconnect;

		/// <summary>
		/// Invoked when receiving OnSampleQuality notification.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="ReaderSerialNumber">Reader serial number.</param>
		/// <param name="Finger">Finger.</param>
		/// <param name="CaptureFeedback">Capture feedback value.</param>
		public delegate void _OnSampleQuality(	
			object Control, 
			string ReaderSerialNumber, 
			int Finger,
			DPFP.Capture.CaptureFeedback CaptureFeedback);
		/// <summary>
		/// Occurs when on sample quality event.
		/// </summary>
		/// 
		public event _OnSampleQuality OnSampleQuality;

		/// <summary>
		/// Invoked when receiving OnStartEnroll notification.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="ReaderSerialNumber">Reader serial number.</param>
		/// <param name="Finger">Finger.</param>
		public delegate void _OnStartEnroll(	
			object Control, 
			string ReaderSerialNumber, 
			int Finger);
		/// <summary>
		/// Occurs when on start enroll event.
		/// </summary>
		/// 
		public event _OnStartEnroll OnStartEnroll;

		/// <summary>
		/// Invoked when receiving OnCancelEnroll notification.
		/// </summary>
		/// 
		/// <param name="Control">A reference to the control.</param>
		/// <param name="ReaderSerialNumber">Reader serial number.</param>
		/// <param name="Finger">Finger.</param>
		public delegate void _OnCancelEnroll(	
			object Control, 
			string ReaderSerialNumber, 
			int Finger);
		/// <summary>
		/// Occurs when on cancel enroll event.
		/// </summary>
		/// 
		public event _OnCancelEnroll OnCancelEnroll;
		#endregion

		#region Window events handling

		/**
		 * Load event.
		 * @param sender Sender object.
		 * @param e Event argumnet.
		 */
		private void EnrollmentControl_Load(object sender, System.EventArgs e)
		{
			// Applied again here because DesignMode is only reliable once the control is sited.
			_myEnrollmentControl.Enabled = !this.DesignMode;
			this.Enabled = !this.DesignMode;
		}

		/**
		 * VisibleChanged event.
		 * @param sender Sender object.
		 * @param e Event argumnet.
		 */
		private void EnrollmentControl_VisibleChanged(object sender, System.EventArgs e)
		{
			// Attemp immidiate initalization.
			_AttemptDelayInit();
		}


		/**
		 * Component.Resize event.
		 * @param sender Sender object.
		 * @param e Event argumnet.
		 * 
		 * The container always keeps the size of the hosted AxControl.
		 */
		private void EnrollmentControl_Resize(object sender, System.EventArgs e)
		{
			// Resize main container.
			this.Size = _myEnrollmentControl.Size;
		}

		/**
		 * Component.Enter event.
		 * @param sender Sender object.
		 * @param e Event argumnet.
		 */
		private void EnrollmentControl_Enter(object sender, System.EventArgs e)
		{
			// Attemp immidiate initalization.
			_AttemptDelayInit();
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The ActiveX control is a child control
			// and is released by the base Dispose.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always called, whether or not disposing is true, so base cleanup runs from both
			// paths.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Component Constructor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// _EnrollmentControl
			// 
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Name = "EnrollmentControl";
			this.Size = new System.Drawing.Size(0, 0);
			this.Load += new System.EventHandler(this.EnrollmentControl_Load);
			this.VisibleChanged += new System.EventHandler(this.EnrollmentControl_VisibleChanged);
			this.Resize += new System.EventHandler(this.EnrollmentControl_Resize);
			this.Enter += new System.EventHandler(this.EnrollmentControl_Enter);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
