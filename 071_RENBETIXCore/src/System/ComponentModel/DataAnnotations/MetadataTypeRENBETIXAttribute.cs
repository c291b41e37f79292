/*
 * Names the class whose same-named properties carry the validation attributes for the decorated
 * class, as read by ValidateModel. A null type is rejected at construction.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace System.ComponentModel.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MetadataTypeRENBETIXAttribute : Attribute
    {
        public Type MetadataClassType{ get; private set; }
        public MetadataTypeRENBETIXAttribute(Type metaDataType)
        {
            MetadataClassType = metaDataType ?? throw new ArgumentNullException(nameof(metaDataType));
        }
    }
}
