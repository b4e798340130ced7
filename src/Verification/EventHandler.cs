namespace DPFP.Gui.Verification
{
	/// <summary>
	/// Host object handed to the VerificationControl.EventHandler property.
	/// </summary>
	public interface EventHandler
	{
		/// <summary>
		/// Receives <see cref="VerificationControl.OnComplete"/>.
		/// </summary>
		void OnComplete(object Control, FeatureSet FeatureSet, ref EventHandlerStatus EventHandlerStatus);
	}
}
