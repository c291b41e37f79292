/*
 * Error-reporting contract: Setup takes configuration and a telemetry client, reports are started
 * explicitly or generated automatically, the outcome is read through GetResult, and report files
 * are downloaded as a FileStream.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.ApplicationInsights;
using Microsoft.Extensions.Configuration;
using System.IO;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IErrorReportingService
    {
        void Setup(IConfiguration configuration, TelemetryClient telemetryClient);
        string StartCreateAndSendErrorReport(ErrorReportingModel errorReportingModel, string subject = null, bool throwExceptionOnFail = true, bool logExceptionAsWarning = false);
        void AutoGenerateAndSendErrorReport(string requestedBy, string description);
        ErrorReportingResultModel GetResult();

        FileStream Download(string filePathBase64);

        public string CreateFileName(string reportId = null);

        public string CreateEmailSubject();

        string GetToEmail();
    }
}
