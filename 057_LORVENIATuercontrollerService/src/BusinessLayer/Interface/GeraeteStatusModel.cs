/*
 * Reports the state of one Geraet. It holds a hardware-layer Status enum, the address, the name,
 * the Geraet and profile Guids, and an optional GeraeteInfoModel with further details. It does not
 * derive from StandardModel and has no checks.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class GeraeteStatusModel
    {
        public GeraeteStatusModel()
        {
        }



        ~GeraeteStatusModel()
        {
        }

        public LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums.GeraeteStatusEnumV2 Status { get; set; }

        private string _Adresse;

        private Guid _RefIdProfilTuerController;

        private Guid _RefIdGeraet;
        private String _Name;
        /// <summary>
        /// Info is null until it is assigned, so readers must handle a status without details. Info
        /// also carries its own RefIdGeraet and RefIdProfilTuerController, and nothing here keeps
        /// those equal to this object's fields.
        /// </summary>
        private GeraeteInfoModel _Info;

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

        public GeraeteInfoModel Info 
        {
            get
            {
                return _Info;
            }
            set
            {
                _Info = value;
            }
        }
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
    }
}
