/*
 * X, Y and Theta of one minutia point, each a plain integer without JSON attributes.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class FingerprintMinutieHalModel
    {
        public int X { get; set; }

        public int Y { get; set; }

        public int Theta { get; set; }
    }
}
