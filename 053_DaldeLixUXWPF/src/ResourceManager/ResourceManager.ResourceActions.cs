/*
 * Applies and removes WPF resource dictionaries in the application's merged dictionaries and keeps
 * the class's static bookkeeping maps in step with them. Each Process method takes one
 * ResourceDictionaryInfo and branches on its ResourceAction: Add merges the dictionary and records
 * it by name, and any other action removes it. Color UI themes and non-Roboto font themes replace
 * each other: the first such Add after the caller sets the ref flag to true purges every installed
 * theme of that kind and clears the flag, so later Adds in the same run only add. Every
 * merged-dictionary removal goes through one helper that falls back to matching by dictionary
 * name, and a failed removal throws.
 */
using DaldeLix.UX.WPF.ResourceManager.Classes;
using DaldeLix.UX.WPF.ResourceManager.CustomExceptions;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using DaldeLix.UX.WPF.ResourceManager.HelperMethods;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Interfaces = DaldeLix.UX.WPF.ResourceManager.Interfaces;

namespace DaldeLix.UX.WPF.ResourceManager
{
    /// <summary>
    /// This class handles the all resource dictionary functionality for the UX
    /// </summary>
    public sealed partial class ResourceManager : Interfaces.IResourceManager, Interfaces.IResourceStyleManager, Interfaces.IResourceColorManager, Interfaces.IResourceFontManager, IDisposable
    {
        /// <summary>
        /// Keeps at most one set of color UI themes installed. On Add it may purge the installed
        /// ones first, then merges the item and records it in InstalledResourceDictionaries and,
        /// for user-defined kinds, in the per-type map. On any other action it undoes both records
        /// and clears the current color theme type.
        /// </summary>
        internal static void ProcessColorUIResourceAction(ResourceDictionaryInfo listItem, ref bool colorUIResourceActionStart)
        {
            if (listItem.ResourceAction == ResourceAction.Add)
            {
                // The purge runs only while the flag is true, and the flag is cleared before any
                // work. If the loop throws partway, the flag stays false and the purge is not
                // retried by a later Add in the same run.
                if (colorUIResourceActionStart) //Schedule already performed things needed to be reset e.g all item into the merged dictionary list but another theme present in the resourceInstalledDictionary list.
                {
                    colorUIResourceActionStart = false;
                    // Covers all three color theme resource types. ToList takes a snapshot so that
                    // the removals inside the loop do not change the sequence being enumerated.
                    foreach (var currenItem in InstalledResourceDictionaries.Where(x => x.Value.ResourceType == ResourceType.PreDefinedColorUITheme || x.Value.ResourceType == ResourceType.UserDefinedColorUITheme || x.Value.ResourceType == ResourceType.UserDefinedCustomColorUITheme).ToList())
                    {
                        if (InstalledResourceDictionaries.ContainsKey(currenItem.Key))
                        {
                            // The throw comes before the map update, so a dictionary that could
                            // not be unmerged stays recorded as installed, while items purged
                            // earlier in the loop stay removed.
                            if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(currenItem.Value.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(nameof(ResourceDictionaryInfo.ResourceDictionaryUri)); }
                            InstalledResourceDictionaries.TryRemove(currenItem);  //Remove the item from installed logger.
                        }

                        // Predefined color themes are tracked only in
                        // InstalledResourceDictionaries. The user-defined kinds are also tracked
                        // in a map keyed by ColorThemeType cast to UserDefinedColorType, and then
                        // by dictionary name.
                        if (currenItem.Value.ResourceType != ResourceType.PreDefinedColorUITheme) //Only UserDefined Color UI need to be removed from the InstalledColorUIResourceDictionary.
                        {
                            if (currenItem.Value.ColorThemeType != null)
                            {
                                if (InstalledUserDefinedColorUiResourceDictionaries[(UserDefinedColorType)currenItem.Value.ColorThemeType.Value].ContainsKey(currenItem.Value.ResourceDictionaryName))
                                {
                                    InstalledUserDefinedColorUiResourceDictionaries[(UserDefinedColorType)currenItem.Value.ColorThemeType.Value].TryRemove(currenItem.Value.ResourceDictionaryName, out _);  //Remove the item from installed logger.
                                }
                            }
                        }
                    }
                }

                // An item whose name is already installed is neither merged again nor recorded
                // again, and in that case the current theme type is left unchanged too.
                if (!InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    Application.Current.Resources.MergedDictionaries.Add(listItem.ResourceDictionary);
                    InstalledResourceDictionaries.TryAdd(listItem.ResourceDictionaryName, listItem);
                    if (listItem.ResourceType != ResourceType.PreDefinedColorUITheme)
                    {
                        if (listItem.ColorThemeType != null)
                        {
                            if (!InstalledUserDefinedColorUiResourceDictionaries[(UserDefinedColorType)listItem.ColorThemeType.Value].ContainsKey(listItem.ResourceDictionaryName))
                            {
                                InstalledUserDefinedColorUiResourceDictionaries[(UserDefinedColorType)listItem.ColorThemeType.Value].TryAdd(listItem.ResourceDictionaryName, listItem);
                            }
                        }
                    }
                    // For an Add that reaches this point, ColorThemeType must be set. Reading
                    // Value on a null nullable throws InvalidOperationException, and by then the
                    // dictionary is already merged and recorded.
                    CurrentlyInstalledColorUIThemeType = listItem.ColorThemeType!.Value;
                }
            }
            else //resetColorUIEnum should be true.
            {
                // Removal of a single item, with no purge and no use of the flag. The merged
                // dictionary is removed only when the name is recorded as installed.
                if (InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(listItem.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(nameof(ResourceDictionaryInfo.ResourceDictionaryUri)); }
                    InstalledResourceDictionaries.TryRemove(listItem.ResourceDictionaryName, out _);
                }
                // The per-type map is cleaned whether or not the item was found in
                // InstalledResourceDictionaries, so the two records can be brought back into line.
                if (listItem.ResourceType != ResourceType.PreDefinedColorUITheme)
                {
                    if (listItem.ColorThemeType != null)
                    {
                        if (InstalledUserDefinedColorUiResourceDictionaries[(UserDefinedColorType)listItem.ColorThemeType.Value].ContainsKey(listItem.ResourceDictionaryName))
                        {
                            InstalledUserDefinedColorUiResourceDictionaries[(UserDefinedColorType)listItem.ColorThemeType.Value].TryRemove(listItem.ResourceDictionaryName, out _);
                        }
                    }
                }
                // Cleared on every non-Add call, even when the item was not installed.
                CurrentlyInstalledColorUIThemeType = null;
            }
        }

