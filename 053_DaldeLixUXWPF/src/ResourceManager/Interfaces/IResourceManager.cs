/*
 * Joins the style, color and font contracts and adds staging, committing and bulk removal, each
 * returning IResourceManager for chaining.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Interfaces;

public interface IResourceManager : IResourceStyleManager, IResourceColorManager, IResourceFontManager
{
    IResourceManager StageResources();
    IResourceManager CommitResources();
    IResourceManager StageAndCommitResources();
    IResourceManager RemoveAllInstalledResourceDictionaries();
}
