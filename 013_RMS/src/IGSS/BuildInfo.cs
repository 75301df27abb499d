namespace IGSS
{
    /// <summary>
    /// Build number of all code
    /// </summary>
    internal static class BuildInfo
    {
        /// <summary>
        /// A single constant shared as the build number of all code.
        /// </summary>
        internal const ushort BuildNo = 16060;
    }
}
