using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace RENBETIX.Core.BusinessLayer.Validation
{
    /// <summary>
    /// Format rule for a property; the message is fixed when the attribute is built, and the check
    /// is left to OnCheckFormatRENBETIX.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FormatRENBETIXAttribute : Attribute
    {
        public string Key { get; set; }
        public string ErrorMessage { get; set; }
        public FormatRENBETIXAttribute() { }

        /// <summary>
        /// Reads the message from a public static property of the given type, such as one from a
        /// generated resource class like ModelText, when the attribute is constructed.
        /// </summary>
        public FormatRENBETIXAttribute(string errorMessageResourceName, Type errorMessageResourceType)
        {
            if (string.IsNullOrWhiteSpace(errorMessageResourceName))
            {
                throw new ArgumentNullException(nameof(errorMessageResourceName));
            }
            if (errorMessageResourceType == null)
            {
                throw new ArgumentNullException(nameof(errorMessageResourceType));
            }

            // we get the value of the property of name <errorMessageResourceName> in class <errorMessageResourceType>
            // get_ErrorMessage
            var prop = errorMessageResourceType.GetProperty(errorMessageResourceName, BindingFlags.Public | BindingFlags.Static);
            // A misspelled resource name fails here, when the attribute is built, not later during
            // validation.
            if (prop == null)
            {
                throw new ArgumentException("error message resource name not found");
            }
            // The string is read once, in the culture active at that moment, and is not looked up
            // again later.
            ErrorMessage = (string)prop.GetValue(null);
        }
    }

    /// <summary>
    /// Range rule checked by OnCheckRangeRENBETIX; it takes precedence over a standard
    /// RangeAttribute on the same property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RangeRENBETIXAttribute : Attribute
    {
        public string Key { get; set; }
        public string ErrorMessage { get; set; }
        public RangeRENBETIXAttribute() { }

        /// <summary>
        /// Same resource lookup as the format attribute: a public static string property on the
        /// given type.
        /// </summary>
        public RangeRENBETIXAttribute(string errorMessageResourceName, Type errorMessageResourceType)
        {
            if (string.IsNullOrWhiteSpace(errorMessageResourceName))
            {
                throw new ArgumentNullException(nameof(errorMessageResourceName));
            }
            if (errorMessageResourceType == null)
            {
                throw new ArgumentNullException(nameof(errorMessageResourceType));
            }

            // we get the value of the property of name <errorMessageResourceName> in class <errorMessageResourceType>
            // get_ErrorMessage
            var prop = errorMessageResourceType.GetProperty(errorMessageResourceName, BindingFlags.Public | BindingFlags.Static);
            if (prop == null)
            {
                throw new ArgumentException("error message resource name not found");
            }
            ErrorMessage = (string)prop.GetValue(null);
        }
    }

    /// <summary>
    /// Required rule; OnIsRequiredRENBETIX returning true means the rule is broken.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RequiredRENBETIXAttribute : Attribute
    {
        public string Key { get; set; }
        public string ErrorMessage { get; set; }
        public RequiredRENBETIXAttribute() { }

        /// <summary>
        /// Same resource lookup as the format attribute; an unknown name throws ArgumentException.
        /// </summary>
        public RequiredRENBETIXAttribute(string errorMessageResourceName, Type errorMessageResourceType)
        {
            if (string.IsNullOrWhiteSpace(errorMessageResourceName))
            {
                throw new ArgumentNullException(nameof(errorMessageResourceName));
            }
            if (errorMessageResourceType == null)
            {
                throw new ArgumentNullException(nameof(errorMessageResourceType));
            }

            // we get the value of the property of name <errorMessageResourceName> in class <errorMessageResourceType>
            // get_ErrorMessage
            var prop = errorMessageResourceType.GetProperty(errorMessageResourceName, BindingFlags.Public | BindingFlags.Static);
            if (prop == null)
            {
                throw new ArgumentException("error message resource name not found");
            }
            ErrorMessage = (string)prop.GetValue(null);
        }
    }

    /// <summary>
    /// Uniqueness rule; the check is left to OnIsUniqueRENBETIX and is skipped when that is not
    /// set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UniqueRENBETIXAttribute : Attribute
    {
        public string Key { get; set; }
        public string ErrorMessage { get; set; }
        public UniqueRENBETIXAttribute() { }

        /// <summary>
        /// Same resource lookup as the format attribute; the message is fixed at construction.
        /// </summary>
        public UniqueRENBETIXAttribute(string errorMessageResourceName, Type errorMessageResourceType)
        {
            if (string.IsNullOrWhiteSpace(errorMessageResourceName))
            {
                throw new ArgumentNullException(nameof(errorMessageResourceName));
            }
            if (errorMessageResourceType == null)
            {
                throw new ArgumentNullException(nameof(errorMessageResourceType));
            }

            // we get the value of the property of name <errorMessageResourceName> in class <errorMessageResourceType>
            // get_ErrorMessage
            var prop = errorMessageResourceType.GetProperty(errorMessageResourceName, BindingFlags.Public | BindingFlags.Static);
            if (prop == null)
            {
                throw new ArgumentException("error message resource name not found");
            }
            ErrorMessage = (string)prop.GetValue(null);
        }
    }
}
