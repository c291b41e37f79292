using RENBETIX.Extensions.ClientCore.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class für das System</summary>
    public class SystemModel : StandardModel
    {

        /// <summary>Gets or sets für den Namen vom ZT</summary>        
        public string DeviceNameZT { get; set; }

        /// <summary>Gets or sets für den Namen vom TC</summary>        
        public string DeviceNameTC { get; set; }

        /// <summary>Gets or sets för den Standort vom ZT</summary>        
        public string StandortZT { get; set; }

        /// <summary>Gets or sets för den Standort vom TC</summary>        
        public string StandortTC { get; set; }
    }
}
