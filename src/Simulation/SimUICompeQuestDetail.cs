/*
 * Shows a competition quest's details: title, license, event message and rule title. It also
 * places gear icons for the boss and the other monsters under serialized transforms. Setup first
 * destroys any icons from a previous call through releaseData_, so it can be called again for
 * another quest. Icons appear as secret until the quest has been cleared at least once; after that
 * they show the monster and its level.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUICompeQuestDetail : MonoBehaviour
	{
		private	SimUIGearIcon	bossIcon_ = null;
		private	SimUIGearIcon		[] monsterIcons_ = null;

		[SerializeField]	private	UILabel		_labelTitle		= null;
		[SerializeField]	private	UILabel		_labelRule		= null;
		[SerializeField]	private	UILabel		_labelLicense	= null;
		[SerializeField]	private	Transform	_trsBossMonster	= null;			// ボスモンスターアイコンのTransform。
		[SerializeField]	private	Transform	[]_trsMonsters	= null;
		[SerializeField]	private	SimUIButton	_buttonSolo		= null;
		[SerializeField]	private	SimUIButton	_buttonMulti	= null;
		[SerializeField]	private	SimUIButton	_buttonMultiFriend	= null;
		[SerializeField]	private	Animation	_anime			= null;
		[SerializeField]	private	UILabel		_labelEvent		= null;

		public	SimUIButton		buttonSolo		{ get { return _buttonSolo;		} }
		public	SimUIButton		buttonMulti		{ get { return _buttonMulti;	} }
		public	SimUIButton		buttonMultiFriend	{ get { return _buttonMultiFriend;	} }
		public	Animation		anime			{ get { return _anime;			} }

		public void Setup( SimJsonQuestData questData, SimJsonQuestBaseData questBaseData, SimJsonCompeRuleData ruleData )
		{
			// Clearing runs before the null check, so null quest data removes the icons but leaves
			// the labels with their old text.
			releaseData_();

			if( questData == null || questBaseData == null ){ return; }

			_labelTitle.text   = SimQuestUtil.GetQuestTitleTwoLine( questBaseData );
			_labelLicense.text = questData.license.ToString();
			_labelEvent.text   = questData.eventMessage;
			_labelRule.text    = ruleData.title;
			GameObject prefab		= SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab" );
			// ボスモンスターアイコン.
			{
				// boss 0 means no boss icon is created.
				if( questBaseData.boss != 0 )
				{
					bossIcon_ = SysGameObjectExtension.InstantiateAsChild( prefab, _trsBossMonster ).GetComponent<SimUIGearIcon>();
					// numClear 0 shows a secret icon in place of the boss.
					if( questData.numClear == 0 )
					{
						bossIcon_.SetupSecret();
					}
					else
					{
						bossIcon_.Setup( questBaseData.boss, false, questBaseData.bossLv, false, false );
						bossIcon_.showLabel = SimUIGearIcon.IconLabel.Level;
					}
					// Adds 10 to the depth of the icon and its children.
					SysUIUtil.AddDepthRecursively( bossIcon_.gameObject, 10 );
				}
			}

			// モンスタアイコン.
			{
				if( questBaseData.monster.Length != 0 )
				{
					// monster, monsterLv and _trsMonsters are indexed with the same i, so each
					// needs at least monster.Length entries.
					monsterIcons_ = new SimUIGearIcon[questBaseData.monster.Length];
					for( int i = 0; i < questBaseData.monster.Length; ++i )
					{
						monsterIcons_[i] = SysGameObjectExtension.InstantiateAsChild( prefab, _trsMonsters[i] ).GetComponent<SimUIGearIcon>();
						if( questData.numClear == 0 )
						{
							monsterIcons_[i].SetupSecret();
						}
						else
						{
							monsterIcons_[i].Setup( questBaseData.monster[i], false, questBaseData.monsterLv[i], false, false );
							monsterIcons_[i].showLabel = SimUIGearIcon.IconLabel.Level;
						}
						SysUIUtil.AddDepthRecursively( monsterIcons_[i].gameObject, 10 );
					}
				}
			}
		}

		public void releaseData_()
		{
			if( bossIcon_ != null )
			{
				Destroy( bossIcon_.gameObject );
				bossIcon_ = null;
			}

			// Every icon in the array is destroyed, then the array is dropped, so a later Setup
			// starts from empty.
			if( monsterIcons_ != null )
			{
				for( int i = 0; i < monsterIcons_.Length; ++i )
				{
					Destroy( monsterIcons_[i].gameObject );
				}
				monsterIcons_ = null;
			}
		}
	}
}
