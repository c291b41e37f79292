/*
 * Key/value parameter row; the configuration makes both columns required and Key unique.
 */
namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    public class DBZEParameterModel : DBDefaultModel
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
