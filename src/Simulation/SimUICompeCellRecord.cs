/*
 * Shows one past competition battle record in a list cell: score, date, a rank sprite and, when
 * the record has a placing, a ranking badge. The array overload keeps the whole record list so
 * that WrapSetup can refill the cell for any list index when it is reused.
 */
using UnityEngine;
namespace Simulation
{
public class SimUICompeCellRecord : SimUICell
{
    private SimJsonCompeBattleRecord[] recordDatas_;
    [SerializeField]
    private UILabel _labelPoint;
    [SerializeField]
    private UILabel _labelDays;
    [SerializeField]
    private UISprite _rankSprite;
    [SerializeField]
    private GameObject _goResultRanking;
    [SerializeField]
    private UILabel _resultRankingLabel;
    [SerializeField]
    private UISprite _resultRankingSprite;
    
    /// <summary>
    /// Must run before WrapSetup, which reads recordDatas_; cellNo is passed through unchanged.
    /// </summary>
    public new void Setup( SimJsonCompeBattleRecord[] recordDatas, int cellNo, int listIndex )
    {
        recordDatas_ = recordDatas;
        this.listIndex = listIndex;
        Setup( recordDatas[ listIndex ], cellNo, listIndex );
    }

    public void Setup( SimJsonCompeBattleRecord recordData, int cellNo, int listIndex )
    {
        this.listIndex = listIndex;
        _labelPoint.text = recordData.score.ToString();
        _labelDays.text = recordData.date;
        _rankSprite.spriteName = "spr_compe_rank_" + recordData.rank;
            
        // An order of 0 hides the badge; 1 to 3 use numbered backgrounds, e.g. order 2 gives
        // spr_rank_back_2, and any other value, e.g. 7, uses spr_rank_back_other.
        if ( recordData.order != 0 )
        {
            _goResultRanking.SetActive( true );
            _resultRankingLabel.text = recordData.order.ToString();
            switch ( recordData.order )
            {
                case 1:
                case 2:
                case 3: _resultRankingSprite.spriteName = "spr_rank_back_" + recordData.order.ToString();  break;
                default: _resultRankingSprite.spriteName = "spr_rank_back_other";  break;
            }
        }
        else
        {
            _goResultRanking.SetActive( false );
        }
    }
        
    /// <summary>
    /// Called when the cell is reused for a new list index; the base call runs first, then the cell
    /// is refilled from the stored array.
    /// </summary>
    public override void WrapSetup( int cellNo, int listIndex )
    {
        base.WrapSetup( cellNo, listIndex );
        Setup( recordDatas_[ listIndex ], cellNo, listIndex );
    }
}
}
