/*
 * Shows one tournament ranking record in a list cell: placing, score text, date and a banner
 * texture chosen from the record's logo. It keeps the record array from the array overload so that
 * WrapSetup can refill the cell for another index when it is reused.
 */
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
public class SimUITournamentCellRecord : SimUICell
{
    private SimJsonCompeRankingRecord[] recordDatas_;
    [SerializeField]
    private UILabel _labelOrder;
    [SerializeField]
    private UILabel _labelPoint;
    [SerializeField]
    private UILabel _labelDays;
    [SerializeField]
    private SimUITextureLoader _texTitle;

    public new void Setup( SimJsonCompeRankingRecord[] recordDatas, int cellNo, int listIndex )
    {
        recordDatas_ = recordDatas;
        this.listIndex = listIndex;
        Setup( recordDatas[ listIndex ], cellNo, listIndex );
    }

    public void Setup( SimJsonCompeRankingRecord recordData, int cellNo, int listIndex )
    {
        this.listIndex = listIndex;
        _labelOrder.text = recordData.rank.ToString();
        // The score goes through the compe_point text entry as its argument rather than being
        // shown raw.
        _labelPoint.text = SysTextData.GetText( "compe_point", recordData.score.ToString() );
        _labelDays.text = recordData.date;
        // Example: a logo L gives Assets/DLC/2DTextures/Compe/Banners/L.png.
        _texTitle.filename = "Assets/DLC/2DTextures/Compe/Banners/" + recordData.logo + ".png";
    }
        
    /// <summary>
    /// Depends on the array overload having stored recordDatas_ first.
    /// </summary>
    public override void WrapSetup( int cellNo, int listIndex )
    {
        base.WrapSetup( cellNo, listIndex );
        Setup( recordDatas_[ listIndex ], cellNo, listIndex );
    }
}
}
