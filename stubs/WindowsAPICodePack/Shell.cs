// Stand-in for the Windows API Code Pack's shell namespace (Microsoft.WindowsAPICodePack.Shell):
// the console imports it and calls none of its types, so it holds only this marker.
namespace Microsoft.WindowsAPICodePack.Shell
{
    internal static class ShellNamespace { }
}
