namespace RENBETIX.Extensions.DataHub.Abstracts
{
    /// <summary>
    /// DataHub message of a network speed test: a block of test data as Base64.
    /// </summary>
    public class SpeedtestModel
    {
        public string Data { get; set; }
    }
}
