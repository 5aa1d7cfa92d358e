using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// The window's browser: it creates the page (Driver), opens addresses in it and calls the
    /// window back on each loaded page.
    /// </summary>
    public class Browser
    {
        private readonly FrmWithCallBack Form;

        public WebView2DevToolsContext Driver { get; private set; }

        public Browser(FrmWithCallBack form)
        {
            Form = form;
        }

        public Task InitBrowser()
        {
            return InitDriver("");
        }

        /// <summary>Creates the Driver if there is none, then opens url unless it is empty.</summary>
        public async Task InitDriver(string url)
        {
            if (Driver == null)
            {
                Driver = new WebView2DevToolsContext();
                Driver.DOMContentLoaded += (sender, e) => Form.CallBack();
            }
            if (url != "")
                await Driver.GoToAsync(url);
        }

        public void DisposeBrowser()
        {
            Driver?.DisposeAsync();
            Driver = null;
        }
    }
}
