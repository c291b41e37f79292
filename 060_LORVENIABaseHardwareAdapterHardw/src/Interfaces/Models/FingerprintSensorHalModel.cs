/*
 * Describes a sensor by device type string plus integer height, width and resolution, with
 * property names mapped unchanged.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class FingerprintSensorHalModel
    {
        public string DeviceType { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public int Resolution { get; set; }
    }
}
