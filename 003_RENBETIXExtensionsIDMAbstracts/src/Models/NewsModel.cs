/*
 * Bundles news entries with a count of new ones, the result type of INewsService.GetNews.
 */
using System.Collections.Generic;

namespace RENBETIX.Extensions.IDM.Abstracts.Models
{
    public class NewsModel
    {
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public List<NewsEintragModel> NewsEintrage { get; set; } = new List<NewsEintragModel>();
        public int NumberNewNews { get; set; }
    }
}
