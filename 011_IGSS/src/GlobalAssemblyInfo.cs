using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyCopyright("Copyright 1994-2008 Northwind Controls AB")]
[assembly: AssemblyCompany("Northwind Controls AB")]
[assembly: AssemblyConfiguration("Debug")]
[assembly: AssemblyProduct("IGSS Managed Libraries")]
[assembly: AssemblyTrademark("IGSS")]
[assembly: AssemblyVersion("9.0.0.*")]
[assembly: ComVisible(false)]
