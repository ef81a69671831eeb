/*
 * Builds the quest map for one world and holds the references that the clear animation reads.
 * Setup stores the quest list and uses _worldId to find this world's data. It then collects every
 * SimUIQuestIconRoot below this object and sets up normal, gacha and friend icons, then roads,
 * then fogs, in that order. The later steps read normalIcons_, and the road step reads gachaIcon_.
 * For a quest clear, a world clear or a first visit to a reached world, the road and fog steps
 * pick the road, icon and fogs to animate, and the potato marker's start and end icons.
 * PlacePotato places the marker at or between icons, and FinishiClearAction sets the clear and
 * marker references back to null.
 */
using System.Linq;
using DRAROTEC;

namespace Simulation
{
    public class SimUIQuestMap : UnityEngine.MonoBehaviour
    {
        public SimUIPinchView pinchView { get { return _pinchView; } }
        public SimUIQuestIconRoot[] normalIcons { get { return normalIcons_; } }
        public SimUIQuestIconRoot[] bossIcons { get { return bossIcons_; } }
        public SimUIQuestFog[] fogs { get { return fogs_; } }
        public SimUIQuestIconRoot gachaIcon { get { return gachaIcon_; } }
        public SimUIQuestIconRoot questClearIcon { get { return questClearIcon_; } }
        public UISlider questClearRoad { get { return questClearRoad_; } }
        public UnityEngine.Vector3 clearRoadCenter { get { return clearRoadCenter_; } }
        public SimUIQuestFog[] questClearFogs { get { return questClearFogs_; } }
        /// <summary>
        /// After this call, questClearIcon, questClearRoad, questClearFogs, potatoIcon and
        /// potatoIconTo return null, while clearRoadCenter keeps its last value.
        /// </summary>
        public void FinishiClearAction()
        {
            questClearIcon_ = null;
            questClearRoad_ = null;
            questClearFogs_ = null;
            potatoIcon_ = potatoIconTo_ = null;
        }
        public SimUIQuestIconRoot potatoIcon { get { return potatoIcon_; } }
        public SimUIQuestIconRoot potatoIconTo { get { return potatoIconTo_; } }
        /// <summary>
        /// Puts goRoot under the icon's parent, at the icon's local position plus its
        /// potatoPosition offset. Rotation and scale go on the inner object go, not on goRoot.
        /// </summary>
        public void PlacePotato(UnityEngine.GameObject goRoot, UnityEngine.GameObject go, SimUIQuestIconRoot icon)
        {
            UnityEngine.Transform t = goRoot.transform;
            UnityEngine.Transform potatoT = go.transform;
            t.parent = icon.transform.parent;
            t.localPosition = icon.transform.localPosition + icon.potatoPosition;
            potatoT.eulerAngles = icon.potatoRotation;
            potatoT.localScale = icon.potatoScale;
        }
        /// <summary>
        /// Works like the single-icon overload, but position, rotation and scale are each lerped
        /// from iconFrom to iconTo with duration as the factor. Vector3.Lerp clamps that factor to
        /// 0..1, so 0 gives iconFrom's placement, 0.5 the halfway point and 1 iconTo's. goRoot goes
        /// under iconFrom's parent, so both icons' local positions must share that parent for the
        /// result to line up.
        /// </summary>
        public void PlacePotato(
            UnityEngine.GameObject goRoot, 
            UnityEngine.GameObject go, 
            SimUIQuestIconRoot iconFrom, 
            SimUIQuestIconRoot iconTo, 
            float duration)
        {
            UnityEngine.Transform t = goRoot.transform;
            UnityEngine.Transform potatoT = go.transform;
            t.parent = iconFrom.transform.parent;
            t.localPosition = UnityEngine.Vector3.Lerp(
                iconFrom.transform.localPosition + iconFrom.potatoPosition,
                iconTo.transform.localPosition + iconTo.potatoPosition,
                duration);
            potatoT.eulerAngles = UnityEngine.Vector3.Lerp(iconFrom.potatoRotation, iconTo.potatoRotation, duration);
            potatoT.localScale = UnityEngine.Vector3.Lerp(iconFrom.potatoScale, iconTo.potatoScale, duration);
        }
        /// <summary>
        /// Id of the world this map shows. Setup uses it to pick this world's entries from the
        /// quest list and base data, and the road and fog steps compare it with newWorldId.
        /// </summary>
        [UnityEngine.SerializeField]
        private int _worldId;
        /// <summary>
        /// Adds a friend entry for the current user, built from the home user parameters, to the
        /// icon of the newest quest. It does nothing when no normal icon has that quest id, and it
        /// needs Setup to have filled normalIcons_ and questList_ first.
        /// </summary>
        public void AddSelfIcon()
        {
            var selfIcon = normalIcons_.Find((p) => questList_.newQuestId == p.questId);
            if (selfIcon != null)
            {
                selfIcon.AddFriend(new SimJsonWorldFriendData()
                {
                    userId = SimParamManager.jsonHome.userParam.userId,
                    worldId = questList_.newWorldId,
                    questId = questList_.newQuestId,
                    name = SimParamManager.jsonHome.userParam.name,
                });
            }
        }

