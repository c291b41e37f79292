/*
 * Defines a preboot UEFI verification data source under a fixed GUID, and on construction
 * registers three data types with the base class: the ME verification result type, then Vela and
 * security score types.
 */
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using System;

namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification.Data
{
    /// <inheritdoc />
    public class MEVerificationDataSource : VerificationDataSource
    {
        /// <inheritdoc cref="MEVerificationDataSource" />
        public MEVerificationDataSource(ILogHelper logHelper)
            : base("ME Verification Data Source", new Guid("21378BEE-16FD-4E1D-9CB3-0BE850C8AB04"), DataSourceType.PrebootUefi, logHelper)
        {
            // The inherited _dataType field is assigned before registration, so the field and the
            // registered entry are the same instance.
            _dataType = new MEVerificationResultDataType();
            AddDataType(_dataType);

            // Add additional data types
            AddDataType(new VelaDataType());
            AddDataType(new SecurityScoreDataType());
        }
    }
}
