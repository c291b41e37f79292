namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The JSON answer of an AJAX action: one value.
    /// </summary>
    public class Response<T>
    {
        public Response(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
