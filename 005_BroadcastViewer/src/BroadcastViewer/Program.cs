/*
 * Sets the UI language from the registry, reads the command-line switches through Input, and shows
 * a parameter error and exits if any required switch is missing; otherwise it starts the
 * BroadcastViewer window.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using BroadcastViewer.Properties;

namespace BroadcastViewer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Get current system culture
            String culture = ModifyRegistry.getLanguage();
            CultureInfo currentCulture = new CultureInfo(culture);
            // Set before the message box so resource strings follow that language.
            Thread.CurrentThread.CurrentUICulture = currentCulture;

            Input input = new Input();
            // Input's constructor skips parsing on this failure; the user is told here.
            if(!input.checkIfAllInputPresent())
            {
                MessageBox.Show(Resources.IDS_PARAMETER_ERROR_MSG, Resources.IDS_PARAMETER_ERROR_CAPTION);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new BroadcastViewer());
        }
    }
}
