namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The shutdown page only asks for confirmation.
    /// </summary>
    public class SystemShutdownViewModel
    {
        public static SystemShutdownViewModel Create()
        {
            return new SystemShutdownViewModel();
        }
    }
}
