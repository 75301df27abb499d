// Stand-in for the Iocomp plot control: the plot's parts (axes, channels, annotation, legend,
// label, data view, data cursor) as the dashboard's graph widget sets them. Own code, written
// from the callers in 004_DashBoard. The Plot control in Plot.cs draws them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;

namespace Iocomp.Classes {
    /// <summary>Base of every part of a plot; a change that shows repaints the owning plot.</summary>
    public class PlotObject {
        internal Plot Owner;
        bool m_visible = true;
        public string Name { get; set; }
        public string TitleText { get; set; }
        public bool Visible { get { return m_visible; } set { m_visible = value; Changed(); } }
        public bool UserCanEdit { get; set; }
        public bool ContextMenuEnabled { get; set; }
        public bool CanFocus { get; set; }
        public int DockOrder { get; set; }
        internal void Changed() { if (Owner != null) Owner.Changed(); }
    }

    /// <summary>The parts of one kind on a plot, found by index or by name (null when absent).</summary>
    public class PlotCollection<T> : Collection<T> where T : PlotObject {
        readonly Plot m_owner;
        internal PlotCollection(Plot owner) { m_owner = owner; }
        public T this[string name] {
            get { foreach (T o in this) if (o.Name == name) return o; return null; }
        }
        protected override void InsertItem(int index, T item) { item.Owner = m_owner; base.InsertItem(index, item); m_owner.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_owner.Changed(); }
        protected override void ClearItems() { base.ClearItems(); m_owner.Changed(); }
    }

