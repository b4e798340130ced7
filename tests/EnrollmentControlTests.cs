using System;
using System.Collections.Generic;
using AxDPFPCtlXTypeLibNET;
using DPFP.Capture;
using DPFP.Error;
using DPFP.Gui.Enrollment;
using DPFPCtlXTypeLibNET;
using DPFPShrXTypeLibNET;
using Xunit;

namespace DPFP.Gui.Tests
{
	public class EnrollmentControlTests : Host<EnrollmentControl, AxDPFPEnrollmentControl>
	{
		/// <summary>
		/// A status object with a preset value, so an assertion can tell whether the control
		/// overwrote it.
		/// </summary>
		private static DPFPEventHandlerStatusClass _Status(DPFPEventHandlerStatusEnum Status)
		{
			return new DPFPEventHandlerStatusClass { Status = Status };
		}

		/// <summary>
		/// A reader-side template holding the given bytes, as the reader would hand it with
		/// OnEnroll.
		/// </summary>
		private static DPFPTemplateClass _ReaderTemplate(params byte[] Bytes)
		{
			DPFPTemplateClass myTemplate = new DPFPTemplateClass();
			myTemplate.Deserialize(Bytes);
			return myTemplate;
		}

		/// <summary>
		/// The same status object is reused for both raises. Starting at SUCCESS, it must read
		/// FAILURE after the first raise and SUCCESS again after the second. This follows
		/// myVerdict, a local that the handler's closure captures, so changing it between raises
		/// changes the verdict.
		/// </summary>
		[Fact]
		public void EnrollPassesMaskAndTemplateAndReturnsTheVerdict()
		{
			_Show();
			EventHandlerStatus myVerdict = EventHandlerStatus.Failure;
			_Control.OnEnroll += delegate(object Control, int FingerMask, Template Template, ref EventHandlerStatus Status)
			{
				// Mask 4 with bytes 7, 8, 9 records "4:7,8,9", which proves the template bytes
				// arrive unchanged.
				_Calls.Add(FingerMask + ":" + string.Join(",", Template.Serialize()));
				Status = myVerdict;
			};

			DPFPEventHandlerStatusClass myStatus = _Status(DPFPEventHandlerStatusEnum.DPFES_SUCCESS);
			_Reader.RaiseOnEnroll(4, _ReaderTemplate(7, 8, 9), myStatus);
			Assert.Equal(new[] { "4:7,8,9" }, _Calls);
			Assert.Equal(DPFPEventHandlerStatusEnum.DPFES_FAILURE, myStatus.Status);

			myVerdict = EventHandlerStatus.Success;
			_Reader.RaiseOnEnroll(4, _ReaderTemplate(7), myStatus);
			Assert.Equal(DPFPEventHandlerStatusEnum.DPFES_SUCCESS, myStatus.Status);
		}

		/// <summary>
		/// Each row breaks exactly one thing: a zero mask, no template, or no status object. All
		/// three give the same error code and message, and the handler is never reached.
		/// </summary>
		[Theory]
		[InlineData(0, true, true)]
		[InlineData(4, false, true)]
		[InlineData(4, true, false)]
		public void EnrollRejectsBadDataWithoutCallingTheHost(int FingerMask, bool HasTemplate, bool HasStatus)
		{
			_Show();
			_Control.OnEnroll += delegate(object Control, int Mask, Template Template, ref EventHandlerStatus Status) { _Calls.Add("enroll"); };

			_AssertRejected(ErrorCodes.DPFP_E_BAD_EVENT_HANDLING, DPFPGuiResources.DPFPErrorMessage_BadEnrollmentData, () => _Reader.RaiseOnEnroll(
				FingerMask,
				HasTemplate ? _ReaderTemplate(1) : null,
				HasStatus ? _Status(DPFPEventHandlerStatusEnum.DPFES_SUCCESS) : null));
			Assert.Empty(_Calls);
		}

