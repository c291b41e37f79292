/*
 * Validates an object's public properties against rule attributes and leaves the actual checks to
 * callback properties the caller assigns. ValidateModel finds the metadata class named by
 * MetadataTypeRENBETIXAttribute on the model's type. For every model property with a same-named
 * metadata property, it runs the required, unique, range and format checks in that order. Each
 * check looks for its attribute on the model property first and on the metadata property second.
 * The first failing check throws BusinessLayerException, so later checks and properties are not
 * examined.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace RENBETIX.Core.BusinessLayer.Validation
{
    public class BusinessLayerValidation
    {
        /// <summary>
        /// Prefers RangeRENBETIXAttribute, judged by OnCheckRangeRENBETIX. The standard
        /// RangeAttribute and its own IsValid apply only when neither property carries the custom
        /// attribute. If the custom attribute is present but no callback is set, nothing is
        /// checked, not even a RangeAttribute on the same property.
        /// </summary>
        private void ValidateRange(System.Reflection.PropertyInfo pi, PropertyInfo piMetaData, object model)
        {
            //RangeAttribute also works
            var attr = pi.GetCustomAttribute<RangeRENBETIXAttribute>();
            if (attr == null)
            {
                attr = piMetaData.GetCustomAttribute<RangeRENBETIXAttribute>();
            }

            if (attr != null)
            {
                // As with the other checks, a range attribute without OnCheckRangeRENBETIX set
                // is skipped.
                if (OnCheckRangeRENBETIX != null && OnCheckRangeRENBETIX(pi, attr, model) == false)
                {
                    // ?? binds looser than +, so the fallback is the whole "Name text" string,
                    // used only when ErrorMessage is null.
                    throw new BusinessLayerException(attr.ErrorMessage ?? pi.Name + " " + ModelText.BusinessLayerValidation_ValidateRange_Invalid);
                }
            }
            else
            {
                //use microsoft range validation
                var RangeAttr = pi.GetCustomAttribute<RangeAttribute>();
                if (RangeAttr == null)
                {
                    RangeAttr = piMetaData.GetCustomAttribute<RangeAttribute>();
                }

                if (RangeAttr == null)
                {
                    return;
                }

                if (RangeAttr.IsValid(pi.GetValue(model)) == false)
                {
                    throw new BusinessLayerException(RangeAttr.ErrorMessage ?? pi.Name + " " + ModelText.BusinessLayerValidation_ValidateRange_Invalid);
                }
            }
        }

        private void ValidateUnique(System.Reflection.PropertyInfo pi, PropertyInfo piMetaData, object model)
        {
            // Returns before any attribute lookup when no callback is set.
            if (OnIsUniqueRENBETIX == null)
            {
                return;
            }

            var attr = pi.GetCustomAttribute<UniqueRENBETIXAttribute>();
            if (attr == null)
            {
                attr = piMetaData.GetCustomAttribute<UniqueRENBETIXAttribute>();
            }

            if (attr == null)
            {
                return;
            }
            if (OnIsUniqueRENBETIX(pi, attr, model) == false)
            {
                throw new BusinessLayerException(attr.ErrorMessage ?? pi.Name + " " + ModelText.BusinessLayerValidation_ValidateUnique_Invalid);
            }
        }

        /// <summary>
        /// If the model's type has no metadata attribute, or the metadata class lacks a property,
        /// no check runs for it, even when the model property itself carries attributes.
        /// </summary>
        public void ValidateModel(object model)
        {
            var metaDataAttribute = model.GetType().GetCustomAttribute<MetadataTypeRENBETIXAttribute>();

            PropertyInfo[] props = model.GetType().GetProperties();
            //check if the metadata has properties, this allows to implement inheritance custom classes
            foreach (System.Reflection.PropertyInfo prop in props)
            {
                PropertyInfo PropertyMetaData = null;

                if (metaDataAttribute != null)
                {
                    PropertyMetaData = metaDataAttribute.MetadataClassType.GetProperty(prop.Name);
                }

                if (PropertyMetaData != null)
                {
                    ValidateRequired(prop, PropertyMetaData, model);
                    ValidateUnique(prop, PropertyMetaData, model);
                    ValidateRange(prop, PropertyMetaData, model);
                    ValidateFormat(prop, PropertyMetaData, model);
                }
            }
        }

        

        private void ValidateRequired(System.Reflection.PropertyInfo pi, PropertyInfo piMetaData, object model)
        {
            if (OnIsRequiredRENBETIX == null)
            {
                return; 
            }

            var attr = pi.GetCustomAttribute<RequiredRENBETIXAttribute>();
            if (attr == null)
            {
                attr = piMetaData.GetCustomAttribute<RequiredRENBETIXAttribute>();
            }
 
            if (attr == null)
            {
                return;
            }
            // Unlike the other callbacks, a true result here means the rule is broken and throws.
            if(OnIsRequiredRENBETIX(pi, attr, model) == true)
            {
                throw new BusinessLayerException(attr.ErrorMessage ?? pi.Name + " " + ModelText.BusinessLayerValidation_ValidateRequired_Invalid);
            }
        }

        private void ValidateFormat(System.Reflection.PropertyInfo pi, PropertyInfo piMetaData, object model)
        {
            if (OnCheckFormatRENBETIX == null)
            {
                return;
            }

            var attr = pi.GetCustomAttribute<FormatRENBETIXAttribute>();
            if (attr == null)
            {
                attr = piMetaData.GetCustomAttribute<FormatRENBETIXAttribute>();
            }

            if (attr == null)
            {
                return;
            }
            if (OnCheckFormatRENBETIX(pi, attr, model) == false)
            {
                // The message is a format string with the property value as {0}, e.g. "{0} is not
                // valid" with value "abc" gives "abc is not valid".
                throw new BusinessLayerException(string.Format(attr.ErrorMessage ?? pi.Name + " " + ModelText.BusinessLayerValidation_ValidateFormat_Invalid, pi.GetValue(model)));
            }
        }

        /// <summary>
        /// Each callback receives the property, the attribute found and the whole model. While a
        /// callback is null its check is skipped; for range, only the custom-attribute part is
        /// skipped.
        /// </summary>
        public Func<PropertyInfo, UniqueRENBETIXAttribute, object, bool> OnIsUniqueRENBETIX { get; set; }
        public Func<PropertyInfo, RequiredRENBETIXAttribute, object, bool> OnIsRequiredRENBETIX { get; set; }
        public Func<PropertyInfo, FormatRENBETIXAttribute, object, bool> OnCheckFormatRENBETIX { get; set; }
        public Func<PropertyInfo, RangeRENBETIXAttribute, object, bool> OnCheckRangeRENBETIX { get; set; }
    }
}
