namespace IGSS {
    //-----------------------------------------------------------------------------
    static class BuildInfo { // Uses the same build number as the IGSS package
        /// <summary>
        /// Build number of this assembly
        /// </summary>
        internal const ushort BuildNo = 16060;
    }
}