        [UnityEngine.SerializeField]
        private SimUIPinchView _pinchView;

        public void Setup(SimJsonQuestList questList, SimJsonGameBaseData baseData, SimQuestMapStartType startType)
        {
            questList_ = questList;
            worldData_ = questList.world.Find(p => p.worldId == _worldId);
            worldBaseData_ = baseData.worldBase.Find(p => p.worldId == _worldId);
            startType_ = startType;
            // Passing true also returns inactive children, so hidden icons are still set up and
            // joined by roads.
            icons_ = GetComponentsInChildren<SimUIQuestIconRoot>(true);
            setupNormalIcons_(questList);
            setupGachaIcon_(questList);
            setupFriendIcons_(questList);
            setupRoads_(questList);
            setupFogs_(questList);
            // The touch area is the screen rectangle with _bannerHeight (176) taken off its
            // height, while the view area is the full screen. For example, a screen height of 1136
            // gives a touch height of 960.
            _pinchView.touchRect = new UnityEngine.Rect(0f, -SysCameraClip.Height, SysCameraClip.Width, SysCameraClip.Height - _bannerHeight);
            _pinchView.viewRect = new UnityEngine.Rect(0f, -SysCameraClip.Height, SysCameraClip.Width, SysCameraClip.Height);
            // Sets the content's y offset to scrollRect.height minus the screen height. A
            // 2000-unit scroll area on a 1136-unit screen gives y = 864.
            _pinchView.transform.localPosition = new UnityEngine.Vector3(0f, _pinchView.scrollRect.height - SysCameraClip.Height, 0f);
        }
        private const float _bannerHeight = 176f;
        private SimUIQuestIconRoot[] icons_;
        private SimUIQuestIconRoot[] normalIcons_;
        private SimUIQuestIconRoot[] bossIcons_;

