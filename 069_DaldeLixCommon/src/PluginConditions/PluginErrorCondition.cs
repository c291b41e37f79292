/*
 * Condition for a plugin error; without arguments it uses a default message.
 */
using System;

namespace DaldeLix.Common.PluginConditions
{
	[Serializable]
	public class PluginErrorCondition : PluginCondition
	{
		public PluginErrorCondition() : this("Plugin Error")
		{ }

		public PluginErrorCondition(string message) : base(message)
		{ }
	}
}
