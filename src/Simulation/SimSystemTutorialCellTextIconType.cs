/*
 * Icon kinds for tutorial cell text, equipment and menu icons.
 */
namespace Simulation
{
    public enum SimSystemTutorialCellTextIconType
    {
        Equip_Icon_Equip,
        Equip_Icon_Strength,
        Equip_Icon_Awakening,
        Equip_Icon_Delivery,
        Equip_Icon_Orb_Generate,
        Equip_Icon_Orb_Wear,
        Equip_Icon_Orb_Delivery,
        Equip_Icon_Soul_Delivery,
        Menu_Icon_Medaltrading,
        Menu_Icon_Friend_Soon,
        Equip_Icon_Gearquest,
        Equip_Icon_Evolve,
        /// <summary>
        /// None comes last at 12, so the default value 0 is Equip_Icon_Equip, not None.
        /// </summary>
        None
    }
}
