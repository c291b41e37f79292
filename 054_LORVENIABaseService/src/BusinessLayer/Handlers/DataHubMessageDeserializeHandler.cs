/*
 * Turns a DataHub message payload into a typed object, but only when the message's type name
 * matches the requested type. On a mismatch it logs an error and returns default(T) instead of
 * throwing. Exceptions from deserialization are logged as fatal and rethrown to the caller.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using Newtonsoft.Json;
using System;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <inheritdoc/>
    public class DataHubMessageDeserializeHandler : IDataHubMessageDeserializeHandler
    {
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <inheritdoc/>
        public T Deserialize<T>(string dataModelData, string dataModelType)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DataHubMessageDeserializeHandler), nameof(Deserialize));

            // Blank data or type is rejected before deserializing, and these exceptions are not
            // logged as fatal because they come before the try.
            if (string.IsNullOrWhiteSpace(dataModelData))
            {
                throw new ArgumentNullException(nameof(dataModelData));
            }

            if (string.IsNullOrWhiteSpace(dataModelType))
            {
                throw new ArgumentNullException(nameof(dataModelType));
            }

            try
            {
                return InternalDeserialize<T>(dataModelData, dataModelType);
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAFatal("DataHubMessageDeserializeHandler.Deserialize failed.", ex);

                // Unlike the other handlers, failures are rethrown with the original stack, so the
                // caller must handle invalid JSON.
                throw;
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DataHubMessageDeserializeHandler), nameof(Deserialize));
            }
        }

        private T InternalDeserialize<T>(string dataModelData, string dataModelType)
        {
            // Only the simple type name is compared, ignoring case and namespace: for T named
            // OrderEvent, "orderevent" matches but "Shop.OrderEvent" does not.
            if (typeof(T).Name.Equals(dataModelType, System.StringComparison.OrdinalIgnoreCase))
            {
                _Logger.LORVENIADebug("{0}.{1} DataModelType '{2}'", nameof(DataHubMessageDeserializeHandler), nameof(InternalDeserialize), dataModelType);

                // Date values in the payload are converted to the machine's local time zone.
                var settings = new JsonSerializerSettings()
                {
                    DateTimeZoneHandling = DateTimeZoneHandling.Local
                };

                return JsonConvert.DeserializeObject<T>(dataModelData, settings);
            }
            else
            {
                _Logger.LORVENIAError("Error JSON.Deserialize DataModel.Type-Expected: '{0}' Found: '{1}' ", null, typeof(T).Name, dataModelType);
                // default gives null for reference types and the zero value for value types, so
                // callers cannot tell a mismatch from a literal null payload.
                return default;
            }
        }
    }
}
