/*
 * Request carrying logo content as a stream together with its declared content type.
 */
namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class ZTCorporateIdentityLogoSaveRequestModel
{
	#region Public Properties.
	public string FileContentType { get; set; }
	public Stream FileContent { get; set; }
	#endregion
}
