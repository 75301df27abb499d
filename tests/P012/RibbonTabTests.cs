using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IGSS.Tests.P012
{
    /// <summary>A click on a ribbon tab shows its page in the tabs below.</summary>
    public partial class NotifierTests
    {
        /// <summary>Clicks the tab's button in the ribbon's strip; returns the page then shown below.</summary>
        private object clickRibbonTab(string tab)
        {
            DevComponents.DotNetBar.RibbonControl ribbon = get<DevComponents.DotNetBar.RibbonControl>(form, "ribbonCalendar");
            string text = get<DevComponents.DotNetBar.RibbonTabItem>(form, tab).Text;
            userClick(ribbon.RibbonStrip.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).First(b => b.Text == text));
            return get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab;
        }

        [Fact]
        public void RibbonTabsShowTheirPagesBelow()
        {
            Assert.Same(get(form, "tabAlarmLog"), clickRibbonTab("ribbonTabAlarms"));
            Assert.Same(get(form, "tabStatus"), clickRibbonTab("ribbonTabStatus"));
            Assert.Same(get(form, "tabCalendar"), clickRibbonTab("ribbonTabPlaner"));
        }
    }
}
