/*
 * Shows a plug-in session as a maximized MDI child of the host window. Typed text becomes the
 * session's keyword, and RefreshView, set as the plug-in form's callback, redraws the targets and
 * logs after each AddLog.
 */
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// The form the host shows: the keyword to search, the collected targets and the log.
    /// </summary>
    public class FrmTemplate : Form
    {
        private readonly FrmVelvaTo _frmPlugin;
        private readonly TextBox _txtKeyword = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox _lstTargets = new ListBox { Dock = DockStyle.Fill };
        private readonly ListBox _lstLogs = new ListBox { Dock = DockStyle.Bottom, Height = 150 };

        public FrmTemplate(Account account, Form frmMenu, FrmVelvaTo frmPlugin)
        {
            _frmPlugin = frmPlugin;
            Text = account.Code;
            MdiParent = frmMenu;
            WindowState = FormWindowState.Maximized;
            // WinForms docks the last control added first, so the keyword box takes the top, the
            // logs take the bottom and the targets fill what is left.
            Controls.AddRange(new Control[] { _lstTargets, _lstLogs, _txtKeyword });
            _txtKeyword.TextChanged += (sender, e) => frmPlugin.Session.SearchKeyword = _txtKeyword.Text;
            frmPlugin.CallBack = RefreshView;
        }

        private void RefreshView()
        {
            // Each call binds newly built lists; a target reads as its name, four spaces, then its
            // URL.
            _lstTargets.DataSource = _frmPlugin.Session.Targets.Select(t => t.Name + "    " + t.Url).ToList();
            _lstLogs.DataSource = _frmPlugin.Session.Logs.Select(l => l.Type + ": " + l.Message).ToList();
        }
    }
}
