/*
 * Scroll-view cell showing one player's competition ranking entry: level, degree name, name, total
 * power, points, weapon icon, a 3D hunter model, friend and favorite markers, hunter rank badge
 * and an optional tournament placement. The array overload stores the list so WrapSetup can later
 * redraw the cell for another index; both routes end in the single-entry Setup, which writes every
 * widget.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
  public class SimUICellCompeRank : SimUICell
  {
    [SerializeField] private UILabel _labelLevel;
    [SerializeField] private UILabel _labelDegree;
    [SerializeField] private UILabel _labelName;
    [SerializeField] private UILabel _labelTotalPower;
    [SerializeField] private UISprite _sprWeapon;
    [SerializeField] private SimUIHunterModel _hunterModel;
    [SerializeField] private Camera _hunterCamera;
    [SerializeField] private SimUIButton _button;
    [SerializeField] private UILabel _labelFriend;
    [SerializeField] private UILabel _labelRealFriend;
    [SerializeField] private UISprite _sprFavorite;

    [SerializeField] private UILabel _labelPoint;
    [SerializeField] private UILabel _hunterRankShortLabel;
    [SerializeField] private UISprite _rankSprite;

    [SerializeField] private GameObject _goResultRanking;
    [SerializeField] private UILabel _resultRankingLabel;
    [SerializeField] private UISprite _resultRankingSprite;

    /// <summary>
    /// Set only by the array Setup; WrapSetup indexes into it, so that overload must have run
    /// first.
    /// </summary>
    private SimJsonCompeRankPlayerData[] playerDatas_;

    public SimUIHunterModel hunterModel
    {
      get { return _hunterModel; }
    }

    public Camera hunterCamera
    {
      get { return _hunterCamera; }
    }

    public SimUIButton button
    {
      get { return _button; }
    }

    /// <summary>
    /// Write-only toggle for the favorite marker, the same one Setup sets from playerData.favorite.
    /// </summary>
    public bool favorite
    {
      set { _sprFavorite.gameObject.SetActive(value); }
    }

    public void Setup(SimJsonCompeRankPlayerData[] playerDatas, int cellNo, int listIndex)
    {
      this.playerDatas_ = playerDatas;
      this.listIndex = listIndex;
      // listIndex picks the entry to draw; cellNo is passed on only for the model's culling layer.
      Setup(playerDatas[listIndex], cellNo, listIndex);
    }

    public void Setup(SimJsonCompeRankPlayerData playerData, int cellNo, int listIndex)
    {
      this.listIndex = listIndex;
      // 사냥꾼의 레벨
      _labelLevel.text = playerData.level.ToString();
      // 어크레다 랭크
      _labelDegree.text = playerData.degreeData.name;
      // 사냥꾼의 이름
      _labelName.text = playerData.name;
      // 사냥꾼의 총 전력
      _labelTotalPower.text = playerData.totalPower.ToString();
      // 포인트
      _labelPoint.text = SysTextData.GetText("compe_point", playerData.point.ToString());

      // 장비 정보
      var gearData = SimParamManager.jsonGameBaseData.GetGearBaseData(playerData.weaponGearId);
      // 무기
      _sprWeapon.spriteName = SimIconUtil.GetEquipIconName(gearData);

      // 3D 사냥꾼
      _hunterModel.Setup(playerData.weaponGearId, playerData.headGearId, playerData.armGearId, playerData.bodyGearId, playerData.gender, playerData.face, SimHunterUtil.GetCullingLayerName(cellNo));
      // The camera renders just the layer the model was given, a name derived from cellNo.
      _hunterCamera.cullingMask = _hunterModel.layerMask;

      // 친구
      _labelFriend.gameObject.SetActive((playerData.friend == 1));
      // A friend value of 1 and one of 2 each show a different label; any other value hides both.
      _labelRealFriend.gameObject.SetActive((playerData.friend == 2));
      _sprFavorite.gameObject.SetActive(playerData.favorite);

      // 계급 배지
      _hunterRankShortLabel.text = SimParamManager.jsonGameBaseData.hunterRank[playerData.hunterRankId - 1].shortName;
      // hunterRankId is 1-based: id 1 reads hunterRank[0], and id 0 is out of range. A rank whose
      // layer is 3 gets sprite spr_icon_hr_03.
      _rankSprite.spriteName = "spr_icon_hr_0" + SimParamManager.jsonGameBaseData.hunterRank[playerData.hunterRankId - 1].layer.ToString();

      // 대회 우승 계급
      if(playerData.order != 0)
      {
        _goResultRanking.SetActive(true);
        _resultRankingLabel.text = playerData.order.ToString();
        switch(playerData.order)
        {
          case 1:
          case 2:
          case 3:
            _resultRankingSprite.spriteName = "spr_rank_back_" + playerData.order.ToString();
            break;
          default:
            _resultRankingSprite.spriteName = "spr_rank_back_other";
            break;
        }
        
      }
      else
      {
        _goResultRanking.SetActive(false);
      }
      
    }

    public override void WrapSetup(int cellNo, int listIndex)
    {
      // Base wrap handling runs first, then the cell is redrawn from the stored array at the new
      // listIndex.
      base.WrapSetup(cellNo, listIndex);
      Setup(playerDatas_[listIndex], cellNo, listIndex);
    }
  }
}
