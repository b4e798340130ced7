namespace DPFP.Gui.Enrollment
{
	/// <summary>
	/// Host object handed to the obsolete EnrollmentControl.EventHandler property.
	/// </summary>
	public interface EventHandler
	{
		/// <summary>
		/// Receives <see cref="EnrollmentControl.OnDelete"/>.
		/// </summary>
		void OnDelete(object Control, int FingerMask, ref EventHandlerStatus EventHandlerStatus);

		/// <summary>
		/// Receives <see cref="EnrollmentControl.OnEnroll"/>.
		/// </summary>
		void OnEnroll(object Control, int FingerMask, Template Template, ref EventHandlerStatus EventHandlerStatus);

		/// <summary>
		/// Receives <see cref="EnrollmentControl.OnFingerTouch"/>.
		/// </summary>
		void OnFingerTouch(object Control, string ReaderSerialNumber, int Finger);
	}
}
