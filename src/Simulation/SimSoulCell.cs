/*
 * Soul cell icon and cell kinds; SimSoulCelltype.Num equals its two members.
 */
namespace Simulation
{
    public enum SimSoulCellTextIconType
    {
        Soul_delivery,
        Soulbox,
        None
    }

    public enum SimSoulCelltype
    {
        Soul_Delivery,
        Soul_Box,
        Num
    }
}
