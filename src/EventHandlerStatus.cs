namespace DPFP.Gui
{
	/// <summary>
	/// Verdict of a host's event handler, written back to the reader.
	/// </summary>
	public enum EventHandlerStatus
	{
		/// <summary>
		/// Continues the operation.
		/// </summary>
		Success = 0,
		/// <summary>
		/// Stops the operation.
		/// </summary>
		Failure = 1
	}
}
