#pragma warning disable 108 // Member hides inherited member (e.g. remove new modifier)
#pragma warning disable 162 // Unreachable code
#pragma warning disable 219 // Variable is assigned but never used
#pragma warning disable 472 // Left operand of ?? evaluates to same value
#pragma warning disable 1591 // Ignore warning for xml comments
#pragma warning disable 8073 // Comparison evaluates to the same result
#pragma warning disable 8603 // Nullable return
#pragma warning disable 8604 // Nullable parameter
#pragma warning disable 8625 // Nullable assignment
#pragma warning disable 8714 // Nullable constraint

#if __cplusplus
#error C++ is not supported.
#endif

namespace ZK.Service.TService.NSwag
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum EreignisTypeEnum
    {

        [System.Runtime.Serialization.EnumMember(Value = @"ZutrittFreigeben")]
        ZutrittFreigeben = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"ZutrittVerweigern")]
        ZutrittVerweigern = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"Tür-Freigeben-Taster")]
        TürFreigebenTaster = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"TuerGeoeffnet")]
        TuerGeoeffnet = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"TuerUeberwachungTimeout")]
        TuerUeberwachungTimeout = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"TuerGeschlossen")]
        TuerGeschlossen = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"TuerAlarmEin")]
        TuerAlarmEin = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"TuerAlarmAus")]
        TuerAlarmAus = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"SabotageKontaktGeoeffnet")]
        SabotageKontaktGeoeffnet = 20,

        [System.Runtime.Serialization.EnumMember(Value = @"SabotageKontaktGeschlossen")]
        SabotageKontaktGeschlossen = 21,

        [System.Runtime.Serialization.EnumMember(Value = @"SabotageAlarmEin")]
        SabotageAlarmEin = 22,

        [System.Runtime.Serialization.EnumMember(Value = @"SabotageAlarmAus")]
        SabotageAlarmAus = 23,

        [System.Runtime.Serialization.EnumMember(Value = @"ModulBoot")]
        ModulBoot = 24,

        [System.Runtime.Serialization.EnumMember(Value = @"ModulOnline")]
        ModulOnline = 25,

        [System.Runtime.Serialization.EnumMember(Value = @"EmaStatusGeschlossen")]
        EmaStatusGeschlossen = 26,

        [System.Runtime.Serialization.EnumMember(Value = @"EmaStatusGeoeffnet")]
        EmaStatusGeoeffnet = 27,

        [System.Runtime.Serialization.EnumMember(Value = @"EmaMeldelinieGeschlossen")]
        EmaMeldelinieGeschlossen = 28,

        [System.Runtime.Serialization.EnumMember(Value = @"EmaMeldelinieGeoeffnet")]
        EmaMeldelinieGeoeffnet = 29,

        [System.Runtime.Serialization.EnumMember(Value = @"BerechtigungsprofilUpdate")]
        BerechtigungsprofilUpdate = 40,

        [System.Runtime.Serialization.EnumMember(Value = @"WriteCardDataFailed")]
        WriteCardDataFailed = 41,

        [System.Runtime.Serialization.EnumMember(Value = @"WriteCardDataSuccess")]
        WriteCardDataSuccess = 42,
    }

}