        /// <summary>
        /// Same pattern as the color UI method, except that the predefined Roboto font is exempt.
        /// Roboto neither triggers the purge nor is removed by it, and it never becomes the current
        /// font theme type, so it can stay merged underneath whichever other font theme is
        /// installed.
        /// </summary>
        internal static void ProcessFontResourceAction(ResourceDictionaryInfo listItem, ref bool fontResourceActionStart)
        {
            if (listItem.ResourceAction == ResourceAction.Add)
            {
                // Adding Roboto leaves the flag untouched. A non-Roboto Add later in the same run
                // still performs the purge.
                if (listItem.FontThemeType != FontThemeType.PreDefinedRobotoFont)
                {
                    if (fontResourceActionStart) //Schedule already performed things needed to be reset e.g all item into the merged dictionary list but another theme present in the resourceInstalledDictionary list.
                    {
                        fontResourceActionStart = false;
                        // Selects predefined font themes other than Roboto, plus every
                        // user-defined font theme. The snapshot from ToList protects the
                        // enumeration from the removals below.
                        foreach (var currenItem in InstalledResourceDictionaries.Where(x => (x.Value.ResourceType == ResourceType.PreDefinedFontTheme && x.Value.FontThemeType != FontThemeType.PreDefinedRobotoFont) || x.Value.ResourceType == ResourceType.UserDefinedFontTheme).ToList())
                        {
                            if (InstalledResourceDictionaries.ContainsKey(currenItem.Key))
                            {
                                // As with color themes, a failed unmerge throws before the map
                                // entry is removed, and entries purged earlier remain removed.
                                if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(currenItem.Value.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(nameof(ResourceDictionaryInfo.ResourceDictionaryUri)); }
                                InstalledResourceDictionaries.TryRemove(currenItem.Key, out _);  //Remove the item from installed logger.
                            }

                            // Only user-defined font themes have a second record, keyed by
                            // FontThemeType cast to UserDefinedFontThemeType.
                            if (currenItem.Value.ResourceType != ResourceType.PreDefinedFontTheme) //Only UserDefined font need to be removed from the InstalledUserDefinedFontResourceDictionaries.
                            {
                                if (currenItem.Value.FontThemeType != null)
                                {
                                    if (InstalledUserDefinedFontResourceDictionaries[(UserDefinedFontThemeType)currenItem.Value.FontThemeType.Value].ContainsKey(currenItem.Value.ResourceDictionaryName))
                                    {
                                        InstalledUserDefinedFontResourceDictionaries[(UserDefinedFontThemeType)currenItem.Value.FontThemeType.Value].TryRemove(currenItem.Value.ResourceDictionaryName, out _);  //Remove the item from installed logger.
                                    }
                                }
                            }
                        }
                    }
                }

                if (!InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    Application.Current.Resources.MergedDictionaries.Add(listItem.ResourceDictionary);
                    InstalledResourceDictionaries.TryAdd(listItem.ResourceDictionaryName, listItem);
                    if (listItem.ResourceType != ResourceType.PreDefinedFontTheme)
                    {
                        if (listItem.FontThemeType != null)
                        {
                            if (!InstalledUserDefinedFontResourceDictionaries[(UserDefinedFontThemeType)listItem.FontThemeType.Value].ContainsKey(listItem.ResourceDictionaryName))
                            {
                                InstalledUserDefinedFontResourceDictionaries[(UserDefinedFontThemeType)listItem.FontThemeType.Value].TryAdd(listItem.ResourceDictionaryName, listItem);
                            }
                        }
                    }

                    // A null FontThemeType is not equal to Roboto, so it reaches Value and throws
                    // InvalidOperationException after the dictionary was merged. An Add therefore
                    // needs FontThemeType set.
                    if (listItem.FontThemeType != FontThemeType.PreDefinedRobotoFont)
                    {
                        CurrentlyInstalledFontThemeType = listItem.FontThemeType!.Value;
                    }
                }
            }
            else //resetFont should be true.
            {
                if (InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(listItem.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(nameof(ResourceDictionaryInfo.ResourceDictionaryUri)); }
                    InstalledResourceDictionaries.TryRemove(listItem.ResourceDictionaryName, out _);
                }
                if (listItem.ResourceType != ResourceType.PreDefinedFontTheme)
                {
                    if (listItem.FontThemeType != null)
                    {
                        if (InstalledUserDefinedFontResourceDictionaries[(UserDefinedFontThemeType)listItem.FontThemeType.Value].ContainsKey(listItem.ResourceDictionaryName))
                        {
                            InstalledUserDefinedFontResourceDictionaries[(UserDefinedFontThemeType)listItem.FontThemeType.Value].TryRemove(listItem.ResourceDictionaryName, out _);
                        }
                    }
                }
                // Cleared on every non-Add call, including the removal of Roboto.
                CurrentlyInstalledFontThemeType = null;
            }
        }

