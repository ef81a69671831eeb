/*
 * Pages through rule images. SetPage turns on only the texture at the given index and returns
 * whether that index was in range.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIRankingRule : MonoBehaviour
	{
		[SerializeField] private UITexture[] _textureRule;
		[SerializeField] private SimUIButton _buttonRule;
		[SerializeField] private Animation _anime;

		public SimUIButton buttonRule { get { return _buttonRule; } }
		public Animation anime { get { return _anime; } }

		public void Setup()
		{
		}

		public bool SetPage( int index )
		{
			// An out-of-range index, such as 3 with three textures, changes nothing and returns
			// false.
			bool bExec = ( 0 <= index && index < _textureRule.Length );
			if ( bExec )
			{
				for( int i = 0; i < _textureRule.Length; i++ )
				{
					_textureRule[ i ].gameObject.SetActive( i == index );
				}
			}

			return bExec;
		}
	}
}
