using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// VSM_Tool.MainWindow created as Program creates it (without Application.Run): its menus, the View menu
    /// filled from the views of the program folder, and the connection items as a start leaves them.
    /// </summary>
    public class MainWindowStartTests
    {
        static T Field<T>(VSM_Tool.MainWindow window, string field)
        {
            return (T)typeof(VSM_Tool.MainWindow).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }

        [Fact]
        public void MainWindow_StartsWithItsMenusAndTheViewsOfTheProgramFolder()
        {
            ViewHostCleanup.AtUnload();
            VSM_Tool.MainWindow window = new VSM_Tool.MainWindow();
            try
            {
                Assert.True(window.Initialized);
                window.Show();
                Application.DoEvents();

                MenuStrip menu = window.MainMenuStrip ?? window.Controls.OfType<MenuStrip>().Single();
                Assert.Equal(new[] { "File", "View", "Load Config", "Log", "Tools" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                string[] views = Field<ToolStripMenuItem>(window, "viewToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Assert.Contains("ADPD Device", views);
                Assert.Contains("Temperature App", views);
                Assert.True(Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").Enabled);
                Assert.False(Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").Enabled);
                // What needs the board is off until Connect, as Disconnect leaves it.
                Assert.False(Field<ToolStripMenuItem>(window, "turnOFFWatchToolStripMenuItem").Enabled);
                Assert.False(Field<ToolStripMenuItem>(window, "consoleViewToolStripMenuItem").Enabled);
            }
            finally
            {
                window.Hide();
            }
        }
    }
}
