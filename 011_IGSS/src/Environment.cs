using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IGSS
{
	/// <summary>Version of the suite.</summary>
	public static class VersionInfo
	{
		public const int MajorVersion = 9;
		public const UInt16 BuildNumber = 16060;
	}

	/// <summary>Version of the managed libraries, as their callers read it.</summary>
	public static class Ver
	{
		public const int Revision = VersionInfo.BuildNumber;
	}

	/// <summary>
	/// The user interface language of the runtime, kept in the settings as a three-letter code
	/// ("ENG", "DEU", "POL", ...) whose first two letters name the culture, as the other programs
	/// read it; a change is told to the other programs through the access control.
	/// </summary>
	public static class Lang
	{
		private static string s_current;

		/// <summary>The culture name of the language ("en", "de", "pl").</summary>
		public static string GetCurrentLanguage()
		{
			string lang = GetCurrentLanguage3LetterCode().Substring(0, 2).ToLowerInvariant();
			return lang == "po" ? "pl" : lang;
		}
		public static string GetCurrentLanguage3LetterCode()
		{
			if (s_current == null)
				UpdateCurrentLanguage();
			return s_current;
		}
		/// <summary>Reads the language again from the settings; returns its culture name.</summary>
		public static string UpdateCurrentLanguage()
		{
			s_current = reg.myGetPrivateProfileString(reg.PRIMLANG_SEC, reg.PRIMLANG_ITEM, reg.PRIMLANG_DEFVAL, reg.PRIMLANG_DEST);
			if (s_current.Length < 2)
				s_current = reg.PRIMLANG_DEFVAL;
			return GetCurrentLanguage();
		}
		/// <summary>Sets the language (a three-letter code) in the settings and tells the running programs; true when it changed.</summary>
		public static bool changeLanguage(string language)
		{
			bool changed = language != GetCurrentLanguage3LetterCode();
			reg.myWritePrivateProfileString(reg.PRIMLANG_SEC, reg.PRIMLANG_ITEM, language, reg.PRIMLANG_DEST);
			s_current = language;
			AccCtrl.notifyLangChanged(true);
			return changed;
		}
		/// <summary>The file's counterpart in the folder of the current language, if there is one.</summary>
		public static string GetFilePathInLanguageFolder(string filePath)
		{
			string lang = Path.Combine(Path.Combine(Path.GetDirectoryName(filePath), GetCurrentLanguage3LetterCode()), Path.GetFileName(filePath));
			return File.Exists(lang) ? lang : filePath;
		}
	}

	/// <summary>Opens the help files (HELP\&lt;name&gt;.chm under the runtime folder) at a form's topic.</summary>
	public static class IgssHelp
	{
		public static string GetHelpFile(string name) { return GetHelpFile(name, ""); }
		public static string GetHelpFile(string name, string ext)
		{
			if (!name.EndsWith(".chm", StringComparison.OrdinalIgnoreCase))
				name += ".chm";
			return Lang.GetFilePathInLanguageFolder(Path.Combine(Path.Combine(optCB.getIGSSWORK(), "HELP"), name));
		}
		/// <summary>False when the help file is not there.</summary>
		public static bool ShowMainHelp(Control parent, string helpFile)
		{
			if (!File.Exists(GetHelpFile(helpFile)))
				return false;
			Help.ShowHelp(parent, GetHelpFile(helpFile));
			return true;
		}
		public static void ShowFormHelp(Control parent, string formName, string helpFile)
		{
			Help.ShowHelp(parent, GetHelpFile(helpFile), HelpNavigator.Topic, formName + ".htm");
		}
		public static bool ShowContextHelp(Control parent, string topic, string helpFile)
		{
			if (!File.Exists(GetHelpFile(helpFile)))
				return false;
			Help.ShowHelp(parent, GetHelpFile(helpFile), HelpNavigator.Topic, topic);
			return true;
		}
	}

	/// <summary>
	/// A hidden window with a class name of its own, so that other programs find it (FindWindow)
	/// and send it messages; the caller's window procedure handles them.
	/// </summary>
	public class CustomClassWindow : NativeWindow, IDisposable
	{
		private Win32.WndProc m_proc;
		public readonly string className;

		public CustomClassWindow(string className, Win32.WndProc proc)
		{
			this.className = className;
			m_proc = proc;
			CreateParams cp = new CreateParams();
			cp.Caption = className;
			CreateHandle(cp);
		}
		protected override void WndProc(ref Message m)
		{
			m.Result = m_proc(m.HWnd, (uint)m.Msg, m.WParam, m.LParam);
		}
		public void Dispose() { DestroyHandle(); }
	}

	/// <summary>Windows message and key codes.</summary>
	public static class NativeMethods
	{
		public const int WM_KEYDOWN = 0x0100, WM_KEYUP = 0x0101, WM_CHAR = 0x0102;
		public const int WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_LBUTTONDBLCLK = 0x0203;
		public const int WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205, WM_RBUTTONDBLCLK = 0x0206;
		public const int WM_MBUTTONDOWN = 0x0207, WM_MBUTTONUP = 0x0208, WM_MBUTTONDBLCLK = 0x0209;
		public const int WM_MOUSEWHEEL = 0x020A, WM_XBUTTONDOWN = 0x020B, WM_XBUTTONUP = 0x020C, WM_XBUTTONDBLCLK = 0x020D;
		public const int WM_MOUSEHWHEEL = 0x020E;
		public const int VK_ESCAPE = 0x1B;
	}
}
