/*
 * Lists the monster encyclopedia as an icon gallery with a sort button and an owned-count
 * inventory bar. cmdCreate stores the owned-monster list, loads three prefabs, builds Array from
 * the base-data monsters whose listNo is not 0, and instantiates the gallery, sort button and
 * inventory, but it creates no icons. MonsterpediaDataReset or ExtractionNewIcon then rebuilds the
 * icons from Array. Each button gets its position in Array, so arrayNum can turn a pressed button
 * back into a monster id. Sort filters the gallery by class or by the NEW flag and refreshes the
 * inventory counts.
 */
using UnityEngine;
using DRAROTEC;
using System.Collections.Generic;
namespace Simulation
{
	//monsterpedia用のview
	//デフォルト表示の立ち絵、モンスター、ランキング、図鑑プロフィールをもつ
    
	public class SimReferenceView : SimPanelView 
    {
        /// <summary>
        /// Indexes into ResourceNames, so the order must match; Num gives the request count, three.
        /// </summary>
        enum ResourceType 
        {
            IconGallery = 0,
            Sort,                   //並び替えボタン
            Inventory,              //バック

            Num                     // enumの要素数
		}
        /// <summary>
        /// The selectGenum value that selects the NEW filter in Sort.
        /// </summary>
        private const int MONSTER_NEW_ARRIVAL = 6;
		private SysResourceRequest[] requests_ = null;

        private GameObject goIconGallary_ = null;
        private GameObject goScrollView_ = null;
        private GameObject goInventory_ = null;
        private SimUISortButton   buttonSort_       = null;//並び替え
        private SimUIIconGallery  iconGallery_      = null;
        private SimJsonMonsterList monsterList_ = null;
        private SimUIIventory  iventory_;//バック

        /// <summary>
        /// Monster ids in base-data order, limited to entries whose listNo is not 0. Filled in
        /// cmdCreate phase 1 and cleared by release_.
        /// </summary>
        private int[] Array;

        string[] ResourceNames= 
        { 
            "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Equip/SimInventory.prefab" 
        };

        public SimUISortButton buttonSort
        {
            get{ return buttonSort_;}
        }

        public SimUIIconGallery iconGallery
        {
            get{return iconGallery_;}
        }

        public SimUIIventory monsterIventory
        {
            get{return iventory_;}
        }

        public int monster_new_arrival
        {
            get{return MONSTER_NEW_ARRIVAL;}
        }

        /// <summary>
        /// buttonNo is the index into Array assigned by the icon builders, so this returns the
        /// monster id behind that icon.
        /// </summary>
        public int arrayNum(int buttonNo)
        {
            return Array[buttonNo];
        }

        //並び替え
        public void Sort(SimSortRule sortRule, SimSortAttribute sortAttributes,int selectGenum,bool isActive = false)
        {
            //選択されているのが「NEW」だったら数値順に変更する
            buttonSort.sortRule = sortRule;
            // The sort button keeps the caller's rule, assigned above; only the rule passed to the
            // gallery becomes numerical.
            if(selectGenum == MONSTER_NEW_ARRIVAL )
            {
                sortRule = SimSortRule.Numerical;
            }
            // An icon is kept when selectGenum is 0 and its class is not negative, when its class
            // equals selectGenum, or when the NEW filter is on and the icon is new. Example:
            // selectGenum 2 keeps only class-2 icons.
            iconGallery_.Sort(sortRule, sortAttributes, (icon) =>{
                bool flag=true;
                return (icon.gearIcon.monsterBaseData.classis >= 0 && selectGenum == 0) || selectGenum == icon.gearIcon.monsterBaseData.classis || (selectGenum == MONSTER_NEW_ARRIVAL && icon.gearIcon.isNew == flag);
            });
            // The inventory bar shows how many icons pass the filter against the gallery maximum.
            iventory_.SetupMonpedia(iconGallery_.showIconsNum,iconGallery_.showIconsMaxNum);

        }

