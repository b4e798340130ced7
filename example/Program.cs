/*
 * Runs a demo window with an enrollment control and a verification control side by side, both
 * bound to the same reader serial number. Enrolled templates are kept in a static dictionary keyed
 * by finger mask: OnEnroll adds or replaces a template, OnDelete removes one, and both answer
 * Success. Every other event is only printed to the console through Print. The controls are
 * configured before Application.Run shows the form, which is when their handles, and with them the
 * reader, come up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DPFP;
using DPFP.Gui;
using DPFP.Gui.Enrollment;
using DPFP.Gui.Verification;

namespace Example
{
	/// <summary>
	/// Example host: a form with both controls, answering their events and printing each one.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Enrolled templates by finger mask.
		/// </summary>
		private static readonly Dictionary<int, Template> _Templates = new Dictionary<int, Template>();

		/// <summary>
		/// Windows Forms and the ActiveX reader controls it hosts need a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// A new random GUID in the default hyphenated form without braces; both controls get
			// this same value.
			string mySerialNumber = Guid.NewGuid().ToString();

			EnrollmentControl myEnrollment = new EnrollmentControl();
			myEnrollment.ReaderSerialNumber = mySerialNumber;
			myEnrollment.MaxEnrollFingerCount = 10;
			myEnrollment.EnrolledFingerMask = 0;
			myEnrollment.OnEnroll += delegate(object Control, int FingerMask, Template Template, ref EventHandlerStatus Status)
			{
				// Indexer assignment: a second enrollment under the same mask replaces the earlier
				// template rather than throwing.
				_Templates[FingerMask] = Template;
				Status = EventHandlerStatus.Success;
				Console.WriteLine("OnEnroll: finger mask {0}, {1} templates", FingerMask, _Templates.Count);
			};
			myEnrollment.OnDelete += delegate(object Control, int FingerMask, ref EventHandlerStatus Status)
			{
				// Removing a mask that was never enrolled just returns false, so this line cannot
				// throw.
				_Templates.Remove(FingerMask);
				Status = EventHandlerStatus.Success;
				Console.WriteLine("OnDelete: finger mask {0}, {1} templates", FingerMask, _Templates.Count);
			};
			myEnrollment.OnFingerTouch += (Control, SerialNumber, Finger) => Print("OnFingerTouch", SerialNumber, Finger);
			myEnrollment.OnFingerRemove += (Control, SerialNumber, Finger) => Print("OnFingerRemove", SerialNumber, Finger);
			myEnrollment.OnComplete += (Control, SerialNumber, Finger) => Print("OnComplete", SerialNumber, Finger);
			myEnrollment.OnReaderConnect += (Control, SerialNumber, Finger) => Print("OnReaderConnect", SerialNumber, Finger);
			myEnrollment.OnReaderDisconnect += (Control, SerialNumber, Finger) => Print("OnReaderDisconnect", SerialNumber, Finger);
			myEnrollment.OnSampleQuality += (Control, SerialNumber, Finger, Feedback) => Print("OnSampleQuality " + Feedback, SerialNumber, Finger);
			myEnrollment.OnStartEnroll += (Control, SerialNumber, Finger) => Print("OnStartEnroll", SerialNumber, Finger);
			myEnrollment.OnCancelEnroll += (Control, SerialNumber, Finger) => Print("OnCancelEnroll", SerialNumber, Finger);

			VerificationControl myVerification = new VerificationControl();
			// Places the verification control to the right of the enrollment control, with an
			// 8-pixel gap.
			myVerification.Location = new Point(myEnrollment.Width + 8, 0);
			myVerification.ReaderSerialNumber = mySerialNumber;
			myVerification.Active = true;
			myVerification.OnComplete += delegate(object Control, FeatureSet FeatureSet, ref EventHandlerStatus Status)
			{
				Status = EventHandlerStatus.Success;
				Console.WriteLine("VerificationControl.OnComplete: {0} bytes of features", FeatureSet.Serialize().Length);
			};

			Form myForm = new Form();
			myForm.Text = "Fingerprint enrollment and verification";
			// The width ends 8 pixels past the verification control, and the height follows the
			// enrollment control alone.
			myForm.ClientSize = new Size(myVerification.Right + 8, myEnrollment.Height);
			myForm.Controls.Add(myEnrollment);
			myForm.Controls.Add(myVerification);
			Console.WriteLine("Reader {0}: waiting for reader events", mySerialNumber);
			Application.Run(myForm);
		}

		private static void Print(string Event, string ReaderSerialNumber, int Finger)
		{
			Console.WriteLine("{0}: reader {1}, finger {2}", Event, ReaderSerialNumber, Finger);
		}
	}
}
