namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Model of Home/Index, which HomeController.Index never renders (it redirects to the dashboard of the
    /// device kind).
    /// </summary>
    public class HomeViewModel
    {
    }
}
