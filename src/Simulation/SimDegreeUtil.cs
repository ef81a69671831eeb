/*
 * Builds sprite asset names for a degree's title and name plate from its category and rarity.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimDegreeUtil
	{
		public SimDegreeUtil()
		{
		}

		public static string GetSpriteTitle(SimJsonDegreeData jsonData)
		{
			string categoryName = string.Empty;
			// Categories 0, 1 and any value not listed fall back to "hunt".
			switch (jsonData.category)
			{
				case 0:
				case 1:
				default:
					categoryName = "hunt";
					break;
				case 2:
					categoryName = "battle";
					break;
				case 3:
					categoryName = "compe";
					break;
				case 4:
					categoryName = "others";
					break;
			}

			return "spr_title_" + categoryName + "_{0:D2}".FormatString(jsonData.rarity);

		}

		public static string GetSpritePlate(SimJsonDegreeData jsonData)
		{
			return "spr_title_name_plate_{0:D2}".FormatString(jsonData.rarity);
		}

	}
}
