/*
 * Fixed exception messages. The tests compare SDKException.Message with these constants, so
 * editing a text changes what they expect.
 */
namespace DPFP.Gui
{
	/// <summary>
	/// Messages of the exceptions that the controls throw.
	/// </summary>
	public static class DPFPGuiResources
	{
		public const string DPFPErrorMessage_BadDeleteData = "The reader passed invalid data to delete.";
		public const string DPFPErrorMessage_BadEnrollmentData = "The reader passed invalid enrollment data.";
		public const string DPFPErrorMessage_BadVerificationData = "The reader passed invalid verification data.";
		public const string DPFPErrorMessage_BadEventHandling = "The event could not be passed to its handler.";
	}
}
