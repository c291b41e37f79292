/*
 * Carries validation attributes for the controller profile model. Bezeichnung must be unique but
 * is not marked required, while IsStandard is marked required.
 */
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Core.BusinessLayer.Validation;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class ProfilTuerControllerModel_MetaData
    {
        [UniqueRENBETIX("ProfilTuerControllerModel_MetaData_UniqueRENBETIX_UKeyBezeichnung", typeof(ModelText), Key = "UKeyBezeichnung")]
        public string Bezeichnung { get; set; }

        [RequiredRENBETIX("ProfilTuerControllerModel_MetaData_RequiredRENBETIX_RKeyIsStandard", typeof(ModelText), Key = "RKeyIsStandard")]
        public bool IsStandard { get; set; }
    }
}
