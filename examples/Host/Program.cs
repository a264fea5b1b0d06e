using System;
using System.Windows.Forms;
using Obsalin;

namespace Host
{
    /// <summary>
    /// The host's part: an MDI main window that loads the plug-in, shows its form and starts, resets and stops it.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var mainWindow = new Form { IsMdiContainer = true, Width = 1000, Height = 700 };
            IPlugin2 plugin = new AppPlugin(new Account { Code = "VT", Id = 7 }, mainWindow);
            mainWindow.Text = plugin.Name();
            var menu = new MenuStrip();
            menu.Items.Add("Start", null, (sender, e) => plugin.Start());
            menu.Items.Add("Reset", null, (sender, e) => plugin.ResetCount());
            menu.Items.Add("Stop", null, (sender, e) => plugin.Stop());
            mainWindow.MainMenuStrip = menu;
            mainWindow.Controls.Add(menu);
            plugin.PluginForm().Show();
            Application.Run(mainWindow);
        }
    }
}
