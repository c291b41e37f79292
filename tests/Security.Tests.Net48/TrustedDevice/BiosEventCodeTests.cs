using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;

namespace Security.Tests.Net48.TrustedDevice
{
    /// <summary>
    /// The record the BIOS settings watch (093) makes for a change of a standard (PLDM) firmware attribute.
    /// </summary>
    public class BiosEventCodeTests
    {
        [Fact]
        public void A_chassis_door_state_change_of_the_standard_attributes_is_an_enumeration_record()
        {
            var record = BiosEventRecord.CreateRecord(BIOSGeneratedEventCode.PLDM_ChassisDoorState, "Closed", "Open");

            Assert.IsType<PldmEnumerationEventRecord>(record);
            Assert.Equal("Open", record.NewData);
            Assert.Equal("Closed", record.OldData);
        }
    }
}