		[Fact]
		public void DeletePassesMaskAndReturnsTheVerdict()
		{
			_Show();
			_Control.OnDelete += delegate(object Control, int FingerMask, ref EventHandlerStatus Status)
			{
				_Calls.Add("delete " + FingerMask);
				Status = EventHandlerStatus.Failure;
			};

			DPFPEventHandlerStatusClass myStatus = _Status(DPFPEventHandlerStatusEnum.DPFES_SUCCESS);
			_Reader.RaiseOnDelete(2, myStatus);
			Assert.Equal(new[] { "delete 2" }, _Calls);
			Assert.Equal(DPFPEventHandlerStatusEnum.DPFES_FAILURE, myStatus.Status);

			// A zero mask is rejected with the delete message, and Assert.Single shows that the
			// handler was not called a second time.
			_AssertRejected(ErrorCodes.DPFP_E_BAD_EVENT_HANDLING, DPFPGuiResources.DPFPErrorMessage_BadDeleteData, () => _Reader.RaiseOnDelete(0, myStatus));
			Assert.Single(_Calls);
		}

		[Fact]
		public void NotificationsReachTheHostWithReaderAndFinger()
		{
			_Show();
			_Control.OnFingerTouch += (Control, SerialNumber, Finger) => _Calls.Add("touch " + SerialNumber + " " + Finger);
			_Control.OnFingerRemove += (Control, SerialNumber, Finger) => _Calls.Add("remove " + SerialNumber + " " + Finger);
			_Control.OnComplete += (Control, SerialNumber, Finger) => _Calls.Add("complete " + SerialNumber + " " + Finger);
			_Control.OnReaderConnect += (Control, SerialNumber, Finger) => _Calls.Add("connect " + SerialNumber + " " + Finger);
			_Control.OnReaderDisconnect += (Control, SerialNumber, Finger) => _Calls.Add("disconnect " + SerialNumber + " " + Finger);
			_Control.OnStartEnroll += (Control, SerialNumber, Finger) => _Calls.Add("start " + SerialNumber + " " + Finger);
			_Control.OnCancelEnroll += (Control, SerialNumber, Finger) => _Calls.Add("cancel " + SerialNumber + " " + Finger);
			// The raw quality code arrives cast to CaptureFeedback, so the test compares it with
			// the same cast of 5.
			_Control.OnSampleQuality += (Control, SerialNumber, Finger, Feedback) => _Calls.Add("quality " + SerialNumber + " " + Finger + " " + (Feedback == (CaptureFeedback)5));

			_Reader.RaiseOnFingerTouch("a", 1);
			_Reader.RaiseOnFingerRemove("b", 2);
			_Reader.RaiseOnComplete("c", 3);
			_Reader.RaiseOnReaderConnect("d", 4);
			_Reader.RaiseOnReaderDisconnect("e", 5);
			_Reader.RaiseOnStartEnroll("f", 6);
			_Reader.RaiseOnCancelEnroll("g", 7);
			_Reader.RaiseOnSampleQuality("h", 8, 5);
			// Each raise is delivered synchronously, so the calls must appear in raise order.
			Assert.Equal(new[] { "touch a 1", "remove b 2", "complete c 3", "connect d 4", "disconnect e 5", "start f 6", "cancel g 7", "quality h 8 True" }, _Calls);
		}

		/// <summary>
		/// Before _Show there is no handle, so the values stay in the control: the reader still has
		/// no serial number, yet the control reports its own mask. After _Show the reader gets the
		/// values. The reader holds the serial number in braced form, while the control reads back
		/// the plain form. A mask changed on the reader is then what the control reports.
		/// </summary>
		[Fact]
		public void SettingsAreHeldUntilTheReaderHasState()
		{
			Guid mySerialNumber = Guid.NewGuid();
			_Control.ReaderSerialNumber = "{" + mySerialNumber + "}";
			_Control.MaxEnrollFingerCount = 3;
			_Control.EnrolledFingerMask = 6;
			Assert.Null(_Reader.ReaderSerialNumber);
			Assert.Equal(6, _Control.EnrolledFingerMask);

			_Show();
			Assert.Equal("{" + mySerialNumber + "}", _Reader.ReaderSerialNumber);
			Assert.Equal(mySerialNumber.ToString(), _Control.ReaderSerialNumber);
			Assert.Equal(3, _Reader.MaxEnrollFingerCount);
			Assert.Equal(6, _Reader.EnrolledFingersMask);

			_Reader.EnrolledFingersMask = 7;
			Assert.Equal(7, _Control.EnrolledFingerMask);

			// A string that is not a GUID throws FormatException and leaves the earlier serial
			// number in place.
			Assert.Throws<FormatException>(() => _Control.ReaderSerialNumber = "no guid");
			Assert.Equal(mySerialNumber.ToString(), _Control.ReaderSerialNumber);
		}

