/*
 * On/off switch; the values are fixed, 0 for Disable and 1 for Enable.
 */
namespace QuaviNia.XTime.Enum;

public enum Status
{
    Disable = 0,
    Enable = 1
}
