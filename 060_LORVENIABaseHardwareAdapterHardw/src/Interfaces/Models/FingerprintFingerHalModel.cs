/*
 * Pairs a finger's integer quality value with its array of minutia points.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class FingerprintFingerHalModel
    {
        public int Quality { get; set; }

        public FingerprintMinutieHalModel[] Minutien { get; set; }
    }
}
