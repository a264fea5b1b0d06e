/*
 * Runs and resets a search. Start marks the session busy, opens the browser on the tool's code-1
 * page for the escaped keyword, awaits DoWork and then calls StopScrape; ResetCount clears targets
 * and counters but keeps the logs.
 */
using System;
using System.Windows.Forms;
using Serenity;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmVelvaTo
    {
        public FrmVelvaTo(Account account, Form frmMenu) : base(account)
        {
        }

        /// <summary>
        /// Opens the tool's search page (code 1) for the session's keyword and collects its targets.
        /// </summary>
        public async void Start()
        {
            Session.IsProcessing = true;
            // Escaping turns "coffee beans" into "coffee%20beans" before it fills the {0} of the
            // code-1 text; App.ProsesCode gives an empty string for an unknown tool or code.
            Driver = await WebView2DevToolsContext.OpenAsync(string.Format(App.ProsesCode(ToolId, 1), Uri.EscapeDataString(Session.SearchKeyword)));
            await DoWork();
            StopScrape();
        }

        public void ResetCount()
        {
            Session.Targets.Clear();
            Session.Page = 1;
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
        }
    }
}
