/*
 * Internal material phases in declared order, 0 to 8, with Num at 9 counting them.
 */
namespace Simulation
{
    internal enum StrengthMaterialPhase
    {
        MaterialExpUC,
        MaterialExpC,
        MaterialLimit,
        MaterialSameMonsterUC,
        MaterialSameTypeUC,
        MaterialUC,
        MaterialSameMonsterC,
        MaterialSameTypeC,
        MaterialC,
        Num
    }
}
