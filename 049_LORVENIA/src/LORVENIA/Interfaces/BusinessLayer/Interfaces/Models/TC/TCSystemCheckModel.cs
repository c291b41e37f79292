/*
 * Captures at construction whether the hardware configuration database exists; the system check
 * passes exactly when it does, and the value cannot change afterwards.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC
{
    public class TCSystemCheckModel : StandardModel
    {
        private readonly bool _ExistsHardwareKonfigDB;

        public TCSystemCheckModel(bool existsHardwareKonfigDB) 
        {
            _ExistsHardwareKonfigDB = existsHardwareKonfigDB;
        }

        public bool ExistsHardwareKonfigDB => _ExistsHardwareKonfigDB;

        public bool IsSystemCheckOk()
        {
            return _ExistsHardwareKonfigDB;
        }
    }
}
