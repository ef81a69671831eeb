/*
 * Exposes the current account ID, UUID and previous account ID as static properties backed by the
 * global save data, and declares a plain account record. Each key is a fixed prefix followed by
 * SysBuildSetting.simServer, so every server setting keeps its own values. A value that was never
 * stored reads back as an empty string.
 */
namespace DRAROTEC
{
    /// <summary>
    /// アカウント情報
    /// </summary>
    public class SysAccountData
    {
        /// <summary>
        /// アカウントID
        /// </summary>
        public string accountId;

        /// <summary>
        /// UUID
        /// </summary>
        public string uuid;
    }

    /// <summary>
    /// アカウントの取得
    /// </summary>
    public class SysAccount
    {
        /// <summary>
        /// アカウントID
        /// </summary>
        public static string accountId
        {
            // Reads the key "AccountId" joined with the simServer text. GetString's default makes
            // a missing entry return string.Empty rather than null.
            get
            {
                return SysGlobalSaveData.GetString("AccountId" + SysBuildSetting.simServer);
            }
            set
            {
                // Only updates the in-memory store. The value reaches storage on the next
                // SysGlobalSaveData.Save, or on the quit or pause save.
                SysGlobalSaveData.SetString("AccountId" + SysBuildSetting.simServer, value);
            }
        }

        /// <summary>
        /// UUID
        /// </summary>
        public static string uuid
        {
            get
            {
                return SysGlobalSaveData.GetString("UUID" + SysBuildSetting.simServer);
            }
            set
            {
                SysGlobalSaveData.SetString("UUID" + SysBuildSetting.simServer, value);
            }
        }

        /// <summary>
        /// 直前に利用していたID
        /// </summary>
        public static string oldAccountId
        {
            get
            {
                return SysGlobalSaveData.GetString("DefaultAccountId" + SysBuildSetting.simServer);
            }
            set
            {
                SysGlobalSaveData.SetString("DefaultAccountId" + SysBuildSetting.simServer, value);
            }
        }

        public static SysAccountData[] GetAccountList(string server)
        {
            return new SysAccountData[0];
        }

        public static void ClearAccountList(string server)
        {
        }

        public static void AddAccountList(string server, SysAccountData account)
        {
        }
    }
}
