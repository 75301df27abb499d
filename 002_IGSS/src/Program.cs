using System;
using System.Threading;
using System.Windows.Forms;

namespace IGSS
{
	/// <summary>
	/// Start of the audit trail viewer. The main form attaches shared memory itself; this only
	/// keeps one instance, hands a second start's arguments to the first and runs the form.
	/// </summary>
	static class Program
	{
		public static string[] argumentStrings;
		private static AutoSwitchCulture autoSwitchCulture;

		private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
		{
			try
			{
				string dumpFile;
				dbglog log = sharedMem.attachDbgLog(FACILITY.IGSS, VersionInfo.BuildNumber);
				log.logException(0, e.Exception, "ProgramThreadException");
				log.createMiniDumpException(MINIDUMP_DETAILS.APPTHREADEXCEPTION, out dumpFile);
				MessageBoxUtils.showException("IGSS Audit Trail", e.Exception, "Unhandled exception. Written to the log");
			}
			catch { }
		}

		[STAThread]
		static void Main(string[] args)
		{
			bool firstInstance;
			using (mySystem.myCreateMutex(null, false, "IX32_V" + VersionInfo.MajorVersion + "_AUDITTRAIL_MUTEX", out firstInstance))
			{
				if (firstInstance)
				{
					Application.ThreadException += new ThreadExceptionEventHandler(ApplicationThreadException);
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					argumentStrings = args;

					autoSwitchCulture = new AutoSwitchCulture();
					autoSwitchCulture.Initialize();
					Application.Run(new MainForm());
					autoSwitchCulture.Dispose();
				}
				else
					sharedMem.attachAndSendCommandStringsToPreviousInstance(IGSSAPPID.AUDIT_TRAIL, args);
			}
		}
	}
}
