/*
 * Occasions a sort applies to, numbered in declared order from GachaQuest at 0 to Degree at 16.
 */
namespace Simulation
{
    public enum SimSortOccasion
    {
        GachaQuest,
        EquipGearSelect,
        GearSelect,
        ArousalGearSelect,
        DeliverySelect,
        OrbChangeSelect,
        OrbChange,
        OrbGenerateSelect,
        OrbSelect,
        OrbSellWindow,
        SoulSelect,
        SoulSellSelect,
        StrengthGearSelect,
        StrengthMaterialSelect,
        Present,
        Reference,
        Degree
    }
}
