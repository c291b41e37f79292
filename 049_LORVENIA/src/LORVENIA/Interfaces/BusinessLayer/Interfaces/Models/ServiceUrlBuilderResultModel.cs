using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>ServiceUrlBuilderResultModel</summary>
    public class ServiceUrlBuilderResultModel
    {
        /// <summary>Builded ServiceUrl</summary>
        public string ServiceUrl { get; set; }

        /// <summary>Gets or sets a value indicating whether is an  ErrorMessage exisits.</summary>
        public bool HasError { get; set; }

        /// <summary>ErrorMessage</summary>
        public string ErrorMessage { get; set; }

        /// <summary>IsCustomUrl</summary>
        public bool IsCustomUrl { get; set; }

        /// <summary>TSUIWebAppUrl</summary>
        public string TSUIWebAppUrl { get; set; }
    }
}
