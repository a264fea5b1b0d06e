/*
 * Base form for a plug-in run: it owns the session built from the host's account, the browser
 * context a run opens and the callback the showing form sets. AddLog stores each entry and then
 * calls that callback. StopScrape clears the busy flag and disposes the browser, and it also runs
 * when the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// A plug-in form that runs a session in the browser and calls back the form that shows it.
    /// </summary>
    public class FrmWithCallBack : Form
    {
        public AppSession Session { get; }
        public List<string> LstStr { get; } = new List<string>();
        public bool IsDevelopment { get; set; }
        public int ToolId { get; }
        public string ToolCode { get; }
        public WebView2DevToolsContext Driver { get; set; }
        public Action CallBack { get; set; }

        public FrmWithCallBack(Account account)
        {
            ToolId = account.Id;
            ToolCode = account.Code;
            // The session's second argument joins code and id, so "VT" and 7 give "VT7".
            Session = new AppSession(account.Code, account.Code + account.Id, new AppSettings());
        }

        public void AddLog(string message, string type, bool show)
        {
            Session.Logs.Add(new Log { Message = message, Type = type, Show = show });
            // The callback is optional: entries are still stored before any view has set it.
            CallBack?.Invoke();
        }

        public void StopScrape()
        {
            Session.IsProcessing = false;
            Driver?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            StopScrape();
            base.Dispose(disposing);
        }
    }
}
