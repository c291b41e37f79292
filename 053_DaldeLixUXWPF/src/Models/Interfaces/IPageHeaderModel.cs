/*
 * Header data for a page: a title, custom content with its own visibility flag, and an info icon
 * with a click command, a visibility flag and narration text.
 */
namespace DaldeLix.UX.WPF.Models.Interfaces
{
    using System.Windows;
    using System.Windows.Input;

    public interface IPageHeaderModel
    {
        string PageTitle { get; set; }
        UIElement CustomContent { get; set; }
        bool CustomContentVisible { get; set; }
        ICommand InfoIconClickCommand { get; set; }
        bool InfoIconVisible { get; set; }
        string InfoIconNarration { get; set; }
    }
}
