using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DPFP.Gui.Verification
{
	#region Documentation for managed VerificationControl
	/// <summary>
	/// Prompts a user to perform a verification (1:1) operation to obtain a fingerprint image 
	/// and extract fingerprint features from it. Generates <see cref="_OnComplete"/> when 
	/// the feature extraction is complete.
	/// This event is a convenient place to add matching to an application. 
	/// </summary>
	#endregion
	public class VerificationControl : UserControl
	{
		private AxDPFPCtlXTypeLibNET.AxDPFPVerificationControl _myVerificationControl;
		private string _ReaderSerialNumber;
		private bool _ActiveState = true;
		/// <summary>
		/// Stays true until the held serial number and active state have both been applied.
		/// </summary>
		private bool _DelayedInit = true;
		private IContainer components;

		private delegate void Function();

		#region Documentation
		/// <summary>
		/// The delegate for <see cref="OnComplete"/>.
		/// </summary>
		/// <param name="Control">The object that sends this event. This parameter specifies a COM control object that has the same class of the underlying ActiveX control.</param>
		/// <param name="FeatureSet">Contains the extracted fingerprint features.</param>
		/// <param name="EventHandlerStatus">Valid values are: <list type="bullet">
		/// <item><description>EventHandlerStatus.Success(0) - Continues the operation.</description></item>
		/// <item><description>EventHandlerStatus.Failure(1) - Stops the operation.</description></item>
		/// </list></param>
		#endregion
		public delegate void _OnComplete(Object Control, FeatureSet FeatureSet, ref EventHandlerStatus EventHandlerStatus);

		#region Documentation
		/// <summary>
		/// Identifies a function that implements the event to extract fingerprint features, 
		/// once an user provided a fingerprint sample using the fingerprint sensor.
		/// </summary>
		#endregion
		public event _OnComplete OnComplete;

		public VerificationControl()
		{
			InitializeComponent();
			this._myVerificationControl = new AxDPFPCtlXTypeLibNET.AxDPFPVerificationControl();
			((ISupportInitialize)this._myVerificationControl).BeginInit();
			this.SuspendLayout();
			this._myVerificationControl.Enabled = true;
			this._myVerificationControl.Location = new Point(0, 0);
			this._myVerificationControl.Name = "_myVerificationControl";
			this._myVerificationControl.Size = new Size(48, 47);
			this._myVerificationControl.TabIndex = 0;
			// The handler is attached inside BeginInit/EndInit, before the component is added to
			// Controls.
			this._myVerificationControl.OnComplete += new AxDPFPCtlXTypeLibNET._IDPFPVerificationControlEvents_OnCompleteEventHandler(this._myVerificationControl_OnComplete);
			((ISupportInitialize)this._myVerificationControl).EndInit();
			this.Controls.Add(this._myVerificationControl);
			this._myVerificationControl.Visible = true;
			// The host control takes the reader component's size, 48 by 47.
			this.Size = this._myVerificationControl.Size;
			this.ResumeLayout(false);
		}

		#region Documentation
		/// <summary>
		/// Gets or sets the serial number of the fingerprint reader.
		/// </summary>
		#endregion
		public string ReaderSerialNumber
		{
			get { return this._ReaderSerialNumber; }
			set { this._SetReaderSerialNumber(value); }
		}

		#region Documentation
		/// <summary>
		/// Gets or sets whether the fingerprint reader is active.
		/// </summary>
		#endregion
		public bool Active
		{
			get { return this._ActiveState; }
			set { this._SetActiveState(value); }
		}

		#region Documentation
		/// <summary>
		/// Subscribes the handler's OnComplete method to <see cref="OnComplete"/>; 
		/// <b>null</b> removes all subscribers.
		/// </summary>
		#endregion
		public EventHandler EventHandler
		{
			set
			{
				if (value == null)
				{
					// Clearing the handlers leaves the held reader settings unapplied until Enter
					// or VisibleChanged.
					this.OnComplete = null;
					return;
				}
				// Every assignment adds a subscriber, so assigning the same handler twice makes it
				// run twice per capture.
				this.OnComplete += new _OnComplete(value.OnComplete);
				this._AttemptDelayInit();
			}
		}

		#region Documentation
		/// <summary>
		/// Sets fingerprint reader (fingerprint scanner) serial number.
		/// <param name="SerialNumber">The serial number of a fingerprint scanner.</param>
		/// <returns><b>true</b> if the reader serial number was set, <b>false</b> otherwise.</returns>
		/// </summary>
		#endregion
		private bool _SetReaderSerialNumber(string SerialNumber)
		{
			bool myResult = false;
			try
			{
				Guid myGUID = Guid.Empty;
				if (SerialNumber != null)
				{
					// A string that is not a GUID throws here, so the method returns false and the
					// previously held serial number is kept. Null selects Guid.Empty.
					myGUID = new Guid(SerialNumber);
				}
				// The serial number is held without braces, but the reader component is given and
				// compared against the braced form. For example, "x" is held but "{x}" is written.
				this._ReaderSerialNumber = myGUID.ToString();

				// attempt to set the reader property
				if (this._myVerificationControl.OcxState != null)
				{
					if (this._myVerificationControl.ReaderSerialNumber != ("{" + myGUID.ToString() + "}"))
						this._myVerificationControl.ReaderSerialNumber = ("{" + myGUID.ToString() + "}");
					myResult = true; // reader set
				} // reader property settable
			} // try
			catch
			{
				myResult = false;
			}// catch
			return myResult;
		}// _SetReaderSerialNumber

		#region Documentation
		/// <summary>
		/// Activates or deactivates the scanner to trigger a <see cref="_OnComplete"/> event.
		/// <param name="ActiveState"><b>true</b> triggers a <see cref="_OnComplete"/> event 
		/// when a finger is placed on the scanner, and the scanner acquires an image. If the 
		/// scanner is deactivated, no events are triggered.</param>
		/// <returns><b>true</b> if the reader's active state was set, <b>false</b> otherwise.</returns>
		/// </summary>
		#endregion
		private bool _SetActiveState(bool ActiveState)
		{
			bool myResult = false;
			try
			{
				// hold onto new value
				this._ActiveState = ActiveState;

				// attempt to set the reader property
				if (this._myVerificationControl.OcxState != null)
				{
					if (this._myVerificationControl.Active != ActiveState)
						this._myVerificationControl.Active = ActiveState;
					myResult = true; // active state set
				} // control active state settable
			} // try
			catch
			{
				myResult = false;
			} // catch
			return myResult;
		}// _SetActiveState

		#region Documentation
		/// <summary>
		/// Applies the held property values to the underlying control until this succeeds.
		/// </summary>
		#endregion
		private void _AttemptDelayInit()
		{
			if (this._DelayedInit == true)
			{
				bool result = true;
				result &= this._SetReaderSerialNumber(this._ReaderSerialNumber);
				result &= this._SetActiveState(this._ActiveState);
				// The flag clears only when both setters report that the reader component holds the
				// value. That happens once its OcxState exists. Until then, every Enter,
				// VisibleChanged or handler assignment reapplies the held values.
				this._DelayedInit = !result;
			} // need to delay init
		}// _AttemptDelayInit

		private void _myVerificationControl_OnComplete(object sender, AxDPFPCtlXTypeLibNET._IDPFPVerificationControlEvents_OnCompleteEvent e)
		{
			this.relay_OnComplete(e.pFeatureSet, e.pStatus);
		}

		#region Documentation
		/// <summary>
		/// Wraps passed COM event object types for safe calling, 
		/// converts the event object into its managed counterpart, 
		/// forwards the event to its subscribers if there is any, 
		/// and feeds the result back out through the event stream.
		/// </summary>
		#endregion
		private void relay_OnComplete(object FeatureSet, object Status)
		{
			#region Validate
			// validate input
			if ((FeatureSet == null) || (Status == null))
			{
				DPFP.Error.ExceptionFactory.Throw(DPFP.Error.ErrorCodes.DPFP_E_INVALID_PARAMETER, DPFPGuiResources.DPFPErrorMessage_BadVerificationData);
			}

			// read the native wrapper objects
			DPFPCtlXTypeLibNET.DPFPEventHandlerStatus myNativeStatus = (DPFPCtlXTypeLibNET.DPFPEventHandlerStatus)Status;
			DPFPShrXTypeLibNET.DPFPFeatureSet myNativeFeatureSet = (DPFPShrXTypeLibNET.DPFPFeatureSet)FeatureSet;
			#endregion
			// The native feature set is copied into a managed FeatureSet by serializing it, so
			// handlers never receive the COM object.
			byte[] Serialized = (byte[])myNativeFeatureSet.Serialize();

			EventHandlerStatus myStatus = EventHandlerStatus.Success;
			FeatureSet myFeatureSet = new FeatureSet();
			myFeatureSet.DeSerialize(Serialized);

			#region Invoke
			try
			{
				// relay the event in gui thread with user feedback about uncaught exceptions
				if (this.OnComplete != null)
				{
					// Invoke blocks until the handler returns on the interface thread. That is why
					// myStatus holds the handler's verdict when the switch below reads it.
					this.Invoke((Function)delegate()
					{
						// outer try catch to prevent application crash
						try
						{
							this.OnComplete(this, myFeatureSet, ref myStatus);
						}// try
						catch (Exception ex)
						{
							// A handler exception is reported through Application.ThreadException
							// instead of escaping, and Failure is fed back.
							myStatus = EventHandlerStatus.Failure;
							Application.OnThreadException(ex);
						}// catch
					});
				}// subscribers present
			}// try
			catch (Exception ex)
			{
				// Failures of Invoke itself, such as no window handle yet, are rethrown through
				// the factory. In that case no status is written back.
				DPFP.Error.ExceptionFactory.Throw(ex, DPFP.Error.ErrorCodes.DPFP_E_INVALID_PARAMETER, DPFPGuiResources.DPFPErrorMessage_BadEventHandling);
			}// catch
			#endregion

			#region Feed Status Back
			// update the event status object
			switch (myStatus)
			{
				case EventHandlerStatus.Success:
					myNativeStatus.Status = DPFPCtlXTypeLibNET.DPFPEventHandlerStatusEnum.DPFP_EVENT_HANDLER_SUCCESS;
					break;
				case EventHandlerStatus.Failure:
					myNativeStatus.Status = DPFPCtlXTypeLibNET.DPFPEventHandlerStatusEnum.DPFP_EVENT_HANDLER_FAIL;
					break;
			}// status feedback translation switch statement
			#endregion
		}// relay

		private void VerificationControl_Enter(object sender, EventArgs e)
		{
			this._AttemptDelayInit();
		}

		private void VerificationControl_VisibleChanged(object sender, EventArgs e)
		{
			this._AttemptDelayInit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Name = "VerificationControl";
			this.Size = new Size(32, 32);
			this.VisibleChanged += new System.EventHandler(this.VerificationControl_VisibleChanged);
			this.Enter += new System.EventHandler(this.VerificationControl_Enter);
			this.ResumeLayout(false);
		}
	}
}
