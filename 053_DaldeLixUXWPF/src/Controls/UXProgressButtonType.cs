/*
 * Progress button style, Installer or Spinner. The default is Installer.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXProgressButtonType
    {
        Installer,
        Spinner
    }
}
