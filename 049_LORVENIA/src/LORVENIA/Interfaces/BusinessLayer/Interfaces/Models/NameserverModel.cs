namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell für einen Nameserver
    /// </summary>
    public class NameserverModel
    {
        public string? NameServer { get; set; }
        /// <summary>
        /// Position gives the order of the nameservers.
        /// </summary>
        public int Position { get; set; }
        public string? Description { get; set; }
    }
}
