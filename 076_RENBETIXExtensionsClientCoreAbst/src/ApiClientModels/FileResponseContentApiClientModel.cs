namespace RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels
{
    /// <summary>
    /// A file returned by a service: its name, content type and bytes.
    /// </summary>
    public class FileResponseContentApiClientModel
    {
        public string FileName { get; set; }

        public string ContentType { get; set; }

        public byte[] Content { get; set; }
    }
}
