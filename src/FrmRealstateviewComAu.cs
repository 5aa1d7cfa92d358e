/*
 * Scrapes property listing pages in a WebView2-driven browser and hands the results to upload
 * calls. GetDetail waits for article elements through GetList, collects detail links from the
 * first five matching articles into the shared m_Store list, posts them, and starts
 * ScrollAndNextPage. ScrollAndNextPage scrolls the page, reads the pagination text, and either
 * clicks the next-page button or uploads the selected URL and moves on. Moving on always happens
 * on the grid's UI thread through BeginInvoke: the first grid item is removed and timer_Tick is
 * called to start the next URL.
 */
using Newtonsoft.Json;
using Obsalin.Fobs.Managements.Core;
using Obsalin.Fobs.Managements.Core.Logging;
using Obsalin.Fobs.Managements.Core.Utilities;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;
using AngleSharp.Dom;
using System.Collections.Generic;
namespace Obsalin
{
    public partial class FrmRealstateviewComAu : FrmWithCallBack
    {
        /// <summary>
        /// Releases the designer components only when called with disposing true, then lets the
        /// base form dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public async Task<List<HtmlElement>> GetList()
        {
            bool b = false;
            List<HtmlElement> LiStore;

            // Zero or one article element counts as not loaded yet, so the driver is polled again
            // after each 1 ms delay.
            while ((LiStore = await Driver.GetElementsByTagNameAsync("article")).Count <= 1)
            {
                if (CrawdGlobal.Timeout(5, ref b, "www.realestate.com.au"))
                {
                    // BeginInvoke runs the skip on the grid's thread: dropping item 0 and calling
                    // timer_Tick moves to the next URL.
                    gridHandle.BeginInvoke(new Action(() =>
                    {
                        MainForm.Log("本次未获取到列表汇总信息,等待进入下一URL!", MainForm.LogType.Error);
                        Console.Beep();
                        gridHandle.Items.RemoveAt(0);
                        timer_Tick(this.timer, null);
                    }));
                    // Null is the signal GetDetail checks to stop work on this page.
                    return null;
                }
                ShowStatus("本次未获取到列表汇总信息,正在尝试重新获取第" + CrawdGlobal.CallTime("www.realestate.com.au") + "次数据");
                await Task.Delay(1);
            }
            return LiStore;
        }
        /// <summary>
        ///  页面向下循环，并自动跳转页面
        /// </summary>
        public async void ScrollAndNextPage()
        {
            //页数改变之后，继续执行循环页面向下滚动 
            for (int i = 0; i < 50; i++)
            {
                // Each of the 50 passes scrolls the current page down by one tenth of the browser
                // width. For example, a width of 1200 gives 120 px a pass.
                await Driver.sendCommand("Runtime.evaluate", new { expression = "window.scrollBy(0," + (Driver.Width / 10) + ");" });
                await Task.Delay(3);
            }
            //分页站位节点
            var pagination = await Driver.GetElementByIdAsync("paginationPlaceholder");
            // A page with no pagination placeholder is handled as the last page: the selected URL
            // is uploaded and the grid advances.
            if (pagination == null)
            {
                // A new CancellationTokenSource is added to m_Cts and its token is used, since
                // LastOrDefault returns the one just added. If UploadJson returns false, the
                // method returns and the grid is left unchanged.
                base.m_Cts.Add(new CancellationTokenSource());
                if (await m_CD.UploadJson(base.m_Cts.LastOrDefault().Token, gridHandle.SelectedItem.ToString(), Obsalin.Entities.TInterfaceType.gzip_upload2))
                {
                    gridHandle.BeginInvoke(new Action(() =>
                    {
                        gridHandle.Items.RemoveAt(0);
                        timer_Tick(this.timer, null);
                        MainForm.Log("该URL提交成功!,等待进入下一URL", MainForm.LogType.Info);
                    }));
                    return;
                }
                return;
            }
            //当前页面数量
            var page_no = pagination.InnerText.Split('-')[0];
            //最大页面数量
            var page_on = pagination.InnerText.Split('-')[1];
            // The pagination text is split on '-', giving the current page first and the maximum
            // second. A value like "5-5" counts as the last page here. Text without '-' makes the
            // split indexing throw, and a non-numeric second part makes Convert.ToInt32 throw.
            if (page_no == Convert.ToInt32(page_on).ToString())
            {
                base.m_Cts.Add(new CancellationTokenSource());
                if (await m_CD.UploadJson(base.m_Cts.LastOrDefault().Token, gridHandle.SelectedItem.ToString(), Obsalin.Entities.TInterfaceType.gzip_upload2))
                {
                    gridHandle.BeginInvoke(new Action(() =>
                    {
                        gridHandle.Items.RemoveAt(0);
                        timer_Tick(this.timer, null);
                        MainForm.Log("该URL提交成功!,等待进入下一URL", MainForm.LogType.Info);
                    }));
                    return;
                }
                return;
            }
            // After the numeric comparison, current-page text that contains the maximum-page text,
            // ignoring case, is also handled as the last page and uploaded.
            if(page_no.ToLower().Contains(page_on.ToLower()))
            {
                base.m_Cts.Add(new CancellationTokenSource());
                if (await m_CD.UploadJson(base.m_Cts.LastOrDefault().Token, gridHandle.SelectedItem.ToString(), Obsalin.Entities.TInterfaceType.gzip_upload2))
                {
                    gridHandle.BeginInvoke(new Action(() =>
                    {
                        gridHandle.Items.RemoveAt(0);
                        timer_Tick(this.timer, null);
                        MainForm.Log("该URL提交成功!,等待进入下一URL", MainForm.LogType.Info);
                    }));
                    return;
                }
                return;
            }
            // Waits one second before looking for the next-page button.
            await Task.Delay(1000);
            // The next button is found by its HTML (attributes or text) containing "pager-next".
            var button_next = (await Driver.GetElementsByTagNameAsync("button")).Where(x => x.OuterHTML.ToLower().Contains("pager-next"));
            // With no button whose HTML contains "pager-next", the page is handled as the last one
            // and uploaded.
            if (button_next == null || !button_next.Any())
            {
                base.m_Cts.Add(new CancellationTokenSource());
                if (await m_CD.UploadJson(base.m_Cts.LastOrDefault().Token, gridHandle.SelectedItem.ToString(), Obsalin.Entities.TInterfaceType.gzip_upload2))
                {
                    gridHandle.BeginInvoke(new Action(() =>
                    {
                        gridHandle.Items.RemoveAt(0);
                        timer_Tick(this.timer, null);
                        MainForm.Log("该URL提交成功!,等待进入下一URL", MainForm.LogType.Info);
                    }));
                    return;
                }
                return;
            }
            var p = button_next.FirstOrDefault();
            // The first matching button's dataset value under "SW8" goes through Convert.ToInt32
            // and is passed to NodeClick to press it.
            await Driver.NodeClick(Convert.ToInt32(p.dataset["SW8"]));
        }
        /// <summary>
        /// 获取列表房屋详情链接并对列表每条房屋类型进行分类
        /// </summary>
        public async void GetDetail()
        {
            //每次都会重新获取信息并提交，记得检查重复性
            m_Store.Clear();
            //是否超时
            bool b = false;


            // GetList has already scheduled the skip to the next URL when it returns null, so
            // nothing more is done here.
            var Li = await GetList();
            if (Li == null)
                return;
            //房屋详情
            var lis = Li.FindAll(x => x.OuterHTML.ToLower().Contains("href") && x.OuterHTML.ToLower().Contains("detail"));
            // The same timeout check as in GetList runs again with a fresh flag; when it reports
            // true, the page is skipped.
            if (CrawdGlobal.Timeout(5, ref b, "www.realestate.com.au"))
            {
                gridHandle.BeginInvoke(new Action(() =>
                {

                    MainForm.Log("本次未获取到详情链接页面信息,等待进入下一URL!", MainForm.LogType.Error);
                    Console.Beep();
                    gridHandle.Items.RemoveAt(0);
                    timer_Tick(this.timer, null);
                }));
                return;
            }
            // When no article's HTML contains "reason", a status is shown and GetDetail calls
            // itself, which clears m_Store and fetches the list again.
            if (Li.FindAll(x => x.OuterHTML.ToLower().Contains("reason")).Count == 0)
            {
                ShowStatus("本次未获取到详情链接页面信息,正在尝试重新获取第" + CrawdGlobal.CallTime("www.realestate.com.au") + "次数据");
                GetDetail();
                return;
            }
            //判断是否踢出传建表数据 ，条件，如果信息抓取足够
            if (lis.Count >= 5)
            {
                //取出前五有用信息
                for (int i = 0; i < 5; i++)
                {
                    // Each article is removed from lis once looked at, so FirstOrDefault moves
                    // forward, also past an article with no href child.
                    var o = lis.FirstOrDefault();
                    if (o == null)
                        continue;
                    // Only child elements whose HTML contains "href" supply links.
                    var x = o.Children.ToArray().Where(c => c.OuterHTML.ToLower().Contains("href"));
                    //移除已经添加的对象节点
                    lis.Remove(o);
                    if (x == null || !x.Any())
                        continue;
                    // The link loop runs on a pool thread and is awaited, so each article's links
                    // are added before the next article is read.
                    await Task.Run(() =>
                    {
                        //循环取出其他属性的产生方法
                        foreach (var y in x)
                        {
                            var link = (y.dataset["url"].Split('?')[0]).StartsWith("/") ? "https://www.realestate.com.au" + y.dataset["url"].Split('?')[0] : y.dataset["url"].Split('?')[0];
                            //重复属性
                            if (m_Store.Find(Z => Z == link) != null)
                                continue;
                            //不重复添加属性
                            m_Store.Add(link);
                        }
                    });

                }
                // Entries that do not start with "http" are dropped.
                m_Store.RemoveAll(dd => !dd.StartsWith("http"));
                //输出抓取和提交
                if (m_Store.Count > 0)
                {
                    //点击下一页操作
                    this.ScrollAndNextPage();
                    await m_CD.PostLinkAsync(m_Store);
                    gridHandle.BeginInvoke(new Action(() =>
                    {
                        // Logs the current url field and records it through XmlHelper.Xmllogs into
                        // "Demo.htm".
                        MainForm.Log(url + "抓取详情链接成功,等待进入下一URL", MainForm.LogType.Info);
                        XmlHelper.Xmllogs(url, "Demo.htm");

                    }));


                }
            }
            else
            {
                // Unlike the timeout branch, this failure is logged at Info level before the grid
                // moves to the next URL.
                gridHandle.BeginInvoke(new Action(() =>
                {
                    MainForm.Log(url + "详情链接抓取失败,等待进入下一URL", MainForm.LogType.Info);
                    Console.Beep();
                    gridHandle.Items.RemoveAt(0);
                    timer_Tick(this.timer, null);
                }));
            }
        }
    }
}
