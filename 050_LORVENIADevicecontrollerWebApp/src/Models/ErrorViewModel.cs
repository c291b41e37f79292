/*
 * Error page data; the request id is shown only when it is non-empty.
 */
namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        public string OperationName { get; set; }

        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
    }
}
