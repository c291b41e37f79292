using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;

namespace Security.Tests.Berechtigung
{
    /// <summary>
    /// Settings, schedules, device types and icon collections are stored and looked up by the text of their enum
    /// member. The services read them under further names of the same value, so every value must still print as the
    /// name the databases hold.
    /// </summary>
    public class StoredEnumNameTests
    {
        private static void AssertNames<TEnum>(params string[] storedNames) where TEnum : struct, Enum
        {
            foreach (var name in storedNames)
            {
                Assert.Equal(name, Enum.Parse<TEnum>(name).ToString());
            }
        }

        [Fact]
        public void ValuesPrintAsTheirStoredNames()
        {
            AssertNames<EnumZTEinstellungNamen>("Unknown", "BookingWildcard", "BookingRepeatedWarning", "BookingOkSeconds", "BookingRepeatedPreventSeconds",
                "BookingWildcardCategory", "ServerZeitzone", "BookingAutoOk", "BookingDisplayAccountInfoOnConfirm", "BookingEventValueSeparator", "DisableBeep",
                "HomeDisplayMessage", "DisplayLanguage", "PinIdentifikationMinLength", "PinIdentifikationMaxLength", "PinIdentifikationPrimary");
            AssertNames<EnumEinstellungNamen>("Sprachausgabe", "SysLogPermanent", "UpdateZEProfileByNotification", "UpdateEventsByNotification",
                "UpdateZKProfileByNotification", "AutoSendSystemreport", "FirmwareUpdateUrl", "SysServiceSsh", "SysServiceFtp", "SysServicePing");
            AssertNames<EnumScheduleName>("SyncZKProfile", "SyncZEProfile", "SyncEvents", "SendHeartbeat", "Notification", "CheckPasswordReset");
            AssertNames<EnumDeviceIdentityDeviceTypes>("ZTKaro", "ZTKaroTouch", "ZTSimulator", "Simulation");
            AssertNames<EnumIconCollectionTypes>("ZTKaro", "ZTKaroTouch");
            AssertNames<EnumRole>("Experte", "BerechtigungsManager");

            Assert.Equal("SyncZKProfile", EnumScheduleName.Berechtigungsprofil.ToString());
            Assert.Equal("PinIdentifikationMinLength", EnumZTEinstellungNamen.Einstellung_TastaturMitPinSchutz_MinimaleLaengeOperatorPin.ToString());
            Assert.Equal("ZTKaro", EnumDeviceIdentityDeviceTypes.LORVENIACoreDevice.ToString());
        }
    }
}
