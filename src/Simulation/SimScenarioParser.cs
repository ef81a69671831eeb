/*
 * Splits scenario text into rows on <BR> or <br>, dropping empty rows, and splits each row into
 * tokens on <P> or <p>.
 */
using UnityEngine;

namespace Simulation
{
	public class SimScenarioParser
	{
		public static SimScenarioData Parse(string scenario)
		{
			SimScenarioData data = new SimScenarioData();
			string[] rows = scenario.Split(new string[] { "<BR>", "<br>" }, System.StringSplitOptions.RemoveEmptyEntries);
			string[][] result = new string[rows.Length][];
			
			for(int ii = 0; ii < rows.Length; ++ii) {
				// Empty tokens are kept so positions stay fixed: "A<P><P>B" gives ["A","","B"].
				result[ii] = rows[ii].Split(new string[] { "<P>", "<p>" }, System.StringSplitOptions.None);
			}
			data.lines = result;
			return data;
		}
	}
}
