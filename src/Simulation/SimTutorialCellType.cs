/*
 * Six battle tutorial cells, with Num equal to six.
 */
namespace Simulation
{
    public enum SimTutorialCellType
    {
        Battle1,
        Battle2,
        Battle3,
        Battle4,
        Battle5,
        Battle6,
        Num
    }
}
