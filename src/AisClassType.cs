/*
 * Names five kinds of AIS station, numbered 0 to 4, with Unknown last.
 */
namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public enum AisClassType
    {
    Class_A,
    Class_B,
    ATON,
    Base,
    Unknown
    }
}