        /// <summary>
        /// Non-theme color dictionaries are added alongside each other without any purge. Each is
        /// recorded both in InstalledResourceDictionaries and in
        /// InstalledNonThemeColorResourceDictionaries.
        /// </summary>
        internal static void ProcessNonThemeColorDeclarationResourceAction(ResourceDictionaryInfo listItem)
        {
            if (listItem.ResourceAction == ResourceAction.Add) //Apply
            {
                //Don't re-apply already installed resource dictionary.
                if (!InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    Application.Current.Resources.MergedDictionaries.Add(listItem.ResourceDictionary);
                    InstalledResourceDictionaries.TryAdd(listItem.ResourceDictionaryName, listItem);
                    InstalledNonThemeColorResourceDictionaries.TryAdd(listItem.ResourceDictionaryName, listItem);
                }
            }
            else //resetNonThemeColors should be true.
            {
                if (InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(listItem.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(nameof(ResourceDictionaryInfo.ResourceDictionaryUri)); }
                    InstalledResourceDictionaries.TryRemove(listItem.ResourceDictionaryName, out _);
                    // Runs only when the name was in InstalledResourceDictionaries. An entry
                    // recorded only in the non-theme map is left there.
                    InstalledNonThemeColorResourceDictionaries.TryRemove(listItem.ResourceDictionaryName, out _);
                }
            }
        }

