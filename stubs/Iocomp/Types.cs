// Stand-in for the Iocomp plot control: the enums, the licence-key registry and the namespaces
// that the dashboard's files name. Own code, written from the callers in 004_DashBoard.
using System;

namespace Iocomp.Types {
    /// <summary>Line style of a trace; the order is that of System.Drawing.Drawing2D.DashStyle.</summary>
    public enum PlotPenStyle { Solid, Dash, Dot, DashDot, DashDotDot }
    public enum PlotBrushStyle { GradientHorizontal }
    public enum PlotClippingStyle { All }
    public enum PlotDataViewAxesControlStyle { None, Ok }
    public enum PlotUnitType { Percent, Pixel }
    public enum TextFormatDoubleStyle { DateTimeMultiline, LongDateMultiline }
    public enum BorderStyleControl { None }
}

namespace Iocomp.Licensing {
    /// <summary>Keys are accepted and not used: the stand-in has no licensing.</summary>
    public static class IocompLicenseProvider {
        public static void AddLicenseKey(Type type, string key) { }
    }
}

// The main form's files import these namespaces without using a type from them.
namespace Iocomp.Instrumentation.WF { internal static class NamespaceMarker { } }
namespace Iocomp.Instrumentation.WF.Plot { internal static class NamespaceMarker { } }
