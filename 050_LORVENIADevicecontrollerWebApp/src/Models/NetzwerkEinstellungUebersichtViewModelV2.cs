/*
 * Collects one settings view per network interface, in input order, and a null array gives an
 * empty list. Each interface is built without wireless adapter information, so this path never
 * attaches WLAN settings to any of them.
 */
using System.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class NetzwerkEinstellungUebersichtViewModelV2
    {
        public NetzwerkeinstellungViewModelV2[] Interfaces { get; set; } = new NetzwerkeinstellungViewModelV2[0];

        public static NetzwerkEinstellungUebersichtViewModelV2 Create()
        {
            return new NetzwerkEinstellungUebersichtViewModelV2();
        }

        public static NetzwerkEinstellungUebersichtViewModelV2 Create(NetworkV4Model[] networkModels)
        {
            return new NetzwerkEinstellungUebersichtViewModelV2
            {
                Interfaces = (networkModels ?? new NetworkV4Model[0]).Select(n => NetzwerkeinstellungViewModelV2.Create(n)).ToArray()
            };
        }
    }
}
