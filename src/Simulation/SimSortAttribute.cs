/*
 * Bit flags combined with |; All = 0x3E003E is the OR of every named flag, 0x3E | 0x3E0000,
 * leaving bits 0x1 and 0x10000 unused.
 */
using System;

namespace Simulation
{
	[Flags]
	public enum SimSortAttribute
	{
		None = 0x0,
		Fire = 0x2,
		Water = 0x4,
		Wood = 0x8,
		Light = 0x10,
		Dark = 0x20,
		Beast = 0x20000,
		Insect = 0x40000,
		Aquatic = 0x80000,
		GodBeast = 0x100000,
		Dragon = 0x200000,
		All = 0x3E003E
	}
}
