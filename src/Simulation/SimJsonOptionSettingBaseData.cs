/*
 * Plain record for an option setting; its text fields default to empty strings.
 */
namespace Simulation {
	public class SimJsonOptionSettingBaseData {
		public int id;
		public int initVal;
		public string name = string.Empty;
		public string title = string.Empty;
		public string msg = string.Empty;
	}
}
