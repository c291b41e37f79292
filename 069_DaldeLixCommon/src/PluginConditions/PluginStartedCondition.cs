/*
 * Condition for a started plugin; without arguments it uses a default message.
 */
using System;

namespace DaldeLix.Common.PluginConditions
{
	[Serializable]
	public class PluginStartedCondition : PluginCondition
	{
		public PluginStartedCondition() : this("Plugin Started")
		{ }

		public PluginStartedCondition(string message) : base(message)
		{ }
	}
}
