/*
 * Condition for a constructed plugin; the parameterless constructor passes a default message.
 */
using System;

namespace DaldeLix.Common.PluginConditions
{
	[Serializable]
	public class CreatedPluginCondition : PluginCondition
	{
		public CreatedPluginCondition() : this("Plugin Constructed")
		{ }

		public CreatedPluginCondition(string message) : base(message)
		{ }
	}
}
