using System.IO.Compression;
using System.Runtime.Remoting.Messaging;
using System.Timers;
using System.Windows.Forms;
using DashBoard;
using DevComponents.DotNetBar;
using IGSS.App;
using IGSS.Dashboard;
using IGSS.DM;
using IGSS.IGSSAndB;
using IGSS.IGSSDefinitions;
using IGSS.IGSSDBDefinitions;
using IGSS.IGSSRDBDefinitions;
using IGSS.Properties;
using IGSS.UI;
using IGSS.General;
using IGSS.Tools;
using IGSS.UI.DashBoard;
using IGSS.UI.HMIControls;
using IGSS.UI.RTGraph;
using IGSS.UI.Utilities;
using Iocomp.Instrumentation.WF;
using Iocomp.Instrumentation.WF.Plot;

namespace IGSS
{
    public partial class MainForm : Office2007RibbonForm, IMessageFilter
    {
        #region Delegates

        private delegate void dashFileChanged();

        #endregion

        #region Nested type: invokeShowProgress


        private delegate void invokeShowProgress(int maxValue, int thisValue, string toShow, bool inError,
                                                 bool allowCancel);

        #endregion

        #region Nested type: PRINTMODE


        /// <summary>
        /// Selects what a print request covers: the whole screen, the current widget or all
        /// widgets. UNKNOWN comes first, so it is the value of a field of this type that was never
        /// assigned.
        /// </summary>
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
