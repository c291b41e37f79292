/*
 * Serializable base for plugin condition records; its message constructor throws
 * ArgumentNullException for null, empty or whitespace text.
 */
using System;

namespace DaldeLix.Common.PluginConditions
{
	[Serializable]
	public abstract class PluginCondition
	{
		protected PluginCondition()
		{ }

		protected PluginCondition(string message)
		{
			if (string.IsNullOrWhiteSpace(message)) { throw new ArgumentNullException("message"); }
			Message = message;
		}

		public string Message { get; set; }
	}
}
