/*
 * Declares validation rules for the device model through RENBETIX attributes. Each attribute names
 * a text entry, the ModelText type and a short Key.
 */
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Core.BusinessLayer.Validation;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class GeraeteModel_MetaData
    {
        /// <summary>
        /// Name must be present and unique.
        /// </summary>
        [RequiredRENBETIX("GeraeteModel_MetaData_RequiredRENBETIX_RKeyName", typeof(ModelText), Key = "RKeyName")]
        [UniqueRENBETIX("GeraeteModel_MetaData_UniqueRENBETIX_UKeyName", typeof(ModelText), Key = "UKeyName")]
        public string Name { get; set; }

        /// <summary>
        /// Both reference ids, this one and RefIdGeraeteDefinition below, are marked required.
        /// </summary>
        [RequiredRENBETIX("GeraeteModel_MetaData_RequiredRENBETIX_RKeyRefIdProfilTuerController", typeof(ModelText), Key = "RKeyRefIdProfilTuerController")]
        public Guid RefIdProfilTuerController { get; set; }

        [RequiredRENBETIX("GeraeteModel_MetaData_RequiredRENBETIX_RKeyRefIdGeraeteDefinition", typeof(ModelText), Key = "RKeyRefIdGeraeteDefinition")]
        public Guid RefIdGeraeteDefinition { get; set; }

        /// <summary>
        /// Adresse carries three checks: required, unique and format. The format rule itself is
        /// defined in the attribute, not in this class.
        /// </summary>
        [RequiredRENBETIX("GeraeteModel_MetaData_RequiredRENBETIX_RKeyAdresse", typeof(ModelText), Key = "RKeyAdresse")]
        [UniqueRENBETIX("GeraeteModel_MetaData_UniqueRENBETIX_UKeyAdresse", typeof(ModelText), Key = "UKeyAdresse")]
        [FormatRENBETIX("GeraeteModel_MetaData_FormatRENBETIX_FKeyAdresse", typeof(ModelText), Key = "FKeyAdresse")]
        public string Adresse { get; set; }

    }
}
