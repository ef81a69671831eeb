/*
 * Shows the friends at a quest icon and cycles the name label through them every two seconds,
 * while extra friend sprites show how many there are.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Simulation {
	public class SimUIQuestIconFriend : MonoBehaviour {
		private const float INTERVAL = 2;

		private int index_ = 0;
		private float counter_ = 0;

		private List< SimJsonWorldFriendData > friends_ = new List< SimJsonWorldFriendData >();
		[SerializeField] private UILabel _labelName = null;
		[SerializeField] private UISprite[] _sprFriends = null;
		[SerializeField]  private SimUIButton _button = null;

		public SimUIButton button {
			get { return _button; }
		}

		public void AddFriend(SimJsonWorldFriendData friendData) {
			friends_.Add( friendData );
			
			if ( friends_.Count == 1 ) {
				_labelName.text = friendData.name;
			}
			for ( int i = 0; i < _sprFriends.Length; ++i ) {
				// Sprite i appears once at least i + 2 friends exist, so with 3 friends sprites 0
				// and 1 show.
				_sprFriends[ i ].enabled = friends_.Count >= i + 2;
			}
		}
		
		public void Update() {
			if ( friends_.Count <= 0 ) {
				return;
			}
			bool modified = false;
			counter_ += Time.deltaTime;
			// Loops so that a long frame still advances the right number of steps: a counter of
			// 1.5 plus 2.7 gives 4.2, which makes two steps and leaves 0.2.
			while ( counter_ >= INTERVAL ) {
				modified = true;

				counter_ -= INTERVAL;
				index_ = ( index_ + 1 ) % friends_.Count;
			}
			if ( modified ) {
				_labelName.text = friends_[ index_ ].name;
			}
		}
	}
}
