using System;

namespace Torritix.TrustedDevice.Common.DataAggregator
{
    /// <summary>
    /// A kind of data a source can serve; consumers subscribe to all sources of a type by its id.
    /// </summary>
    public class DataType
    {
        public DataType(Guid dataTypeId, string dataTypeName)
        {
            DataTypeId = dataTypeId;
            DataTypeName = dataTypeName;
        }

        public Guid DataTypeId { get; }

        public string DataTypeName { get; }

        public override string ToString() => DataTypeName;
    }

    /// <summary>Data uploaded as telemetry (the telemetry consumer subscribes to it).</summary>
    public class VelaDataType : DataType
    {
        public VelaDataType() : base(new Guid("5E0D6B2A-7C51-4B8E-9B37-2C6F0E7A1D01"), "Vela") { }
    }

    /// <summary>Data the security score is computed from.</summary>
    public class SecurityScoreDataType : DataType
    {
        public SecurityScoreDataType() : base(new Guid("5E0D6B2A-7C51-4B8E-9B37-2C6F0E7A1D02"), "SecurityScore") { }
    }

    /// <summary>Data reported to the SIEM.</summary>
    public class SiemDataType : DataType
    {
        public SiemDataType() : base(new Guid("5E0D6B2A-7C51-4B8E-9B37-2C6F0E7A1D03"), "Siem") { }
    }

    /// <summary>Result of an ME firmware verification.</summary>
    public class MEVerificationResultDataType : DataType
    {
        public MEVerificationResultDataType() : base(new Guid("5E0D6B2A-7C51-4B8E-9B37-2C6F0E7A1D04"), "MEVerificationResult") { }
    }

    /// <summary>Result of a CVE verification.</summary>
    public class CveVerificationResultDataType : DataType
    {
        public CveVerificationResultDataType() : base(new Guid("5E0D6B2A-7C51-4B8E-9B37-2C6F0E7A1D05"), "CveVerificationResult") { }
    }

    /// <summary>Result of a secured component verification.</summary>
    public class ScvResultDataType : DataType
    {
        public ScvResultDataType() : base(new Guid("5E0D6B2A-7C51-4B8E-9B37-2C6F0E7A1D06"), "ScvResult") { }
    }
}
