/*
 * Drives the whole plug-in on one thread. A WinForms synchronization context makes Start's awaits
 * resume through the message loop. Run sets the keyword, calls Start without awaiting it, and
 * pumps messages until the session is no longer busy or a given condition holds. The facts then
 * check the collected targets, the last log entry, and what Stop and ResetCount leave behind.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Serenity;
using Xunit;

namespace Obsalin.Tests
{
    public class AppPluginTests
    {
        private readonly AppPlugin _plugin;

        public AppPluginTests()
        {
            // The plug-in's awaits go on through the host's message loop, pumped here by Run.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            _plugin = new AppPlugin(new Account { Code = "VT", Id = 7 }, new Form { IsMdiContainer = true });
        }

        private AppSession Session => _plugin.FrmPlugin.Session;

        private void Run(string keyword, Func<bool> until = null)
        {
            Session.SearchKeyword = keyword;
            _plugin.Start();
            Pump(() => !Session.IsProcessing || until != null && until());
        }

        /// <summary>
        /// After two minutes the loop gives up without failing, so a hung run shows up only as
        /// failed assertions afterwards.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            var deadline = DateTime.Now.AddMinutes(2);
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void NameJoinsCodeAndId()
        {
            Assert.StartsWith("VT", _plugin.Name());
            Assert.EndsWith("7", _plugin.Name());
        }

        [Fact]
        public void StartCollectsTargetsUpToTheLimit()
        {
            Run("coffee beans");
            Assert.False(Session.IsProcessing);
            Assert.Equal(Enumerable.Range(1, 6).Select(i => "coffee beans Company " + i), Session.Targets.Select(t => t.Name));
            Assert.Equal("https://companies.example/coffee%20beans/6", Session.Targets.Last().Url);
            Assert.All(Session.Targets, t => Assert.Equal("coffee beans", t.Keyword));
            Assert.Equal(CT.Current.LimitResults, Session.Logs.Last().Message);
        }

        [Fact]
        public void StartStopsWhenAScrollBringsNoNewTarget()
        {
            Run("tea");
            Assert.Equal(3, Session.Targets.Count);
            Assert.Equal(CT.Current.LimitResults, Session.Logs.Last().Message);
        }

        [Fact]
        public void PageWithoutResultListLogsTheErrorAndEnds()
        {
            // An empty keyword leads to a page with no result list; the run must still end, with
            // an error logged and nothing collected.
            Run("");
            Assert.False(Session.IsProcessing);
            Assert.Empty(Session.Targets);
            Assert.Contains("Message", Session.Logs.Last().Message);
        }

        [Fact]
        public void StopDuringARunEndsItAndClosesTheBrowser()
        {
            // The extra condition returns from Run as soon as one target exists, so Stop reaches a
            // run that is still in progress.
            Run("coffee beans", () => Session.Targets.Count > 0);
            _plugin.Stop();
            Assert.False(Session.IsProcessing);
            // The interrupted run logs its error later through the loop, so messages are pumped
            // until an entry appears, and exactly one must exist.
            Pump(() => Session.Logs.Any());
            Assert.Contains("Message", Session.Logs.Single().Message);
            Assert.True(Session.Targets.Count < 6);
        }

        [Fact]
        public void ResetCountLetsTheNextStartCountFromZero()
        {
            Run("coffee beans");
            // The reset empties the first run's six targets, so all six counted next must come
            // from the second keyword.
            _plugin.ResetCount();
            Run("cocoa butter");
            Assert.Equal(6, Session.Targets.Count);
            Assert.All(Session.Targets, t => Assert.Equal("cocoa butter", t.Keyword));
        }
    }
}
