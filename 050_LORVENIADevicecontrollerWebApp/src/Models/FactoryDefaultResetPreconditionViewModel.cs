namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// One condition of the factory reset and whether it is met.
    /// </summary>
    public class FactoryDefaultResetPreconditionViewModel : StandardViewModel
    {
        public string Name { get; set; }

        public bool IsConditionComplied { get; set; }
    }
}
