using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DPFP.Error;
using Xunit;

// Windows Forms under Mono is not run from several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DPFP.Gui.Tests
{
	/// <summary>
	/// The host's part in the tests: a form that holds the control, the stand-in reader inside it,
	/// the calls that the host's handlers record and the exceptions that reach
	/// Application.ThreadException.
	/// </summary>
	public abstract class Host<TControl, TReader> : IDisposable where TControl : Control, new() where TReader : Control
	{
		protected readonly Form _Form = new Form();
		protected readonly TControl _Control = new TControl();
		protected readonly TReader _Reader;
		protected readonly List<string> _Calls = new List<string>();
		protected readonly List<Exception> _ThreadExceptions = new List<Exception>();

		protected Host()
		{
			_Reader = (TReader)_Control.Controls[0];
			_Form.Controls.Add(_Control);
			Application.ThreadException += _OnThreadException;
		}

		public void Dispose()
		{
			Application.ThreadException -= _OnThreadException;
			_Form.Dispose();
		}

		/// <summary>
		/// Shows the form, which creates the window handles: from then on the reader has state.
		/// </summary>
		protected void _Show()
		{
			_Form.Show();
		}

		protected static void _AssertRejected(ErrorCodes ErrorCode, string Message, Action Raise)
		{
			SDKException myException = Assert.Throws<SDKException>(Raise);
			Assert.Equal(ErrorCode, myException.ErrorCode);
			Assert.Equal(Message, myException.Message);
		}

		private void _OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			_ThreadExceptions.Add(e.Exception);
		}
	}
}