        /// <summary>
        /// 新着モンスターデータをすべて更新の時
        /// </summary>
        /// <param name="monsList">最新データ</param>
        public void MonsterpediaDataReset(SimJsonMonsterList monsList)
        {
            monsterList_ = monsList;

            //一度削除
            foreach(SimUICommonIcon gearIcon in iconGallery_.icons)
            {
                // Every existing icon is destroyed and the list is cleared before rebuilding.
                GameObject.Destroy(gearIcon.gameObject);
            }
            iconGallery_.icons.Clear();

            // The flag arrays are sized by the full base-data monster count, which is at least
            // Array.Length because Array is drawn from the same list.
            var tabNum = SimParamManager.jsonGameBaseData.monster.Length;

            //取得データ
            var getMonsterIds = new bool[tabNum];

            //未取得データ
            var noGetMinsterIds = new bool[tabNum];

            //未取得データかどうか（もしかしたら取得データが抜けてくるかもしれない）
            bool noGetting;

            //取得済みか
            for (var i = 0; i < Array.Length; i++)
            {
                // noGetting ends up true when the id is found in the owned list, and getMonsterIds
                // then holds that monster's isNew. An id that is not found is marked as not
                // obtained.
                noGetting = false;
                getMonsterIds[i] = false;
                for (int j = 0; j < monsterList_.monsters.Length; j ++)
                {
                    if (Array[i] == monsterList_.monsters[j].monsterId )
                    {
                        getMonsterIds[i] = monsterList_.monsters[j].isNew;
                        noGetMinsterIds[i] = false;
                        noGetting = true;
                        break;
                    }
                }

                //未取得データのみ追加できる
                if(!noGetting)
                {
                    noGetMinsterIds[i] = true;
                }
            }

            var j2 = 0;

            for (var i = 0; i < Array.Length; i++)
            {
                //アイコンギャラリーにモンスターアイコン追加
                var mosa = iconGallery_.AddIcon();



                //アイコンを作る
                mosa.CreateMonsterIcon().Setup(Array[i], noGetMinsterIds[i], 1, getMonsterIds[i],false);

                // Not-obtained icons get disabled buttons but are not dimmed.
                if (noGetMinsterIds[i])
                {
                    mosa.button.isEnable = false;
                    mosa.button.isDim = false;
                }

                // j2 equals i here, so the button number is the monster's index in Array.
                mosa.button.buttonNo = j2;
                j2++;
            }

        }

        /// <summary>
        /// Rebuilds the gallery with only the monsters marked new in the owned list, using the same
        /// lookup as MonsterpediaDataReset.
        /// </summary>
        public void ExtractionNewIcon(SimJsonMonsterList monsterList)
        {
            monsterList_ = monsterList;

            //一度削除
            foreach(SimUICommonIcon gearIcon in iconGallery_.icons)
            {
                GameObject.Destroy(gearIcon.gameObject);
            }
            iconGallery_.icons.Clear();

            var tabNum = SimParamManager.jsonGameBaseData.monster.Length;

            //取得データ
            var getMonsterIds = new bool[tabNum];

            //未取得データ
            var noGetMinsterIds = new bool[tabNum];

            //未取得データかどうか（もしかしたら取得データが抜けてくるかもしれない）
            bool noGetting;

            //取得済みか
            for (var i = 0; i < Array.Length; i++)
            {
                noGetting = false;
                getMonsterIds[i] = false;
                for (int j = 0; j < monsterList_.monsters.Length; j ++)
                {
                    if (Array[i] == monsterList_.monsters[j].monsterId )
                    {
                        getMonsterIds[i] = monsterList_.monsters[j].isNew;
                        noGetMinsterIds[i] = false;
                        noGetting = true;
                        break;
                    }
                }

                //未取得データのみ追加できる
                if(!noGetting)
                {
                    noGetMinsterIds[i] = true;
                }
            }

            var j2 = 0;

            for (var i = 0; i < Array.Length; i++)
            {
                if(getMonsterIds[i])
                {
                    //アイコンギャラリーにモンスターアイコン追加
                    var mosa = iconGallery_.AddIcon();

                    //アイコンを作る
                    mosa.CreateMonsterIcon().Setup(Array[i], noGetMinsterIds[i], 1, getMonsterIds[i],false);
                    mosa.button.buttonNo = j2;
                    if (noGetMinsterIds[i])
                    {
                        mosa.button.isDisplay = false;
                        mosa.button.isEnable = false;
                        mosa.button.isDim = false;
                    }
                }
                // j2 advances for every Array entry, including skipped ones, so a shown icon's
                // button number is still its index in Array. Example: if only Array[4] is new, its
                // button is 4, and arrayNum(4) returns its id.
                j2++;
            }
        }

