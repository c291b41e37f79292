/*
 * Response giving the logo file's location together with text describing which source it came
 * from.
 */
namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class ZTCorporateIdentityLogoGetResponseModel
{
	#region Public Properties.
	public FileInfo File { get; set; }
	public string FileSourceDescription { get; set; }
	#endregion
}
