using DaldeLix.Common.Extensions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;

namespace DaldeLix.Common.Annotations
{
    /// <summary>
    /// Holds the name, description and remarks resource keys of a type or member. GetAttribute
    /// fills these in through the private Discover overloads.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field)]
    public class DescriptorAttribute : Attribute
    {
        public DescriptorAttribute() { }

        public DescriptorAttribute(string prefix)
        {
            Prefix = prefix;
        }

        public String Prefix { get; set; }
        public Type ResourceType { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public String Remarks { get; set; }

        // This is to be used for Type objects
        [ExcludeFromCodeCoverage]
        void Discover(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // Initialize as either Prefix or type name + '_'
            string[] prefixes;
            if (string.IsNullOrWhiteSpace(Prefix))
            {
                prefixes = new string[] { type.Name + "_" };
            }
            else
            {
                prefixes = new string[] { Prefix };
            }

            // A missing assembly or empty prefixes are ignored. A MissingManifestResourceException
            // from the lookup still reaches the caller.
            try
            {
                Discover(type.Assembly, type.Name, prefixes);
            }
            catch (ArgumentNullException) { }
            catch (ArgumentException) { }
        }

        // This is to be used for MemberInfo objects
        [ExcludeFromCodeCoverage]
        void Discover(PropertyInfo propertyInfo)
        {
            if (propertyInfo == null)
            {
                throw new ArgumentNullException(nameof(propertyInfo));
            }

            string[] prefixes;
            if (string.IsNullOrWhiteSpace(Prefix))
            {
                // Try both the member name alone and the member name qualified by its declaring type
                prefixes = new string[] { propertyInfo.Name + "_", $"{propertyInfo.DeclaringType?.Name}_{propertyInfo.Name}_" };
            }
            else
            {
                prefixes = new string[] { Prefix };
            }

            // Argument exceptions are ignored, but a MissingManifestResourceException when no
            // resources are found still reaches the caller.
            try
            {
                Discover(propertyInfo.DeclaringType?.Assembly, propertyInfo?.Name, prefixes);
            }
            catch (ArgumentNullException) { }
            catch (ArgumentException) { }
        }

        // This is to be used for MemberInfo objects
        [ExcludeFromCodeCoverage]
        void Discover(FieldInfo fieldInfo)
        {
            if (fieldInfo == null)
            {
                throw new ArgumentNullException(nameof(fieldInfo));
            }

            string[] prefixes = null;
            if (string.IsNullOrWhiteSpace(Prefix))
            {
                // Try both the member name alone and the member name qualified by its declaring type
                prefixes = new string[] { fieldInfo.Name + "_", $"{fieldInfo.DeclaringType?.Name}_{fieldInfo.Name}_" };
            }
            else
            {
                prefixes = new string[] { Prefix };
            }

            try
            {
                // Argument exceptions are ignored, but a MissingManifestResourceException when no
                // resources are found still propagates.
                Discover(fieldInfo.DeclaringType?.Assembly, fieldInfo.Name, prefixes);
            }
            catch (ArgumentNullException) { }
            catch (ArgumentException) { }
        }

        [ExcludeFromCodeCoverage]
        void Discover(Assembly assembly, string objectName, string[] prefixes)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly), "assembly parameter is null");
            }

            if (prefixes == null)
            {
                throw new ArgumentNullException(nameof(prefixes), "prefixes parameter is null");
            }

            if (prefixes.Length == 0)
            {
                throw new ArgumentException("No prefixes were defined to look up for resources by naming convention");
            }

            // A simple helper method to come up with a propery resource string key or return null
            Func<string, string, string, string> createStringKey = (propertyName, prefix, value) =>
            {
                // With prefix "Foo_", an unset Name becomes "Foo_Name" and an explicit value stays
                // unchanged.
                return (!string.IsNullOrWhiteSpace(value) || string.IsNullOrWhiteSpace(prefix)) ? value : string.Format(@"{0}{1}", prefix, propertyName);
            };

            foreach (string prefix in prefixes)
            {
                // Automatic deduction by naming convention: **PROPERTYNAME_Name, **PROPERTYNAME_Description, **PROPERTYNAME_Remarks
                string nameStringKey = createStringKey(nameof(Name), prefix, Name);
                string descriptionStringKey = createStringKey(nameof(Description), prefix, Description);
                string remarksStringKey = createStringKey(nameof(Remarks), prefix, Remarks);

                if (ResourceType != null)
                {
                    // With an explicit ResourceType, every prefix runs, so the last prefix decides
                    // the keys.
                    var resourceManager = new ResourceManager(ResourceType);
                    if (resourceManager != null)
                    {
                        string tempName = string.Empty;
                        string tempDescription = string.Empty;
                        string tempRemarks = string.Empty;

                        if (!string.IsNullOrWhiteSpace(nameStringKey))
                        {
                            tempName = resourceManager.GetString(nameStringKey);
                        }

                        if (!string.IsNullOrWhiteSpace(descriptionStringKey))
                        {
                            tempDescription = resourceManager.GetString(descriptionStringKey);
                        }

                        if (!string.IsNullOrWhiteSpace(remarksStringKey))
                        {
                            tempRemarks = resourceManager.GetString(remarksStringKey);
                        }

                        // Name, Description and Remarks each take the key only when the lookup
                        // found text.
                        if (!string.IsNullOrWhiteSpace(tempName))
                        {
                            Name = nameStringKey;
                        }

                        if (!string.IsNullOrWhiteSpace(tempDescription))
                        {
                            Description = descriptionStringKey;
                        }

                        if (!string.IsNullOrWhiteSpace(tempRemarks))
                        {
                            Remarks = remarksStringKey;
                        }
                    }
                }
                else // If ResourceType is null, try to find the satellite assembly containing one of the key strings
                {
                    // Try discovering the type based on name - in case the name does not exist try with description
                    Type resourceType = null;

                    // Without a ResourceType, the first prefix whose name or description key is
                    // found decides the keys, and the loop stops there.
                    resourceType = assembly.FindResourceType(nameStringKey);

                    if (resourceType == null)
                    {
                        resourceType = assembly.FindResourceType(descriptionStringKey);
                    }

                    if (resourceType != null)
                    {
                        ResourceType = resourceType;
                        Name = nameStringKey;
                        Description = descriptionStringKey;
                        Remarks = remarksStringKey; // Remarks may be null
                        break;
                    }
                }
            }  // End of foreach (PREFIX)

            // If it is still null at this point - that means all searches haven't yielded any results
            if (ResourceType == null)
            {
                throw new MissingManifestResourceException($"Descriptor resources for {objectName} (name, description and/or remarks) could not be found either in assembly or associated satellite assembly.");
            }
        }
    }
}
