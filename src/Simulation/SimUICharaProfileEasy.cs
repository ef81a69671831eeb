/*
 * Fills a short player profile panel: `Setup` copies a player record into serialized labels, rank
 * badges and friend markers through write-only properties, which can also be set one at a time.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUICharaProfileEasy : MonoBehaviour
	{
		[SerializeField] UILabel		_labelMessage;
		[SerializeField] UILabel		_labelPlayerName;
		[SerializeField] UILabel		_labelDegree;
		[SerializeField] UILabel		_labelLevel;
		[SerializeField] UILabel		_labelTotalPower;
		[SerializeField] UILabel		_labelHP;
		[SerializeField] UILabel		_labelPower;
		[SerializeField] SimUINumber	_numberRanking;
		[SerializeField] GameObject[]	_goRankingTop3;
		[SerializeField] SimUIButton	_button;
		[SerializeField] Animation		_animeShow;
		[SerializeField] GameObject		_goFavorite;
		[SerializeField] GameObject		_goFriend;
		[SerializeField] GameObject		_goRealFriend;
		[SerializeField] SimUIHunterRank 	_hunterRank;
		[SerializeField] SimUIHunterDegree 	_degree;
		
		public string message
		{
			set { _labelMessage.text = value; }
		}

		public string playerName
		{
			set { _labelPlayerName.text = value; }
		}

		public string degree
		{
			set { if (_labelDegree != null) _labelDegree.text = value; }
		}
		
		public int level
		{
			set { _labelLevel.text = value.ToString(); }
		}
		
		public int totalPower
		{
			set { _labelTotalPower.text = value.ToString(); }
		}
		
		public int hp
		{
			set { _labelHP.text = value.ToString(); }
		}
		
		public int power
		{
			set { _labelPower.text = value.ToString(); }
		}
		
		/// <summary>
		/// Ranks 1 to 3 light one top badge and hide the number; 4 and above show the number with
		/// no badge. For example, 2 enables badge index 1 and 5 shows the number; 0 or below shows
		/// neither.
		/// </summary>
		public int ranking
		{
			set
			{
				_numberRanking.number = value;
				_numberRanking.isDisplay = value >= 4;
				for (int i = 0; i < 3; ++i)
				{
					_goRankingTop3[i].SetActive(value == i + 1);
				}
			}
		}
		
		public SimUIButton button
		{
			get { return _button; }
		}
		
		public Animation animeShow
		{
			get { return _animeShow; }
		}
		
		public void Setup(SimJsonPlayerData playerData, int rank)
		{
			message = playerData.message;
			playerName = playerData.name;
			degree = playerData.degree;
			level = playerData.level;
			totalPower = playerData.hunter.totalPower;
			hp = playerData.hunter.hp;
			power = playerData.hunter.power;
			ranking = rank;
			_goFavorite.SetActive(playerData.favorite);
			// A `friend` value of 1 or 2 selects one of two markers; any other value shows
			// neither.
			_goFriend.SetActive(playerData.friend == 1);
			_goRealFriend.SetActive(playerData.friend == 2);
			
			// The hunter rank and degree widgets are optional and null-checked; the other
			// serialized references must be assigned.
			if (_hunterRank != null)
				_hunterRank.Setup(playerData.rank);

			if (_degree != null)
				_degree.Setup(playerData.degreeData);

		}
	}
}
