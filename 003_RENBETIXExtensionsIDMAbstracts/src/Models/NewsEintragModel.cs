/*
 * Holds one news entry: a title, summary lines, a link and a publishing time with offset.
 */
using System;
using System.Collections.Generic;

namespace RENBETIX.Extensions.IDM.Abstracts.Models
{
    public class NewsEintragModel
    {
        public string Title { get; set; }
        /// <summary>
        /// Summary has no initializer, so it stays null unless assigned, unlike
        /// NewsModel.NewsEintrage.
        /// </summary>
        public List<string> Summary { get; set; }
        public string Link { get; set; }
        public DateTimeOffset PublishingDate { get; set; }
    }
}
