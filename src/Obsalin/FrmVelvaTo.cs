/*
 * Collects list entries from the page loaded in Driver, pass by pass. Each pass looks up XPath
 * expressions through App.ProsesCode, falling back to code 0 when a lookup is empty, then finds
 * the list and its items. It scrolls the window to load more entries and reads each item's URL and
 * name with scripts that ProsesCode also supplies. Each entry is added to Session.Targets, keyed
 * by URL, until TargetLimit is reached. The loop ends when a pass adds no target or the limit is
 * hit, and any exception is logged with the last step reached before scraping stops.
 */
#region

using Serenity;
using Serenity.Entities;
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Z.ExtensionMethods;

#endregion

namespace Obsalin
{
    public partial class FrmVelvaTo : FrmWithCallBack
    {
        private async Task DoWork()
        {
            // Marks the last stage reached, so the catch block can report where a failure
            // happened.
            var step = 0;
            try
            {
                var count = 0;
                var page = 0;
                // Holds the target count after the previous pass, so the loop can tell whether the
                // latest pass found anything new.
                var lastTargetCount = 0;

                // Clears state left by an earlier run before scraping starts.
                Session.LastProcess = "";
                LstStr.Clear();

                #region Delay

                await Task.Delay(5000);

                #endregion

                // Exits only through a break, a return or an exception.
                while (true)
                {
                    #region Development Mode

                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, App.ProsesCode(ToolId, 227), Module1.SERT("ƕƕǞǓǌǡǙǕǔǎǛǓǔǉƒǺǙǖǛǉǉƖƝǕǏǎǟǈƝƓǧ", 680722874));
                        App.IsiListKode(ToolId, 201, App.ProsesCode(ToolId, 131), App.ProsesCode(ToolId, 134));
                        App.IsiListKode(ToolId, 201, App.ProsesCode(ToolId, 262), Module1.SERT("፰፱ጺጷጨ፱ጿ", 875828062));
                        App.IsiListKode(ToolId, 201, App.ProsesCode(ToolId, 128), App.ProsesCode(ToolId, 131));
                    }

                    #endregion

                    #region Check Element

                    var listXPath = App.ProsesCode(ToolId, 580);
                    // An empty lookup falls back to code 0, and the other three XPath lookups
                    // below do the same.
                    if (listXPath.IsNullOrEmpty()) listXPath = App.ProsesCode(ToolId, 0);

                    var itemXPath = App.ProsesCode(ToolId, 744);
                    if (itemXPath.IsNullOrEmpty()) itemXPath = App.ProsesCode(ToolId, 0);

                    var urlXPath = App.ProsesCode(ToolId, Module1.SERT("ڣځڐڨڍڗڐڻڱږڈ", 1748174564));
                    if (urlXPath.IsNullOrEmpty()) urlXPath = App.ProsesCode(ToolId, 0);

                    var nameXPath = App.ProsesCode(ToolId, Module1.SERT("ᣁᣣᣲᣊᣯᣵᣲᣙᣈᣧᣫᣣ", 213129350));
                    if (nameXPath.IsNullOrEmpty()) nameXPath = App.ProsesCode(ToolId, 0);

                    step = 2;
                    // If the list never appears, the run is logged and stopped rather than
                    // retried.
                    var list = await Driver.WaitForXPathAsync(listXPath);

                    if (list == null)
                    {
                        AddLog(Module1.SERT("ẔẶẫẠằầẰỤẈậặẰỤẸỤẊẫẰỤẂẫằẪẠ", 1661673156), Module1.SERT("〫「〄」", 619655266), true);
                        StopScrape();
                        return;
                    }

                    step = 3;
                    var items = await list.XPathAsync(itemXPath);

                    if (items == null || items.Length == 0)
                    {
                        AddLog(Module1.SERT("⩌⩮⩳⩸⩩⩿⩨⨼⩐⩵⩯⩨⨼⩒⩳⩨⨼⩚⩳⩩⩲⩸", 1287072284), Module1.SERT("皨皏皇皎", 1345877729), true);
                        StopScrape();
                        return;
                    }

                    var lastItem = items.Last();

                    // Scrolls the window by the full body height so the page can load more
                    // entries. Later passes query the whole list again, including entries already
                    // read.
                    await lastItem.EvaluateFunctionAsync("() => window.scrollBy(0,document.body.scrollHeight)");

                    step = 4;

                    foreach (var item in items)
                    {
                        // Uses continue, not break, so once the limit is reached the remaining
                        // items are skipped but the pass still finishes.
                        if (!(Session.Targets.Count < Session.TargetLimit)) continue;

                        var data = new DataList();

                        // Check Url
                        var urlElements = await item.XPathAsync(urlXPath);
                        if (urlElements.Length > 0)
                            data.Url = await urlElements[0].EvaluateFunctionAsync<string>(App.ProsesCode(ToolId, 895), urlElements[0]);

                        // Check Nama
                        var nameElements = await item.XPathAsync(nameXPath);
                        if (nameElements.Length > 0)
                            data.Name = await nameElements[0].EvaluateFunctionAsync<string>(App.ProsesCode(ToolId, 385), nameElements[0]);

                        await Task.Delay(500);

                        step = 7;
                        if (!string.IsNullOrEmpty(data.Url))
                        {
                            step = 8;
                            var extId = data.Url;
                            // The URL doubles as ExtId, so entries seen again on later passes are
                            // not added twice.
                            if (Session.Targets.Where(t => t.ExtId == extId).Count() == 0)
                            {
                                Session.Targets.Add(new LeadTarget(extId, data.Name, data.Url, ToolCode, Session.SearchKeyword));
                            }
                        }
                    }

                    #endregion

                    // count is the item total from the previous pass and page is how many items
                    // are new. For example, a first pass of 20 items gives page 20 and count 20,
                    // and a next pass of 35 gives page 15 and count 35.
                    if (count == 0)
                    {
                        page = items.Length;
                        count = items.Length;
                    }
                    else
                    {
                        page = items.Length - count;
                        count = items.Length;
                    }

                    step = 9;
                    if (page != 0)
                    {
                        if (Session.IsDebug) AddLog(string.Format(App.ProsesCode(ToolId, 579), Session.Page, page, Session.Targets.Count), Module1.SERT("呏周呠呩", 1245336582), true);
                        step = 10;
                    }

                    // A pass that adds no target ends the loop, which covers the case where
                    // scrolling loaded nothing new.
                    var noNewTargets = Session.Targets.Count == lastTargetCount;
                    if (noNewTargets)
                    {
                        AddLog(CT.Current.LimitResults, Module1.SERT("ਆਡ\u0A29ਠ", 1163397711), true);
                        break;
                    }

                    lastTargetCount = Session.Targets.Count;
                    step = 11;

                    #region Remove Page

                    // Stops once the collected targets reach the session limit.
                    if (Session.Targets.Count >= Session.TargetLimit)
                    {
                        AddLog(CT.Current.LimitResults, Module1.SERT("焃焤焬焥", 1147695434), true);
                        break;
                    }

                    #endregion

                    // Counts passes, and the debug log above reports this value.
                    Session.Page += 1;
                }
            }
            catch (Exception ex)
            {
                // Passes step as format argument 0 for the template from code 363, with the
                // exception message as argument 1.
                AddLog(string.Format(App.ProsesCode(ToolId, 363) + Environment.NewLine + Environment.NewLine + "Message {1}",
                    step, ex.Message), Module1.SERT("⎎⎹⎹⎤⎹", 545203147), true);
                StopScrape();
            }
        }
    }
}
