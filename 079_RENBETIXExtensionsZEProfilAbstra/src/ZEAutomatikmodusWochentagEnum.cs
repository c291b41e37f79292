/*
 * Weekday set as bit flags; days combine by bitwise OR, e.g. Mo | Fr = 17.
 */
using System;

namespace RENBETIX.Extensions.ZEProfil.Abstracts.Enums
{
	[Flags]
	public enum ZEAutomatikmodusWochentagEnum
	{
		Mo = 1,
		Di = 2,
		Mi = 4,
		Do = 8,
		Fr = 16,
		Sa = 32,
		So = 64,
		/// <summary>
		/// English names are aliases with the same bit values as the short names.
		/// </summary>
		Monday = Mo,
		Tuesday = Di,
		Wednesday = Mi,
		Thursday = Do,
		Friday = Fr,
		Saturday = Sa,
		Sunday = So
	}
}
