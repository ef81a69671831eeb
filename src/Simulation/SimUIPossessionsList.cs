/*
 * Shows the player's held item counts, formatting each userParam value with
 * SimItemUtil.GetItemNum. SimShopWindow calls Setup at the end of DialogAnswerYes, after a
 * successful purchase.
 */
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// 所有リスト
    /// </summary>
    public class SimUIPossessionsList : UnityEngine.MonoBehaviour
    {
        [SerializeField] UILabel _labelItemNum01;		// スタミナ節約数
        [SerializeField] UILabel _labelItemNum02;		// 免許証数
        [SerializeField] UILabel _labelItemNum03;		// 片付け箱数
        [SerializeField] UILabel _labelItemNum04;		// コロシアムチケット数
        [SerializeField] UILabel _labelItemNum05;		// オーブのおかたづけ券
		 
		
		public void Setup()
        {
			_labelItemNum01.text = SimItemUtil.GetItemNum(20000001, SimParamManager.jsonHome.userParam.potStamina); //スタミナ節約
			_labelItemNum02.text = SimItemUtil.GetItemNum(20000002, SimParamManager.jsonHome.userParam.potPower);//免許証
			// This entry passes 0 rather than a userParam value.
			_labelItemNum03.text = SimItemUtil.GetItemNum(20000004, 0);
			_labelItemNum04.text = SimItemUtil.GetItemNum(20000003, SimParamManager.jsonHome.userParam.ticket);//チケット
			_labelItemNum05.text = SimItemUtil.GetItemNum(20000006, SimParamManager.jsonHome.userParam.orbToreru);//オーブのおかたづけ券
		}
	}
}
