/*
 * Lists position-fixing device types numbered 0 to 7, with Undefined as zero.
 */
namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public enum PosFixTypes
    {
    Undefined,
    GPS,
    GLONASS,
    Combines_GPS_GLONASS,
    Loran_C,
    Chayka,
    Integrated_navigation_system,
    Surveyed
    }
}
