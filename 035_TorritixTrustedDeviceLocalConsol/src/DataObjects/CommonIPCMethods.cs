/*
 * Wraps the shared IPC service client so callers get the agent's last reported results as typed
 * objects. The BIOS verification, ME and security score getters each ask GetLastStatus for a fixed
 * status Guid and deserialize its JsonData with Json.NET into the classes of the Utility
 * namespace. The endpoint getter instead reads the first row of a telemetry query, and
 * PerformPrimaryAction turns the returned IpcStatus into one display line. Every call goes through
 * the client obtained in the constructor.
 */
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.LocalConsole.Common.Utility;
using DTDLocalConsole.Model;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Torritix.TrustedDevice.LocalConsole.Common.DataObjects
{
    public class CommonIPCMethods
    {
        private readonly ILogHelper _logHelper;
        private IIpcServiceClientCommon ipcServiceClientCommon { get; set; }

        public CommonIPCMethods()
        {
            // A fresh LogHelper is created per instance and handed to GetServiceClientInstance, so
            // the client is obtained before any getter can run.
            _logHelper = new LogHelper();
            ipcServiceClientCommon = IpcServiceClientCommon.GetServiceClientInstance(_logHelper);
        }
        public BiosVerification GetLastStatusBVResult()
        {

            // The Guid selects which last status the service returns, and the JSON text is
            // deserialized as is, so a shape mismatch surfaces as a Json.NET exception here.
            return JsonConvert.DeserializeObject<BiosVerification>(ipcServiceClientCommon.GetLastStatus(new Guid("4345CBAD-0910-48C1-B822-901A809A5590")).JsonData);
        }

        public IntelMEV GetLastStatusIntelME()
        {
            return JsonConvert.DeserializeObject<IntelMEV>(ipcServiceClientCommon.GetLastStatus(new Guid("CB18BDDF-94DD-44E1-84CB-69912CBBC9A3")).JsonData);

        }
        public SecurityScore GetLastStatusSecurityScore()
        {

            return JsonConvert.DeserializeObject<SecurityScore>(ipcServiceClientCommon.GetLastStatus(new Guid("D2BD5C2D-3869-4EB7-8723-9E17DFD6A79C")).JsonData);
        }

        /// <summary>
        /// Returns null when the first telemetry row's text is empty. First() throws when Data has
        /// no rows, so an empty result never reaches the null path.
        /// </summary>
        public EndPointData GetLastStatusEndPoint()
        {
            EndPointData response = null;
            var result = GetLastStatusEndPointData();
            if (!string.IsNullOrEmpty(result.Data.First().ToString()))
            {
                response = JsonConvert.DeserializeObject<EndPointData>(result.Data.First().ToString());
            }
            return response;
        }

        public TelemetryDataResult GetLastStatusEndPointData()
        {

            // Asks for the first page, starting at index 0 and returning up to 10 rows.
            var dataRetrievalParameters = new TelemetryDataParameters
            {
                DataSource = TelemetryDataSource.Log,
                StartIndex = 0,
                ReturnNumberOfRows = 10,
            };

            dataRetrievalParameters.ContentType = TelemetryContentType.Content;
            // This assignment overrides the Log source set in the initializer, so the query is
            // sent to ORTDS with content rather than metadata.
            dataRetrievalParameters.DataSource = TelemetryDataSource.ORTDS;
            return ipcServiceClientCommon.GetTelemetryData(dataRetrievalParameters);
        }

        public string PerformPrimaryAction(Guid PerformActionID)
        {
            var ipcStatus = ipcServiceClientCommon.PerformPrimaryAction(PerformActionID);
            return DisplayResults(ipcStatus);
        }

        /// <summary>
        /// A null status gives an empty string. Any message type other than Error gets the Status
        /// prefix, for example a warning still reads "Status: msg at time".
        /// </summary>
        protected string DisplayResults(IpcStatus ipcStatus)
        {
            if (ipcStatus == null)
            {
                return "";
            }
            if (ipcStatus.MessageType != IpcStatusType.Error)
            {
                return $"Status:  {ipcStatus.Message} at {ipcStatus.DateTimeReported}";

            }
            else
            {
                return $"Error:  {ipcStatus.Message} at {ipcStatus.DateTimeReported}";
            }
        }
    }
}