        //初期化
		public override void cmdCreate() 
		{
			switch(phase) 
			{
		        case 0:
		        // args[0] must be the owned monster list; its length later becomes the inventory's
		        // owned count.
		        monsterList_ = (SimJsonMonsterList)args[0];

                //リソースロード

		        requests_ = new SysResourceRequest[(int)ResourceType.Num];

		        for (int i = 0; i < (int)ResourceType.Num; i++) 
		        {
		            requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
		        }
		        phase = 1;
                break;
                case 1:
                //モンスター数を数える
                var j = 0;
                List<int> Monsters = new List<int>();


                // Runs while the loads started in phase 0 are still in progress.
                for(int i = 0;i<SimParamManager.jsonGameBaseData.monster.Length;i++)
                {
                    if(SimParamManager.jsonGameBaseData.monster[i].listNo != 0)
                    {
                        Monsters.Add(SimParamManager.jsonGameBaseData.monster[i].monsterId);
                        j++;
                    }
                }
                Array = Monsters.ToArray();
                phase++;
                break;
                case 2:

			    //ロード待ち
			    for (int i = 0; i < (int)ResourceType.Num; i++) 
			    {
			        // Returns until all three prefabs are loaded.
			        if (requests_[i].isDone == false) 
			        {
			            return;
			        }
			    }

                goIconGallary_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center,   requests_[(int)ResourceType.IconGallery].prefab);
				iconGallery_        = goIconGallary_.GetComponent<SimUIIconGallery>();//アイコンギャラリー

                // The gallery is initialized with the tab anchor, and then its scroll view is
                // re-anchored to the reference layout.
                iconGallery_.Initialize(SysUIPanelManager.GetPanel(panelId), SimUIScrollView.AnchorType.WithTab);

                iconGallery_.simScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).panel.transform, SimUIScrollView.AnchorType.MonReference);

				buttonSort_         = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight,requests_[(int)ResourceType.Sort].prefab).GetComponent<SimUISortButton>();//並び替え
                goInventory_        = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Bottom, requests_[(int)ResourceType.Inventory].prefab);
                iventory_           = goInventory_.GetComponent<SimUIIventory>();//バック

                // cmdCreate ends without icons. One of the two rebuild methods has to run after
                // it, and both need the Array and iconGallery_ set here.
                iventory_.SetupMonpedia(monsterList_.monsters.Length);//モンスター所持数
			    Done();
			    break;
			}
		}
		public override void cmdShow()
		{
            SelfCommand(base.cmdShow, args);
		    Done();
		}

	    //解放
	    public override void cmdRelease() 
		{
			// release_ runs from here and from OnDestroy. requests_ is cleared after unloading, so
			// the assets are unloaded only once.
			release_();
			Done();
		}

		//破棄
		protected override void OnDestroy() 
		{
			release_();
			base.OnDestroy();
		}



		//-----------------------------------------------------
		//	解放
		//-----------------------------------------------------
		protected void release_() 
		{
            if (requests_ != null) 
            {
                for (int i = 0; i < (int)ResourceType.Num; i++) 
                {
                    requests_[i].UnloadAsset();         //アンロード
                }
                requests_ = null;
            }
            if (goIconGallary_ != null) 
            {
                UnityEngine.Object.Destroy(goIconGallary_);
                // The icons are destroyed separately from the gallery object, and the list is
                // cleared before the reference is dropped.
                foreach(SimUICommonIcon gearIcon in iconGallery_.icons)
                {
                    GameObject.Destroy(gearIcon.gameObject);
                }
                iconGallery_.icons.Clear();
                iconGallery_ = null;
            }

            if (goScrollView_ != null) 
            {
                UnityEngine.Object.Destroy(goScrollView_);

                goScrollView_ = null;
            }


            if (goInventory_ != null) 
            {
                UnityEngine.Object.Destroy(goInventory_);
                iventory_ = null;
            }

            if (buttonSort_ != null)
            {
                UnityEngine.Object.Destroy(buttonSort_.gameObject);
                buttonSort_ = null;
            }
            iconGallery_ = null;
            monsterList_ = null;
            iventory_ = null;

            Array = null;
		}
	}
}
