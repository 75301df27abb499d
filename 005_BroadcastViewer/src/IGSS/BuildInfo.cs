namespace IGSS
{
	/// \brief Static class for holding current build number
	internal static class BuildInfo
	{
		/// \brief The current build number
		internal const ushort BuildNo = 16060;
	}
}
