/*
 * Extends EventModel with an integer event type, an entrance token, the device address of the
 * event and free-text details.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC
{
    public class TCEventModel : EventModel
    {
        public int EventType { get; set; }
        public string EingangToken { get; set; }
        public string EventDeviceAddress { get; set; }
        public string Details { get; set; }
    }
}
