/*
 * Builds and drives the model-and-profile panel for one monster's encyclopedia entry. cmdCreate
 * loads seven prefabs asynchronously, instantiates the profile, switch button, title, model holder
 * and camera, and then fills in the profile and title. The owning window then calls SetUp and
 * SetUpEvolve to dress the monster and hunter models. At run time, SelectShowModels, ChangeModels
 * and SetSwitchBtnEnable toggle which model root and controls are visible. release_ unloads the
 * prefabs and destroys the instances, and it is called from both the release command and
 * OnDestroy.
 */
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
//monsterpedia用のview
//モンスターのステータス専用

public class SimMonsterDetailprofileView : SimPanelView
{
    /// <summary>
    /// Each member is the index of its prefab path in ResourceNames, so the two lists must stay in
    /// the same order. Num gives the request array length, seven.
    /// </summary>
    enum ResourceType
    {
        ProfileBase = 0,//ベースのステータスプロフィール


        Inventory,//バック

        Switch,//切り替えボタン

        Title,//モンスター名ステータスタイトル

        MonsterModel,//モデル

        HunterModels,//モデル

        SimGachaCamera,
        Num // enumの要素数
    }

    private SysResourceRequest[] requests_ = null;
    private GameObject goMonsterProfile_ = null;//ベースのステータスプロフィール
    private GameObject goSwitchModel_ = null;
    private GameObject goMonsterTitle_ = null;
    private GameObject goMonsterModel_ = null;
    private GameObject goHunterModels_ = null;
    private GameObject goGachaCamera_ = null;

    private SimMonsterProfile profile_ = null;//プロフィールビュー
    private SimJsonMonsterpediaData monpedia_ = null;//モンスターpediaのデータ
    private SimUIButton modelChangeBtn_ = null;//切り替え
    private SimMenuSubBookSwitch showSwitchBtn_ = null;//モデル、ゲージクラス

    private int monsterId_;//モンスターid

    private SimUIMonsterProfileTitle monsterTitle_;
    private SimUIDetailMonsterModel monsterModel_ = null;
    /// <summary>
    /// Stays false until SetUpEvolve finds at least one of the first four gears with an evolution.
    /// </summary>
    private bool isEvolve_ = false;
    string[] ResourceNames= 
    { "Assets/Sim Assets/Interfaces/Prefabs/Reference/SimMonsterProfile.prefab",
        "Assets/Sim Assets/Interfaces/Prefabs/Equip/SimInventory.prefab",
        "Assets/Sim Assets/Interfaces/Prefabs/Reference/SimMenuSubBookSwitch.prefab",
        "Assets/Sim Assets/Interfaces/Prefabs/Reference/SimMonsterProfileTitle.prefab",
        "Assets/Sim Assets/Interfaces/Prefabs/Detail/SimDetailMonsterModel.prefab",
        "Assets/Sim Assets/Interfaces/Prefabs/Detail/SimDetailBookHunterModels.prefab",
        "Assets/Sim Assets/Interfaces/Prefabs/Gacha/SimGachaCamera.prefab" ,
       };

    public SimUIButton switchButton
    {
        get { return modelChangeBtn_; }
    }
    public SimMenuSubBookSwitch showSwitchButton 
    {
        get { return showSwitchBtn_; }
    }

    public SimMonsterProfile MonsterProfile
    {
        get{ return profile_;}
    }

    public SimUIMonsterProfileTitle MonsterProfileTitle
    {
        get{ return monsterTitle_;}
    }

    public bool isEvolve
    {
        get{ return isEvolve_;}
    }