    public class PlotPen { public Color Color { get; set; } public PlotPenStyle Style { get; set; } }
    public class PlotBrush {
        public PlotBrushStyle Style { get; set; }
        public Color GradientStartColor { get; set; }
        public Color GradientStopColor { get; set; }
        public Color SolidColor { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class PlotFill { public PlotBrush Brush { get; } = new PlotBrush(); public PlotPen Pen { get; } = new PlotPen(); }
    public class PlotTitle { public string Text { get; set; } }
    public class PlotTextFormatting {
        public TextFormatDoubleStyle Style { get; set; }
        public string DateTimeFormat { get; set; }
    }
    public class PlotTickMajor { public int TextMargin { get; set; } }
    public class PlotScaleDisplay {
        public bool Visible { get; set; } = true;
        public bool LineInnerVisible { get; set; } = true;
        public int Margin { get; set; }
        public PlotTextFormatting TextFormatting { get; } = new PlotTextFormatting();
        public PlotTickMajor TickMajor { get; } = new PlotTickMajor();
    }

    /// <summary>Range of an axis: its minimum and its span (max = min + span).</summary>
    public class PlotScaleRange {
        internal PlotObject Axis;
        double m_min, m_span = 100;
        public double Min { get { return m_min; } set { m_min = value; Axis.Changed(); } }
        public double Span { get { return m_span; } set { m_span = value; Axis.Changed(); } }
        public void SetMinMax(double min, double max) { m_min = min; m_span = max - min; Axis.Changed(); }
    }

    public class PlotAxis : PlotObject {
        Color m_color;
        public PlotAxis() { ScaleRange.Axis = this; }
        public PlotTitle Title { get; } = new PlotTitle();
        public PlotScaleRange ScaleRange { get; } = new PlotScaleRange();
        public PlotScaleDisplay ScaleDisplay { get; } = new PlotScaleDisplay();
        public PlotTextFormatting TextFormatting { get; } = new PlotTextFormatting();
        public bool ControlKeyToggleEnabled { get; set; }
        /// <summary>Colour of line, ticks and labels; empty means the plot's ForeColor.</summary>
        public Color Color { get { return m_color; } set { m_color = value; Changed(); } }
        public double Min { get { return ScaleRange.Min; } set { ScaleRange.Min = value; } }
        public double Span { get { return ScaleRange.Span; } set { ScaleRange.Span = value; } }
        public double Max { get { return Min + Span; } }
        public double Mid { get { return Min + Span / 2d; } }
    }

    /// <summary>X axis; its values are OLE Automation dates (days), as the channels store them.</summary>
    public class PlotXAxis : PlotAxis {
        public void SetSpan(int hours, int minutes, int seconds, int milliseconds) {
            Span = new TimeSpan(0, hours, minutes, seconds, milliseconds).TotalDays;
        }
        /// <summary>Fraction (0..1) of the data area's width at the given pixel column.</summary>
        public double PixelsToPercent(int pixels) {
            Rectangle r = Owner.DataArea();
            return r.Width > 0 ? (pixels - r.Left) / (double)r.Width : 0d;
        }
        public double PixelsToValue(MouseEventArgs e) { return Min + PixelsToPercent(e.X) * Span; }
        public double ValueToPercent(double value) { return Span != 0 ? (value - Min) / Span : 0d; }
    }

    public class PlotYAxis : PlotAxis {
        public bool Enabled { get; set; } = true;
    }

    public class PlotDataView : PlotObject {
        public PlotDataViewAxesControlStyle AxesControlKeyboardStyle { get; set; }
        public PlotDataViewAxesControlStyle AxesControlMouseStyle { get; set; }
        public PlotDataViewAxesControlStyle AxesControlWheelStyle { get; set; }
        public PlotFill FillInside { get; } = new PlotFill();
    }

    /// <summary>The legend lists each channel's line and TitleText at the plot's right edge.</summary>
    public class PlotLegendBasic : PlotObject { }

    public class PlotLabelBasic : PlotObject { public Color ForeColor { get; set; } }

    public class PlotHint { public PlotFill Fill { get; } = new PlotFill(); }
    public class PlotDataCursorXY : PlotObject { public PlotHint Hint { get; } = new PlotHint(); }

    /// <summary>
    /// A band on the data area: X is its centre and Width its width, in X-axis values; Y (from
    /// the top) and Height are in pixels. The unit-type and clipping settings are kept as set.
    /// </summary>
    public class PlotAnnotationRectangle : PlotObject {
        double m_x, m_width;
        public PlotFill Fill { get; } = new PlotFill();
        public double X { get { return m_x; } set { m_x = value; Changed(); } }
        public double Width { get { return m_width; } set { m_width = value; Changed(); } }
        public double Y { get; set; }
        public double Height { get; set; }
        public PlotUnitType UnitTypeAll { get; set; }
        public PlotUnitType UnitTypeHeight { get; set; }
        public PlotUnitType UnitTypeLocation { get; set; }
        public PlotUnitType UnitTypeSize { get; set; }
        public PlotUnitType UnitTypeWidth { get; set; }
        public PlotUnitType UnitTypeX { get; set; }
        public PlotUnitType UnitTypeY { get; set; }
        public PlotClippingStyle ClippingStyle { get; set; }
    }

    /// <summary>A part drawn against one Y axis, named by YAxisName (the first Y axis otherwise).</summary>
    public class PlotXYAxisReferenceBase : PlotObject {
        string m_yAxisName;
        public string YAxisName { get { return m_yAxisName; } set { m_yAxisName = value; Changed(); } }
        public PlotYAxis YAxis {
            get {
                if (Owner == null) return null;
                return Owner.YAxes[m_yAxisName] ?? (Owner.YAxes.Count > 0 ? Owner.YAxes[0] : null);
            }
        }
        public PlotXAxis XAxis { get { return Owner != null && Owner.XAxes.Count > 0 ? Owner.XAxes[0] : null; } }
    }

    /// <summary>A series of points, X as OLE Automation dates; drawn as lines in its colour.</summary>
    public class PlotChannelBase : PlotXYAxisReferenceBase {
        internal readonly List<double> Xs = new List<double>(), Ys = new List<double>();
        Color m_color;
        public Color Color { get { return m_color; } set { m_color = value; Changed(); } }
        public bool VisibleInLegend { get; set; } = true;
        /// <summary>Raised when the user clicks on the channel's line.</summary>
        public event MouseEventHandler Click;
        internal void OnClick(MouseEventArgs e) { if (Click != null) Click(this, e); }

        public void AddXY(DateTime x, double y) { Xs.Add(x.ToOADate()); Ys.Add(y); Changed(); }
        public void Clear() { Xs.Clear(); Ys.Clear(); Changed(); }
        /// <summary>Largest X; negative infinity when the channel holds no point.</summary>
        public double XMax { get { double m = double.NegativeInfinity; foreach (double x in Xs) m = Math.Max(m, x); return m; } }
        /// <summary>Y range of the points inside the X axis range; infinities when there are none.</summary>
        public void GetInViewMinMaxY(out double min, out double max) {
            min = double.PositiveInfinity; max = double.NegativeInfinity;
            PlotXAxis xa = XAxis;
            for (int i = 0; i < Xs.Count; i++)
                if (xa == null || (Xs[i] >= xa.Min && Xs[i] <= xa.Max)) {
                    min = Math.Min(min, Ys[i]); max = Math.Max(max, Ys[i]);
                }
        }
    }

    public class PlotTrace { public int Thickness { get; set; } = 1; public PlotPenStyle Style { get; set; } }

    /// <summary>Points joined one after the other, drawn with the Trace's thickness and style.</summary>
    public class PlotChannelConsecutive : PlotChannelBase { public PlotTrace Trace { get; } = new PlotTrace(); }
    public class PlotChannelTrace : PlotChannelConsecutive { }
    /// <summary>Drawn as steps: each value holds until the next point, ending at the last point.</summary>
    public class PlotChannelDifferential : PlotChannelConsecutive { public bool Terminated { get; set; } }
    /// <summary>The area under the line is filled with the Fill brush's horizontal gradient.</summary>
    public class PlotChannelFill : PlotChannelBase { public PlotFill Fill { get; } = new PlotFill(); }
}
