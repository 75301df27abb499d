/*
 * Switches the application's UI culture when a registered window message arrives. Initialize sets
 * the thread culture from the stored language, registers the message and installs the component as
 * a message filter. Dispose removes the filter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace IGSS
{
	[ToolboxItem(true)]
	public class AutoSwitchCulture : Component, IMessageFilter
	{
		#region Member Variables

		private UInt32 dcMessage = 0;

		#endregion

		#region Constructor

		public AutoSwitchCulture()
		{
		}

		public AutoSwitchCulture(IContainer container)
		: this()
		{
			container.Add(this);
		}

		#endregion

		#region Public Methods

		public void Initialize()
		{
			// dcMessage stays zero until registration, so later calls do nothing.
			if(dcMessage == 0)
			{
				CultureInfo cultureInfo = new CultureInfo(IGSS.Lang.GetCurrentLanguage());
				System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;

				dcMessage = Win32.RegisterWindowMessage("IX32_V9_GssBroardCastMsg");

				Application.AddMessageFilter(this);
			}
		}

		#endregion

		#region Protected Methods

		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				Application.RemoveMessageFilter(this);

			}
			base.Dispose(disposing);
		}

		#endregion

		#region IMessageFilter Member
		
		public bool PreFilterMessage(ref Message m)
		{
			// Only the registered message with WParam 1 is handled, and it is consumed by
			// returning true even when the culture is unchanged.
			if (m.Msg == dcMessage && m.WParam == new IntPtr(1))
			{
				string lang = Lang.UpdateCurrentLanguage();
				CultureInfo cultureInfo = new CultureInfo(lang);
				
				// The wait cursor covers only the assignment, and only when the culture differs.
				if(!CultureManager.ApplicationUICulture.Equals(cultureInfo))

					using (new WaitCursor())
					{
						CultureManager.ApplicationUICulture = cultureInfo;
					}
				return true;
			}
			return false;
		}

		#endregion
	}
}
