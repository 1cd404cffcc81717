/*
 * Scrapes a TripAdvisor listing page for rating data and reviews by walking fixed child positions
 * in the HTML tree with HtmlAgilityPack. GetTripAdvisorAsync loads the first page and reads the
 * average rating, the total review count, five per-star values and the review containers.
 * GetNextTenReviews fetches later pages by inserting an offset into the link. Both methods share
 * the static Current and MaxReviews fields: the first call resets Current and sets MaxReviews, and
 * every call adds the number of review containers it saw. GetTripAdvisorAsync must therefore run
 * before paging through the same listing, and since the fields are static, all instances share one
 * paging position.
 */
using DraviTix.Core.Models;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using Plugin.Connectivity;
using System.Net.Http;
using ModernHttpClient;

namespace DraviTix.Core.Services
{
    class TripAdvisorService : ITripAdvisorService
    {
        /// <summary>
        /// Splits the text at its first '.' and adds the digits after it as tenths, so "4.5" gives
        /// 4 + 5 / 10.0 = 4.5. Text without a '.' makes IndexOf return -1, so Substring throws, and
        /// the caller's catch turns that into a null result.
        /// </summary>
        private double StringToDouble(string Text)
        {
            int Before = Convert.ToInt32(Text.Substring(0, Text.IndexOf('.')));
            int After = Convert.ToInt32(Text.Substring(Text.IndexOf('.') + 1));

            return Before + After / 10.0;                                              
        }
        /// <summary>
        /// Offset of the next review to request. It is shared by all instances and reset only by
        /// GetTripAdvisorAsync.
        /// </summary>
        private static int Current = 0;
        /// <summary>
        /// Total review count taken from the last GetTripAdvisorAsync. GetNextTenReviews stops
        /// requesting once Current reaches it.
        /// </summary>
        private static int MaxReviews = 0;

