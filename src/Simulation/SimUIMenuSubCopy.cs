/*
 * Holds a serialized label and sprite and exposes them through read-write properties so other code
 * can set its text and image.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIMenuSubCopy : MonoBehaviour
	{
        [SerializeField] UILabel _textLabel;
        public UILabel textLabel { get { return _textLabel; } set { _textLabel = value; } }

        [SerializeField] UISprite _textSprite;
        public UISprite textSprite { get { return _textSprite; } set { _textSprite = value; } }
	}
}
