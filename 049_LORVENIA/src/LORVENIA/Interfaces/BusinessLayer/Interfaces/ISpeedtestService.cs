/*
 * Declares a speed test against data hub services: list the candidate services, start a test with
 * the chosen service tokens, cancel it, and read a summary result.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using IdentityManagement.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISpeedtestService
    {
        IdmServiceModel[] GetDataHubServices();
        void StartTest(string[] dataHubServiceTokens);
        void CancelTest();
        SpeedtestServiceSummaryResultModel GetResult();
    }
}
