/*
 * Holds a Tuercontroller profile's Bezeichnung and an IsStandard flag. EingangModel, GeraeteModel,
 * GeraeteInfoModel and GeraeteStatusModel refer to a profile through RefIdProfilTuerController.
 * The validation attributes come from ProfilTuerControllerModel_MetaData, which the attribute on
 * the class names. Nothing in this class limits how many profiles have IsStandard set.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using RENBETIX.Core.BusinessLayer.Validation;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    [MetadataTypeRENBETIX(typeof(ProfilTuerControllerModel_MetaData))]
    public class ProfilTuerControllerModel : StandardModel
    {
        public ProfilTuerControllerModel()
        {
        }



        ~ProfilTuerControllerModel()
        {
        }

        private String _Bezeichnung;
        private Boolean _IsStandard;

        public String Bezeichnung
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

        public Boolean IsStandard
        {
            get
            {
                return _IsStandard;
            }
            set
            {
                _IsStandard = value;
            }
        }
    }
}
