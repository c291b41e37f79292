namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.JsonResult.DirectDataHub
{
    /// <summary>
    /// The JSON body the web app answers a failed DataHub or IDM URL check with (RegisterDevice step 1).
    /// </summary>
    public class DirectDataHubJsonResult<T>
    {
        public DirectDataHubJsonResult(T message)
        {
            Message = message;
        }

        public T Message { get; }
    }
}
