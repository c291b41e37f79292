using System;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The three-value answer of NetzwerkMonitor/Ping (DNS ok, ping ok, message): a Tuple under a short name.
    /// </summary>
    public class z<T1, T2, T3> : Tuple<T1, T2, T3>
    {
        public z(T1 item1, T2 item2, T3 item3) : base(item1, item2, item3)
        {
        }
    }
}
