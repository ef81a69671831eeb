/*
 * Builds the quest-map screen for one world. It loads the top bar, the map-name selector and the
 * banner prefabs asynchronously, plus a mission cut-in prefab when mission scenarios are pending.
 * Once every load is done, it instantiates them into its panel. The event badge stays in sync
 * through a SimParamManager.onBadgeData subscription. The same subscription is refreshed on each
 * show. release_ destroys the instances and unloads the assets, whether the view is released by
 * command or destroyed.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation {
   public class SimQuestMapView : SimPanelView {
      /// <summary>
      /// Each member is an index into ResourceNames and requests_, and Num is their count, 3.
      /// </summary>
      private enum ResourceType {
         SimQuestTop,
         SimQuestMapNameSelect,
         ScrollBanner,
         Num,
      };
      private string[] ResourceNames = new string[]{
         "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestTop.prefab",
         "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestMapNameSelect.prefab",
         "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestBannerScroll.prefab"
      };
      private SysResourceRequest[] requests_;
      private SysResourceRequest requestsCutIn_;
      private SimUIQuestTop questTop_;
      private SimUIQuestMapNameSelect questMapNameSelect_;
      private bool isCreated_;
      private int worldId_;

      // ミッション演出
      private SimUIMissionCutIn missionCutIn_;

      // 告知バナー
      private SimUIScrollBanner scrollBanner_;

      public SimUIQuestTop questTop {
         get { return questTop_; }
      }
      public SimUIQuestMapNameSelect questMapNameSelect {
         get { return questMapNameSelect_; }
      }
      public SimUIMissionCutIn missionCutIn {
         get { return missionCutIn_; }
      }
      public SimUIScrollBanner scrollBanner {
         get { return scrollBanner_; }
      }
      public override void cmdCreate() {
         switch( phase ) {
         case 0:
            // args[0] must be an int world id; it is also passed to the name selector's Setup.
            worldId_ = (int)args[ 0 ];
            requests_ = new SysResourceRequest[ (int)ResourceType.Num ];
            for( int i = 0; i < (int)ResourceType.Num; ++i ) {
               // Each path goes through FormatString with the world id before an async load
               // starts.
               requests_[ i ] = SysResourceLoader.Load( ResourceNames[ i ].FormatString( worldId_ ), SysResourceLoadType.Async );
            }

            // ミッション達成演出のロード
            if( SimParamManager.eventMissionOpenScenario.Count > 0 ) {
               requestsCutIn_ = SysResourceLoader.Load( "Assets/Sim Assets/Interfaces/Prefabs/DailyMission/SimMissionCutIn.prefab", SysResourceLoadType.Async );
            }
            ++phase;
            break;
         case 1:
            // Only when all three requests and the optional cut-in request are done does the
            // method fall through; otherwise it returns and stays in phase 1.
            for( int i = 0; i < (int)ResourceType.Num; ++i ) {
               if( !requests_[ i ].isDone ) {
                  return;
               }
               else if( requestsCutIn_ != null && !requestsCutIn_.isDone ) {
                  return;
               }
            }
            questTop_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.TopRight, requests_[ (int)ResourceType.SimQuestTop ].prefab ).GetComponent<SimUIQuestTop>();
            questMapNameSelect_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Bottom, requests_[ (int)ResourceType.SimQuestMapNameSelect ].prefab ).GetComponent<SimUIQuestMapNameSelect>();
            questMapNameSelect_.Setup( worldId_ );
            // Subscribes right after questTop_ exists, because OnBadgeData writes to it; the
            // current badge data is applied at once.
            SimParamManager.onBadgeData += OnBadgeData;
            OnBadgeData( SimParamManager.jsonBadgeData );

            // ミッション演出
            if( requestsCutIn_ != null ) {
               // The cut-in goes into the Dialog panel, not this view's panel. It starts inactive
               // with its animation stopped.
               missionCutIn_ = SysUIPanelManager.Instantiate2d( SysUIPanelId.Dialog, SysUIAnchorType.Center, requestsCutIn_.prefab ).GetComponent<SimUIMissionCutIn>();
               missionCutIn_.gameObject.SetActive( false );
               missionCutIn_.cutInAnimation.Stop();
            }

            // 告知バナー
            if( SimParamManager.jsonQuestList.banners.Length > 0 ) {
               scrollBanner_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.TopLeft, requests_[ (int)ResourceType.ScrollBanner ].prefab ).GetComponent<SimUIQuestBannerScroll>().scrollBanner;
               scrollBanner_.Setup( SimParamManager.jsonQuestList.banners, 2 );
            }

            Done();
            break;


         }
      }

      public override void cmdShow() {
         // Badge state is re-applied on every show, so changes made while the view was hidden are
         // picked up.
         OnBadgeData( SimParamManager.jsonBadgeData );
         SelfCommand( base.cmdShow, args );
         Done();
      }

      public override void cmdRelease() {
         release_();
         Done();
      }
      protected override void OnDestroy() {
         release_();
         base.OnDestroy();
      }
      /// <summary>
      /// Both cmdRelease and OnDestroy call this method. Each field is nulled after cleanup, so a
      /// second call does nothing.
      /// </summary>
      protected void release_() {
         if( questTop_ != null ) {
            UnityEngine.Object.Destroy( questTop_.gameObject );
            questTop_ = null;
            // The unsubscribe is tied to questTop_, which matches where the subscription was made
            // in cmdCreate.
            SimParamManager.onBadgeData -= OnBadgeData;
         }
         if( questMapNameSelect_ != null ) {
            UnityEngine.Object.Destroy( questMapNameSelect_.gameObject );
            questMapNameSelect_ = null;
         }
         // ミッション演出
         if( missionCutIn_ != null ) {
            UnityEngine.Object.Destroy( missionCutIn_.gameObject );
            missionCutIn_ = null;

         }
         if( requestsCutIn_ != null ) {
            // The instantiated objects above are destroyed before their source assets are
            // unloaded.
            requestsCutIn_.UnloadAsset();
            requestsCutIn_ = null;
         }

         // 告知バナー
         if( scrollBanner_ != null ) {
            UnityEngine.Object.Destroy( scrollBanner_.gameObject );
            scrollBanner_ = null;
         }
         if( requests_ != null ) {
            for( int i = 0; i < requests_.Length; ++i ) {
               if( requests_[ i ] != null ) {
                  requests_[ i ].UnloadAsset();
               }
            }
            requests_ = null;
         }
      }
      private void OnBadgeData( SimJsonBadgeData badgeData ) {
         // Null badge data leaves the current event mark unchanged.
         if( badgeData == null ) {
            return;
         }

         questTop_.markEvent = badgeData.eventQuest;
      }
   }
}
