namespace Simulation {
	/// デッキ情報
	public class SimJsonDeckData {
		/// デッキID
		public int deckId;
		/// ハンターデータ
		public SimJsonHunterData[] hunterData = new SimJsonHunterData[0];
	}
}
