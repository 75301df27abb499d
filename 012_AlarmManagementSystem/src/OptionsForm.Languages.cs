/*
 * Declares a private enum nested in the options form that lists eleven two-letter language codes.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace AlarmManagementSystem
{
    public partial class OptionsForm : Office2007Form
    {
        enum Languages
        {
            CS,
            DA,
            DE,
            EN,
            ES,
            FR,
            IS,
            NO,
            PL,
            RU,
            SV
        }
    }
}
