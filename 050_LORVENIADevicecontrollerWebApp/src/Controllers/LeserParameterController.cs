/*
 * Permanently redirects (301) this Index to the Index action of HardwareDeviceParameter.
 */
using Microsoft.AspNetCore.Mvc;


namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
	public class LeserParameterController : Controller
	{
		public IActionResult Index()
		{
			return RedirectToActionPermanent("Index", "HardwareDeviceParameter");
		}
	}
}