        /// <summary>
        /// Add merges a base style like any other dictionary. Reset also takes out the default
        /// control style that shares the base style's name, then the base style itself.
        /// </summary>
        internal static void ProcessControlBaseStyleResourceAction(ResourceDictionaryInfo listItem)
        {
            if (listItem.ResourceAction == ResourceAction.Add) //Apply
            {

                //Don't re-apply already installed resource dictionary.
                if (!InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    Application.Current.Resources.MergedDictionaries.Add(listItem.ResourceDictionary);
                    InstalledResourceDictionaries.TryAdd(listItem.ResourceDictionaryName, listItem);
                }
            }
            else //resetControlStyle should be true.
            {
                // The partner name swaps the substring. For example, "ButtonBaseStyle" maps to
                // "ButtonDefaultControlStyle". A name without "BaseStyle" maps to itself, so the
                // first block removes the item and the second block then finds nothing.
                string mappingResourceDictionaryName = listItem.ResourceDictionaryName.Replace("BaseStyle", "DefaultControlStyle");

                if (InstalledResourceDictionaries.ContainsKey(mappingResourceDictionaryName))
                {
                    // The partner's dictionary is taken from the installed record, because
                    // listItem carries only the base style's dictionary.
                    ResourceDictionaryInfo mappedItem = InstalledResourceDictionaries[mappingResourceDictionaryName];
                    // Unlike the other methods, this exception is given the base style's
                    // dictionary name rather than the property name.
                    if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(mappedItem.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(listItem.ResourceDictionaryName); }
                    InstalledResourceDictionaries.TryRemove(mappedItem.ResourceDictionaryName, out _);
                }

                if (InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(listItem.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(listItem.ResourceDictionaryName); }
                    InstalledResourceDictionaries.TryRemove(listItem.ResourceDictionaryName, out _);
                }
            }
        }

        /// <summary>
        /// Plain add or remove by name, with no purge and no second record.
        /// </summary>
        internal static void ProcessDefaultControlStyleResourceAction(ResourceDictionaryInfo listItem)
        {
            if (listItem.ResourceAction == ResourceAction.Add) //Apply
            {
                //Don't re-apply already installed resource dictionary.
                if (!InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    Application.Current.Resources.MergedDictionaries.Add(listItem.ResourceDictionary);
                    InstalledResourceDictionaries.TryAdd(listItem.ResourceDictionaryName, listItem);
                }
            }
            else //resetControlStyle should be true.
            {
                if (InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(listItem.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(nameof(ResourceDictionaryInfo.ResourceDictionaryUri)); }
                    InstalledResourceDictionaries.TryRemove(listItem.ResourceDictionaryName, out _);
                }
            }
        }

        /// <summary>
        /// Same add-if-absent and remove-if-present handling as the default control styles.
        /// </summary>
        internal static void ProcessCustomStyleResourceAction(ResourceDictionaryInfo listItem)
        {
            if (listItem.ResourceAction == ResourceAction.Add) //Apply
            {
                //Don't re-apply already installed resource dictionary.
                if (!InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    Application.Current.Resources.MergedDictionaries.Add(listItem.ResourceDictionary);
                    InstalledResourceDictionaries.TryAdd(listItem.ResourceDictionaryName, listItem);
                }
            }
            else //resetControlStyle should be true.
            {
                if (InstalledResourceDictionaries.ContainsKey(listItem.ResourceDictionaryName))
                {
                    if (!RemoveResourceDictionaryFromApplicationMergedDictionaries(listItem.ResourceDictionary)) { throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(nameof(ResourceDictionaryInfo.ResourceDictionaryUri)); }
                    InstalledResourceDictionaries.TryRemove(listItem.ResourceDictionaryName, out _);
                }
            }
        }

