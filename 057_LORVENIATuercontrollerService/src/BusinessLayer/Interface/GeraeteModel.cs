/*
 * Holds one configured Geraet within a Tuercontroller profile. It stores a name, Montageort,
 * Beschriftung and address, and it references its GeraeteDefinition three ways: by Guid, by name
 * and by number. The properties are unchecked field-backed or auto properties. The validation
 * rules come from GeraeteModel_MetaData, which the attribute on the class names.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using RENBETIX.Core.BusinessLayer.Validation;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    [MetadataTypeRENBETIX(typeof(GeraeteModel_MetaData))]
    public class GeraeteModel : StandardModel
    {
        /// <summary>
        /// This flag is a non-nullable bool, while GeraeteDefinition.IstAdresseFest is bool?.
        /// Copying from a definition therefore needs a value for null; for example, a null
        /// definition flag with "?? false" gives false.
        /// </summary>
        public Boolean IstAdresseFest { get; set; }

        public GeraeteModel()
        {
        }

        ~GeraeteModel()
        {
        }

        private Guid _RefIdGeraeteDefinition;
        private String _Beschriftung;
        private String _Montageort;
        private String _Name;
        private Guid _RefIdProfilTuerController;
        /// <summary>
        /// This is a name copy kept next to the Guid reference. Nothing here keeps it in step with
        /// the definition's Name.
        /// </summary>
        private String _RefNameGeraeteDefinition;
        private String _Adresse;
        /// <summary>
        /// The number is stored as an int, whereas GeraeteDefinition.Nr is EnumGeraeteDefinition.
        /// Moving a value between the two needs an explicit cast.
        /// </summary>
        private int _RefNrGeraeteDefinition;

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

        public Guid RefIdGeraeteDefinition
        {
            get
            {
                return _RefIdGeraeteDefinition;
            }
            set
            {
                _RefIdGeraeteDefinition = value;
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

        public String Montageort
        {
            get
            {
                return _Montageort;
            }
            set
            {
                _Montageort = value;
            }
        }

        public String Beschriftung
        {
            get
            {
                return _Beschriftung;
            }
            set
            {
                _Beschriftung = value;
            }
        }

        public String RefNameGeraeteDefinition
        {
            get
            {
                return _RefNameGeraeteDefinition;
            }
            set
            {
                _RefNameGeraeteDefinition = value;
            }
        }

        public string Adresse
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

        public int RefNrGeraeteDefinition
        {
            get
            {
                return _RefNrGeraeteDefinition;
            }
            set
            {
                _RefNrGeraeteDefinition = value;
            }
        }
    }
}
