/*
 * Holds one guild building record as public fields, which SimJsonGuildBuildingBaseDataSerializer
 * fills and reads. Ints default to 0 and strings to string.Empty, and the ids come in two numbered
 * sets.
 */
namespace Simulation {
	public class SimJsonGuildBuildingBaseData {
		public int	id;
		public	string	name = string.Empty;
		public	string	detail = string.Empty;
		public int	price;
		public int	condId1;
		public int	weapon1;
		public int	classis1;
		public int	familia1;
		public int	affectId1;
		public int	condId2;
		public int	weapon2;
		public int	classis2;
		public int	familia2;
		public int	affectId2;
		public int	affectRate;
		public float	affectTime;
		public int	affectExp;
		public int	param1;
		public int	param2;
	}
}
