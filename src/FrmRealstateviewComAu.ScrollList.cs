/*
 * Drives the listing phase of a scrape in the embedded WebView2 browser, one pass per call. Each
 * pass waits a random interval, stops on a no-result marker, scrolls toward a load-more element,
 * gathers listings through GetList and clicks through to the next page. Control passes to
 * GetDetail when the list ends, a limit is hit or no next-page link appears. Progress lives in the
 * shared Session (page, ScrollKe, Targets, IsStopScroll, IsProcessing), and the method calls
 * itself again until IsStopScroll is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin.Shared;
using Newtonsoft.Json;
using AngleSharp;
using WebView2.DevTools.Dom;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin
{
    public partial class FrmRealstateviewComAu : FrmWithCallBack
    {
        /// <summary>
        /// Declared async void, so no caller can await it or catch its exceptions; the catch block
        /// below is the only error handling, and it ends the scrape through StopScrape.
        /// </summary>
        private async void ScrollListAndNextPage()
        {
            // Records the step reached so the catch block can report it. Some values are reused at
            // different steps, so one number can point to more than one place.
            int id = 0;
            try
            {
                id = 1;
                Session.LastProcess = Module1.SERT("", 2098068045);

                id = 2;
                // Once IsStopScroll is set, this block is skipped and the pass goes straight to
                // collecting listings and paging. The recursion at the end also stops.
                if (!Session.IsStopScroll)
                {
                    id = 3;
                    // The interval is in seconds and is multiplied by 1000 for Task.Delay, so a
                    // draw of 4 waits 4000 ms.
                    int listWait = new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
                    ShowWaiting(listWait);
                    await System.Threading.Tasks.Task.Delay(listWait * 1000);

                    id = 6;
                    HtmlElement noResult = await WebView2Helper.FindElementSafe(this.Driver, Module1.SERT("œœœœœœœœœœœœœœœœœœœœœœœœ", 1475561487), true);

                    // A found element is treated as the page's no-result marker. The scrape stops
                    // and the user is warned in both the log and a dialog.
                    if (noResult != null)
                    {
                        id = 7;
                        StopScrape();
                        AddLog(Sunny.UI.BaseConfig<TranslationText>.Current.NoResultStop, Module1.SERT("üÛÓÚ", 931922101), true);
                        ShowWarningDialog(Sunny.UI.BaseConfig<TranslationText>.Current.NoResultStop, true);
                        return;
                    }

                    id = 11;
                    HtmlElement loadMore = await WebView2Helper.FindElementSafe(this.Driver, Module1.SERT("œœœœœœœœœœœœ", 1899971420), true);

                    // With no load-more element, the list is taken as fully loaded. Listings are
                    // collected once and detail scraping starts, unless GetList returns null.
                    if (loadMore == null)
                    {
                        id = 12;
                        AddLog(Sunny.UI.BaseConfig<TranslationText>.Current.ReachedLimitList, Module1.SERT("⬖⬱⬹⬰", 1287924575), true);
                        if (await GetList() == null) return;
                        GetDetail();
                        return;
                    }

                    id = 13;
                    // Caps scrolling on one page. ScrollKe is reset to 1 only when the page
                    // advances below, so the cap is per page.
                    if (Session.ScrollKe > 1000)
                    {
                        id = 11;
                        Session.IsStopScroll = true;
                        AddLog(string.Format(Module1.SERT("", 101766103), Sunny.UI.BaseConfig<TranslationText>.Current.ReachedLimitScroll, Session.ScrollKe), Module1.SERT("", 638581289), true);
                        if (await GetList() == null) return;
                        GetDetail();
                        return;
                    }

                    // Checked after the waits and lookups so a stop requested during them ends the
                    // chain here.
                    if (!Session.IsProcessing) return;

                    id = 12;
                    if (loadMore != null)
                    {
                        await loadMore.ScrollIntoViewIfNeededAsync();
                    }
                }

                id = 13;
                List<HtmlElement> listings = await GetList();
                // A null list ends the pass silently without recursing. This differs from an empty
                // list, which stops the scrape below.
                if (listings == null) return;
                int listingCount = listings.Count;

                if (Session.IsDebug)
                {
                    AddLog(string.Format(Module1.SERT("", 322798841), Session.Page, listingCount, Session.Targets.Count), Module1.SERT("젶접젙점", 1062914175), true);
                }

                id = 14;
                if (listingCount > 0)
                {
                    id = 15;
                    await GetList();

                    if (!Session.IsProcessing) return;

                    id = 16;
                    // Scrolling to the last listing brings later content into view before the
                    // target-limit and next-page checks.
                    HtmlElement lastListing = listings.LastOrDefault();
                    if (lastListing != null)
                    {
                        await lastListing.ScrollIntoViewIfNeededAsync();
                    }

                    id = 17;
                    // Stops paging once enough targets are gathered. For example, a limit of 50
                    // with 50 targets goes straight to GetDetail.
                    if (Session.Targets.Count >= Session.TargetLimit)
                    {
                        Session.IsStopScroll = true;
                        AddLog(string.Format(Module1.SERT("သၕဘ၅သၔဘ၅သၗဘ", 469635173), Sunny.UI.BaseConfig<TranslationText>.Current.ReachedLimitTarget, Session.TargetLimit, Sunny.UI.BaseConfig<TranslationText>.Current.Data), Module1.SERT("ⷌⷫⷣⷪ", 1911172485), true);
                        GetDetail();
                        return;
                    }

                    id = 18;
                    HtmlElement nextPageLink = await WebView2Helper.WaitElementSafe(this.Driver, Module1.SERT("œÂϖۅߞ㦺襎땗츯MƆΔنՎܸਔٖҔĦ῜Ұढ़ៅۙخަݠألѶДቱԩݾΩƭ쪎ёԫя곈㠯ܗᐳެ۽ࢲݽޥݻ幨۟줺графࣺϾݠۆ۟ڐݰԜޚ욑ฎߦࣧຍڣ࢘", 465173228), true, 30000);

                    // No next-page link within the wait means the last page, so scraping moves to
                    // the detail phase.
                    if (nextPageLink == null)
                    {
                        Session.IsStopScroll = true;
                        GetDetail();
                        return;
                    }

                    id = 20;
                    // Pages with fewer than three listings are not advanced. Page stays the same,
                    // and the recursive call processes the same page again.
                    if (listingCount >= 3)
                    {
                        Session.Page += 1;
                        Session.ScrollKe = 1;

                        id = 21;
                        if (nextPageLink != null)
                        {
                            id = 22;
                            int waitBeforeClick = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                            ShowWaiting(waitBeforeClick);
                            await System.Threading.Tasks.Task.Delay(waitBeforeClick * 1000);

                            if (!Session.IsProcessing) return;

                            id = 23;
                            AddLog(string.Format(Module1.SERT("", 976774627), Sunny.UI.BaseConfig<TranslationText>.Current.GoToPage, Session.Page), Module1.SERT("", 44250280), true);
                            // Runs a script function against the link element. This is the
                            // navigation that the page counter above already accounts for.
                            await nextPageLink.EvaluateFunctionAsync(Module1.SERT("", 1879860395));

                            id = 24;
                            // A second random wait gives the new page time to load before the next
                            // pass looks for elements.
                            int waitAfterClick = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                            ShowWaiting(waitAfterClick);
                            await System.Threading.Tasks.Task.Delay(waitAfterClick * 1000);
                        }
                        else
                        {
                            AddLog(Sunny.UI.BaseConfig<TranslationText>.Current.LinkNextPageNotFound, Module1.SERT("卒卵卽却", 726422299), true);
                        }
                    }
                }
                else
                {
                    // Zero listings stops both the scroll loop and the whole scrape.
                    Session.IsStopScroll = true;
                    AddLog(Sunny.UI.BaseConfig<TranslationText>.Current.NoResultStop, Module1.SERT("흷흐흘흑", 1772803902), true);
                    StopScrape();
                }

                id = 25;
                // Not awaited, so the next pass starts as a separate async call while this one
                // returns.
                if (!Session.IsStopScroll) ScrollListAndNextPage();
            }
            catch (Exception ex)
            {
                // Logs the step id with the exception message, then stops the scrape so no further
                // pass is scheduled.
                AddLog(string.Format(Module1.SERT("", 12475463), id, ex.Message), Module1.SERT("弱弆弆弛弆", 827678580), true);
                StopScrape();
            }
        }
    }
}
