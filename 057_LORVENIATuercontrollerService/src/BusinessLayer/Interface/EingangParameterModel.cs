/*
 * Holds one parameter of an Eingang. RefIdEingang points back to the owning Eingang,
 * RefIdParameterDefinition points to the parameter's definition, and Nr and ValueTyp classify the
 * parameter. Value and IsActive sit beside ValueStandard and IsActiveStandard, so the current and
 * standard settings travel together in one object. All members are plain field-backed properties
 * with no checks and no metadata class.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using RENBETIX.Core.BusinessLayer.Validation;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class EingangParameterModel : StandardModel
    {
        public EingangParameterModel()
        {
        }

        ~EingangParameterModel()
        {
        }

        /// <summary>
        /// EingangModel.EingangParameter holds these objects as an array, while this Guid points
        /// the other way. Nothing here keeps the two directions consistent.
        /// </summary>
        private Guid _RefIdEingang;
        private Guid _RefIdParameterDefinition;
        private bool _IsActive;
        /// <summary>
        /// Value is always a plain int, whatever ValueTyp says; reading it according to its type is
        /// left to callers.
        /// </summary>
        private int _Value;
        private int _ValueStandard;
        private string _Name;
        private EnumValueTyp _ValueTyp;
        private EnumEingangParameter _Nr;
        /// <summary>
        /// IsActivable is stored on its own. Setting IsActive to true does not consult this flag.
        /// </summary>
        private bool _IsActivable;
        private bool _IsActiveStandard;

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

        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }

        public int ValueStandard
        {
            get
            {
                return _ValueStandard;
            }
            set
            {
                _ValueStandard = value;
            }
        }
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

        public EnumValueTyp ValueTyp
        {
            get
            {
                return _ValueTyp;
            }
            set
            {
                _ValueTyp = value;
            }
        }

        public EnumEingangParameter Nr
        {
            get
            {
                return _Nr;
            }
            set
            {
                _Nr = value;
            }
        }

        public int Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        public Guid RefIdParameterDefinition
        {
            get
            {
                return _RefIdParameterDefinition;
            }
            set
            {
                _RefIdParameterDefinition = value;
            }
        }

        public bool IsActivable
        {
            get
            {
                return _IsActivable;
            }
            set
            {
                _IsActivable = value;
            }
        }

        public bool IsActiveStandard
        {
            get
            {
                return _IsActiveStandard;
            }
            set
            {
                _IsActiveStandard = value;
            }
        }
    }
}
