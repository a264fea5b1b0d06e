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
            var step = 0;
            try
            {
                var count = 0;
                var page = 0;
                var lastLabel = 0;

                Session.LastProcess = "";
                LstStr.Clear();

                #region Delay

                await Task.Delay(5000);

                #endregion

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

                    var _1 = App.ProsesCode(ToolId, 580);
                    if (_1.IsNullOrEmpty()) _1 = App.ProsesCode(ToolId, 0);

                    var _2 = App.ProsesCode(ToolId, 744);
                    if (_2.IsNullOrEmpty()) _2 = App.ProsesCode(ToolId, 0);

                    var _3 = App.ProsesCode(ToolId, Module1.SERT("ڣځڐڨڍڗڐڻڱږڈ", 1748174564));
                    if (_3.IsNullOrEmpty()) _3 = App.ProsesCode(ToolId, 0);

                    var _4 = App.ProsesCode(ToolId, Module1.SERT("ᣁᣣᣲᣊᣯᣵᣲᣙᣈᣧᣫᣣ", 213129350));
                    if (_4.IsNullOrEmpty()) _4 = App.ProsesCode(ToolId, 0);

                    step = 2;
                    var __1 = await Driver.WaitForXPathAsync(_1);

                    if (__1 == null)
                    {
                        AddLog(Module1.SERT("ẔẶẫẠằầẰỤẈậặẰỤẸỤẊẫẰỤẂẫằẪẠ", 1661673156), Module1.SERT("〫「〄」", 619655266), true);
                        StopScrape();
                        return;
                    }

                    step = 3;
                    var __2 = await __1.XPathAsync(_2);

                    if (__2 == null || __2.Length == 0)
                    {
                        AddLog(Module1.SERT("⩌⩮⩳⩸⩩⩿⩨⨼⩐⩵⩯⩨⨼⩒⩳⩨⨼⩚⩳⩩⩲⩸", 1287072284), Module1.SERT("皨皏皇皎", 1345877729), true);
                        StopScrape();
                        return;
                    }

                    var getLast = __2.Last();

                    await getLast.EvaluateFunctionAsync("() => window.scrollBy(0,document.body.scrollHeight)");

                    step = 4;

                    foreach (var a in __2)
                    {
                        if (!(Session.Targets.Count < Session.TargetLimit)) continue;

                        var foo = new DataList();

                        // Check nomor telepon
                        var a1 = await a.XPathAsync(_3);
                        if (a1.Length > 0)
                            foo.Url = await a1[0].EvaluateFunctionAsync<string>(App.ProsesCode(ToolId, 895), a1[0]);

                        // Check Nama
                        var b = await a.XPathAsync(_4);
                        if (b.Length > 0)
                            foo.Name = await b[0].EvaluateFunctionAsync<string>(App.ProsesCode(ToolId, 385), b[0]);

                        await Task.Delay(500);

                        step = 7;
                        if (!string.IsNullOrEmpty(foo.Url))
                        {
                            step = 8;
                            var extId = foo.Url;
                            if (Session.Targets.Where(t => t.ExtId == extId).Count() == 0)
                            {
                                Session.Targets.Add(new LeadTarget(extId, foo.Name, foo.Url, ToolCode, Session.SearchKeyword));
                            }
                        }
                    }

                    #endregion

                    if (count == 0)
                    {
                        page = __2.Length;
                        count = __2.Length;
                    }
                    else
                    {
                        page = __2.Length - count;
                        count = __2.Length;
                    }

                    step = 9;
                    if (page != 0)
                    {
                        if (Session.IsDebug) AddLog(string.Format(App.ProsesCode(ToolId, 579), Session.Page, page, Session.Targets.Count), Module1.SERT("呏周呠呩", 1245336582), true);
                        step = 10;
                    }

                    var newPage = Session.Targets.Count == lastLabel;
                    if (newPage)
                    {
                        AddLog(CT.Current.LimitResults, Module1.SERT("ਆਡ\u0A29ਠ", 1163397711), true);
                        break;
                    }

                    lastLabel = Session.Targets.Count;
                    step = 11;

                    #region Remove Page

                    if (Session.Targets.Count >= Session.TargetLimit)
                    {
                        AddLog(CT.Current.LimitResults, Module1.SERT("焃焤焬焥", 1147695434), true);
                        break;
                    }

                    #endregion

                    Session.Page += 1;
                }
            }
            catch (Exception ex)
            {
                AddLog(string.Format(App.ProsesCode(ToolId, 363) + Environment.NewLine + Environment.NewLine + "Message {1}",
                    step, ex.Message), Module1.SERT("⎎⎹⎹⎤⎹", 545203147), true);
                StopScrape();
            }
        }
    }
}
