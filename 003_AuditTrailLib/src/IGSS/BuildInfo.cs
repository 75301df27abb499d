using System;
using System.Reflection;
using System.Resources;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]		
[assembly: NeutralResourcesLanguageAttribute("en-US")] 

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("9.0.0.10151")] 

namespace IGSS
{
    /// <summary>
    /// Contains the patch number
    /// </summary>
    internal static class BuildInfo
    {
       internal const ushort BuildNo = 10151;
    }
}
