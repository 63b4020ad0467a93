/*
 * Lists sixteen navigation statuses, numbered 0 to 15 in declaration order, with Not_defined as
 * 15.
 */
namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public enum NavStatus
    {
        Under_way_using_engine,
        Anchored,
        Not_under_command,
        Restricted_manoeuvrability,
        Constricted_by_draught,
        Moored,
        Aground,
        Engaged_in_fishing_operations,
        Under_way_sailing,
        High_speed_craft,
        Wing_in_ground_effect,
        /// <summary>
        /// Reserv1 through Reserv4 hold values 11 to 14.
        /// </summary>
        Reserv1,
        Reserv2,
        Reserv3,
        Reserv4,
        Not_defined
    }
}
