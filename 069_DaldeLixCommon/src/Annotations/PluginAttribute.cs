/*
 * Holds a plugin's metadata for a class: identifier, name, order group, category, description,
 * release notes and version. The constructor validates the name and identifier, stores the
 * identifier as a braced lowercase GUID and sets Version to "1.0". Discover then fills in Version
 * from the plugin type's assembly, sets Description from the type's DescriptorAttribute and points
 * ReleaseNotes at the first candidate resource name that exists. The setters of the public
 * properties do not check their values, except Category, which rejects values that are not
 * declared enum members.
 */
namespace DaldeLix.Common.Annotations
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Resources;
    using DaldeLix.Common.Extensions;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class PluginAttribute : PluginInfo
    {
        /// <summary>
        /// Base resource name. It is tried on its own and, for a type named Foo, as
        /// "Foo_ReleaseNotes".
        /// </summary>
        private const string RELEASE_NOTES_RESOURCE_NAME = "ReleaseNotes";
        private Category _Category;
        /// <summary>
        /// Only ever assigned null, so the release-notes lookup in Discover always falls back to
        /// the plugin type itself.
        /// </summary>
        private readonly Type _ResourceType;

        /// <summary>
        /// Plugins declared without an order group go into the Normal group.
        /// </summary>
        public PluginAttribute(string uniqueIdentifier, string pluginName)
            : this(uniqueIdentifier, pluginName, PluginOrderGroupType.Normal)
        {
        }

        public PluginAttribute(string uniqueIdentifier, string pluginName, PluginOrderGroupType orderGroup)
        {
            // The name is checked before the identifier, so when both are empty the exception
            // reports pluginName.
            if (string.IsNullOrEmpty(pluginName))
            {
                throw new ArgumentNullException("pluginName");
            }

            if (string.IsNullOrEmpty(uniqueIdentifier))
            {
                throw new ArgumentNullException("uniqueIdentifier");
            }

            // Format "B" wraps the GUID in braces. Plugin ids therefore differ in form from the
            // bare hyphenated ids that EventAttribute, PolicyPropertyAttribute and StateAttribute
            // store.
            Guid dummy = new Guid(uniqueIdentifier);
            Id = dummy.ToString("B").ToLower();
            Name = pluginName;
            OrderGroup = orderGroup;
            _ResourceType = null;
            // Default version; Discover replaces it with the version found in the plugin's
            // assembly.
            Version = "1.0";
        }

        public PluginOrderGroupType OrderGroup { get; set; }
        public bool ManualStart { get; set; }

        public Category Category
        {
            get
            {
                return _Category;
            }
            set
            {
                // Enum.IsDefined accepts only declared members, so a cast value such as
                // (Category)99 throws InvalidEnumArgumentException and the previous category is
                // kept.
                if (Enum.IsDefined(typeof(Category), value))
                {
                    _Category = value;
                }
                else
                {
                    throw new InvalidEnumArgumentException();
                }
            }
        }

        public string Description { get; set; }
        public string ReleaseNotes { get; set; }

        /// <summary>
        /// Always true; no field is checked, unlike EventAttribute.IsValid and
        /// PublisherAttribute.IsValid.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }

        [ExcludeFromCodeCoverage]
        private Version DetermineVersion(Type targetType)
        {
            Version emptyVersion = new Version(0, 0, 0, 0);
            Version pluginVersion = emptyVersion;

            if (targetType != null)
            {
                Assembly assembly = targetType.Assembly;

                if (assembly != null)
                {
                    // Start with the assembly name version,
                    // then fall back to the assembly attributes if it is still empty
                    pluginVersion = targetType.Assembly.GetName().Version;
                    // checking for null fails if the caller does not supply any values in the manifest
                    // so we need to explicitly check whether the value is zero
                    if (pluginVersion == null || (pluginVersion.CompareTo(emptyVersion) == 0))
                    {
                        // Try to get version from AssemblyFileVersionAttribute
                        var fileVersionAttribs = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                        // If a file-version attribute is present, the assembly-version attribute
                        // is never consulted, even when the file version cannot be used.
                        if (fileVersionAttribs.Length > 0)
                        {
                            AssemblyFileVersionAttribute assemblyFileVersionAttribute = fileVersionAttribs[0] as AssemblyFileVersionAttribute;

                            if (assemblyFileVersionAttribute != null)
                            {
                                // Version(string) throws FormatException unless the text has two
                                // to four numeric parts separated by dots.
                                pluginVersion = new Version(assemblyFileVersionAttribute.Version);
                            }
                        }
                        else
                        {
                            // Try to get version from AssemblyVersionAttribute
                            var assemblyVersionAttribs = assembly.GetCustomAttributes(typeof(AssemblyVersionAttribute), false);
                            if (assemblyVersionAttribs.Length > 0)
                            {
                                AssemblyVersionAttribute assemblyVersionAttribute = assemblyVersionAttribs[0] as AssemblyVersionAttribute;

                                if (assemblyVersionAttribute != null)
                                {
                                    pluginVersion = new Version(assemblyVersionAttribute.Version);
                                }
                            }
                        }
                    }
                }
            }

            return pluginVersion;
        }

        [ExcludeFromCodeCoverage]
        private string GetDescription(Type targetType)
        {
            // Inherited DescriptorAttributes count as well. A type without one leaves Description
            // null.
            var description = System.Attribute.GetCustomAttribute(targetType, typeof(DescriptorAttribute), true) as DescriptorAttribute;
            return description?.Description;
        }

        [ExcludeFromCodeCoverage]
        private void Discover(Type type)
        {
            // Set version from the plugin's assembly
            Version pluginVersion = DetermineVersion(type);
            Version = pluginVersion.ToString();

            // Set description from the DescriptorAttribute on the plugin
            string val = GetDescription(type);
            Description = val;

            // Set release notes resource from plugin, then ReleaseNotes then 
            // NAME_ReleaseNotes in that order. A plugin type without resources of its own keeps
            // ReleaseNotes as it is.
            try
            {
                // Candidates are tried in order: the current ReleaseNotes value, "ReleaseNotes",
                // then "TypeName_ReleaseNotes". The first one that exists wins, and an empty
                // candidate is skipped.
                foreach (string resourceName in new[] { ReleaseNotes, RELEASE_NOTES_RESOURCE_NAME, string.Format("{0}_{1}", type.Name, RELEASE_NOTES_RESOURCE_NAME) })
                {
                    if (!string.IsNullOrEmpty(resourceName))
                    {
                        // A fresh ResourceManager is built for each candidate from the plugin
                        // type, so resources are looked up in that type's assembly.
                        if (new ResourceManager(_ResourceType ?? type).ResourceExists(resourceName))
                        {
                            ReleaseNotes = resourceName;
                            break;
                        }
                    }
                }
            }
            catch (MissingManifestResourceException) { }
        }
    }
}
