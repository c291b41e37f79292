/*
 * Registers a verification data source under a fixed GUID and attaches two data types to it, the
 * SCV result type and the security score type.
 */
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Data
{
    public class ScvDataSource : VerificationDataSource
    {
        public ScvDataSource(ILogHelper logHelper)
            : base("SCV Data Source",
                new System.Guid("212F08DA-27E4-424A-BA0F-C670E38640D7"),
                DataSourceType.VerificationData,
                logHelper)
        {
            // _dataType is a base-class field; the same instance is also added to the source's
            // list.
            _dataType = new ScvResultDataType();

            AddDataType(_dataType);
            AddDataType(new SecurityScoreDataType());
        }
    }
}
