// Stand-in for the fingerprint SDK's shared data, capture and error types (outside code).
using System;

namespace DPFP
{
	/// <summary>
	/// Fingerprint data in its serialized form.
	/// </summary>
	public abstract class Data
	{
		private byte[] _Bytes;

		public void DeSerialize(byte[] Bytes) { _Bytes = (byte[])Bytes.Clone(); }
		public byte[] Serialize() { return (byte[])_Bytes.Clone(); }
	}

	public class Template : Data
	{
	}

	public class FeatureSet : Data
	{
	}
}

namespace DPFP.Capture
{
	/// <summary>
	/// The reader's sample quality codes; the controls only cast the code to it.
	/// </summary>
	public enum CaptureFeedback
	{
	}
}

namespace DPFP.Error
{
	public enum ErrorCodes
	{
		DPFP_E_BAD_EVENT_HANDLING,
		DPFP_E_INVALID_PARAMETER
	}

	/// <summary>
	/// Exception that carries an SDK error code.
	/// </summary>
	public class SDKException : Exception
	{
		public readonly ErrorCodes ErrorCode;

		public SDKException(ErrorCodes ErrorCode, string Message, Exception Inner) : base(Message, Inner)
		{
			this.ErrorCode = ErrorCode;
		}
	}

	public static class ExceptionFactory
	{
		public static void Throw(ErrorCodes ErrorCode, string Message)
		{
			Throw(null, ErrorCode, Message);
		}

		public static void Throw(Exception Inner, ErrorCodes ErrorCode, string Message)
		{
			throw new SDKException(ErrorCode, Message, Inner);
		}
	}
}
