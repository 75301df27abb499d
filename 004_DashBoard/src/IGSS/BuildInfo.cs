/*
 * Holds the build number as a compile-time unsigned 16-bit constant.
 */
namespace IGSS
{
    internal static class BuildInfo
    {
        internal const ushort BuildNo = 16060;
    }
}
