namespace Simulation
{
    /// <summary>
    /// Holds the tutorial deck. Every field starts non-null, so a reply that lacks a key still
    /// leaves a usable default.
    /// </summary>
    public class SimJsonTutorialDeckData
    {
        /// <summary>
        /// デッキデータ
        /// </summary>
        public SimJsonDeckData deckData = new SimJsonDeckData();
        
        /// <summary>
        /// デッキデータ(ゲスト用)
        /// </summary>
        public string feature = string.Empty;
        
        /// <summary>
        /// SPアタック
        /// </summary>
        public string spAttck = string.Empty;
    }
}
