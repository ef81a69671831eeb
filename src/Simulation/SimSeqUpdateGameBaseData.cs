/*
 * Brings the game's base data up to date using a hash cached in temporary storage. It reads
 * BaseHash.txt and sends it with the language to the server. If the reply has an empty hash, it
 * reuses BaseData.txt from disk. Otherwise it writes the new raw text to BaseData.txt and then the
 * new hash to BaseHash.txt. Both paths end in phase 400, which installs the data in
 * SimParamManager and refills the quest tables keyed by quest id, tagging each quest with its
 * kind. File reads and writes run on SysThreadPool and are polled on each call.
 */
using DRAROTEC;

namespace Simulation
{
    /**
     * ゲームの基礎データ情報とHash情報をアップデート
     */
    public class SimSeqUpdateGameBaseData : SysSequenceBase
    {
		/// <summary>
		/// Stays null when the hash file could not be read, and then the request carries no hash.
		/// </summary>
		private string                  hash_           = null;
		private SimJsonGameBaseData     baseData_       = null;
		private SimSeqHttpRequestGameBaseData httpRequest_ = null;

		private string                  text_           = null;
		private SysFileStorageType      storageType_;
		private SysFileReadTask         readTask_       = null;
		private SysFileWriteTask        writeTask_      = null;

		
		/// <summary>
		/// 初期化
		/// </summary>
		public SimSeqUpdateGameBaseData() : base()
		{
		}
		
		protected override void OnDestroy()
		{
		}
		
		/// <summary>
		/// エントリー
		/// </summary>
		protected override void cmdEntry()
		{
			switch(phase)
			{
				case 0:
					phase = 0;
					
					storageType_ = SysFileStorageType.Temporary;
					
					// Hash 情報の読み込み
					readTask_ = new SysFileReadTask("BaseHash.txt", storageType_);
					SysThreadPool.AddTask(readTask_);
					phase++;
					break;
					
				case 1:
					if (!readTask_.isDone)
					{
						break;
					}
					
					// Hash 情報を保持
					if (readTask_.success)
					{
						hash_ = readTask_.text;
					}
					
					goto case 100;

				case 100:
				{
					phase = 100;

					// Base データアップデート
					httpRequest_ = new SimSeqHttpRequestGameBaseData();
					httpRequest_.lang = SysLanguageUtil.GetLanguageToGameDef();

					if (hash_ != null)
					{
						httpRequest_.hash = hash_;
					}
					WaitSequence(httpRequest_);
					phase++;
					break;
				}
					
				case 101:
					// 通信エラー処理
					if (SimHttpUtil.IsFail(lastRequest))
					{
						// A failed request is rebuilt and sent again at once, with no retry limit.
						goto case 100;
					}
					
					// Http を通じたクエリの実行結果
					baseData_ = httpRequest_.jsonResult;
					
					// hash が同じ
					if (SysStringExtension.IsNullOrEmpty(baseData_.hash))
					{
						SysDebug.Log("[BaseData] hash match. use exits data");
						goto case 300;
					}
					
					goto case 200;

				case 200:
				{
					phase = 200;

					// BaseHash.txt is deleted from Compress storage before the new data is written
					// to storageType_.
					SysFileStorage.DeleteFile("BaseHash.txt", SysFileStorageType.Compress);
					
					// Base データの更新
					text_ = httpRequest_.rawText;
					
					writeTask_ = new SysFileWriteTask("BaseData.txt", text_, storageType_);
					SysThreadPool.AddTask(writeTask_);
					phase++;
					break;
				}
					
				case 201:
					if (!writeTask_.isDone)
					{
						break;
					}
					
					// Hashの更新
					writeTask_ = new SysFileWriteTask("BaseHash.txt", baseData_.hash, storageType_);
					SysThreadPool.AddTask(writeTask_);
					phase++;
					break;
					
				// Moves on to 400 without polling the hash write task.
				case 202:
					goto case 400;
					
					
				case 300:
					phase = 300;
					
					// Base データの取得
					readTask_ = new SysFileReadTask("BaseData.txt", storageType_);
					SysThreadPool.AddTask(readTask_);
					phase++;
					break;
					
				case 301:
					if (!readTask_.isDone)
					{
						break;
					}
					
					// Base データの取得に失敗した場合
					if (!readTask_.success)
					{
						SysFileStorage.DeleteFile("BaseHash.txt", SysFileStorageType.Compress);
						hash_ = string.Empty;
						goto case 100;
					}
					
					text_ = readTask_.text;
					baseData_ = SimJsonGameBaseDataSerializer.Deserialize(text_);
					
					goto case 400;
					
				case 400:
					phase = 400;
					
					SimParamManager.jsonGameBaseData = baseData_;
					// Only jsonQuestBaseDatas is cleared. questKind entries are overwritten id by
					// id and never removed.
					SimParamManager.jsonQuestBaseDatas.Clear();
					
					foreach(SimJsonWorldBaseData jsonWorldBase in SimParamManager.jsonGameBaseData.worldBase)
					{
						foreach(SimJsonQuestBaseData jsonQuestBase in jsonWorldBase.questBase)
						{
							// The indexer overwrites on duplicate ids. Lists are applied in the
							// order normal, gacha, event, compe, ranking, so an id present in both
							// world and ranking data ends as ranking.
							SimParamManager.jsonQuestBaseDatas[jsonQuestBase.questId] = jsonQuestBase;
							SimParamManager.questKind[jsonQuestBase.questId] = new SimQuestKind(){questType=SimQuestKind.QuestType.normal, worldId=jsonWorldBase.worldId};
						}
					}

					foreach(SimJsonQuestBaseData data in SimParamManager.jsonGameBaseData.gachaQuestData)
					{
						SimParamManager.jsonQuestBaseDatas[data.questId] = data;
						SimParamManager.questKind[data.questId] = new SimQuestKind(){questType=SimQuestKind.QuestType.gacha};
					}

					foreach(SimJsonQuestBaseData data in SimParamManager.jsonGameBaseData.eventQuestData)
					{
						SimParamManager.jsonQuestBaseDatas[data.questId] = data;
						SimParamManager.questKind[data.questId] = new SimQuestKind(){questType=SimQuestKind.QuestType.eventQuest};
					}

					foreach(SimJsonQuestBaseData data in SimParamManager.jsonGameBaseData.compeQuestData)
					{
						SimParamManager.jsonQuestBaseDatas[data.questId] = data;
						SimParamManager.questKind[data.questId] = new SimQuestKind(){questType=SimQuestKind.QuestType.compe};						
					}

					foreach(SimJsonQuestBaseData data in SimParamManager.jsonGameBaseData.rankingQuestData)
					{
						SimParamManager.jsonQuestBaseDatas[data.questId] = data;
						SimParamManager.questKind[data.questId] = new SimQuestKind(){questType=SimQuestKind.QuestType.ranking};						
					}

					Done(null);
					break;
			}
		}
    }
}
