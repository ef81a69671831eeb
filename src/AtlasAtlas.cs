/// <summary>
/// Holds string constants and nothing else; every value is the lowercase form of its constant's
/// name. They cover black and white, top and under faces plus a shadow for three numbered cubes,
/// rare entries in groups of one, two and three, and a nine-step numbered open sequence.
/// </summary>
public static class AtlasAtlas
{
    public const string BLACK = "black";
    public const string CUBE1_TOP = "cube1_top";
    public const string CUBE1_UNDER = "cube1_under";
    public const string CUBE2_TOP = "cube2_top";
    public const string CUBE2_UNDER = "cube2_under";
    public const string CUBE3_TOP = "cube3_top";
    public const string CUBE3_UNDER = "cube3_under";
    public const string CUBE_SHADOW = "cube_shadow";
    public const string RARE1 = "rare1";
    public const string RARE2_1 = "rare2_1";
    public const string RARE2_2 = "rare2_2";
    public const string RARE3_1 = "rare3_1";
    public const string RARE3_2 = "rare3_2";
    public const string RARE3_3 = "rare3_3";
    public const string SPR_OPEN_01 = "spr_open_01";
    public const string SPR_OPEN_02 = "spr_open_02";
    public const string SPR_OPEN_03 = "spr_open_03";
    public const string SPR_OPEN_04 = "spr_open_04";
    public const string SPR_OPEN_05 = "spr_open_05";
    public const string SPR_OPEN_06 = "spr_open_06";
    public const string SPR_OPEN_07 = "spr_open_07";
    public const string SPR_OPEN_08 = "spr_open_08";
    public const string SPR_OPEN_09 = "spr_open_09";
    public const string WHITE = "white";
}
