// Stand-in for WebView2.DevTools.Dom and the WebView2 browser under it, which do not exist on Linux:
// each call is handed on to PuppeteerSharp driving Debian's Chromium headless.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PuppeteerSharp;

namespace WebView2.DevTools.Dom
{
    public class WebView2DevToolsContext : IDisposable
    {
        private readonly IBrowser _browser;
        private readonly IPage _page;

        private WebView2DevToolsContext(IBrowser browser, IPage page)
        {
            _browser = browser;
            _page = page;
        }

        /// <summary>
        /// Starts the browser and opens the page; a URL without a scheme is a file beside the program.
        /// </summary>
        public static async Task<WebView2DevToolsContext> OpenAsync(string url)
        {
            var browser = await Puppeteer.LaunchAsync(new LaunchOptions
            {
                ExecutablePath = "/usr/bin/chromium",
                Args = new[] { "--no-sandbox", "--disable-gpu" }
            });
            var page = await browser.NewPageAsync();
            await page.GoToAsync(url.Contains("://") ? url : "file://" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url));
            return new WebView2DevToolsContext(browser, page);
        }

        public async Task<HtmlElement> WaitForXPathAsync(string xpath)
        {
            var handle = await _page.WaitForSelectorAsync("xpath/" + xpath);
            return handle == null ? null : new HtmlElement(handle);
        }

        public void Dispose()
        {
            _browser.Dispose();
        }
    }

    public class HtmlElement
    {
        private readonly IElementHandle _handle;

        public HtmlElement(IElementHandle handle)
        {
            _handle = handle;
        }

        public async Task<HtmlElement[]> XPathAsync(string xpath)
        {
            var handles = await _handle.QuerySelectorAllAsync("xpath/" + xpath);
            return handles.Select(h => new HtmlElement(h)).ToArray();
        }

        public Task EvaluateFunctionAsync(string script, params object[] args)
        {
            return _handle.EvaluateFunctionAsync(script, Handles(args));
        }

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            return _handle.EvaluateFunctionAsync<T>(script, Handles(args));
        }

        private static object[] Handles(object[] args)
        {
            return args.Select(a => a is HtmlElement e ? e._handle : a).ToArray();
        }
    }
}
