/*
 * Groups version, sensor and finger data with a FingerprintJSON string; without JSON attributes,
 * property names serialize as written.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class FingerprintHalModel
    {
        public string Version { get; set; }

        public FingerprintSensorHalModel Sensor { get; set; }

        public FingerprintFingerHalModel Finger { get; set; }

        public string FingerprintJSON { get; set; }
    }
}
