/*
 * Shows a message in place of an empty scroll list. AddMessage loads the prefab, instantiates it
 * as a child of the scroll view's parent and fills its text from a key built from the message
 * type. RemoveMessage destroys the instance that AddMessage returned.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUIEmptyMessage : MonoBehaviour
    {
        [SerializeField]
        private UILabel _labelText = null;
        [SerializeField]
        private UIWidget _widget = null;

        // -------------------------------------------------

        public static SimUIEmptyMessage AddMessage(SimUIScrollView scrollView, SimEmptyMessageType mesType)
        {
            // NONE creates nothing and returns null, so callers must handle a null result.
            if (mesType == SimEmptyMessageType.NONE)
            {
                return null;
            }

            GameObject prefabObj = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Common/SimEmptyMessage.prefab");

            // The message becomes a sibling of the scroll view object, not a child of it.
            GameObject obj = prefabObj.InstantiateAsChild(scrollView.scrollView.transform.parent);
            var cell = obj.GetComponent<SimUIEmptyMessage>();

            cell.Setup(mesType);

            return cell;
        }

        public static void RemoveMessage(SimUIScrollView scrollView, SimUIEmptyMessage cell)
        {
            GameObject.Destroy(cell.gameObject);
        }

        // -------------------------------------------------

        public void Setup(SimEmptyMessageType mesType)
        {
            if (mesType == SimEmptyMessageType.NONE)
            {
                return;
            }

            // The text key is empty_ followed by the enum member's name as ToString gives it.
            _labelText.text = SysTextData.GetText("empty_" + mesType.ToString());
            // The background widget is the label height plus 100, e.g. a 40-high label gives a
            // 140-high widget.
            _widget.height = _labelText.height + 100;
        }
    }
}