    public void SetUp()
    {
        // Every model is drawn on the culling layer returned for index 0.
        SimUIMonsterModel monsterF = monsterModel_.monsterModel;
        monsterF.layerName = SimHunterUtil.GetCullingLayerName(0);
        monsterF.SetupBook(monpedia_.monsterId);

        SimUIHunterModel hunterF = monsterModel_.hunterModelF;
        SimUIHunterModel hunterM = monsterModel_.hunterModelM;

        // With more than four gears the hunters wear gears 2, 5, 6 and 7; otherwise they wear
        // gears 0 to 3. For an eight-gear entry that is gear[2], gear[5], gear[6] and gear[7].
        if (monpedia_.gear.Length > 4)
        {
            hunterF.layerName = SimHunterUtil.GetCullingLayerName(0);
            hunterF.SetupBook(monpedia_.gear[2].gearId,monpedia_.gear[5].gearId,monpedia_.gear[6].gearId,monpedia_.gear[7].gearId, GameDef.GENDER_FAMALE);

            hunterM.layerName = SimHunterUtil.GetCullingLayerName(0);
            hunterM.SetupBook(monpedia_.gear[2].gearId,monpedia_.gear[5].gearId,monpedia_.gear[6].gearId,monpedia_.gear[7].gearId, GameDef.GENDER_MALE);
        }
        else
        {
            hunterF.layerName = SimHunterUtil.GetCullingLayerName(0);
            hunterF.SetupBook(monpedia_.gear[0].gearId,monpedia_.gear[1].gearId,monpedia_.gear[2].gearId,monpedia_.gear[3].gearId, GameDef.GENDER_FAMALE);

            hunterM.layerName = SimHunterUtil.GetCullingLayerName(0);
            hunterM.SetupBook(monpedia_.gear[0].gearId,monpedia_.gear[1].gearId,monpedia_.gear[2].gearId,monpedia_.gear[3].gearId, GameDef.GENDER_MALE);
        }

        // The hunter root starts hidden so that the monster model shows first.
        monsterModel_.hunterRoot.SetActive(false);
    }

    public void SetUpEvolve()
    {
        int[] newGearId = new int[4];
        int plassevolutionGearCount = 0;
        // Each of the first four gears is replaced by the first entry of its evolution list. A
        // gear with no evolutions keeps its own id and adds one to the count.
        for(int i = 0; i < 4; i++)
        {
            if(SimBaseDataUtil.GetGearBaseData(monpedia_.gear[i].gearId).evolution.Length == 0)
            {
                newGearId[i] = monpedia_.gear[i].gearId;
                plassevolutionGearCount++;
            }
            else
            {
                newGearId[i] = SimBaseDataUtil.GetGearBaseData(monpedia_.gear[i].gearId).evolution[0].gearId;
            }

            
        }

        // If none of the four gears can evolve, the evolve models stay unset and isEvolve_ stays
        // false. Example: three gears without evolutions give a count of 3, so the evolved outfit
        // is built.
        if(plassevolutionGearCount >= 4)
        {
            return;
        }

        SimUIHunterModel hunterF = monsterModel_.evolveModelF;
        SimUIHunterModel hunterM = monsterModel_.evolveModelM;
        hunterF.layerName = SimHunterUtil.GetCullingLayerName(0);
        hunterF.SetupBook(newGearId[0],newGearId[1],newGearId[2],newGearId[3], GameDef.GENDER_FAMALE);

        hunterM.layerName = SimHunterUtil.GetCullingLayerName(0);
        hunterM.SetupBook(newGearId[0],newGearId[1],newGearId[2],newGearId[3], GameDef.GENDER_MALE);
        isEvolve_ = true;
    }

    public void ChangeModels()
    {
        // Flips between the monster and hunter roots based on the monster root's current active
        // state; the evolve root is hidden in both cases.
        if(monsterModel_.rootmonster.activeSelf)
        {
            monsterModel_.rootmonster.SetActive(false);
            monsterModel_.hunterRoot.SetActive(true);
        }
        else
        {
            monsterModel_.rootmonster.SetActive(true);
            monsterModel_.hunterRoot.SetActive(false);
        }
        monsterModel_.evolveRoot.SetActive(false);
    }

    public void DisableModels()
    {
        goMonsterModel_.SetActive(false);
        profile_.gameObject.SetActive(false);
    }

    /// <summary>
    /// False shows the monster root and true shows the hunter root. The profile and model holder
    /// are switched on first so that the chosen root is visible.
    /// </summary>
    public void SelectShowModels(bool monsterModelFlag)
    {
        profile_.gameObject.SetActive(true);
        goMonsterModel_.SetActive(true);
        if(monsterModelFlag == false)
        {
            monsterModel_.rootmonster.SetActive(true);
            monsterModel_.hunterRoot.SetActive(false);
        }
        else
        {
            monsterModel_.rootmonster.SetActive(false);
            monsterModel_.hunterRoot.SetActive(true);
        }
        monsterModel_.evolveRoot.SetActive(false);
    }

    public void SetSwitchBtnEnable(bool isEnable)
    {
        // Both layers are set to "2D" whatever isEnable is; only the switch object's active state
        // follows the argument. The window compares this layer to decide when to re-enable the
        // button.
        showSwitchBtn_.buttonBG.layer = LayerMask.NameToLayer("2D");
        profile_.GoGearQuestButton.layer= LayerMask.NameToLayer("2D");
        goSwitchModel_.SetActive(isEnable);
    }

