/*
 * Declares nine scaling values: three iOS multipliers and six Android density buckets.
 */
namespace MibeNor.Enums
{
    internal enum DeviceScalingFactor
    {
        iOSx1,
        iOSx2,
        iOSx3,
        ldpi,
        mdpi,
        hdpi,
        xhdpi,
        xxhdpi,
        xxxhdpi
    }
}
