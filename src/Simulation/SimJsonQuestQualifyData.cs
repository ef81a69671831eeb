/*
 * Holds quest qualification data as plain fields: two flags, eight int arrays that start empty
 * rather than null, and a message string. It has no methods, so filling and reading happen
 * elsewhere.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region SimJsonQuestQualifyData

public class SimJsonQuestQualifyData
{
	public bool weaponDiff = false;
	public bool subHunter = false;
	public int[] weapon = new int[0];
	public int[] multi = new int[0];
	public int[] rarity = new int[0];
	public int[] total = new int[0];
	public int[] playerLevel = new int[0];
	public int[] rui_class = new int[0];
	public int[] ka_family = new int[0];
	public int[] degree = new int[0];
	public string message = string.Empty;
}

#endregion // SimJsonQuestQualifyData
//////////////////////////////////////////////////////
}
