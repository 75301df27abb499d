/*
 * Declares PRINTMODE, a private enumeration nested in MainForm, with the four values UNKNOWN,
 * SCREENDUMP, CURWIDGET and ALLWIDGETS; UNKNOWN is first and so is its zero default.
 */
using System.IO.Compression;
using System.Runtime.Remoting.Messaging;
using System.Timers;
using System.Windows.Forms;
using DashBoard;
using DevComponents.DotNetBar;
using IGSS.Properties;
using Iocomp.Instrumentation.WF;
using Iocomp.Instrumentation.WF.Plot;

namespace IGSS
{
    public partial class MainForm : Office2007RibbonForm, IMessageFilter
    {
        #region Nested type: PRINTMODE


        private enum PRINTMODE
        {
            UNKNOWN,
            SCREENDUMP,
            CURWIDGET,
            ALLWIDGETS
        } ;

        #endregion
    }
}
