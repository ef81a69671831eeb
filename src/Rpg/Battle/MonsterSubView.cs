using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle
{
    /// <summary>
    /// モンスターのステータス表示ビュー
    /// </summary>
    public class MonsterSubView : CommonInfoView
    {
    }
}
