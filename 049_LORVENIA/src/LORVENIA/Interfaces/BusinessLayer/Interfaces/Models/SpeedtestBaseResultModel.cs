using RENBETIX.Extensions.ClientCore.Abstracts;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Base class for the result of the speedtest base on service.
    /// </summary>
	public abstract class SpeedtestBaseResultModel
	{
        /// <summary>Gets true, if the speedtest was succeeded.</summary>
        public bool IsSucceeded { get; set; }

        /// <summary>Get true, if the speedtest is completed.</summary>
        public bool IsCompleted { get; set; }

        /// <summary>Gets the result message of the speedtest.</summary>
        public string Message { get; set; }

        /// <summary>Gets or sets the tested url path.</summary>
        public string Url { get; set; }

        /// <summary>Gets or sets the duration.</summary>
        public TimeSpan? Duration { get; set; }

        /// <summary>Gets or sets the size (Bytes) of the data.</summary>
        public int? SizeBytes { get; set; }

        /// <summary>Gets the speed (Mbit/s) of the speedtest download result.</summary>
        public double? SpeedMegabitPerSecond
        {
            get
            {
                // Without both a duration and a size there is no speed, so null is returned
                // instead of zero.
                if(Duration.HasValue == false || SizeBytes.HasValue==false) { return null; }

                // Bits per second divided by 1024 twice; e.g. 1,048,576 bytes in 2 s gives 4. A
                // zero duration produces infinity or NaN, and a size above about 268 million bytes
                // overflows the int multiplication.
                var result=(SizeBytes.Value * 8) / Duration.Value.TotalSeconds / 1024 / 1024;

                return result;
            }
        }
    }
}
