/*
 * Holds one configured Eingang within a Tuercontroller profile. It points by Guid to an Eingang
 * definition, to a profile and to two Geraet records (_Leser and _IO), and it carries the
 * Eingang's parameter objects as an array. Each property is a plain get/set over a private field
 * with no checks. The validation rules sit on EingangModel_MetaData, the class named by the
 * attribute on EingangModel, whose properties repeat some of this class's names and tag them
 * Required, Unique or Range, each with a message resource name, ModelText and a Key.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using RENBETIX.Core.BusinessLayer.Validation;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// The link to the metadata class is by type only, and that class matches this one by repeating
    /// property names, so a property renamed here should be renamed there as well.
    /// </summary>
    [MetadataTypeRENBETIX(typeof(EingangModel_MetaData))]
    public class EingangModel : StandardModel
    {
        public EingangModel()
        {
        }



        ~EingangModel()
        {
        }

        private string _Name;
        private string _Symbol;
        private string _Bezeichnung;
        /// <summary>
        /// Guid fields start as Guid.Empty until they are set, so an unset reference reads the same
        /// as an explicit empty Guid.
        /// </summary>
        private Guid _RefIdEingangDefinition;
        private Guid _RefIdProfilTuerController;
        private int _FreigabezeitInSec;
        private Guid _RefIdGeraet_Leser;
        private Guid _RefIdGeraet_IO;
        /// <summary>
        /// These are text values kept next to the Guid references. Nothing in this class keeps them
        /// in step with RefIdEingangDefinition or with each other.
        /// </summary>
        private String _RefNameEingangDefinition;
        private String _RefTokenGlobalEingang;
        private EingangParameterModel[] _EingangParameter;
        private String _RefNameGlobalEingang;

        public string Name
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
        public string Symbol
        {
            get
            {
                return _Symbol;
            }
            set
            {
                _Symbol = value;
            }
        }
        public string Bezeichnung
        {
            get
            {
                return _Bezeichnung;
            }
            set
            {
                _Bezeichnung = value;
            }
        }
        public Guid RefIdEingangDefinition
        {
            get
            {
                return _RefIdEingangDefinition;
            }
            set
            {
                _RefIdEingangDefinition = value;
            }
        }
        /// <summary>
        /// This is a plain int with no bounds here; the Range attribute on the metadata class is
        /// the only place a rule for it is declared.
        /// </summary>
        public int FreigabezeitInSec
        {
            get
            {
                return _FreigabezeitInSec;
            }
            set
            {
                _FreigabezeitInSec = value;
            }
        }
        public Guid RefIdGeraet_Leser
        {
            get
            {
                return _RefIdGeraet_Leser;
            }
            set
            {
                _RefIdGeraet_Leser = value;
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
        public Guid RefIdGeraet_IO
        {
            get
            {
                return _RefIdGeraet_IO;
            }
            set
            {
                _RefIdGeraet_IO = value;
            }
        }

        /// <summary>
        /// The metadata class tags this property Unique under the Key UKeyRefIdGlobalEingang. Like
        /// every string field here, it is null until it is assigned.
        /// </summary>
        public String RefTokenGlobalEingang
        {
            get
            {
                return _RefTokenGlobalEingang;
            }
            set
            {
                _RefTokenGlobalEingang = value;
            }
        }

        public String RefNameEingangDefinition
        {
            get
            {
                return _RefNameEingangDefinition;
            }
            set
            {
                _RefNameEingangDefinition = value;
            }
        }

        /// <summary>
        /// The getter returns the stored array reference itself, so callers share that array and
        /// can change its elements; it is null until assigned.
        /// </summary>
        public EingangParameterModel[] EingangParameter
        {
            get
            {
                return _EingangParameter;
            }
            set
            {
                _EingangParameter = value;
            }
        }

        public String RefNameGlobalEingang
        {
            get
            {
                return _RefNameGlobalEingang;
            }
            set
            {
                _RefNameGlobalEingang = value;
            }
        }
    }

    /// <summary>
    /// Holds attributes only. Its properties mirror the names and types of EingangModel's
    /// properties, and it has no logic of its own.
    /// </summary>
    public class EingangModel_MetaData
    {
        /// <summary>
        /// Name carries two rules, Required and Unique, and each one has its own message resource
        /// name and Key.
        /// </summary>
        [RequiredRENBETIX("EingangModel_MetaData_RequiredRENBETIX_RKeyName", typeof(ModelText), Key = "RKeyName")]
        [UniqueRENBETIX("EingangModel_MetaData_UniqueRENBETIX_UKeyName", typeof(ModelText), Key = "UKeyName")]
        public string Name { get; set; }

        [UniqueRENBETIX("EingangModel_MetaData_UniqueRENBETIX_UKeyRefIdGlobalEingang", typeof(ModelText), Key = "UKeyRefIdGlobalEingang")]
        public string RefTokenGlobalEingang { get; set; }

        [RangeRENBETIX("EingangModel_MetaData_RangeRENBETIX_RKeyFreigabezeitInSec", typeof(ModelText), Key = "RKeyFreigabezeitInSec")]
        public int FreigabezeitInSec { get; set; }

        [RequiredRENBETIX("EingangModel_MetaData_RequiredRENBETIX_RKeyRefIdEingangDefinition", typeof(ModelText), Key = "RKeyRefIdEingangDefinition")]
        public Guid RefIdEingangDefinition { get; set; }

        [RequiredRENBETIX("EingangModel_MetaData_RequiredRENBETIX_RKeyRefIdProfilTuerController", typeof(ModelText), Key = "RKeyRefIdProfilTuerController")]
        public Guid RefIdProfilTuerController { get; set; }

        /// <summary>
        /// Range is applied to an array-typed property here, under the Key RKeyEingangParameter.
        /// </summary>
        [RangeRENBETIX("EingangModel_MetaData_RangeRENBETIX_RKeyEingangParameter", typeof(ModelText), Key = "RKeyEingangParameter")]
        public EingangParameterModel[] EingangParameter { get; set; }
    }
}