		private class _Handler : Enrollment.EventHandler
		{
			public readonly List<string> Calls = new List<string>();

			public void OnDelete(object Control, int FingerMask, ref EventHandlerStatus EventHandlerStatus) { Calls.Add("delete " + FingerMask); }
			public void OnEnroll(object Control, int FingerMask, Template Template, ref EventHandlerStatus EventHandlerStatus) { Calls.Add("enroll " + FingerMask); }
			public void OnFingerTouch(object Control, string ReaderSerialNumber, int Finger) { Calls.Add("touch " + Finger); }
		}

		[Fact]
		public void EventHandlerObjectReceivesItsEventsUntilCleared()
		{
			_Show();
			_Handler myHandler = new _Handler();
#pragma warning disable 618
			_Control.EventHandler = myHandler;
			_Reader.RaiseOnDelete(1, _Status(DPFPEventHandlerStatusEnum.DPFES_SUCCESS));
			_Reader.RaiseOnEnroll(2, _ReaderTemplate(1), _Status(DPFPEventHandlerStatusEnum.DPFES_SUCCESS));
			_Reader.RaiseOnFingerTouch("a", 3);
			_Control.EventHandler = null;
#pragma warning restore 618
			// This is raised after the handler object was cleared, so finger 4 must not be
			// recorded.
			_Reader.RaiseOnFingerTouch("a", 4);
			Assert.Equal(new[] { "delete 1", "enroll 2", "touch 3" }, myHandler.Calls);
		}

		[Fact]
		public void ThrowingHandlerRejectsEnrollAndDelete()
		{
			_Show();
			Exception myError = new InvalidOperationException("host failed");
			_Control.OnDelete += delegate(object Control, int FingerMask, ref EventHandlerStatus Status) { throw myError; };
			_Control.OnEnroll += delegate(object Control, int FingerMask, Template Template, ref EventHandlerStatus Status) { throw myError; };

			DPFPEventHandlerStatusClass myDeleteStatus = _Status(DPFPEventHandlerStatusEnum.DPFES_SUCCESS);
			DPFPEventHandlerStatusClass myEnrollStatus = _Status(DPFPEventHandlerStatusEnum.DPFES_SUCCESS);
			_AssertRejected(ErrorCodes.DPFP_E_BAD_EVENT_HANDLING, DPFPGuiResources.DPFPErrorMessage_BadEventHandling, () => _Reader.RaiseOnDelete(1, myDeleteStatus));
			_AssertRejected(ErrorCodes.DPFP_E_BAD_EVENT_HANDLING, DPFPGuiResources.DPFPErrorMessage_BadEventHandling, () => _Reader.RaiseOnEnroll(2, _ReaderTemplate(1), myEnrollStatus));
			Assert.Equal(DPFPEventHandlerStatusEnum.DPFES_FAILURE, myDeleteStatus.Status);
			Assert.Equal(DPFPEventHandlerStatusEnum.DPFES_FAILURE, myEnrollStatus.Status);
			// Each handler's own exception goes to Application.ThreadException, once per raise and
			// in raise order. This is on top of the SDKException the raiser gets and the FAILURE
			// verdict.
			Assert.Equal(new[] { myError, myError }, _ThreadExceptions);
		}
	}
}
