using RENBETIX.Core.BusinessLayer;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Exceptions
{
    /// <summary>
    /// Raised by a worker service sync that was asked to throw on failure.
    /// </summary>
    public class WorkerServiceException : BusinessLayerException
    {
        public WorkerServiceException(string message)
            : base(message)
        { }
    }
}
