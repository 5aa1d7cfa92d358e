using System;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin.Shared
{
    public static class WebView2Helper
    {
        /// <summary>The first element that selector finds; null when there is none or the query fails.</summary>
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext driver, string selector, bool silent)
        {
            try
            {
                return await driver.QuerySelectorAsync(selector);
            }
            catch (Exception ex)
            {
                if (!silent)
                    App.Debug(ex.Message, "Error");
                return null;
            }
        }

        /// <summary>Looks for the element until it is found or timeout milliseconds have passed.</summary>
        public static async Task<HtmlElement> WaitElementSafe(WebView2DevToolsContext driver, string selector, bool silent, int timeout)
        {
            for (var waited = 0; waited < timeout; waited += 100)
            {
                var element = await FindElementSafe(driver, selector, silent);
                if (element != null)
                    return element;
                await Task.Delay(100);
            }
            return null;
        }
    }
}
