using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The event log page: the latest events of the door controller and the bookings of the time terminal, up to the limit.
    /// </summary>
    public class EventUebersichtViewModel
    {
        public int Limit { get; set; } = 100;

        public TCEventModel[] TCEvents { get; set; } = [];

        public ZTEventModel[] ZTEvents { get; set; } = [];

        public string Message { get; set; }
    }
}
