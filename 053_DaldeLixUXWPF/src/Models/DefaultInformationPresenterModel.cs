using System.Windows.Media;

using CommunityToolkit.Mvvm.ComponentModel;

using Microsoft;

namespace DaldeLix.UX.WPF.Models;

/// <summary>
/// Model for the default informtion presenter.
/// </summary>
public class DefaultInformationPresenterModel : ObservableObject
{
    private ImageSource _image;
    private string _detailText;
    private string _subDetailText;

    /// <summary>
    /// Set the image, detail text and sub detail text
    /// </summary>
    /// <param name="image">The image</param>
    /// <exception cref="ArgumentNullException">if image, detail text or sub detail text is null.</exception>
    public DefaultInformationPresenterModel(ImageSource image, string detailText, string subDetailText)
    {
        // The constructor rejects null or blank values, but the property setters below do not
        // check, so the values can later be set to null or empty.
        Requires.NotNull(image, nameof(image));
        Requires.NotNullOrWhiteSpace(detailText, nameof(detailText));
        Requires.NotNullOrWhiteSpace(subDetailText, nameof(subDetailText));

        // Fields are assigned directly, so no change notifications are raised during construction.
        _image = image;
        _detailText = detailText;
        _subDetailText = subDetailText;
    }

    /// <summary>
    /// The image.
    /// </summary>
    public ImageSource Image
    {
        get => _image;
        // SetProperty notifies only when a different value is assigned.
        set => SetProperty(ref _image, value);
    }

    /// <summary>
    /// The detail text
    /// </summary>
    public string DetailText
    {
        get => _detailText;
        set => SetProperty(ref _detailText, value);
    }

    /// <summary>
    /// The sub detail text
    /// </summary>
    public string SubDetailText
    {
        get => _subDetailText;
        set => SetProperty(ref _subDetailText, value);
    }
}
