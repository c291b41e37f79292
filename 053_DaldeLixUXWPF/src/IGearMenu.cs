/*
 * Gear menu contract. It has an observable item collection, insertion at an index, removal, and
 * lookup by header text.
 */
namespace DaldeLix.UX.WPF
{
    using System.Collections.ObjectModel;

    public interface IGearMenu
    {
        ObservableCollection<GearMenuItem> GearMenuItems { get; }

        void AddGearMenuItem(GearMenuItem gearMenuItem, int indexPosition);

        void RemoveGearMenuItem(GearMenuItem gearMenuItem);

        GearMenuItem FindGearMenuItem(string header);
    }
}
