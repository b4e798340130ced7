// Stand-in for the fingerprint reader's shared type library (a device): the template and feature set
// objects that the reader produces, holding the bytes it made.
namespace DPFPShrXTypeLibNET
{
	public interface DPFPTemplate
	{
		object Serialize();
		void Deserialize(object pVal);
	}

	/// <summary>
	/// Template that the reader made at enrollment.
	/// </summary>
	public class DPFPTemplateClass : DPFPTemplate
	{
		private byte[] _Data;

		public object Serialize() { return _Data; }
		public void Deserialize(object pVal) { _Data = (byte[])pVal; }
	}

	public interface DPFPFeatureSet
	{
		object Serialize();
		void Deserialize(object pVal);
	}

	/// <summary>
	/// Features that the reader extracted from a sample for verification.
	/// </summary>
	public class DPFPFeatureSetClass : DPFPFeatureSet
	{
		private byte[] _Data;

		public object Serialize() { return _Data; }
		public void Deserialize(object pVal) { _Data = (byte[])pVal; }
	}
}
