using System;
using System.Windows.Forms;

namespace RemoteControl
{
	/// <summary>
	/// Used with BeginInvoke to run a parameterless update on the form's thread.
	/// </summary>
	public delegate void InvokeDelegate();

	/// <summary>
	/// The start of the program.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Runs the main form. An exception that escapes the run is reported to the update server.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try
			{
				Application.Run(new RemoteControlMainForm(true));
			}
			catch (Exception e)
			{
				VersionControl.VersionChecker.PostError(e);
				throw;
			}
		}
	}
}
