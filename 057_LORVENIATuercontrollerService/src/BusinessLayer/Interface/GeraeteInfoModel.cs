/*
 * Carries descriptive details of one Geraet as plain strings (type, firmware, RFIDLeser, IOBox,
 * Tastatur and address), together with the Guids of the Geraet and of its Tuercontroller profile.
 * GeraeteStatusModel embeds one of these objects in its Info property. Unlike most models here, it
 * does not derive from StandardModel and has no validation metadata.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class GeraeteInfoModel
    {
        public GeraeteInfoModel()
        {
        }

        ~GeraeteInfoModel()
        {
        }

        /// <summary>
        /// GeraeteTyp is free text here, whereas GeraeteDefinition uses the EnumGeraeteTyp enum.
        /// Any mapping between the two happens outside this class.
        /// </summary>
        private String _GeraeteTyp;
        private String _Firmware;
        private String _RFIDLeser;
        private String _IOBox;
        private String _Tastatur;
        /// <summary>
        /// Adresse is a string, like GeraeteModel.Adresse and GeraeteStatusModel.Adresse, so these
        /// values compare as text, including their case and any whitespace.
        /// </summary>
        private String _Adresse;
        /// <summary>
        /// Both Guids are Guid.Empty when the object is built without setting them.
        /// </summary>
        private Guid _RefIdGeraet;
        private Guid _RefIdProfilTuerController;

        public String GeraeteTyp
        {
            get
            {
                return _GeraeteTyp;
            }
            set
            {
                _GeraeteTyp = value;
            }
        }
        public String Firmware
        {
            get
            {
                return _Firmware;
            }
            set
            {
                _Firmware = value;
            }
        }
        public String RFIDLeser
        {
            get
            {
                return _RFIDLeser;
            }
            set
            {
                _RFIDLeser = value;
            }
        }
        public String IOBox
        {
            get
            {
                return _IOBox;
            }
            set
            {
                _IOBox = value;
            }
        }
        public String Tastatur
        {
            get
            {
                return _Tastatur;
            }
            set
            {
                _Tastatur = value;
            }
        }
        public String Adresse
        {
            get
            {
                return _Adresse;
            }
            set
            {
                _Adresse = value;
            }
        }

        public Guid RefIdGeraet
        {
            get
            {
                return _RefIdGeraet;
            }
            set
            {
                _RefIdGeraet = value;
            }
        }

        public Guid RefIdProfilTuerController
        {
            get
            {
                return _RefIdProfilTuerController;
            }
            set
            {
                _RefIdProfilTuerController = value;
            }
        }
    }
}