        /// <summary>
        /// One group of fogs tied to one boss icon. fogs starts as an empty array, so a group never
        /// has a null list.
        /// </summary>
        private class FogInfo
        {
            public SimUIQuestIconRoot bossIcon;
            public SimUIQuestFog[] fogs = new SimUIQuestFog[0];
        }
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject[] _goFogRoots;
        private FogInfo[] fogInfos_;
        private SimUIQuestIconRoot gachaIcon_;
        private void setupNormalIcons_(SimJsonQuestList questList)
        {
            // Sorting by questId makes road order and later index lookups follow quest order
            // rather than hierarchy order.
            this.normalIcons_ = icons_.Where((icon) => icon.iconType == SimQuestIconType.Normal).OrderBy((icon) => icon.questId).ToArray();
            foreach (SimUIQuestIconRoot icon in normalIcons_)
            {
                SimJsonQuestData questData = worldData_.quest.Find((p) => p.questId == icon.questId);
                SimJsonQuestBaseData questBaseData = worldBaseData_.questBase.Find((p) => p.questId == icon.questId);
                // An icon with no matching quest data is logged and left unset, and is dropped
                // from normalIcons_ below, so later steps never read its questBaseData.
                if (questData == null || questBaseData == null)
                {
                    SysDebug.LogError("questId {0} not found", icon.questId);
                    continue;
                }
                // An icon is open when its quest is at or before the newest quest, and marked new
                // only for the newest quest while isNew is set. For example, newQuestId 5 opens
                // icons 1 to 5 and flags icon 5 as new.
                icon.SetupIcon(questData, questBaseData, (questList.newQuestId >= icon.questId), 
                    questList.newQuestId == icon.questId && questList.isNew);
            }
            normalIcons_ = normalIcons_.Where((icon) => icon.questBaseData != null).ToArray();
            // Only QUEST_ICON_BOSS icons go here; setupFogs_ collects boss and gacha icons on its
            // own.
            bossIcons_ = normalIcons_.Where((icon) => icon.questBaseData.iconType == GameDef.QUEST_ICON_BOSS).ToArray();
        }
        private void setupFriendIcons_(SimJsonQuestList questList)
        {
            // Each friend is attached to the normal icon of the quest they are on, and a friend
            // whose quest has no icon in this world is skipped.
            foreach (SimJsonWorldFriendData friend in questList.friend)
            {
                var friendIcon = normalIcons_.Find((p) => friend.questId == p.questId);
                if (friendIcon != null)
                {
                    friendIcon.AddFriend(friend);
                }
            }
            // The user's own entry is added unless the map opens for a quest clear, and then only
            // if this world lies past the newest world or is not new. So on a first visit to the
            // newest world the self icon is left out.
            if (startType_ != SimQuestMapStartType.QuestClear)
            {
                if (_worldId > SimParamManager.jsonQuestList.newWorldId || !worldData_.isNew)
                {
                    AddSelfIcon();
                }
            }
            // The marker starts at the newest quest's icon. setupRoads_, which runs later, may
            // replace it for clear and first-visit starts.
            var potato = normalIcons_.Find((p) => questList.newQuestId == p.questId);
            if (potato != null)
            {
                potatoIcon_ = potato;
            }
        }
        /// <summary>
        /// The gacha icon copies the quest and base data of a normal icon whose base icon type is
        /// QUEST_ICON_GACHA, with the same open and new rules as normal icons. If either icon is
        /// missing, the gacha icon stays unset.
        /// </summary>
        private void setupGachaIcon_(SimJsonQuestList questList)
        {
            gachaIcon_ = icons_.Find((p) => p.iconType == SimQuestIconType.Gacha);
            if (gachaIcon_ == null) { return; }
            var lastBoss = normalIcons_.Find((p) => p.questBaseData.iconType == GameDef.QUEST_ICON_GACHA);
              
            if (lastBoss == null) { return; }
            gachaIcon_.SetupIcon(lastBoss.questData, lastBoss.questBaseData, (questList.newQuestId >= lastBoss.questId), 
                questList.newQuestId == lastBoss.questId && questList.isNew);
        }
        /// <summary>
        /// The route runs from the previous-world icon (if any), through the normal icons in quest
        /// order, to the next-world icon (if any). One road is laid between each consecutive pair.
        /// </summary>
        private void setupRoads_(SimJsonQuestList questList)
        {
            var _roadIcons = new System.Collections.Generic.List<SimUIQuestIconRoot>();
            var iconPrev = icons_.Find((icon) => icon.iconType == SimQuestIconType.WorldPrev);
            var iconNext = icons_.Find((icon) => icon.iconType == SimQuestIconType.WorldNext);
            if (iconPrev != null)
            {
                // The previous-world link opens once this world is reached; the next-world link
                // opens only when a later world is reached. With newWorldId 3 on world 3, prev is
                // open and next is not.
                iconPrev.isOpen = questList.newWorldId >= _worldId;
                _roadIcons.Add(iconPrev);
            }
            foreach (var icon in normalIcons_)
            {
                _roadIcons.Add(icon);
            }
            if (iconNext != null)
            {
                iconNext.isOpen = questList.newWorldId > this._worldId;
                _roadIcons.Add(iconNext);
            }
            this.roadIcons_ = _roadIcons.ToArray();
            // n icons need n-1 roads, and Max keeps the count at 0 when there are no icons.
            var roadCount = System.Math.Max(0, roadIcons_.Length - 1);
            this.roads_ = new UISlider[roadCount];
            UnityEngine.GameObject roadPrefabs = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestMapRoad.prefab");
            for (int i = 0; i < roadCount; ++i)
            {
                var vec = roadIcons_[i + 1].transform.localPosition - roadIcons_[i].transform.localPosition;
                roads_[i] = roadPrefabs.InstantiateAsChild(_pinchView.transform).GetComponent<UISlider>();
                roads_[i].transform.localPosition = roadIcons_[i].transform.localPosition;
                // Road length comes from setting the X scale to distance/200, so icons 300 units
                // apart give a scale of 1.5.
                roads_[i].transform.SetLocalScaleX(vec.magnitude / 200f);
                // Near-vertical segments get a fixed plus or minus 90 degrees; all others use
                // Atan2, so a vector of (100, 100) gives 45 degrees.
                if (UnityEngine.Mathf.Abs(vec.x) < 0.001f)
                {
                    roads_[i].transform.SetEulerAngles(0f, 0f, vec.y > 0f ? 90f : -90f);
                }
                else
                {
                    roads_[i].transform.SetEulerAngles(0f, 0f, UnityEngine.Mathf.Atan2(vec.y, vec.x) * UnityEngine.Mathf.Rad2Deg);
                }
                // A road is drawn full only when the icon it leads to is open.
                this.roads_[i].value = (roadIcons_[i + 1].isOpen) ? 1f : 0f;
            }
            // On a clear, the road leaving the cleared quest is reset to empty and the icon after
            // it is closed, so the clear animation can open them again. That road and its midpoint
            // are stored, and the marker starts from the cleared icon.
            if (startType_ == SimQuestMapStartType.QuestClear ||
                startType_ == SimQuestMapStartType.WorldClear)
            {
                for (int i = 0; i < roadIcons_.Length; i++)
                {
                    if (roadIcons_[i].iconType == SimQuestIconType.Normal &&
                        roadIcons_[i].questId == SimParamManager.callOtherScene.questId)
                    {
                        // Skips the last icon on the route, which has no outgoing road.
                        if (roads_.Length > i)
                        {
                            roads_[i].value = 0f;
                            roadIcons_[i + 1].isOpen = false;
                            roadIcons_[i + 1].isNew = false;
                            questClearRoad_ = roads_[i];
                            clearRoadCenter_ = UnityEngine.Vector3.Lerp(
                                roadIcons_[i].transform.localPosition,
                                roadIcons_[i + 1].transform.localPosition,
                                0.5f);
                            potatoIcon_ = roadIcons_[i];
                            // Only a quest clear has a next icon to reveal and a marker
                            // destination; a world clear uses the gacha icon as the clear icon
                            // instead.
                            if (startType_ == SimQuestMapStartType.QuestClear)
                            {
                                questClearIcon_ = roadIcons_[i + 1];
                                questClearIcon_.CloseForClearIcon();
                                potatoIconTo_ = roadIcons_[i + 1];
                            }
                        }
                        if (startType_ == SimQuestMapStartType.WorldClear)
                        {
                            gachaIcon_.isOpen = false;
                            questClearIcon_ = gachaIcon_;
                        }
                    }
                }
            }
            else if (this._worldId <= SimParamManager.jsonQuestList.newWorldId && this.worldData_.isNew)
            {
                // On a first visit to a reached world, the road from the previous-world icon to
                // the first quest is set up for the same animation. Without a previous-world icon,
                // nothing is set.
                if (iconPrev != null)
                {
                    this.roads_[0].value = 0f;
                    this.roadIcons_[1].isOpen = false;
                    this.roadIcons_[1].isNew = false;
                    clearRoadCenter_ = UnityEngine.Vector3.Lerp(
                        roadIcons_[0].transform.localPosition,
                        roadIcons_[1].transform.localPosition,
                        0.5f);
                    questClearRoad_ = roads_[0];
                    questClearIcon_ = roadIcons_[1];
                    questClearIcon_.CloseForClearIcon();
                    potatoIcon_ = roadIcons_[0];
                    potatoIconTo_ = roadIcons_[1];
                }
            }
        }
        private void setupFogs_(SimJsonQuestList questList)
        {
            // FogRootsに設定されたオブジェクトに、自動でFogコンポーネントをセットする
            fogs_ = new SimUIQuestFog[_goFogRoots.Length];
            for (int i = 0; i < _goFogRoots.Length; i++)
            {
                fogs_[i] = _goFogRoots[i].AddComponent<SimUIQuestFog>();
                fogs_[i].Setup();
            }

            // Fogの依存関係を設定する
            var bossIcons = normalIcons_.Where((icon) => (icon.questBaseData.iconType == GameDef.QUEST_ICON_BOSS || icon.questBaseData.iconType == GameDef.QUEST_ICON_GACHA)).ToArray();
            var infos = new System.Collections.Generic.List<FogInfo>();
            var fogs = new System.Collections.Generic.List<SimUIQuestFog>();
            for (int bossId = 0; bossId < bossIcons.Length; ++bossId)
            {
                // fogListを積む
                fogs.Add(fogs_[bossId]);
                // Fog k pairs with the k-th boss or gacha icon. A group closes at a boss whose
                // base data sets clearFog, or at the last boss. With bosses A, B and C whose
                // clearFog is false, true, false, the groups are {fog 0, fog 1} under B and {fog
                // 2} under C.
                var clearFog = SimBaseDataUtil.GetBaseData(bossIcons[bossId].questData).clearFog;
                if (clearFog || bossId == bossIcons.Length - 1)
                {
                    infos.Add(new FogInfo()
                    {
                        bossIcon = bossIcons[bossId],
                        fogs = fogs.ToArray(),
                    });
                    fogs.Clear();
                }
            }

            // 手前から消す
            var fogPointIndex = -1;
            // fogPointIndex marks the last hidden group, and -1 hides none because the world is
            // not reached. Otherwise it counts the groups whose boss quest comes before the newest
            // quest, so group 0 hides as soon as the world is reached. With group bosses at quests
            // 5, 10 and 15 and newQuestId 8, it is 1, which hides groups 0 and 1.
            if (questList.newWorldId >= _worldId)
            {
                fogPointIndex = 0;
                for (int i = 0; i < infos.Count; i++)
                {
                    if (infos[i].bossIcon.questData.questId < questList.newQuestId)
                    {
                        fogPointIndex = i + 1;
                    }
                }
            }

            if (startType_ == SimQuestMapStartType.QuestClear)
            {
                var questCLearedId = SimParamManager.callOtherScene.questId;
                // When the cleared quest is a group's boss, the next group's fogs become the clear
                // fogs. The index then drops by one so that group stays visible for the animation.
                // The loop stops before the last group, which has no next group.
                for (int i = 0; i < infos.Count - 1; i++)
                {
                    if (infos[i].bossIcon.questData.questId == questCLearedId)
                    {
                        questClearFogs_ = infos[i + 1].fogs;
                        --fogPointIndex;
                    }
                }
            }
            // A first visit to a reached world uses the first group as the clear fogs and leaves
            // every group visible.
            if (_worldId <= SimParamManager.jsonQuestList.newWorldId && this.worldData_.isNew)
            {
                if (infos.Count > 0)
                {
                    questClearFogs_ = infos[0].fogs;
                    fogPointIndex = -1;
                }
            }
            for (int i = 0; i < infos.Count; i++)
            {
                if (i <= fogPointIndex)
                {
                    foreach (SimUIQuestFog fog in infos[i].fogs)
                    {
                        fog.gameObject.SetActive(false);
                    }
                }
                else
                {
                    foreach (SimUIQuestFog fog in infos[i].fogs)
                    {
                        fog.gameObject.SetActive(true);
                        // Visible fogs start their waiting animation.
                        fog.anime.Play("quest_map_fog_waiting");
                    }
                }
            }
        }

