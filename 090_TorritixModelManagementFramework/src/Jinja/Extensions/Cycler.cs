using System.Collections.Generic;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Extensions
{
    /// <summary>
    /// A helper class that cycles through a list of items repeatedly.
    /// Matches the Python Jinja2 cycler object.
    /// </summary>
    internal class Cycler
    {
        /// <summary>
        /// The list is held by reference, so items added or removed by the caller change what the
        /// cycle yields.
        /// </summary>
        private readonly List<object> _items;
        private int _index = 0;

        /// <summary>
        /// Initializes a new instance of the Cycler class.
        /// </summary>
        /// <param name="items">The items to cycle through.</param>
        public Cycler(List<object> items)
        {
            _items = items ?? throw new System.ArgumentNullException(nameof(items));
        }

        /// <summary>
        /// Gets the current item in the cycle.
        /// </summary>
        public object? Current
        {
            get
            {
                if (_items.Count == 0)
                    return null;
                // Modulo keeps the index in range even if the list shrank after advancing; with 3
                // items and index 7, this yields item 1.
                return _items[_index % _items.Count];
            }
        }

        /// <summary>
        /// Gets the next item in the cycle and advances the index.
        /// </summary>
        public object? Next()
        {
            if (_items.Count == 0)
                return null;

            // Returns the item before advancing, so the first call yields item 0 and Current then
            // points at item 1.
            var current = _items[_index % _items.Count];
            _index++;
            return current;
        }

        /// <summary>
        /// Resets the cycler to the beginning.
        /// </summary>
        public void Reset()
        {
            // Only the position is reset; the item list is left unchanged.
            _index = 0;
        }

        /// <summary>
        /// Returns the string representation of the current item.
        /// </summary>
        public override string ToString()
        {
            return this.Current?.ToString() ?? "";
        }
    }
}
