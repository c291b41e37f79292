namespace Torritix.TrustedDevice.SecureEventLog.DriverInterface
{
    /// <summary>
    /// Hash algorithm of a log as the driver interface names it.
    /// </summary>
    public enum DtdselHash : uint
    {
        DtdselHashUnknown = 0,
        DtdselHashSha256 = 1
    }

    /// <summary>
    /// Signing algorithm of a log as the driver interface names it.
    /// </summary>
    public enum DtdselAlgorithm : uint
    {
        DtdselAlgorithmUnknown = 0,
        DtdselAlgorithmRsa2048 = 1
    }

    /// <summary>
    /// Signature padding of a log as the driver interface names it.
    /// </summary>
    public enum DtdselSignaturePadding : uint
    {
        DtdselSignaturePaddingUnknown = 0,
        DtdselSignaturePaddingPkcs1 = 1,
        DtdselSignaturePaddingPss = 2
    }
}
