namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The JSON answer of an AJAX action that only reports a message.
    /// </summary>
    public class MessageOnlyModel<T>
    {
        public MessageOnlyModel(T message)
        {
            Message = message;
        }

        public T Message { get; }
    }
}
