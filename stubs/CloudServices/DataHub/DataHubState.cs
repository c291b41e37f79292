// Stand-in DataHub service: the in-memory store of the messages (to an identity) and events (from an identity).

using CloudServices.Common;

namespace CloudServices.DataHub
{
    public class DataHubState : IStandInState
    {
        /// <summary>A stored message or event; IdentityToken is the receiver of a message, the sender of an event.</summary>
        public record Item(Guid Id, bool IsEvent, string Type, string Data, DateTimeOffset Sended, string IdentityToken, string MandantToken, string Tag);

        private readonly List<Item> _Items = new();

        public Item Add(bool isEvent, string type, string data, DateTimeOffset? timeStamp, string identityToken, string mandantToken, string tag)
        {
            var item = new Item(Guid.NewGuid(), isEvent, type, data, timeStamp ?? DateTimeOffset.UtcNow, identityToken, mandantToken, tag);
            lock (_Items)
                _Items.Add(item);
            return item;
        }

        /// <summary>
        /// The messages or events of the type, oldest first: for the identity and mandant when given, sent after
        /// <paramref name="from"/> and within [von, bis], with one of the tags when given; latestOnly keeps the newest,
        /// count the newest that many.
        /// </summary>
        public List<Item> Query(bool isEvent, string type, string identityToken, string mandantToken, DateTime? from, DateTime? von, DateTime? bis,
            bool latestOnly = false, ICollection<string> tags = null, int? count = null)
        {
            IEnumerable<Item> items;
            lock (_Items)
                items = _Items.Where(i => i.IsEvent == isEvent && i.Type == type
                                          && (string.IsNullOrEmpty(identityToken) || i.IdentityToken == identityToken)
                                          && (string.IsNullOrEmpty(mandantToken) || i.MandantToken == mandantToken)
                                          && (from == null || i.Sended > Utc(from.Value))
                                          && (von == null || i.Sended >= Utc(von.Value))
                                          && (bis == null || i.Sended <= Utc(bis.Value))
                                          && (tags == null || tags.Count == 0 || tags.Contains(i.Tag)))
                    .OrderBy(i => i.Sended).ToList();
            if (latestOnly)
                count = 1;
            return count == null ? items.ToList() : items.TakeLast(count.Value).ToList();
        }

        /// <summary>The clients send their filters as UTC; a value without a zone is read as UTC too.</summary>
        private static DateTimeOffset Utc(DateTime value) => new(DateTime.SpecifyKind(value.ToUniversalTime(), DateTimeKind.Utc));
    }
}
