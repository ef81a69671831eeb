/*
 * Sets the look of a two-tab competition header. Every tab is first set to Active or Dark, then
 * the tab chosen by type is marked Select. Tab titles are written to each tab's normal, cursor and
 * none labels.
 */
using System;
using UnityEngine;
namespace Simulation
{
public class SimUICompeTab2 : MonoBehaviour
{
    [Serializable]
    public class TabLabel
    {
        public UILabel normal;
        public UILabel cursor;
        public UILabel none;
    }

    [SerializeField]
    private SimUIEquipTabIcon[] _tabButton = null;
    [SerializeField]
    private TabLabel[] _tabTitle = null;

    public SimUIEquipTabIcon[] tabButton
    {
        set { _tabButton = value; }
        get { return _tabButton; }
    }

    public void Setup( int type, bool isActive = false )
    {
        for ( int i = 0; i < _tabButton.Length; ++i )
        {
            if ( isActive == true )
            {
                _tabButton[ i ].Setup( SimEquipTabType.Active );
            }
            else 
            {
                _tabButton[ i ].Setup( SimEquipTabType.Dark );
            }
        }

        // Only type 0 or 1 selects a tab; any other value leaves every tab Active or Dark.
        switch( type )
        {
            case 0: _tabButton[ 0 ].Setup( SimEquipTabType.Select ); break;
            case 1: _tabButton[ 1 ].Setup( SimEquipTabType.Select ); break;
        }
    }

    public void SetupTitle( params string[] name )
    {
        int page = 0;
        foreach ( string str in name )
        {
            // Stops at the first null entry; names past the length of _tabTitle would index beyond
            // the array, so callers pass at most that many.
            if( _tabTitle[ page ] == null )  break;
            _tabTitle[ page ].normal.text = str;
            _tabTitle[ page ].cursor.text = str;
            _tabTitle[ page ].none.text = str;
            ++page;
        }
    }
}
}
