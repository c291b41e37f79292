/*
 * Holds one concrete port action assigned to an Eingang. The Eingang, the Geraet and three
 * definition records (EingangPortAktion, ModulPortAktion and PortAktion) are referenced by Guid,
 * alongside a Dauer value. EingangPortAktionErweitertModel extends it with a module port number
 * and the port action enum. The validation attributes live on EingangPortAktionModel_MetaData,
 * which the attribute on the base class names.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using RENBETIX.Core.BusinessLayer.Validation;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// The attribute applies only to EingangPortAktionModel as written. Whether the derived class
    /// picks up these rules depends on how the attribute is read.
    /// </summary>
    [MetadataTypeRENBETIX(typeof(EingangPortAktionModel_MetaData))]
    public class EingangPortAktionModel : StandardModel
    {
        public EingangPortAktionModel()
        {
        }



        ~EingangPortAktionModel()
        {
        }

        /// <summary>
        /// ModulPortAktionDefinition, the record referenced through RefIdModulPortAktionDefinition,
        /// carries DauerMin, DauerMax and DauerStandard. Nothing in this class compares Dauer
        /// against those values.
        /// </summary>
        private int _Dauer;
        private Guid _RefIdGeraet;
        private Guid _RefIdEingangPortAktionDefinition;
        private Guid _RefIdEingang;
        private Guid _RefIdModulPortAktionDefinition;
        private Guid _RefIdPortAktionDefinition;

        public int Dauer
        {
            get
            {
                return _Dauer;
            }
            set
            {
                _Dauer = value;
            }
        }
  
        public Guid RefIdEingang 
        {
            get
            {
                return _RefIdEingang;
            }
            set
            {
                _RefIdEingang = value;
            }
        }

        public Guid RefIdEingangPortAktionDefinition 
        {
            get
            {
                return _RefIdEingangPortAktionDefinition;
            }
            set
            {
                _RefIdEingangPortAktionDefinition = value;
            }
        }

        public Guid RefIdModulPortAktionDefinition 
        {
            get
            {
                return _RefIdModulPortAktionDefinition;
            }
            set
            {
                _RefIdModulPortAktionDefinition = value;
            }
        }

        public Guid RefIdPortAktionDefinition 
        {
            get
            {
                return _RefIdPortAktionDefinition;
            }
            set
            {
                _RefIdPortAktionDefinition = value;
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
    }

    /// <summary>
    /// Both added properties share names and types with properties of ModulPortAktionDefinition, so
    /// they can be copied over from the referenced definition directly.
    /// </summary>
    public class EingangPortAktionErweitertModel : EingangPortAktionModel
    {
        public int RefPortNrModulPortDefinition { get; set; }

        public EnumPortAktionTyp RefNrPortAktionDefinition { get; set; }
    }

    /// <summary>
    /// Holds attributes only, and matches EingangPortAktionModel by property name.
    /// </summary>
    public class EingangPortAktionModel_MetaData
    {
        [RequiredRENBETIX("EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdModulPortAktionDefinition", typeof(ModelText), Key = "RKeyRefIdModulPortAktionDefinition")]
        public Guid RefIdModulPortAktionDefinition { get; set; }

        [RequiredRENBETIX("EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdGeraet", typeof(ModelText), Key = "RKeyRefIdGeraet")]
        public Guid RefIdGeraet { get; set; }

        [RangeRENBETIX("EingangPortAktionModel_MetaData_RangeRENBETIX_RKeyDauer", typeof(ModelText), Key = "RKeyDauer")]
        public int Dauer { get; set; }

        /// <summary>
        /// This property carries both Required and Range, and the two attributes share the Key
        /// RKeyRefIdEingangPortAktionDefinition.
        /// </summary>
        [RequiredRENBETIX("EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdEingangPortAktionDefinition", typeof(ModelText), Key = "RKeyRefIdEingangPortAktionDefinition")]
        [RangeRENBETIX("EingangPortAktionModel_MetaData_RangeRENBETIX_RKeyRefIdEingangPortAktionDefinition", typeof(ModelText), Key = "RKeyRefIdEingangPortAktionDefinition")]
        public Guid RefIdEingangPortAktionDefinition { get; set; }
    }
}
