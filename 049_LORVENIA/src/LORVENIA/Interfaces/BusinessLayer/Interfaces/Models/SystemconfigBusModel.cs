namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for System bus configurations.</summary>
    public class SystemconfigBusModel
    {

        /// <summary>Reference to a bus </summary>
        public int BusId { get; set; }

        /// <summary>rts enabled or not</summary>
        public bool RtsEnabled { get; set; }

        /// <summary>Intus800 protocol</summary>
        public string ProtocolType { get; set; }

        /// <summary>Rs485 configuration</summary>
        public int? Baud { get; set; }
    }
}
