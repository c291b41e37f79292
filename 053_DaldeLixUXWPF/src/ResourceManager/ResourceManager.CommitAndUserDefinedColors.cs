/*
 * Manages WPF resource dictionaries for the app: callers declare or remove user-defined color and
 * font dictionaries, and stage changes, then apply them in one step. CommitResources processes
 * staged entries in three ordered batches and sends each to a handler for its resource type. It
 * then promotes staged theme flags and clears the staging map. Two reconcile passes then align
 * Application.Current.Resources.MergedDictionaries with the extra and user-defined dictionaries
 * declared for the active color theme. Public entry points that touch shared state take
 * ResourceManagerSharedResourceLock, and Dispose tears down shared state only when the last live
 * instance goes away.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DaldeLix.Common;
using DaldeLix.Common.Extensions;
using DaldeLix.UX.WPF.Controls;
using DaldeLix.UX.WPF.ResourceManager.Classes;
using DaldeLix.UX.WPF.ResourceManager.CustomExceptions;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using DaldeLix.UX.WPF.ResourceManager.HelperMethods;
using DaldeLix.UX.WPF.ResourceManager.Interfaces;

namespace DaldeLix.UX.WPF.ResourceManager
{
    using System.IO;

    public sealed partial class ResourceManager : IResourceManager, IResourceStyleManager, IResourceColorManager,
        IResourceFontManager, IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Runs under the shared lock so staging, installed-dictionary maps and merged dictionaries
        /// cannot be changed by another manager mid-commit.
        /// </summary>
        public IResourceManager CommitResources()
        {
            lock (ResourceManagerSharedResourceLock)
            {
                // Both flags start true and are passed by reference, so every color or font entry
                // in this commit reads and updates the same value.
                bool colorResourceChange = true, fontChange = true;

                if (StagedResourceDictionaries == null)
                {
                    throw new ArgumentNullException(nameof(StagedResourceDictionaries));
                }

                // Captured before any entry is processed so that, once processing ends, the old
                // theme can be compared with the new one to decide whether to raise
                // ColorThemeChanged.
                ColorThemeType? currentColor = CurrentlyInstalledColorUIThemeType;

                //Pay attention to this order -- find the resources to be removed first, then the non-extra new ones to be added, then finally the extra new ones. The order is important because there might be dependencies between the different resource batches, which we need to process one by one and consecutively
                List<List<ResourceDictionaryInfo>> processSequence = new List<List<ResourceDictionaryInfo>>();
                processSequence.Add(StagedResourceDictionaries.Values.Where(rt => rt.ResourceAction == ResourceAction.Remove).ToList()); //find resources to be removed
                processSequence.Add(StagedResourceDictionaries.Values.Where(rt => rt.ResourceAction == ResourceAction.Add && rt.IsExtraResourceDictionary == false).ToList()); //find non-extra new resources to be added, some extra new ones depend on these normal ones, having to be installed first
                processSequence.Add(StagedResourceDictionaries.Values.Where(rt => rt.ResourceAction == ResourceAction.Add && rt.IsExtraResourceDictionary).ToList()); //find "Extra" new ones to be added
                foreach (var sequence in processSequence)
                {
                    foreach (var resourceDictionaryInfo in sequence)
                    {
                        // ResourceType.None entries are skipped without error; an unknown enum
                        // value throws, which leaves the commit unfinished and the staging map
                        // uncleared.
                        switch (resourceDictionaryInfo.ResourceType)
                        {
                            case ResourceType.None:
                                break;
                            case ResourceType.PreDefinedColorUITheme:
                            case ResourceType.UserDefinedColorUITheme:
                            case ResourceType.UserDefinedCustomColorUITheme:
                                ProcessColorUIResourceAction(resourceDictionaryInfo, ref colorResourceChange);
                                break;
                            case ResourceType.PreDefinedFontTheme: //it can be Default, or any PreDefined like small, large, Huge, etc
                            case ResourceType.UserDefinedFontTheme:
                                ProcessFontResourceAction(resourceDictionaryInfo, ref fontChange);
                                break;
                            case ResourceType.NonThemeColorDeclaration:
                                ProcessNonThemeColorDeclarationResourceAction(resourceDictionaryInfo);
                                break;
                            case ResourceType.ControlBaseStyle:
                                ProcessControlBaseStyleResourceAction(resourceDictionaryInfo);
                                break;
                            case ResourceType.DefaultControlStyle:
                                ProcessDefaultControlStyleResourceAction(resourceDictionaryInfo);
                                break;
                            case ResourceType.CustomControlStyle:
                                ProcessCustomStyleResourceAction(resourceDictionaryInfo);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                }
                
                // Each staged theme flag is copied to its live field and reset to null, so a later
                // commit with nothing staged leaves the live value unchanged.
                if (_stagedUseAppTheme != null)
                {
                    _useAppTheme = _stagedUseAppTheme;
                    _stagedUseAppTheme = null;
                }

                if (_stagedUseLightTheme != null)
                {
                    _useLightTheme = _stagedUseLightTheme;
                    _stagedUseLightTheme = null;
                }

                if (_stagedUseDarkTheme != null)
                {
                    _useDarkTheme = _stagedUseDarkTheme;
                    _stagedUseDarkTheme = null;
                }

                // Cleared only after every entry has been dispatched; if a handler throws, the
                // staged entries survive for a retry.
                StagedResourceDictionaries.Clear();

                // Extra predefined dictionaries are reconciled before user-defined ones; each
                // method returns at once unless the now-active theme falls in its own enum.
                ReconcileExtraPreDefinedColorResources();
                ReconcileUserDefinedColorResources();

                // Fires only when both old and new themes are known and differ, e.g. a switch
                // between two set themes raises the event, while a first install from null does
                // not. The event runs fire-and-forget with the shared cancellation token, which
                // Dispose cancels.
                if (CurrentlyInstalledColorUIThemeType != null && currentColor != null &&
                    currentColor != CurrentlyInstalledColorUIThemeType)
                {
                    ColorThemeChanged?.AsyncFireAndForget(this, CurrentlyInstalledColorUIThemeType, _cancellationTokenSource.Token);
                }
                return this;
            }
        }

        /// <summary>
        /// Keeps the merged "extra" dictionaries of the active predefined theme in line with the
        /// declared extras. It first applies pending removals to the all-extras map and copies
        /// every declared extra into it. It then unmerges installed extras of this theme found in
        /// neither map, and finally merges declared extras not yet installed.
        /// </summary>
        private void ReconcileExtraPreDefinedColorResources()
        {
            // The active theme value is cast to PreDefinedColorType and checked with
            // Enum.IsDefined; a null theme or a value outside that enum (such as a user-defined
            // one) ends the method with no changes.
            if (CurrentlyInstalledColorUIThemeType == null ||
                (!Enum.IsDefined(typeof(PreDefinedColorType),
                        (PreDefinedColorType)CurrentlyInstalledColorUIThemeType)))
            {
                return;
            }

            /*
             (1) remove resource dictionaries first
             */
            if (_toBeRemovedFromAllExtraPreDefined != null)
            {
                // Names are taken from each pending dictionary and removed from the map of
                // _toBeRemovedPreDefinedColorType only; names that are not present are ignored.
                foreach (var resourceDictionary in _toBeRemovedFromAllExtraPreDefined)
                {
                    string resourceDictName =
                        ResourceManagerHelper.GetResourceDictionaryName(resourceDictionary);
                    AllExtraPreDefinedResourceDictionaries[_toBeRemovedPreDefinedColorType].TryRemove(resourceDictName, out var _);
                }
            }

            // Walks the declarations of every predefined type, not only the active one, and adds
            // only names missing from the all-extras map, so an entry already there is never
            // replaced.
            foreach (var kvPair in ExtraPreDefinedColorUiResourceDictionaries)
            {
                foreach (var extraColorResourceDictionaryName in ExtraPreDefinedColorUiResourceDictionaries[kvPair.Key])
                {
                    if (AllExtraPreDefinedResourceDictionaries[kvPair.Key].ContainsKey(extraColorResourceDictionaryName.Value
                            .ResourceDictionaryName) == false)
                    {
                        AllExtraPreDefinedResourceDictionaries[kvPair.Key].TryAdd(extraColorResourceDictionaryName.Value.ResourceDictionaryName,
                            extraColorResourceDictionaryName.Value);
                    }
                }
            }
            //out of simplicity and due to the fact that there won't be many, otherwise should do in one loop only!
            //What existing and need-to-be-removed resource dictionaries are not part of the new list?
            var existingAndToBeRemovedResourceDictionaries = InstalledResourceDictionaries.Where(x =>
                x.Value.IsExtraResourceDictionary && x.Value.ColorThemeType == CurrentlyInstalledColorUIThemeType).ToList();
            // Only an installed extra that is found in neither the declared map nor the all-extras
            // map for the active theme is unmerged; being in either one keeps it installed.
            foreach (var kvPair in existingAndToBeRemovedResourceDictionaries)
            {
                if (!ExtraPreDefinedColorUiResourceDictionaries[(PreDefinedColorType)CurrentlyInstalledColorUIThemeType]
                        .ContainsKey(kvPair.Key) &&
                    !AllExtraPreDefinedResourceDictionaries[(PreDefinedColorType)CurrentlyInstalledColorUIThemeType]
                        .ContainsKey(kvPair.Key))
                {
                    // A failed unmerge throws before the installed map is touched, so the
                    // bookkeeping never claims a dictionary is gone while it is still merged.
                    if (RemoveResourceDictionaryFromApplicationMergedDictionaries(kvPair.Value.ResourceDictionary) ==
                        false)
                    {
                        throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(
                            nameof(kvPair.Value.ResourceDictionary.Source));
                    }
                    InstalledResourceDictionaries.TryRemove(kvPair);
                }
            }

            //Having checked the most critical part above, here we just add whatever new resource dictionaries that have not been loaded yet

            /*
             (2) Add predefined ExtraPreDefined resource dictionaries
             */
            if (Enum.IsDefined(typeof(PreDefinedColorType),
                    (PreDefinedColorType)CurrentlyInstalledColorUIThemeType))
            {
                // Membership is checked by name in the global installed map, so a dictionary
                // already merged under the same name, even by another theme, is not merged twice.
                foreach (var kvPair in ExtraPreDefinedColorUiResourceDictionaries[
                             (PreDefinedColorType)CurrentlyInstalledColorUIThemeType])
                {
                    var resourceDictionaryInfo = kvPair.Value;
                    if (!InstalledResourceDictionaries.ContainsKey(resourceDictionaryInfo.ResourceDictionaryName))
                    {
                        // The merge happens before the installed map is updated, matching the
                        // removal order above.
                        Application.Current.Resources.MergedDictionaries.Add(resourceDictionaryInfo
                            .ResourceDictionary);
                        InstalledResourceDictionaries.TryAdd(resourceDictionaryInfo.ResourceDictionaryName, resourceDictionaryInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same job as the extra predefined pass for user-defined color themes. It also
        /// keeps InstalledUserDefinedColorUiResourceDictionaries, the per-type record of what has
        /// been merged, in step with the global installed map.
        /// </summary>
        private void ReconcileUserDefinedColorResources()
        {
            // 1. Is current color set to user defined theme?
            // 2. Have there been any resource dictionaries installed for the current user defined color
            if (!CurrentlyInstalledColorUIThemeType.HasValue ||
                !Enum.IsDefined(typeof(UserDefinedColorType),
                    (UserDefinedColorType)CurrentlyInstalledColorUIThemeType.Value))
            {
                return;
            }
            // Returns early only when nothing is declared and nothing is installed for the active
            // user-defined theme; an emptied declaration still unmerges the installed dictionaries.
            if (!UserDefinedColorUiResourceDictionaries[(UserDefinedColorType)CurrentlyInstalledColorUIThemeType.Value]
                    .Any() &&
                !InstalledUserDefinedColorUiResourceDictionaries[(UserDefinedColorType)CurrentlyInstalledColorUIThemeType.Value]
                    .Any())
            {
                return;
            }

            // The per-type installed map is the source for removals, so only dictionaries this
            // method merged for the active user type can be unmerged here.
            var currentlyInstalledUserDefinedColorUIThemeResourceDictionaries =
                InstalledUserDefinedColorUiResourceDictionaries[(UserDefinedColorType)CurrentlyInstalledColorUIThemeType.Value];

            //out of simplicity and due to the fact that there won't be many, otherwise should do in one loop only!
            //What existing and need-to-be-removed resource dictionaries are not part of the new list?
            var existingAndToBeRemovedUserDefinedResourceDictionaries =
                currentlyInstalledUserDefinedColorUIThemeResourceDictionaries.Where(x =>
                    x.Value.ColorThemeType == CurrentlyInstalledColorUIThemeType).ToList();
            // The list was copied with ToList, so the per-type map can be changed inside the loop.
            // Any entry whose name is no longer declared for the active type is unmerged.
            foreach (var kvp in existingAndToBeRemovedUserDefinedResourceDictionaries)
            {
                if (!UserDefinedColorUiResourceDictionaries[
                            (UserDefinedColorType)CurrentlyInstalledColorUIThemeType.Value]
                        .ContainsKey(kvp.Key))
                {
                    // As in the predefined pass, a failed unmerge throws before either installed
                    // map is changed.
                    if (RemoveResourceDictionaryFromApplicationMergedDictionaries(kvp.Value.ResourceDictionary) ==
                        false)
                    {
                        throw new ResourceDictionaryNotRemovedFromMergedDictionariesException(
                            nameof(kvp.Value.ResourceDictionary.Source));
                    }

                    InstalledResourceDictionaries.TryRemove(kvp);

                    var installedResourceDictionaryInfo = kvp.Value;
                    // The lookup uses the entry's own theme type while the removal uses the active
                    // one; the filter above made them equal, so both refer to the same map.
                    if (installedResourceDictionaryInfo.ResourceType != ResourceType.PreDefinedColorUITheme &&
                        installedResourceDictionaryInfo.ColorThemeType != null &&
                        InstalledUserDefinedColorUiResourceDictionaries[
                                (UserDefinedColorType)installedResourceDictionaryInfo.ColorThemeType.Value]
                            .ContainsKey(installedResourceDictionaryInfo.ResourceDictionaryName))
                    {
                        InstalledUserDefinedColorUiResourceDictionaries[
                                (UserDefinedColorType)CurrentlyInstalledColorUIThemeType.Value]
                            .TryRemove(kvp);
                    }
                }
            }

            if (Enum.IsDefined(typeof(UserDefinedColorType),
                    (UserDefinedColorType)CurrentlyInstalledColorUIThemeType.Value))
            {
                //Having checked the most critical part above, here we just add whatever new resource dictionaries that have not been loaded
                foreach (var kvp in UserDefinedColorUiResourceDictionaries[
                             (UserDefinedColorType)CurrentlyInstalledColorUIThemeType.Value])
                {
                    var resourceDictionaryInfo = kvp.Value;
                    // Checked against the global installed map, so a name installed by another
                    // path is not merged again and is not added to the per-type map either.
                    if (!InstalledResourceDictionaries.ContainsKey(resourceDictionaryInfo.ResourceDictionaryName))
                    {
                        Application.Current.Resources.MergedDictionaries.Add(resourceDictionaryInfo
                            .ResourceDictionary);
                        InstalledResourceDictionaries.TryAdd(resourceDictionaryInfo.ResourceDictionaryName,
                            resourceDictionaryInfo);
                        // Records the entry in the per-type map keyed by its own theme type.
                        // Declarations made by DeclareUserDefinedColorUIResourceDictionaries carry
                        // that type, so the next reconcile can find the entry and unmerge it.
                        if (resourceDictionaryInfo.ResourceType != ResourceType.PreDefinedColorUITheme
                            && resourceDictionaryInfo.ColorThemeType != null &&
                            !InstalledUserDefinedColorUiResourceDictionaries[
                                    (UserDefinedColorType)resourceDictionaryInfo.ColorThemeType.Value]
                                .ContainsKey(resourceDictionaryInfo.ResourceDictionaryName))
                        {
                            InstalledUserDefinedColorUiResourceDictionaries[
                                    (UserDefinedColorType)resourceDictionaryInfo.ColorThemeType.Value].TryAdd(
                                    resourceDictionaryInfo.ResourceDictionaryName,
                                    resourceDictionaryInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is unmerged here: the staging map is emptied, and a Remove copy of each
        /// installed dictionary is written into the color or style declaration map for a later
        /// stage and commit to act on.
        /// </summary>
        public IResourceManager RemoveAllInstalledResourceDictionaries()
        {
            lock (ResourceManagerSharedResourceLock)
            {
                this.StagedResourceDictionaries.Clear();

                foreach (var installedColorTheme in InstalledResourceDictionaries)
                {
                    var resourceDictionaryInfo = new ResourceDictionaryInfo(
                        installedColorTheme.Value.ResourceDictionary,
                        installedColorTheme.Value.ResourceType,
                        ResourceAction.Remove,
                        installedColorTheme.Value.ColorThemeType,
                        null
                    );

                    // A non-null color theme type sends the entry to the color map; everything
                    // else, including font dictionaries declared with a null color type, goes to
                    // the style map. The indexer overwrites any entry already stored under that
                    // name.
                    if (installedColorTheme.Value.ColorThemeType != null)
                    {
                        this.ColorResourceDictionaries[resourceDictionaryInfo.ResourceDictionaryName] =
                            resourceDictionaryInfo;
                    }
                    else
                    {
                        this.StyleResourceDictionaries[resourceDictionaryInfo.ResourceDictionaryName] =
                            resourceDictionaryInfo;
                    }
                }
                return this;
            }
        }

        /// <summary>
        /// Staging runs first, and CommitResources is called on the manager that staging returns,
        /// so whatever was just staged is applied at once.
        /// </summary>
        public IResourceManager StageAndCommitResources()
        {
            return this.StageResources().CommitResources();
        }

        /// <summary>
        /// Decrements the shared instance count under the shared lock; the shared teardown runs
        /// only when the count reaches zero.
        /// </summary>
        public void Dispose()
        {
            lock (ResourceManagerSharedResourceLock)
            {
                NumberOfActiveResourceManagerInstances--;
                if (NumberOfActiveResourceManagerInstances == 0)
                {
                    // Cancel comes before Dispose so that fire-and-forget event handlers holding
                    // the token see the cancellation.
                    _cancellationTokenSource.Cancel();   //cancel so that if any async operation still running then they will gracefully exit
                    _cancellationTokenSource.Dispose();
                    _resourcesLoaded = false;
                    // Resetting these shared values lets a later instance start again from an
                    // unloaded state.
                    HighestNumberOfActiveResourceManagerInstances = 0;
                    DefaultResourceManagerDictionaryNames.Clear();
                }
                // Runs for every instance, not only the last; a newly built delegate is enough to
                // unsubscribe because delegate equality compares target and method.
                UXSystemParameters.Instance.ParameterChangedEvent -=
                    new PropertyChangedEventHandler(this.UXSystemParametersChanged);
                GC.Collect();
            }
        }
        
        /// <summary>
        /// Declares user-defined color dictionaries for a type; they take effect on the next commit
        /// while that type is active. An undefined enum value throws InvalidCastException, and a
        /// null or empty array throws too.
        /// </summary>
        public IResourceManager DeclareUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType,
            params ResourceDictionary[] resourceDictionaries)
        {
            if (!Enum.IsDefined(typeof(UserDefinedColorType), userDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {userDefinedColorType} to UserDefinedColorType is invalid");
            }
            if (resourceDictionaries == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaries));
            }

            if (resourceDictionaries.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaries) + " length is zero");
            }

            // Checks run per dictionary inside the loop, so if a later dictionary's name clashes
            // with a ResourceManager default name, the earlier ones stay declared.
            foreach (ResourceDictionary resourceDictionary in resourceDictionaries)
            {
                string resourceDictionaryName = ResourceManagerHelper.GetResourceDictionaryName(resourceDictionary);
                if (resourceDictionaryName != null)
                {
                    if (this.IsResourceDictionaryNameAlreadyAResourceManagerDefaultDictionareName(
                            resourceDictionaryName))
                    {
                        throw new InvalidDataException(
                            resourceDictionaryName + " is a resource dictionary name already used by ResourceManager");
                    }
                }

                // Keyed by dictionary name, so declaring a dictionary with an existing name
                // replaces the earlier declaration instead of adding a second one.
                this.UserDefinedColorUiResourceDictionaries[userDefinedColorType][resourceDictionaryName] = new
                    ResourceDictionaryInfo
                    (
                        resourceDictionary,
                        ResourceType.UserDefinedColorUITheme,
                        ResourceAction.Add,
                        (ColorThemeType)userDefinedColorType
                    );
            }

            return this;
        }

        /// <summary>
        /// Same validation as the dictionary overload; it then builds dictionaries from the URIs
        /// and hands them to that overload, which repeats the checks and stores them.
        /// </summary>
        public IResourceManager DeclareUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType,
            params Uri[] resourceDictionaryUriArray)
        {
            if (!Enum.IsDefined(typeof(UserDefinedColorType), userDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {userDefinedColorType} to UserDefinedColorType is invalid");
            }
            if (resourceDictionaryUriArray == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
            }

            if (resourceDictionaryUriArray.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaryUriArray) + " length is zero");
            }

            var resourceDictionaries =
                ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(
                    resourceDictionaryUriArray);
            this.DeclareUserDefinedColorUIResourceDictionaries(userDefinedColorType, resourceDictionaries);

            return this;
        }

        /// <summary>
        /// Drops declarations by dictionary name only; names not declared are ignored. Merged
        /// dictionaries stay merged until a commit runs with this type as the active theme.
        /// </summary>
        public IResourceManager RemoveUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType,
            params ResourceDictionary[] resourceDictionaries)
        {
            if (!Enum.IsDefined(typeof(UserDefinedColorType), userDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {userDefinedColorType} to UserDefinedColorType is invalid");
            }
            if (resourceDictionaries == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaries));
            }

            if (resourceDictionaries.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaries) + " length is zero");
            }

            foreach (ResourceDictionary resourceDictionary in resourceDictionaries)
            {
                string resourceDictionaryName = ResourceManagerHelper.GetResourceDictionaryName(resourceDictionary);
                this.UserDefinedColorUiResourceDictionaries[userDefinedColorType].TryRemove(resourceDictionaryName, out var _);
            }

            return this;
        }

        /// <summary>
        /// Turns the URIs into dictionaries so their names can be derived, then removes by name
        /// through the dictionary overload.
        /// </summary>
        public IResourceManager RemoveUserDefinedColorUIResourceDictionaries(UserDefinedColorType userDefinedColorType,
            params Uri[] resourceDictionaryUriArray)
        {
            if (!Enum.IsDefined(typeof(UserDefinedColorType), userDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {userDefinedColorType} to UserDefinedColorType is invalid");
            }
            if (resourceDictionaryUriArray == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
            }

            if (resourceDictionaryUriArray.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaryUriArray) + " length is zero");
            }

            ResourceDictionary[] resourceDictionaries =
                ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);
            this.RemoveUserDefinedColorUIResourceDictionaries(userDefinedColorType, resourceDictionaries);

            return this;
        }

        public IResourceManager RemoveAllUserDefinedColorUIResourceDictionaries(
            UserDefinedColorType userDefinedColorType)
        {
            if (!Enum.IsDefined(typeof(UserDefinedColorType), userDefinedColorType))
            {
                throw new InvalidCastException($"Cast of value {userDefinedColorType} to UserDefinedColorType is invalid");
            }
            // Clears all declarations for the type. The next commit while this type is the active
            // theme unmerges its installed dictionaries.
            this.UserDefinedColorUiResourceDictionaries[userDefinedColorType].Clear();
            return this;
        }

        /// <summary>
        /// Works like the color declaration but stores entries in the font maps with
        /// ResourceType.UserDefinedFontTheme. It validates the enum value, rejects a null or empty
        /// array, and rejects names already used by ResourceManager defaults.
        /// </summary>
        public IResourceManager DeclareUserDefinedFontResourceDictionaries(
            UserDefinedFontThemeType userDefinedFontThemeType, params ResourceDictionary[] resourceDictionaries)
        {
            if (!Enum.IsDefined(typeof(UserDefinedFontThemeType), userDefinedFontThemeType))
            {
                throw new InvalidCastException($"Cast of value {userDefinedFontThemeType} to UserDefinedFontThemeType is invalid");
            }
            if (resourceDictionaries == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaries));
            }

            if (resourceDictionaries.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaries) + " length is zero");
            }

            foreach (ResourceDictionary resourceDictionary in resourceDictionaries)
            {
                string resourceDictionaryName = ResourceManagerHelper.GetResourceDictionaryName(resourceDictionary);
                if (resourceDictionaryName != null)
                {
                    if (this.IsResourceDictionaryNameAlreadyAResourceManagerDefaultDictionareName(
                            resourceDictionaryName))
                    {
                        throw new InvalidDataException(
                            resourceDictionaryName + " is a resource dictionary name already used by ResourceManager");
                    }
                }

                // Both trailing arguments are null, so the entry has no color theme type;
                // RemoveAllInstalledResourceDictionaries therefore files it under the style map. A
                // repeated name replaces the earlier declaration.
                this.UserDefinedFontResourceDictionaries[userDefinedFontThemeType][resourceDictionaryName] = new
                    ResourceDictionaryInfo
                    (
                        resourceDictionary,
                        ResourceType.UserDefinedFontTheme,
                        ResourceAction.Add,
                        null,
                        null
                    );
            }

            return this;
        }
        #endregion
    }
}
