/*
 * Asks the server for version info, sending the build's ROM name and platform. It applies any
 * server and asset overrides in the reply, then acts on the result code. If the sim server address
 * changes, the check is sent again to the new server. Result 1 finishes the sequence, and result 2
 * fades to black and reloads scene 0. Any other value opens the shop URL and then does the same
 * reload. After the reload the sequence stays in phase 202 and never calls Done.
 */
using System;

using DRAROTEC;

using UnityEngine;

namespace Simulation
{
    public class SimSeqUpdateVersionCheck : SysSequenceBase
    {
		private SimSeqHttpRequestVersionCheck httpRequest_;
		private SimJsonVersionCheck jsonResult_;
		
		/// <summary>
		/// 初期化
		/// </summary>
		public SimSeqUpdateVersionCheck() : base()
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
					
					httpRequest_ = new SimSeqHttpRequestVersionCheck();
					httpRequest_.romVersion = SysBuildSetting.romName;
					httpRequest_.platform = GetPlatform();
					WaitSequence(httpRequest_);
					phase++;
					break;
					
				case 1:
					bool overrided = false;
					
					// A failed request (no result, or a server error) sends the check again, as the
					// home update does.
					if(SimHttpUtil.IsFail(lastRequest)) { goto case 0; }
					jsonResult_ = (SimJsonVersionCheck)lastRequest.result;
					SimParamManager.jsonVersionCheck = jsonResult_;

					// Overriding only when the address differs ends the resend loop. When the
					// second reply names the address already set, overrided stays false and the
					// phase advances.
					if(!SysStringExtension.IsNullOrEmpty(jsonResult_.simServer)
					   && jsonResult_.simServer != SysBuildSetting.simServer)
					{
						SysBuildSetting.OverrideSimServer(true, jsonResult_.simServer);
						overrided = true;
					}
					
					if(!SysStringExtension.IsNullOrEmpty(jsonResult_.dlServer))
					{
						string language = string.Empty;
						string str = SysLanguageUtil.GetLanguageString();
						// For languages other than Japanese, the lowercased language string is
						// appended as a path segment. For example, "EN" gives dlServer + "/en",
						// while Japanese uses dlServer unchanged.
						if(SysLanguageSetting.language != SysLanguage.Japanese)
						{
							language = "/" + str.ToLower();
						}
						SysBuildSetting.OverrideDLServer(true, jsonResult_.dlServer + language);
					}
					
					if(!SysStringExtension.IsNullOrEmpty(jsonResult_.assetVersion))
					{
						SysBuildSetting.assetVersion = jsonResult_.assetVersion;
					}

					if(overrided) { goto case 0; }
					
					phase++;
					break;
					
				case 2:
					// ステータスによって値が変わるはず
					switch(jsonResult_.result)
					{
						case 1://レビュー中
						phase = 100;
						break;
						
						case 2://更新されていない
						phase = 200;
						break;
						
						default://更新されている
						phase = 300;
						break;
					}
					break;
					
				//レビュー中
				case 100:
					phase = 100;
					
					Done(null);
					break;

				//　更新されていない
				case 200:
					phase = 200;
					WaitSequence(new SysSeqFadeBlack(0.2f));
					phase++;
					break;
					
				case 201:
					// 次は Init だよね
					Application.LoadLevel(0);
					phase++;
					break;
					
				case 202:
					break;
					
				// 更新されている
				case 300:
					phase = 300;
					Application.OpenURL(SimParamManager.jsonVersionCheck.shopURL);
					phase++;
					break;
					
				case 301:
					goto case 200;
			}
		}
		
		/**
         * プラットフォームタイプを取得
		 * @return プラットフォームタイプ
		 */
		public static int GetPlatform()
		{
			// Always reports Android, whatever device the game runs on.
			return (int)SimPlatformType.Android;
		}
    }
}