        /// <summary>
        /// ルート配置用のアイコン.
        /// </summary>
        private SimUIQuestIconRoot[] roadIcons_;

        /// <summary>
        /// roads_[i] joins roadIcons_[i] to roadIcons_[i + 1].
        /// </summary>
        private UISlider[] roads_;

        private SimJsonQuestList questList_;

        private SimJsonWorldData worldData_;

        private SimJsonWorldBaseData worldBaseData_;

        /// <summary>
        /// クリア演出中、道演出に使うアイコン.
        /// </summary>
        private SimUIQuestIconRoot questClearIcon_;

        /// <summary>
        /// クリア演出中に、道と共に表示されるフォグ.
        /// </summary>
        private SimUIQuestFog[] questClearFogs_;

        /// <summary>
        /// クリア演出に使う道.
        /// </summary>
        private UISlider questClearRoad_;

        /// <summary>
        /// マップ表示開始時の演出種別.
        /// </summary>
        private SimQuestMapStartType startType_;

        /// <summary>
        /// 道の中心位置.
        /// </summary>
        private UnityEngine.Vector3 clearRoadCenter_;

        /// <summary>
        /// いとまきアイコン.
        /// </summary>
        private SimUIQuestIconRoot potatoIcon_;

        /// <summary>
        /// 移動先のイトマキアイコン.
        /// </summary>
        private SimUIQuestIconRoot potatoIconTo_;

        /// <summary>
        /// クリア地点以降のフォグ.
        /// </summary>
        private SimUIQuestFog[] fogs_;
    }
}
