/*
 * Holds the build number passed when attaching to shared memory.
 */
namespace IGSS
{
    static class BuildInfo
    {
        internal const ushort BuildNo = 13025;
    }
}
