using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// System version information.
    /// </summary>
    public class SystemversionModel
    {
        /// <summary>System version</summary>
        /// <example>1.2.3</example>	
        public Version Version { get; set; }

        /// <summary>System version information</summary>
        /// <example>myInfo</example>	
        public string Info { get; set; }

        /// <summary>Kernel version</summary>
        /// <example>Linux 5.10.126</example>	
        public string Kernel { get; set; }

		/// <summary>Qt version</summary>
		/// <example>QMake version 3.1, Using Qt version 5.15.6</example>	
		public string Qt { get; set; }

		/// <summary>Ssl cacert.pem version</summary>
		/// <example>## Certificate data from Mozilla as of: Tue Sep  6 03:12:08 2022 GMT </example>	
		public string CACertificate { get; set; }

        /// <summary>Platform</summary>
        /// <example>EnumSystemplatform.Linux</example>	
        public EnumSystemplatform Platform { get; set; }

        /// <summary>Productive software architecture</summary>
        /// <example>x64</example>	
        public string Architecture { get; set; }

        /// <summary>OperatingSystem</summary>
        /// <example>Microsoft Windows 10.0.19043</example>	
        public string OperatingSystem { get; set; }

        /// <summary>Script execution environment version</summary>
        /// <example>IronPython 2.7</example>	
        public string SystemscriptApiVersion { get; set; }
    }
}
