/*
 * Entrance adapter with no modules and an empty InitRueckmelderModel override, which replaces the
 * base class's rueckmelder setup with nothing.
 */
using System.Collections.Generic;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangAdapter_ElektrSchliesszyl : EingangAdapterBase
    {
        protected override IEnumerable<IEingangAdapterModul> CreateModules()
        {
            List<IEingangAdapterModul> modules = new List<IEingangAdapterModul>();

            return modules;
        }

        protected override void InitRueckmelderModel()
        {
        }
    }
}
