/*
 * Opens the main window and checks its tab captions and title, then opens Help > About and checks
 * that it shows the assembly version.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AutomatedScriptUtility.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithItsThreeTabsAndTitle()
        {
            Ui.Run(ui =>
            {
                ui.Pump();
                TabControl tabs = ui.Get<TabControl>("tabScriptControl");
                Assert.Equal(new[] { "Communication", "Script", "Execution" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                // The title ends with the process architecture, x64 or x86, after a dotted version
                // number.
                Assert.Matches(@"^Automated Script Utility v[\d.]+ - x(64|86)$", ui.Main.Text);
            });
        }

        [Fact]
        public void HelpAboutShowsNameAndVersion()
        {
            Ui.Run(ui =>
            {
                // The About answer is registered before the menu click and collects the text of
                // every nested control.
                ui.Fill<About>(a => Assert.Contains("Version " + typeof(frmMain).Assembly.GetName().Version, string.Join(" ", Script.Controls(a).Select(c => c.Text))));
                ui.Get<ToolStripMenuItem>("mnuAbout").PerformClick();
                ui.AssertAnswered();
            });
        }
    }
}