        /// <summary>
        /// Returns true when one merged dictionary was removed, first by reference and otherwise by
        /// name. The callers turn false into an exception.
        /// </summary>
        private static bool RemoveResourceDictionaryFromApplicationMergedDictionaries(ResourceDictionary resourceDictionaryToRemove)
        {
            // Collection Remove compares by reference here, so it fails when the merged entry is a
            // different ResourceDictionary instance loaded from the same source.
            bool resourceRemoved = Application.Current.Resources.MergedDictionaries.Remove(resourceDictionaryToRemove);
            if (!resourceRemoved)
            {
                //If the reference was lost because the same resource dictionary was added multiple times,
                //look for a merged dictionary with a source whose resource dictionary name matches the one being removed,
                //and remove that one instead.
                string? resourceDictionaryNameToRemove = ResourceManagerHelper.GetResourceDictionaryName(resourceDictionaryToRemove);
                foreach (var item in Application.Current.Resources.MergedDictionaries)
                {
                    // Dictionaries without a Source are skipped because the name comparison is
                    // made only for dictionaries loaded from a source.
                    if (item.Source != null)
                    {
                        string? resourceDictionaryName = ResourceManagerHelper.GetResourceDictionaryName(item);
                        if (resourceDictionaryNameToRemove == resourceDictionaryName)
                        {
                            // Only the first entry with a matching name is removed. The break
                            // right after the removal stops the enumeration before the modified
                            // collection is read again, which would otherwise throw.
                            if (Application.Current.Resources.MergedDictionaries.Remove(item))
                            {
                                resourceRemoved = true;
                                break;
                            }
                        }
                    }
                }
            }
            return resourceRemoved;
        }

        public Guid InstanceId { get; }
        public static int HighestNumberOfActiveResourceManagerInstances { get; private set; }
        /// <summary>
        /// Active instance count. Its setter also keeps a high-water mark.
        /// </summary>
        public static int NumberOfActiveResourceManagerInstances
        {
            get { return _numberOfActiveResourceManagerInstances; }
            private set
            {
                _numberOfActiveResourceManagerInstances = value;
                // Raises the high-water mark only upward. For example, counts 1, 2, 1 leave
                // HighestNumberOfActiveResourceManagerInstances at 2.
                if (value > HighestNumberOfActiveResourceManagerInstances)
                {
                    HighestNumberOfActiveResourceManagerInstances = value;
                }
            }
        }
        /// <summary>
        /// Returns a new list of the installed names, taken under the shared lock. Callers can
        /// change the list without touching the shared map.
        /// </summary>
        public static List<string> GetAllResourceManagerInstalledResourceDictionaryNames()
        {
            lock (ResourceManagerSharedResourceLock)
            {
                return InstalledResourceDictionaries.Keys.ToList();
            }
        }
        /// <summary>
        /// Reads and writes go through the shared lock. The setter is private, so only the Process
        /// methods change the value. The lock is reentrant, so setting it from code that already
        /// holds the lock does not block.
        /// </summary>
        public static ColorThemeType? CurrentlyInstalledColorUIThemeType
        {
            get
            {
                lock (ResourceManagerSharedResourceLock)
                {
                    return _currentlyInstalledColorUIThemeType;
                }
            }
            private set
            {
                lock (ResourceManagerSharedResourceLock)
                {
                    _currentlyInstalledColorUIThemeType = value;
                }
            }
        }
        /// <summary>
        /// Guarded by the same lock as the color value. It holds the last non-Roboto font theme
        /// added, or null after any font removal.
        /// </summary>
        public static FontThemeType? CurrentlyInstalledFontThemeType
        {
            get
            {
                lock (ResourceManagerSharedResourceLock)
                {
                    return _currentlyInstalledFontThemeType;
                }
            }
            private set
            {
                lock (ResourceManagerSharedResourceLock)
                {
                    _currentlyInstalledFontThemeType = value;
                }
            }
        }

        /// <summary>
        /// Initializes the LORVENIA Components Resource Manager class.
        /// </summary>
        /// <param name="loadPreDefinedLightUIColorTheme">if set to <c>true</c> , It will apply [preDefinedLightUIColorTheme].</param>
        public ResourceManager(bool loadPreDefinedLightUIColorTheme = true) : this(loadPredefinedLightUIColorThemeConverter(loadPreDefinedLightUIColorTheme)) { }

        /// <summary>
        /// Initializes the LORVENIA Components Resource Manager class.
        /// </summary>
        /// <param name="startupTheme">If set will check which [PreDefinedColorType] should be applied on application start.</param>
        public ResourceManager(PreDefinedColorType? startupTheme) : this(startupTheme, ResourceVersion.Default) { }

        /// <summary>
        /// Maps the bool constructor argument onto the startup theme: true gives PreDefinedLightUI
        /// and false gives null, and the result is passed on together with ResourceVersion.Default.
        /// </summary>
        private static PreDefinedColorType? loadPredefinedLightUIColorThemeConverter(bool loadPreDefinedLightUIColorTheme)
        {
            if(loadPreDefinedLightUIColorTheme)
                return PreDefinedColorType.PreDefinedLightUI;

            return null;
        }
    }
}
