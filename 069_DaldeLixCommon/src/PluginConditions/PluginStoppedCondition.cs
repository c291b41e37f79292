/*
 * Condition for a stopped plugin; without arguments it uses a default message.
 */
using System;

namespace DaldeLix.Common.PluginConditions
{
	[Serializable]
	public class PluginStoppedCondition : PluginCondition
	{
		public PluginStoppedCondition() : this("Plugin Stopped")
		{ }

		public PluginStoppedCondition(string message) : base(message)
		{ }
	}
}
