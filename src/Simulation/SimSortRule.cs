/*
 * Sort rule keys, 38 members numbered 0 to 37 in declared order.
 */
namespace Simulation
{
    public enum SimSortRule
    {
        /// <summary>
        /// None is 0, so an unassigned SimSortRule field reads as None.
        /// </summary>
        None,
        Rarity,
        GetOrder,
        Event,
        AttributeAttack,
        AttributeDefence,
        Critical,
        HP,
        Power,
        GearKind,
        NumPossession,
        Gear,
        Orb,
        Soul,
        Gold,
        SilverWheel,
        RainbowWheel,
        HunterMedal,
        KeyGold,
        KeyPlatinum,
        Ticket,
        ReLicense,
        StaminaMeat,
        /// <summary>
        /// Values are implicit, so inserting a member shifts every later value, e.g. ALL is 23.
        /// </summary>
        ALL,
        Numerical,
        Beast,
        Aquatic,
        Dragon,
        GodBeast,
        Insect,
        NewArrival,
        Level,
        NotClear,
        Generate,
        GearParts,
        EvolutionMaterial,
        OrbRecipe,
        OrbEquip
    }
}
