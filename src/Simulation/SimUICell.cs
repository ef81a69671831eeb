/*
 * Base list cell that holds the size a list uses for layout, a disactive flag and its current
 * index in the list. When a wrapping scroll view reuses the cell, OnWrapSetup records the new
 * index, raises onWrapSetup and then calls the virtual WrapSetup, so subclasses can refill their
 * contents.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUICell : MonoBehaviour
    {
        private int listIndex_ = 0; // リスト内インデックス

        [SerializeField]
        private float _width;
        [SerializeField]
        private float _height;
        [SerializeField]
        private bool _disactive;

        // -------------------------------------------------

        public event System.Action<int, int> onWrapSetup;

        public float width
        {
            get { return _width; }
            set { _width = value; }
        }

        public float height
        {
            get { return _height; }
            set { _height = value; }
        }

        public bool disactive
        {
            get { return _disactive; }
            set { _disactive = value; }
        }

        public int listIndex
        {
            get { return listIndex_; }
            set { listIndex_ = value; }
        }

        // -------------------------------------------------

        public virtual void WrapSetup(int cellNo, int listIndex)
        {
            listIndex_ = listIndex;
        }

        /// <summary>
        /// WrapScrollViewのループでセルが再初期化されると呼ばれる
        /// </summary>
        public void OnWrapSetup(int cellNo, int listIndex)
        {
            // The index is stored before subscribers run, so handlers that read listIndex already
            // see the new value.
            listIndex_ = listIndex;
            if (onWrapSetup != null)
            {
                onWrapSetup(cellNo, listIndex);
            }

            // The virtual hook runs last, after the event handlers.
            WrapSetup(cellNo, listIndex);
        }
    }
}
