/*
 * Weapon icon kinds; None is last at 6, not the default.
 */
namespace Simulation
{
    public enum SimWeaponCellTextIconType
    {
        Attack,
        Sword,
        Twinsword,
        Hammer,
        Lance,
        Bow,
        None
    }
}
