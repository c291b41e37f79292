namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Extensions
{
    /// <summary>
    /// A helper class that outputs a separator string each time it's called
    /// except the first time. Matches the Python Jinja2 joiner object.
    /// </summary>
    internal class Joiner
    {
        private readonly string _separator;
        private bool _used = false;

        /// <summary>
        /// Initializes a new instance of the Joiner class.
        /// </summary>
        /// <param name="separator">The separator string to output between uses.</param>
        public Joiner(string separator)
        {
            // A null separator falls back to a comma and a space instead of throwing.
            _separator = separator ?? ", ";
        }

        /// <summary>
        /// Returns the separator on subsequent calls, empty string on first call.
        /// </summary>
        public override string ToString()
        {
            // Rendering the joiner is what consumes the first use, so each ToString call changes
            // state; evaluating it twice for one output emits the separator early.
            if (_used)
                return _separator;

            _used = true;
            return "";
        }

        /// <summary>
        /// Resets the joiner as if it hasn't been called yet.
        /// </summary>
        public void Reset()
        {
            _used = false;
        }
    }
}
