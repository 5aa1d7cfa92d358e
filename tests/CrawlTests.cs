/*
 * Drives the listing crawl end to end from HTML pages written to each test's working folder. Page
 * writes those pages and Links the link list expected for one, and Serve starts a python3 process
 * that records each request it takes into record.jsonl for the first test to read back. Pages open
 * through WebView2DevToolsContext, so navigation means file reads and NodeClick, and each UI test
 * runs its steps through Ui.Run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Obsalin.Entities;
using Obsalin.Fobs.Managements.Core;
using Xunit;
using static Obsalin.Tests.Ui;

namespace Obsalin.Tests
{
    public class CrawlTests
    {
        /// <summary>A listing page: an article without a link, then five with a relative detail link twice.</summary>
        private static string Page(string name, int articles, string extra = "", string reason = "reason")
        {
            // Range(1, articles - 1) yields the linked articles: six gives the unlinked one plus
            // detail-1 to detail-5, while one gives only the unlinked article. The anchor whose
            // text is reason carries ?from=list in its data-url; the photo anchor has the bare
            // one.
            var html = "<article data-note='href detail'><span>no link</span></article>" + string.Concat(Enumerable.Range(1, articles - 1)
                .Select(i => $"<article><a href='#' data-url='/{name}-detail-{i}?from=list'>{reason}</a><a href='#' data-url='/{name}-detail-{i}'>photo</a></article>"));
            File.WriteAllText(name + ".html", "<html><body>" + html + extra + "</body></html>");
            return Path.GetFullPath(name + ".html");
        }

        private static string Links(string name)
        {
            // Only detail-1 to detail-4, absolute and joined by single spaces, the shape each
            // posted body is compared against.
            return string.Join(" ", Enumerable.Range(1, 4).Select(i => $"https://www.realestate.com.au/{name}-detail-{i}"));
        }

        /// <summary>The crawl server stand-in on a free port of this machine, keeping record.jsonl here.</summary>
        private static Process Serve(out string address)
        {
            // Port 0 lets the system pick a free port, released at once so the server process can
            // bind it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/crawl_server.py");
            var server = Process.Start(new ProcessStartInfo("python3", $"\"{stub}\" {port} record.jsonl") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            address = $"http://127.0.0.1:{port}/";
            // Polls every 100 ms; after 50 failed tries the filter stops matching and the
            // SocketException escapes Serve, about five seconds in.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return server;
                }
                catch (SocketException) when (tries < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void CrawlPostsTheLinksOfEveryPageAndUploadsEachUrl()
        {
            Run(async () =>
            {
                var server = Serve(out var address);
                try
                {
                    // slow has no linked article, so it should post nothing; a1's pager button has
                    // data-sw8 7, which lets NodeClick(7) open a2.html beside it, and a2's
                    // placeholder marks the last page.
                    var slow = Page("slow", 1);
                    var first = Page("a1", 6, "<div id='paginationPlaceholder'>1-2</div><button class='pager-next' data-sw8='7' data-url='a2.html'>Next</button>");
                    Page("a2", 6, "<div id='paginationPlaceholder'>2-2</div>");
                    var second = Page("b1", 6);
                    var form = new FrmRealstateviewComAu();
                    form.Show();
                    form.m_CD.Server = address;
                    form.Session.Cfg.IntervalListMin = form.Session.Cfg.IntervalListMax = 0;
                    form.Session.Cfg.FilterUrls = string.Join("\n", slow, first, second);
                    form.SetupBrowser();
                    form.BtnProses_Click1(form, EventArgs.Empty);

                    Get<Button>(form, "BtnActions").PerformClick();
                    await Until(() => !form.Session.IsProcessing, 60);

                    Assert.Empty(Get<ListBox>(form, "gridHandle").Items);
                    var received = File.ReadAllLines("record.jsonl").Select(JObject.Parse).ToList();
                    // Posts to / carry each page's links, and their order must be a1, a2, then b1.
                    var links = received.Where(r => (string)r["path"] == "/").Select(r => string.Join(" ", r["body"]));
                    Assert.Equal(new[] { Links("a1"), Links("a2"), Links("b1") }, links);
                    var uploads = received.Where(r => (string)r["path"] == "/gzip_upload2").Select(r => (string)r["body"]["url"]);
                    // Uploads name the start addresses that yielded links, so neither slow nor a2,
                    // reached by clicking, appears.
                    Assert.Equal(new[] { first, second }, uploads);
                    // Runtime.evaluate must be the only command name sent through sendCommand.
                    Assert.Equal(new[] { "Runtime.evaluate" }, form.Driver.Commands.Select(c => c.Key).Distinct());
                }
                finally
                {
                    server.Kill();
                }
            });
        }

        [Fact]
        public void WaitsTimeOutAndMoveToTheNextUrl()
        {
            Run(async () =>
            {
                var one = Page("one", 1);
                var noReason = Page("plain", 6, reason: "link");
                var next = Page("next", 6);
                var form = new FrmRealstateviewComAu();
                form.Show();
                form.Session.Cfg.FilterUrls = string.Join("\n", one, noReason, next);
                form.SetupBrowser();
                await form.Browser.InitDriver(one);
                var started = DateTime.Now;

                // With one holding no linked article, GetList answers null and only after more
                // than five seconds of waiting; the crawl then moves on to noReason and logs an
                // Error.
                Assert.Null(await form.GetList());
                Assert.True(DateTime.Now - started > TimeSpan.FromSeconds(5));
                await Until(() => form.url == noReason, 5);
                Assert.Contains(form.Session.Logs, log => log.Type == "Error");

                // noReason has links but none reading reason, so GetDetail waits too; within ten
                // more seconds the crawl is on next, and next alone stays queued.
                form.GetDetail();
                await Until(() => form.url == next, 10);
                Assert.True(DateTime.Now - started > TimeSpan.FromSeconds(10));
                Assert.Equal(new[] { next }, Get<ListBox>(form, "gridHandle").Items.Cast<string>());
            });
        }

        [Fact]
        public void AListTimeoutAfterTheScrollLimitMovesOnWithoutStopping()
        {
            Run(async () =>
            {
                var one = Page("one", 1);
                var form = new FrmRealstateviewComAu();
                form.Show();
                form.Session.Cfg.FilterUrls = one + "\n" + one;
                form.SetupBrowser();
                // The run starts with the scroll limit already reached and processing on; the
                // repeated empty page must then end processing and leave the queue empty.
                form.Session.IsStopScroll = form.Session.IsProcessing = true;

                await form.Browser.InitDriver(one);
                await Until(() => !form.Session.IsProcessing, 20);

                Assert.Empty(Get<ListBox>(form, "gridHandle").Items);
            });
        }

        [Fact]
        public async Task UploadAnswersFalseWhenNoServerTakesIt()
        {
            // Port 1 on loopback is an address where the test expects nothing to answer, so
            // UploadJson must return false rather than throw.
            var data = new CrawdData { Server = "http://127.0.0.1:1/" };
            Assert.False(await data.UploadJson(CancellationToken.None, "u", TInterfaceType.gzip_upload2));
        }
    }
}
