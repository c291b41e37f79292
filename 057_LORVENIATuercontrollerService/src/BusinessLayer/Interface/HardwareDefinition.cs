/*
 * Names a hardware definition and gives its HAL_Type string. GeraeteDefinition and
 * HardwareScanResultModel refer to such records by Guid. Both properties are unchecked and
 * field-backed.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class HardwareDefinition : StandardModel
    {
        public HardwareDefinition()
        {
        }

        ~HardwareDefinition()
        {
        }

        private String _Name;
        private String _HAL_Type;
        public String Name 
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public String HAL_Type 
        {
            get
            {
                return _HAL_Type;
            }
            set
            {
                _HAL_Type = value;
            }
        }
    }
}
