/*
 * Holds the result of a hardware scan: the available addresses as a string array, and the Guid of
 * the related hardware definition.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class HardwareScanResultModel
    {
        public HardwareScanResultModel()
        {
        }



        ~HardwareScanResultModel()
        {
        }

        String[] _AvailableAdresses;

        public String[] AvailableAdresses
        {
            get
            {
                return _AvailableAdresses;
            }
            set
            {
                _AvailableAdresses = value;
            }
        }

        public Guid RefIdHardwaredefinition
        {
            get
            {
                return _RefIdHardwaredefinition;
            }
            set
            {
                _RefIdHardwaredefinition = value;
            }
        }

        /// <summary>
        /// This is the backing field for RefIdHardwaredefinition, declared after its property. It
        /// holds Guid.Empty until the property is set.
        /// </summary>
        Guid _RefIdHardwaredefinition;
    }
}
