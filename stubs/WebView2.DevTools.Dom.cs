// Stand-in for the WebView2.DevTools.Dom package (WebView2 needs Windows and Edge, and a renderer is
// not rebuilt): a page context on AngleSharp that opens a page from a file path, a file:// or an
// http:// address and offers what this program calls. No JavaScript is run. Its calls yield, as a
// browser's do, so that callers' retry loops do not grow the stack.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;

namespace WebView2.DevTools.Dom
{
    public class HtmlElement
    {
        private readonly IElement Element;

        internal HtmlElement(IElement element)
        {
            Element = element;
        }

        internal static HtmlElement Of(IElement element)
        {
            return element == null ? null : new HtmlElement(element);
        }

        public string OuterHTML => Element.OuterHtml;

        public string InnerText => Element.TextContent;

        public IEnumerable<HtmlElement> Children => Element.Children.Select(Of);

        /// <summary>dataset[name] is the element's data-name attribute, null when it has none.</summary>
        public DataSet dataset => new DataSet(Element);

        public async Task ScrollIntoViewIfNeededAsync()
        {
            await Task.Yield();
        }

        public async Task EvaluateFunctionAsync(string script)
        {
            await Task.Yield();
        }
    }

    public class DataSet
    {
        private readonly IElement Element;

        internal DataSet(IElement element)
        {
            Element = element;
        }

        public string this[string name] => Element.GetAttribute("data-" + name);
    }

    /// <summary>One page: the document that is open, and what opens the next one.</summary>
    public class WebView2DevToolsContext
    {
        private static readonly HttpClient Http = new HttpClient();
        private IDocument Document = new HtmlParser().ParseDocument("");

        public string Address { get; private set; } = "about:blank";

        public int Width { get; set; } = 1024;

        /// <summary>The commands sent with sendCommand, as method and parameters.</summary>
        public List<KeyValuePair<string, object>> Commands { get; } = new List<KeyValuePair<string, object>>();

        /// <summary>Raised when a page has loaded.</summary>
        public event EventHandler DOMContentLoaded;

        /// <summary>Opens a page; one that cannot be read shows the error as its text.</summary>
        public async Task GoToAsync(string address)
        {
            await Task.Yield();
            var uri = new Uri(address.Contains("://") ? address : Path.GetFullPath(address));
            string html;
            try
            {
                html = uri.IsFile ? File.ReadAllText(uri.LocalPath) : await Http.GetStringAsync(uri);
            }
            catch (Exception ex) when (ex is IOException || ex is HttpRequestException)
            {
                html = ex.Message;
            }
            Address = uri.AbsoluteUri;
            Document = new HtmlParser().ParseDocument(html);
            DOMContentLoaded?.Invoke(this, EventArgs.Empty);
        }

        public async Task<List<HtmlElement>> GetElementsByTagNameAsync(string tagName)
        {
            await Task.Yield();
            return Document.GetElementsByTagName(tagName).Select(HtmlElement.Of).ToList();
        }

        public async Task<HtmlElement> GetElementByIdAsync(string id)
        {
            await Task.Yield();
            return HtmlElement.Of(Document.GetElementById(id));
        }

        public async Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            await Task.Yield();
            return HtmlElement.Of(Document.QuerySelector(selector));
        }

        public async Task sendCommand(string method, object parameters)
        {
            await Task.Yield();
            Commands.Add(new KeyValuePair<string, object>(method, parameters));
        }

        /// <summary>Clicks the element whose data-sw8 is nodeId: opens its data-url, else its href.</summary>
        public async Task NodeClick(int nodeId)
        {
            var node = Document.QuerySelector("[data-sw8='" + nodeId + "']");
            var target = node?.GetAttribute("data-url") ?? node?.GetAttribute("href");
            if (target == null)
                await Task.Yield();
            else
                await GoToAsync(new Uri(new Uri(Address), target).AbsoluteUri);
        }

        /// <summary>Closes the page: it calls back no more.</summary>
        public Task DisposeAsync()
        {
            DOMContentLoaded = null;
            return Task.CompletedTask;
        }
    }
}
