// Stand-in for the fingerprint reader's control type library (a device): the status object through
// which a host's verdict goes back to the reader.
namespace DPFPCtlXTypeLibNET
{
	/// <summary>
	/// Verdict values; the type library gives each under two names.
	/// </summary>
	public enum DPFPEventHandlerStatusEnum
	{
		DPFES_SUCCESS = 0,
		DPFES_FAILURE = 1,
		DPFP_EVENT_HANDLER_SUCCESS = 0,
		DPFP_EVENT_HANDLER_FAIL = 1
	}

	public interface DPFPEventHandlerStatus
	{
		DPFPEventHandlerStatusEnum Status { get; set; }
	}

	/// <summary>
	/// Status object that the reader hands with an event and reads back once the event returns.
	/// </summary>
	public class DPFPEventHandlerStatusClass : DPFPEventHandlerStatus
	{
		public DPFPEventHandlerStatusEnum Status { get; set; }
	}
}
