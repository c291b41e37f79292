/*
 * Declares a news service with a Start method and GetNews, which takes an optional last-seen time
 * and returns a NewsModel.
 */
using RENBETIX.Extensions.IDM.Abstracts.Models;
using System;

namespace RENBETIX.Extensions.IDM.Abstracts.Interfaces
{
    public interface INewsService
    {
        void Start();

        NewsModel GetNews(DateTimeOffset? lastSeenNews);
    }
}
