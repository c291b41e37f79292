using RENBETIX.Extensions.ClientCore.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for systemenvironmentvariable</summary>
    public class SystemenvironmentVariableModel
    {
        /// <summary>Environmentvariable name</summary>
        public string Name { get; set; }

        /// <summary>Environmentvariable value</summary>
        public string Value { get; set; }
    }
}