        public async Task<ITripAdvisor> GetTripAdvisorAsync(string Link)
        {
            // Any failure here, whether network, a missing node or an unparsable number, makes the
            // method return null instead of throwing.
            try
            {
                // The native message handler from ModernHttpClient is used for this first request,
                // and the client is disposed once the page is read.
                using (HttpClient client = new HttpClient(new NativeMessageHandler()))
                {
                    // Resetting the offset starts paging over for the listing being loaded.
                    Current = 0;
                    string pageContents = await client.GetStringAsync(Link);
                    HtmlDocument htmlDoc = new HtmlDocument();
                    htmlDoc.LoadHtml(pageContents);
                    // Every summary value is read by child position under the first element whose
                    // class contains "overviewContent". If no such element exists, SelectNodes
                    // returns null and the indexer throws.
                    HtmlNode mainNode = htmlDoc.DocumentNode.SelectNodes("//*[contains(@class,'overviewContent')]")[0].FirstChild.FirstChild;
                    TripAdvisor tripAdvisor = new TripAdvisor();
                    tripAdvisor.AvgStar = StringToDouble(mainNode.FirstChild.FirstChild.InnerText.TrimStart().TrimEnd());
                    // The count is the first space-separated word of the third child. One ',' or
                    // '.' is removed as a thousands separator, so "1,234" becomes 1234. Only the
                    // first occurrence is removed.
                    string txt = mainNode.FirstChild.ChildNodes[2].InnerText.Split(' ')[0].TrimEnd().TrimStart();
                    if (txt.Contains(','))
                    {
                        txt = txt.Remove(txt.IndexOf(','), 1);
                    }
                    else if (txt.Contains('.'))
                    {
                        txt = txt.Remove(txt.IndexOf('.'), 1);
                    }

                    tripAdvisor.ReviewCount = Convert.ToInt32(txt);
                    MaxReviews = tripAdvisor.ReviewCount;
                    
                    // Each star bucket drops the final character of its text before
                    // Convert.ToInt32. FiveStar reads row 0 of the breakdown list, and FourStar
                    // through OneStar read rows 1 to 4.
                    tripAdvisor.FiveStar = Convert.ToInt32(mainNode.ChildNodes[1].FirstChild.FirstChild.ChildNodes[2].InnerText.Remove(mainNode.ChildNodes[1].FirstChild.FirstChild.ChildNodes[2].InnerText.Count() - 1, 1));
                    tripAdvisor.FourStar = Convert.ToInt32(mainNode.ChildNodes[1].FirstChild.ChildNodes[1].ChildNodes[2].InnerText.Remove(mainNode.ChildNodes[1].FirstChild.ChildNodes[1].ChildNodes[2].InnerText.Count() - 1, 1));
                    tripAdvisor.ThreeStar = Convert.ToInt32(mainNode.ChildNodes[1].FirstChild.ChildNodes[2].ChildNodes[2].InnerText.Remove(mainNode.ChildNodes[1].FirstChild.ChildNodes[2].ChildNodes[2].InnerText.Count() - 1, 1));
                    tripAdvisor.TwoStar = Convert.ToInt32(mainNode.ChildNodes[1].FirstChild.ChildNodes[3].ChildNodes[2].InnerText.Remove(mainNode.ChildNodes[1].FirstChild.ChildNodes[3].ChildNodes[2].InnerText.Count() - 1, 1));
                    tripAdvisor.OneStar = Convert.ToInt32(mainNode.ChildNodes[1].FirstChild.ChildNodes[4].ChildNodes[2].InnerText.Remove(mainNode.ChildNodes[1].FirstChild.ChildNodes[4].ChildNodes[2].InnerText.Count() - 1, 1));
                    tripAdvisor.Reviews = new List<IReview>();

                    // Each element whose class contains "review-container" is treated as one
                    // review. When none match, SelectNodes returns null, the foreach throws, and
                    // the outer catch returns null.
                    HtmlNodeCollection ReviewNode = htmlDoc.DocumentNode.SelectNodes("//*[contains(@class,'review-container')]");

                    foreach (HtmlNode html in ReviewNode)
                    {
                        // A review whose layout doesn't fit these paths is skipped, so Reviews can
                        // hold fewer items than ReviewNode.Count.
                        try
                        {
                            Console.WriteLine();
                            HtmlNode htmlNode = html.ChildNodes[4].FirstChild.FirstChild;
                            Review review = new Review();
                            // When the first child's first attribute contains "ownerfavheader",
                            // the avatar and reviewer name sit under ChildNodes[1] instead of
                            // under FirstChild. The image URL is the third attribute of the avatar
                            // element.
                            if (htmlNode.FirstChild.Attributes[0].DeEntitizeValue.ToLower().Contains("ownerfavheader"))
                            {
                                review.ImageUrl = htmlNode.ChildNodes[1].FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.ChildNodes[1].Attributes[2].Value;
                                review.ReviewerName = htmlNode.ChildNodes[1].FirstChild.FirstChild.FirstChild.ChildNodes[1].FirstChild.InnerText;
                            }
                            else
                            {
                                review.ImageUrl = htmlNode.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.ChildNodes[1].Attributes[2].Value;
                                review.ReviewerName = htmlNode.FirstChild.FirstChild.FirstChild.FirstChild.ChildNodes[1].FirstChild.InnerText;
                            }
                            // The title is normally the third child of the content block, or the
                            // fourth when that third child is marked "viamobile". If those lookups
                            // throw, the fourth child of the third block is tried instead.
                            try
                            {
                                if (htmlNode.ChildNodes[1].ChildNodes[2].Attributes[0].DeEntitizeValue.ToLower().Contains("viamobile"))
                                {
                                    review.Title = htmlNode.ChildNodes[1].ChildNodes[3].InnerText;
                                }
                                else
                                {
                                    review.Title = htmlNode.ChildNodes[1].ChildNodes[2].InnerText;
                                }
                            }
                            catch (Exception)
                            {
                                review.Title = htmlNode.ChildNodes[2].ChildNodes[3].InnerText;
                            }

                            // The star count is the suffix after the last '_' in the rating
                            // element's first attribute, divided by 10 with integer division, so a
                            // suffix of 40 gives 4 and 45 also gives 4.
                            review.StarCount = Convert.ToInt32(htmlNode.ChildNodes[1].ChildNodes[0].Attributes[0].Value.Split('_').Last()) / 10;


                            // The body normally sits in the fourth child. A "quote isnew" or
                            // "google_translate" marker there pushes it to the fifth child, and
                            // with "quote isnew" followed by "google_translate" it is in the
                            // sixth.
                            if (htmlNode.ChildNodes[1].ChildNodes[3].Attributes[0].DeEntitizeValue.ToLower().Contains("quote isnew")
                                || htmlNode.ChildNodes[1].ChildNodes[3].Attributes[0].DeEntitizeValue.ToLower().Contains("google_translate"))
                            {
                                if (htmlNode.ChildNodes[1].ChildNodes[3].Attributes[0].DeEntitizeValue.ToLower().Contains("quote isnew")
                                       && htmlNode.ChildNodes[1].ChildNodes[4].Attributes[0].DeEntitizeValue.ToLower().Contains("google_translate"))
                                {
                                    review.Body = htmlNode.ChildNodes[1].ChildNodes[5].FirstChild.FirstChild.ChildNodes[0].InnerText;
                                }
                                else
                                {
                                    review.Body = htmlNode.ChildNodes[1].ChildNodes[4].FirstChild.FirstChild.ChildNodes[0].InnerText;
                                }
                            }
                            else
                            {
                                review.Body = htmlNode.ChildNodes[1].ChildNodes[3].FirstChild.FirstChild.ChildNodes[0].InnerText;
                            }
                            tripAdvisor.Reviews.Add(review);
                        }
                        catch (Exception)
                        {
                            Console.WriteLine();
                        }
                    }
                    // Counts every container found, skipped ones included, so the next offset
                    // moves by the page's container count rather than by the reviews returned.
                    Current += ReviewNode.Count;                   
                    return tripAdvisor;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Inserts "or{Current}-" right after the first "Reviews-" in the link, so with Current at
        /// 10, "Reviews-x" becomes "Reviews-or10-x". If "Reviews-" is absent, IndexOf gives -1 and
        /// the text is inserted at index 7. This step runs outside the try, so its exceptions reach
        /// the caller.
        /// </summary>
        public async Task<IEnumerable<IReview>> GetNextTenReviews(string Link)
        {
            Link = Link.Insert(Link.IndexOf("Reviews-", StringComparison.Ordinal) + 8, $"or{Current}-");
            try
            {
                // Once Current reaches MaxReviews, this throw lands in the catch below and the
                // caller gets an empty list without a request being made.
                if (MaxReviews <= Current)
                {
                    throw new Exception();
                }
                // This request uses a plain HttpClient, without the native handler used for the
                // first page.
                HttpClient client = new HttpClient();
                string pageContents = await client.GetStringAsync(Link);
                client.Dispose();
                HtmlDocument htmlDoc = new HtmlDocument();
                htmlDoc.LoadHtml(pageContents);
                HtmlNodeCollection ReviewNode = htmlDoc.DocumentNode.SelectNodes("//*[contains(@class,'review-container')]");
                List<Review> Reviews = new List<Review>();

                // Parses with the same positional paths as GetTripAdvisorAsync, so when the page
                // layout changes, both loops need the same edit.
                foreach (HtmlNode html in ReviewNode)
                {
                    try
                    {
                        Console.WriteLine();
                        HtmlNode htmlNode = html.ChildNodes[4].FirstChild.FirstChild;
                        Review review = new Review();
                        if (htmlNode.FirstChild.Attributes[0].DeEntitizeValue.ToLower().Contains("ownerfavheader"))
                        {
                            review.ImageUrl = htmlNode.ChildNodes[1].FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.ChildNodes[1].Attributes[2].Value;
                            review.ReviewerName = htmlNode.ChildNodes[1].FirstChild.FirstChild.FirstChild.ChildNodes[1].FirstChild.InnerText;
                        }
                        else
                        {
                            review.ImageUrl = htmlNode.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.ChildNodes[1].Attributes[2].Value;
                            review.ReviewerName = htmlNode.FirstChild.FirstChild.FirstChild.FirstChild.ChildNodes[1].FirstChild.InnerText;
                        }
                        try
                        {
                            if (htmlNode.ChildNodes[1].ChildNodes[2].Attributes[0].DeEntitizeValue.ToLower().Contains("viamobile"))
                            {
                                review.Title = htmlNode.ChildNodes[1].ChildNodes[3].InnerText;
                            }
                            else
                            {
                                review.Title = htmlNode.ChildNodes[1].ChildNodes[2].InnerText;
                            }
                        }
                        catch (Exception)
                        {
                            review.Title = htmlNode.ChildNodes[2].ChildNodes[3].InnerText;
                        }

                        review.StarCount = Convert.ToInt32(htmlNode.ChildNodes[1].ChildNodes[0].Attributes[0].Value.Split('_').Last()) / 10;


                        if (htmlNode.ChildNodes[1].ChildNodes[3].Attributes[0].DeEntitizeValue.ToLower().Contains("quote isnew") || htmlNode.ChildNodes[1].ChildNodes[3].Attributes[0].DeEntitizeValue.ToLower().Contains("google_translate"))
                        {
                            if (htmlNode.ChildNodes[1].ChildNodes[3].Attributes[0].DeEntitizeValue.ToLower().Contains("quote isnew") && htmlNode.ChildNodes[1].ChildNodes[4].Attributes[0].DeEntitizeValue.ToLower().Contains("google_translate"))
                            {
                                review.Body = htmlNode.ChildNodes[1].ChildNodes[5].FirstChild.FirstChild.ChildNodes[0].InnerText;
                            }
                            else
                            {
                                review.Body = htmlNode.ChildNodes[1].ChildNodes[4].FirstChild.FirstChild.ChildNodes[0].InnerText;
                            }
                        }
                        else
                        {
                            review.Body = htmlNode.ChildNodes[1].ChildNodes[3].FirstChild.FirstChild.ChildNodes[0].InnerText;
                        }

                        Reviews.Add(review);

                    }
                    catch (Exception)
                    {
                        Console.WriteLine();
                    }
                }
                // Advances the shared offset that the next call inserts into the link.
                Current += ReviewNode.Count;              
                return Reviews;

            }
            catch (Exception)
            {
                // Any failure, including the end-of-reviews signal above, yields an empty list and
                // never null.
                return new List<Review>();
            }
        }
    }
}
