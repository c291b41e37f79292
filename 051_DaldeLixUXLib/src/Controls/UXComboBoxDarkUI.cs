using System;
using System.ComponentModel;

namespace DaldeLix.UXLib.Controls
{
	/// <summary>
	/// Custom user control class for UXComboBoxDarkUI.
	/// </summary>
	[ToolboxItem(false)]
	[Obsolete("Use UXComboBox with a DarkUI color scheme instead")]
	public class UXComboBoxDarkUI : UXComboBox
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UXComboBoxDarkUI"/> class.
		/// </summary>
		public UXComboBoxDarkUI()
			: base(ColorScheme.DarkUI)
		{
		}
	}
}
