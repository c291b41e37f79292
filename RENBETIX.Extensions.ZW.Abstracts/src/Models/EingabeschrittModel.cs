namespace RENBETIX.Extensions.ZW.Abstracts.Models
{
    /// <summary>
    /// One input step of a booking: the value entered for a key, with display names and order.
    /// </summary>
    public class EingabeschrittModel
    {
        public string Key { get; set; }

        public string KeyAnzeigeName { get; set; }

        public string Value { get; set; }

        public string ValueAnzeigeName { get; set; }

        public int Sortierung { get; set; }

        public bool Use { get; set; }
    }
}
