using System;
using AxDPFPCtlXTypeLibNET;
using DPFP.Error;
using DPFP.Gui.Verification;
using DPFPCtlXTypeLibNET;
using DPFPShrXTypeLibNET;
using Xunit;

namespace DPFP.Gui.Tests
{
	public class VerificationControlTests : Host<VerificationControl, AxDPFPVerificationControl>
	{
		private static DPFPFeatureSetClass _ReaderFeatureSet(params byte[] Bytes)
		{
			DPFPFeatureSetClass myFeatureSet = new DPFPFeatureSetClass();
			myFeatureSet.Deserialize(Bytes);
			return myFeatureSet;
		}

		[Fact]
		public void CompletePassesFeatureSetAndReturnsTheVerdict()
		{
			_Show();
			EventHandlerStatus myVerdict = EventHandlerStatus.Failure;
			_Control.OnComplete += delegate(object Control, FeatureSet FeatureSet, ref EventHandlerStatus Status)
			{
				_Calls.Add(string.Join(",", FeatureSet.Serialize()));
				Status = myVerdict;
			};

			// A new status object starts at 0, the success value.
			DPFPEventHandlerStatusClass myStatus = new DPFPEventHandlerStatusClass();
			_Reader.RaiseOnComplete(_ReaderFeatureSet(3, 1, 4), myStatus);
			Assert.Equal(new[] { "3,1,4" }, _Calls);
			// DPFP_EVENT_HANDLER_FAIL and DPFES_FAILURE share the value 1, so either name matches
			// the written verdict.
			Assert.Equal(DPFPEventHandlerStatusEnum.DPFP_EVENT_HANDLER_FAIL, myStatus.Status);

			myVerdict = EventHandlerStatus.Success;
			_Reader.RaiseOnComplete(_ReaderFeatureSet(5), myStatus);
			Assert.Equal(DPFPEventHandlerStatusEnum.DPFP_EVENT_HANDLER_SUCCESS, myStatus.Status);
		}

		[Fact]
		public void CompleteRejectsMissingDataAndAThrowingHandler()
		{
			_Show();
			Exception myError = new InvalidOperationException("host failed");
			_Control.OnComplete += delegate(object Control, FeatureSet FeatureSet, ref EventHandlerStatus Status) { throw myError; };

			// A missing feature set or a missing status object gives DPFP_E_INVALID_PARAMETER, not
			// the bad event handling code that enrollment uses. The throwing handler is never
			// reached, as the empty exception list shows.
			foreach (Action myRaise in new Action[] { () => _Reader.RaiseOnComplete(null, new DPFPEventHandlerStatusClass()), () => _Reader.RaiseOnComplete(_ReaderFeatureSet(1), null) })
				_AssertRejected(ErrorCodes.DPFP_E_INVALID_PARAMETER, DPFPGuiResources.DPFPErrorMessage_BadVerificationData, myRaise);
			Assert.Empty(_ThreadExceptions);

			DPFPEventHandlerStatusClass myStatus = new DPFPEventHandlerStatusClass { Status = DPFPEventHandlerStatusEnum.DPFP_EVENT_HANDLER_SUCCESS };
			// Unlike enrollment, a throwing handler raises no exception for the caller. The
			// exception goes only to Application.ThreadException, and the status is set to FAIL.
			_Reader.RaiseOnComplete(_ReaderFeatureSet(1), myStatus);
			Assert.Equal(new[] { myError }, _ThreadExceptions);
			Assert.Equal(DPFPEventHandlerStatusEnum.DPFP_EVENT_HANDLER_FAIL, myStatus.Status);
		}

		[Fact]
		public void SettingsAreHeldUntilTheReaderHasState()
		{
			Guid mySerialNumber = Guid.NewGuid();
			_Control.ReaderSerialNumber = mySerialNumber.ToString();
			_Control.Active = true;
			Assert.Null(_Reader.ReaderSerialNumber);
			Assert.False(_Reader.Active);

			_Show();
			Assert.Equal("{" + mySerialNumber + "}", _Reader.ReaderSerialNumber);
			Assert.True(_Reader.Active);

			// Unlike the enrollment control, an invalid serial number does not throw here. It is
			// ignored, and both sides keep the earlier value.
			_Control.ReaderSerialNumber = "no guid";
			Assert.Equal(mySerialNumber.ToString(), _Control.ReaderSerialNumber);
			Assert.Equal("{" + mySerialNumber + "}", _Reader.ReaderSerialNumber);
		}

		private class _Handler : Verification.EventHandler
		{
			public int Calls;

			public void OnComplete(object Control, FeatureSet FeatureSet, ref EventHandlerStatus EventHandlerStatus) { Calls++; }
		}

		[Fact]
		public void EventHandlerObjectReceivesCompleteUntilCleared()
		{
			_Show();
			_Handler myHandler = new _Handler();
			_Control.EventHandler = myHandler;
			_Reader.RaiseOnComplete(_ReaderFeatureSet(1), new DPFPEventHandlerStatusClass());
			_Control.EventHandler = null;
			// This is raised after clearing, so the call count stays at 1.
			_Reader.RaiseOnComplete(_ReaderFeatureSet(1), new DPFPEventHandlerStatusClass());
			Assert.Equal(1, myHandler.Calls);
		}
	}
}
