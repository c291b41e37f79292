/*
 * Condition for a running plugin; without arguments it uses a default message.
 */
using System;

namespace DaldeLix.Common.PluginConditions
{
	[Serializable]
	public class PluginRunningCondition : PluginCondition
	{
		public PluginRunningCondition() : this("Plugin Running")
		{ }

		public PluginRunningCondition(string message) : base(message)
		{ }
	}
}