    //初期化
    public override void cmdCreate() 
    {
        switch(phase)
        {
            case 0:
            // args[0] must be the pedia data and args[1] a boxed int id, in the order the window
            // passes them.
            monpedia_ = (SimJsonMonsterpediaData)args[0];
            monsterId_ = (int)args[1];
            isEvolve_ = false;
            requests_ = new SysResourceRequest[(int)ResourceType.Num];

            //リソースロード
            for (int i = 0; i < (int)ResourceType.Num; i++) 
            {
                // All loads start together; phase 1 polls them on each call.
                requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
            }
            phase = 1;
            break;
            case 1:

            //ロード待ち
            for (int i = 0; i < (int)ResourceType.Num; i++) 
            {
                // Returns until every request is done, so instantiation only ever sees loaded
                // prefabs.
                if (requests_[i].isDone == false) 
                {
                    return;
                }
            }

            // requests_[0] is the ProfileBase entry.
            goMonsterProfile_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[0].prefab);
            profile_ = goMonsterProfile_.GetComponent<SimMonsterProfile>();

            goSwitchModel_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.Switch].prefab);
            modelChangeBtn_ = goSwitchModel_.GetComponent<SimUIButton>();
            // The button and the switch component live on the same instantiated object.
            showSwitchBtn_ = goSwitchModel_.GetComponent<SimMenuSubBookSwitch>();

            goMonsterTitle_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.Title].prefab);
            monsterTitle_ = goMonsterTitle_.GetComponent<SimUIMonsterProfileTitle>();

            goMonsterModel_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.MonsterModel].prefab);
            monsterModel_ = goMonsterModel_.GetComponent<SimUIDetailMonsterModel>();

            // The camera goes on the Main panel rather than on this view's panel.
            goGachaCamera_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, requests_[(int)ResourceType.SimGachaCamera].prefab);
            phase++;
            break;
        case 2:
            // Runs one phase after instantiation, when the profile and title components exist.
            profile_.Setup(monpedia_, monsterId_);
            monsterTitle_.Setup(monsterId_);
            Done();
            break;
        }
    }

    public override void cmdShow()
    {
        // The model rotation is reset before every show.
        monsterModel_.InitRotation();
        SelfCommand(base.cmdShow, args);
        Done();
    }

    //解放
    public override void cmdRelease() 
    {
        // release_ is reached from here and from OnDestroy. requests_ is cleared after unloading,
        // so the assets are unloaded only once.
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
                requests_[i].UnloadAsset();
            }
            requests_ = null;
        }

        if (goMonsterProfile_ != null) 
        {
            UnityEngine.Object.Destroy(goMonsterProfile_);
            profile_ = null;
        }

        if (goSwitchModel_ != null) 
        {
            UnityEngine.Object.Destroy(goSwitchModel_);
            goSwitchModel_ = null;
        }

        if (goMonsterTitle_ != null) 
        {
            UnityEngine.Object.Destroy(goMonsterTitle_);
            monsterTitle_ = null;
        }

        if (goMonsterModel_ != null) 
        {
            UnityEngine.Object.Destroy(goMonsterModel_);
            goMonsterModel_ = null;
        }

        if (goHunterModels_ != null) 
        {
            UnityEngine.Object.Destroy(goHunterModels_);
            goHunterModels_ = null;
        }
        if (goGachaCamera_ != null) 
        {
            UnityEngine.Object.Destroy(goGachaCamera_);
            goGachaCamera_ = null;
        }

        // Component references are checked separately from the GameObject fields; a reference
        // already cleared above skips its block.
        if(profile_ != null)
        {
            UnityEngine.Object.Destroy(profile_.gameObject);
            profile_ = null;
        }
        monpedia_ = null;
        modelChangeBtn_ = null;

        if(showSwitchBtn_ != null)
        {
            UnityEngine.Object.Destroy(showSwitchBtn_.gameObject);
            showSwitchBtn_ = null;
        }

        if(monsterTitle_ != null)
        {
            UnityEngine.Object.Destroy(monsterTitle_.gameObject);
            monsterTitle_ = null;
        }

        if(monsterModel_ != null)
        {
            UnityEngine.Object.Destroy(monsterModel_.gameObject);
            monsterModel_ = null;
        }


    }

}
}
