/*
 * Provides a base user control for dashboard widgets that draws its own caption band and border,
 * lets the user move and resize it with the mouse in edit mode, and can fill its container when
 * maximized. Mouse handlers hit-test the pointer against border and caption rectangles, then
 * begin, track and end a move or resize in container coordinates. Every point is snapped to the
 * container's grid, and the start bounds are restored if the operation is cancelled. Bounds,
 * caption settings and the maximizable flag are serialized under a revision number and reapplied
 * in the Load handler. While the widget is selected in edit mode, it hooks ribbon controls on the
 * main form so caption edits flow back into it and mark the container dirty.
 */
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using DevComponents.DotNetBar;
using IGSS;
using System;
using System.Collections.Generic;

namespace DashBoard {
  /// <summary>
  /// Serialization goes through the protected serialization constructor and GetObjectData, which
  /// read and write the same keys.
  /// </summary>
  [Serializable]
  public class WidgetBase : UserControl, ISerializable {
    /// <summary>
    /// Height in pixels of the caption band, used for the padding, the caption hit rectangle and
    /// the two painted gradient halves.
    /// </summary>
    private const int CAPTIONHEIGHT = 32;
    /// <summary>
    /// Subtracted twice from Width and Height in OnPaint when computing the border rectangle.
    /// </summary>
    private const int FRAMEWIDTH = 1;
    /// <summary>
    /// Thickness of the grab border and of the padding on the sides that have no caption.
    /// </summary>
    private const int BORDERWIDTH = 5;
    /// <summary>
    /// Length of each corner grab zone; OnPaint also reuses it as the per-channel brightness step
    /// for the darker and lighter border colours.
    /// </summary>
    private const int CORNERWIDTH = 15;
    /// <summary>
    /// Minimum width and height enforced by sizeWidgetTo on the edge being dragged.
    /// </summary>
    private const int MINWIDGETWIDTH = 100;
    private const int MINWIDGETHEIGHT = 100;
    /// <summary>
    /// Changed only through select; it drives the bold caption font and the brightened background.
    /// </summary>
    private bool m_selected;
    /// <summary>
    /// Set to true only by the parameterless constructor, so it separates newly created widgets
    /// from deserialized ones.
    /// </summary>
    protected bool m_newWidget;
    protected bool m_editMode;
    protected bool m_autoUpdate;
    protected IGSS.dbglog m_dbg;
    /// <summary>
    /// Bounds read by the serialization constructor are held here until Load, because
    /// containerLocation needs m_container, which that constructor never sets.
    /// </summary>
    private Point m_deSerLocation;
    private Size m_deSerSize;
    private bool m_deSerialized;
    protected bool m_showCaption;
    protected bool m_maximizable = true;
    protected string m_caption;
    protected Color m_CapColor;
    protected DashConfig m_conf;
    protected WidgetContainer m_container;
    /// <summary>
    /// Bounds saved by maximize; minimize restores them and GetObjectData writes them while the
    /// widget is maximized.
    /// </summary>
    private Size m_orgSize;
    private Point m_orgLoc;
    private bool m_maximized;
    /// <summary>
    /// Both caption fonts are created in the Load handler.
    /// </summary>
    private Font m_capFont;
    private Font m_capFontBold;
    protected DateTime m_dtStart;
    protected DateTime m_dtEnd;
    /// <summary>
    /// A nonzero offset makes OnPaint draw the hourglass icon, but only when timeOffsetSupported is
    /// true.
    /// </summary>
    protected TimeSpan m_timeOfs = new TimeSpan(0);
    /// <summary>
    /// Static, so one value is shared by every widget instance.
    /// </summary>
    public static int m_blinkPhase;
    /// <summary>
    /// In NONE the mouse-move handler only hit-tests; MOVING and RESIZING route moves into the drag
    /// code.
    /// </summary>
    private enum MOUSESTATE {
      NONE,
      MOVING,
      RESIZING
    }

    /// <summary>
    /// TOP, RIGHT and the other edge values select which bounds doMouseResize changes; CAPTION
    /// starts a move.
    /// </summary>
    private enum HITAREA {
      NONE,
      TOPLEFT,
      TOP,
      TOPRIGHT,
      RIGHT,
      BOTRIGHT,
      BOT,
      BOTLEFT,
      LEFT,
      CAPTION
    }

    /// <summary>
    /// Drag state: the start mouse point and bounds are captured when a drag begins and used both
    /// for total deltas and for restoring the bounds on abort.
    /// </summary>
    private MOUSESTATE m_mouseState;
    private HITAREA m_hitArea;
    private Point m_latestMouse;
    private Point m_startMouse;
    private Point m_startLocation;
    private Size m_startSize;

    private IContainer components;
    private Panel panelMax;
    private CultureManager cultureManager;

    /// <summary>
    /// When MainForm.app is null, m_dbg and m_conf stay null.
    /// </summary>
    public WidgetBase() {
      InitializeComponent();

      // OnPaintBackground is empty, so with these styles all drawing happens in OnPaint on a
      // double buffer, without a separate erase.
      SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

      if (MainForm.app != null) {
        m_dbg = MainForm.app.m_dbg;
        m_conf = MainForm.app.m_conf;
      }

      m_newWidget = true;
    }

    /// <summary>
    /// Unlike the parameterless constructor, this one reads MainForm.app without a null check.
    /// </summary>
    protected WidgetBase(SerializationInfo info, StreamingContext context) {
      InitializeComponent();

      SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

      m_dbg = MainForm.app.m_dbg;
      m_conf = MainForm.app.m_conf;

      try {
        int rev;
        // Only revision 0 is known. Any other revision is logged and m_deSerialized stays false,
        // so Load keeps the designer bounds. A missing key throws and is logged without being
        // rethrown; fields already read keep their values, but m_deSerialized also stays false.
        rev = info.GetInt32("Revision_base");
        switch (rev) {
        case 0:
          m_deSerLocation = new Point(info.GetInt32("X"), info.GetInt32("Y"));
          m_deSerSize = new Size(info.GetInt32("CX"), info.GetInt32("CY"));
          m_showCaption = info.GetBoolean("ShowCaption");
          m_caption = info.GetString("Caption");
          m_maximizable = info.GetBoolean("Maximizable");
          m_deSerialized = true;
          break;
        default:
          m_dbg.logEvent(SEVERITY.ERROR, 0, "WidgetBase: Unexpected revision {0}", rev);
          break;
        }
      }
      catch (Exception e) {
        m_dbg.logException(0, e, "Failed to deserialise WidgetBase");
      }
    }

    /// <summary>
    /// When the widget is maximized, the saved pre-maximize bounds are written instead of the
    /// filled bounds, so a reload restores the normal layout.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      info.AddValue("Revision_base", (int)(0));

      if (m_maximized) {
        info.AddValue("X", m_orgLoc.X);
        info.AddValue("Y", m_orgLoc.Y);
        info.AddValue("CX", m_orgSize.Width);
        info.AddValue("CY", m_orgSize.Height);
      }
      else {
        // The position is stored in container coordinates, and the constructor reads it back
        // through the same containerLocation conversion in Load.
        info.AddValue("X", containerLocation.X);
        info.AddValue("Y", containerLocation.Y);
        info.AddValue("CX", this.Size.Width);
        info.AddValue("CY", this.Size.Height);
      }

      info.AddValue("ShowCaption", m_showCaption);
      info.AddValue("Caption", m_caption);
      info.AddValue("Maximizable", m_maximizable);
    }

    /// <summary>
    /// Converts between the control's Location and the container's coordinate space. Without a
    /// container, the getter returns the origin and the setter does nothing.
    /// </summary>
    public Point containerLocation {
      get {
        if (m_container != null) {
          return m_container.widgetLocationToContainerLocation(Location);
        }
        return new Point(0, 0);
      }
      set {
        if (m_container != null) {
          Location = m_container.containerLocationToWidgetLocation(value);
        }
      }
    }

    /// <summary>
    /// Invalidate repaints the widget right after the mode flag changes.
    /// </summary>
    public virtual bool editMode {
      set {
        m_editMode = value;
        Invalidate();
      }
    }

    public virtual bool timeOffsetSupported {
      get {
        return false;
      }
    }

    public virtual bool timeTitleSupported {
      get {
        return false;
      }
    }

    /// <summary>
    /// By default this is the short date of the end of the last range passed to refreshTime.
    /// </summary>
    public virtual string timeTitle {
      get {
        return m_dtEnd.ToShortDateString();
      }
    }

    public virtual bool autoUpdate {
      set {
        m_autoUpdate = value;
      }
    }

    public virtual void setupTimeZone(bool utc) {
      // do nothing by default
    }

    /// <summary>
    /// Stores the range used by timeTitle; forceUpdate is not used at this level.
    /// </summary>
    public virtual void refreshTime(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate) {
      m_dtStart = (DateTime)itStart;
      m_dtEnd = (DateTime)itEnd;
    }

    public virtual void refreshOnline() {
      // do nothing by default
    }

    /// <summary>
    /// The mouse, selection and drag code dereference m_container without checking it, so this must
    /// run before the user interacts with the widget.
    /// </summary>
    public virtual void setup(WidgetContainer container) {
      m_container = container;
    }

    public virtual void terminate() {
      Dispose(true);
    }

    /// <summary>
    /// Creates the caption fonts, hooks child clicks, and applies the deserialized bounds through
    /// containerLocation before laying out the caption and padding.
    /// </summary>
    private void WidgetBase_Load(object sender, System.EventArgs e) {
      m_CapColor = Color.Black;

      m_capFont = new Font("Microsoft Sans Serif", 10);
      m_capFontBold = new Font(m_capFont, FontStyle.Bold);

      installCtrlMouseDownHandler(this);

      if (m_deSerialized) {
        containerLocation = m_deSerLocation;
        Size = m_deSerSize;
      }

      placeCaptionAndControls();
    }

    /// <summary>
    /// Recurses through all descendants that exist when Load runs, so a click on any nested child
    /// selects the widget; controls added later are not hooked.
    /// </summary>
    private void installCtrlMouseDownHandler(Control ctrl) {
      foreach (Control c in ctrl.Controls) {
        c.MouseDown += new MouseEventHandler(ctrl_MouseDown);
        installCtrlMouseDownHandler(c);
      }
    }

    /// <summary>
    /// Subscribes to the ribbon caption and checkbox events when selected and unsubscribes
    /// otherwise. Removing with a new delegate works because delegates compare equal when target
    /// and method match.
    /// </summary>
    internal virtual void setupRibbon(bool selected) {

      if (selected) {
        MainForm.app.textCaption_DontTranslate.Text = m_caption;
        MainForm.app.textCaption_DontTranslate.Enabled = m_showCaption;
        MainForm.app.textCaption_DontTranslate.InputTextChanged += new TextBoxItem.TextChangedEventHandler(textCaption_InputTextChanged);

        MainForm.app.checkCaption.Checked = m_showCaption;
        MainForm.app.checkCaption.Click += new System.EventHandler(checkCaption_Click);

        MainForm.app.checkMaximizable.Checked = m_maximizable;
        MainForm.app.checkMaximizable.Click += new System.EventHandler(checkMaximizable_Click);
      }
      else {
        MainForm.app.textCaption_DontTranslate.InputTextChanged -= new TextBoxItem.TextChangedEventHandler(textCaption_InputTextChanged);
        MainForm.app.checkCaption.Click -= new System.EventHandler(checkCaption_Click);
        MainForm.app.checkMaximizable.Click -= new EventHandler(checkMaximizable_Click);
      }
    }

    /// <summary>
    /// The widget ribbon tab is offered only in edit mode.
    /// </summary>
    internal virtual void getWidgetRibbons(List<RibbonTabItem> ribbonList) {
      if (m_editMode) {
        ribbonList.Add(MainForm.app.ribbonTabWidget);
      }
    }

    /// <summary>
    /// The Padding reserves the caption band at the top when a caption or maximize button is shown,
    /// and a uniform border otherwise. panelMax is pinned 3 pixels from the top and BORDERWIDTH
    /// from the right edge, for example at x = 300 - panelMax.Width - 5 for a widget 300 wide.
    /// </summary>
    protected virtual void placeCaptionAndControls() {
      Padding r = new Padding();

      if (m_showCaption || m_maximizable) {
        r.Top = CAPTIONHEIGHT;
        r.Left = BORDERWIDTH;
        r.Right = BORDERWIDTH;
        r.Bottom = BORDERWIDTH;
      }
      else {
        r.All = BORDERWIDTH;
      }

      Padding = r;

      panelMax.Location = new System.Drawing.Point(Width - panelMax.Width - BORDERWIDTH, 3);
      panelMax.Visible = m_maximizable;
    }

    public bool isSelected {
      get {
        return m_selected;
      }
    }

    /// <summary>
    /// State and ribbon hooks change only when the selection actually changes, but the ribbon tab
    /// visibility is set on every call in edit mode.
    /// </summary>
    public virtual void select(bool sel) {
      if (sel != m_selected) {
        m_selected = sel;

        if (m_editMode) {
          setupRibbon(sel);
        }

        Invalidate();
      }

      if (MainForm.app.ribbonTabWidget != null && m_editMode) {
        MainForm.app.ribbonTabWidget.Visible = sel;
      }
    }

    /// <summary>
    /// The second argument to changeSelection is true only in edit mode with Shift not held.
    /// </summary>
    protected void makeWidgetSelected(Control giveFocus) {
      bool shift = ((Control.ModifierKeys & Keys.Shift) != 0);

      m_container.changeSelection(this, m_editMode && !shift, giveFocus);
    }

    public virtual bool supportsPrint {
      get {
        return false;
      }
    }

    // Return the number of pages needed to print this widget
    public virtual int pagesNeeded(System.Drawing.Printing.PrintPageEventArgs args, float headerHeight, float footerHeight) {
      return 0;
    }

    public virtual bool print(int page, System.Drawing.Printing.PrintPageEventArgs args, float headerHeight, float footerHeight) {
      return false;
    }

    /// <summary>
    /// Does nothing when the widget has no container.
    /// </summary>
    protected void setDirty() {
      if (m_container != null) {
        m_container.widget_dirtyChanged();
      }
    }

    /// <summary>
    /// Returns true only when a drag was in progress and has been rolled back to its start bounds,
    /// so a caller can tell whether the cancel was used.
    /// </summary>
    public virtual bool cancelMode() {
      bool r = false;

      switch (m_mouseState) {
      case MOUSESTATE.RESIZING:
        abortMouseResize();
        r = true;
        break;
      case MOUSESTATE.MOVING:
        abortMouseMove();
        r = true;
        break;
      }

      return r;
    }

    // locations for mouse-interaction
    private HITAREA hitTest(Point mousePos) {
      // Rectangles are tested in widget-local coordinates, measured from Width - 2 and Height - 2.
      // For a 200x150 widget, w = 198 and h = 148: the top strip spans x 15 to 183, top-right x
      // 183 to 198, and the left middle strip y 15 to 133.
      HITAREA r = HITAREA.NONE;

      int w = Width - 2;
      int h = Height - 2;

      Rectangle topLeft = new Rectangle(0, 0, CORNERWIDTH, BORDERWIDTH);
      Rectangle top = new Rectangle(topLeft.Right, topLeft.Top, w - 2 * CORNERWIDTH, BORDERWIDTH);
      Rectangle topRight = new Rectangle(top.Right, top.Top, CORNERWIDTH, BORDERWIDTH);
      Rectangle left = new Rectangle(0, 0, BORDERWIDTH, CORNERWIDTH);
      Rectangle leftMid = new Rectangle(left.Left, left.Bottom, BORDERWIDTH, h - 2 * CORNERWIDTH);
      Rectangle botLeft = new Rectangle(leftMid.Left, leftMid.Bottom, BORDERWIDTH, CORNERWIDTH);
      Rectangle right = new Rectangle(w - BORDERWIDTH, 0, BORDERWIDTH, CORNERWIDTH);
      Rectangle rightMid = new Rectangle(right.Left, right.Bottom, BORDERWIDTH, h - 2 * CORNERWIDTH);
      Rectangle botRight = new Rectangle(rightMid.Left, rightMid.Bottom, BORDERWIDTH, CORNERWIDTH);
      Rectangle bottomLeft = new Rectangle(0, h - BORDERWIDTH, CORNERWIDTH, BORDERWIDTH);
      Rectangle bottom = new Rectangle(bottomLeft.Right, bottomLeft.Top, w - 2 * CORNERWIDTH, BORDERWIDTH);
      Rectangle bottomRight = new Rectangle(bottom.Right, bottom.Top, CORNERWIDTH, BORDERWIDTH);
      Rectangle caption = new Rectangle(0, 0, w, CAPTIONHEIGHT);

      // Order matters: border zones are tested before the full-width caption rectangle, so only
      // the area inside the border moves the widget. The upper pieces of the left and right edges
      // map to the top corners. Without a caption band, the top strip becomes a move handle.
      if (topLeft.Contains(mousePos))
        r = HITAREA.TOPLEFT;
      else if (top.Contains(mousePos)) {
        if (!m_showCaption && !m_maximizable) {
          r = HITAREA.CAPTION;
        }
        else {
          r = HITAREA.TOP;
        }
      }
      else if (topRight.Contains(mousePos))
        r = HITAREA.TOPRIGHT;
      else if (left.Contains(mousePos))
        r = HITAREA.TOPLEFT;
      else if (leftMid.Contains(mousePos))
        r = HITAREA.LEFT;
      else if (botLeft.Contains(mousePos))
        r = HITAREA.BOTLEFT;
      else if (right.Contains(mousePos))
        r = HITAREA.TOPRIGHT;
      else if (rightMid.Contains(mousePos))
        r = HITAREA.RIGHT;
      else if (botRight.Contains(mousePos))
        r = HITAREA.BOTRIGHT;
      else if (bottomLeft.Contains(mousePos))
        r = HITAREA.BOTLEFT;
      else if (bottom.Contains(mousePos))
        r = HITAREA.BOT;
      else if (bottomRight.Contains(mousePos))
        r = HITAREA.BOTRIGHT;
      else if (caption.Contains(mousePos))
        r = HITAREA.CAPTION;

      return r;
    }

    /// <summary>
    /// Snaps the target to the grid, clamps negative coordinates to zero, and only moves and marks
    /// the container dirty when the result differs from the current position; it returns whether it
    /// moved.
    /// </summary>
    protected virtual bool moveWidgetTo(Point newLocation) {
      bool changed = false;

      Point newContainerLocation = m_container.alignPointToGrid(newLocation);

      if (newContainerLocation.X < 0) {
        newContainerLocation.X = 0;
      }
      if (newContainerLocation.Y < 0) {
        newContainerLocation.Y = 0;
      }

      if (newContainerLocation != containerLocation) {
        containerLocation = newContainerLocation;
        setDirty();
        changed = true;
      }

      return changed;
    }

    /// <summary>
    /// Shifts the widget by a relative offset. For example, (40,20) with dx = 10 and dy = -5
    /// becomes (50,15) before snapping and clamping in moveWidgetTo.
    /// </summary>
    private bool moveWidget(int dx, int dy) {
      bool changed = false;

      if (dx != 0 || dy != 0) {
        Point newLocation;

        Point curLocation = containerLocation;

        newLocation = new Point(curLocation.X, containerLocation.Y);
        newLocation.Offset(dx, dy);

        changed = moveWidgetTo(newLocation);
      }

      return changed;
    }

    /// <summary>
    /// Snaps both corners to the grid and clamps only the top-left corner at zero. If the result is
    /// below the minimum size, it moves the edge being dragged. For example, dragging the left edge
    /// to 150 with the right edge at 200 gives width 50, so tl.X becomes 100. Hit areas that don't
    /// touch an axis leave that axis uncorrected.
    /// </summary>
    private bool sizeWidgetTo(Point newLocation, Size newSize, HITAREA hitArea) {
      bool changed = false;

      Point tl = m_container.alignPointToGrid(new Point(newLocation.X, newLocation.Y));
      Point br = m_container.alignPointToGrid(new Point(newLocation.X + newSize.Width, newLocation.Y + newSize.Height));

      if (tl.X < 0) {
        tl.X = 0;
      }
      if (tl.Y < 0) {
        tl.Y = 0;
      }

      if (br.X - tl.X < MINWIDGETWIDTH) {
        switch (hitArea) {
        case HITAREA.TOPLEFT:
        case HITAREA.LEFT:
        case HITAREA.BOTLEFT:
          tl.X = br.X - MINWIDGETWIDTH;
          break;
        case HITAREA.TOPRIGHT:
        case HITAREA.RIGHT:
        case HITAREA.BOTRIGHT:
          br.X = tl.X + MINWIDGETWIDTH;
          break;
        }
      }

      if (br.Y - tl.Y < MINWIDGETHEIGHT) {
        switch (hitArea) {
        case HITAREA.TOPLEFT:
        case HITAREA.TOP:
        case HITAREA.TOPRIGHT:
          tl.Y = br.Y - MINWIDGETHEIGHT;
          break;
        case HITAREA.BOTLEFT:
        case HITAREA.BOT:
        case HITAREA.BOTRIGHT:
          br.Y = tl.Y + MINWIDGETHEIGHT;
          break;
        }
      }

      Size sz = new Size(br.X - tl.X, br.Y - tl.Y);

      // The comparison is done in container coordinates and the conversion happens only
      // afterwards. Refresh repaints immediately so the frame follows the mouse during a drag.
      if (tl != containerLocation || sz != Size) {
        tl = m_container.containerLocationToWidgetLocation(tl);
        SetBounds(tl.X, tl.Y, sz.Width, sz.Height);
        Refresh();
        setDirty();
        changed = true;
      }

      return changed;
    }

    /// <summary>
    /// Capture keeps mouse events coming while the pointer leaves the widget. Layout of the
    /// container stays suspended until the matching end or abort resumes it.
    /// </summary>
    private void beginMouseResize(Point mousePos) {
      m_mouseState = MOUSESTATE.RESIZING;

      Capture = true;
      m_latestMouse = m_container.alignPointToGrid(mousePos);
      m_startMouse = m_latestMouse;
      m_startLocation = containerLocation;
      m_startSize = Size;


      m_container.SuspendLayout();
    }

    /// <summary>
    /// Keeps the bounds reached during the drag and resumes the container layout suspended at the
    /// start.
    /// </summary>
    private void endMouseResize(Point mousePos) {
      if (m_mouseState == MOUSESTATE.RESIZING) {
        m_mouseState = MOUSESTATE.NONE;
        Capture = false;

        m_container.ResumeLayout();
      }
    }

    /// <summary>
    /// Puts back the bounds saved when the resize began.
    /// </summary>
    private void abortMouseResize() {
      if (m_mouseState == MOUSESTATE.RESIZING) {
        m_mouseState = MOUSESTATE.NONE;
        Capture = false;
        containerLocation = m_startLocation;
        Size = m_startSize;

        m_container.ResumeLayout();
      }
    }

    /// <summary>
    /// Each step is computed from the start bounds plus the total snapped delta, not incrementally,
    /// so rounding does not build up. For example, TOPLEFT dragged by (20,10) from (50,40) at
    /// 200x150 asks for (70,50) at 180x140.
    /// </summary>
    private void doMouseResize(Point mousePos) {
      mousePos = m_container.alignPointToGrid(mousePos);

      int dx = mousePos.X - m_startMouse.X;
      int dy = mousePos.Y - m_startMouse.Y;

      Point startLocation = m_startLocation;
      Size startSize = m_startSize;

      switch (m_hitArea) {
      case HITAREA.TOPLEFT:
        startLocation.X += dx;
        startLocation.Y += dy;
        startSize.Width -= dx;
        startSize.Height -= dy;
        break;
      case HITAREA.TOP:
        startLocation.Y += dy;
        startSize.Height -= dy;
        break;
      case HITAREA.TOPRIGHT:
        startLocation.Y += dy;
        startSize.Width += dx;
        startSize.Height -= dy;
        break;
      case HITAREA.RIGHT:
        startSize.Width += dx;
        break;
      case HITAREA.BOTRIGHT:
        startSize.Width += dx;
        startSize.Height += dy;
        break;
      case HITAREA.BOT:
        startSize.Height += dy;
        break;
      case HITAREA.BOTLEFT:
        startLocation.X += dx;
        startSize.Width -= dx;
        startSize.Height += dy;
        break;
      case HITAREA.LEFT:
        startLocation.X += dx;
        startSize.Width -= dx;
        break;
      }

      sizeWidgetTo(startLocation, startSize, m_hitArea);

      m_latestMouse = new Point(mousePos.X, mousePos.Y);
    }

    /// <summary>
    /// Captures the same start state as a resize, so abortMouseMove can restore both location and
    /// size.
    /// </summary>
    private void beginMouseMove(Point mousePos) {
      m_mouseState = MOUSESTATE.MOVING;

      Capture = true;
      m_latestMouse = m_container.alignPointToGrid(mousePos);
      m_startMouse = m_latestMouse;
      m_startLocation = containerLocation;
      m_startSize = Size;

      m_container.SuspendLayout();
    }

    /// <summary>
    /// Unlike endMouseResize, this has no state check; MouseUp calls it only while MOVING.
    /// </summary>
    private void endMouseMove(Point mousePos) {
      m_mouseState = MOUSESTATE.NONE;
      Capture = false;

      m_container.ResumeLayout();
    }

    private void abortMouseMove() {
      if (m_mouseState == MOUSESTATE.MOVING) {
        m_mouseState = MOUSESTATE.NONE;
        Capture = false;
        containerLocation = m_startLocation;
        Size = m_startSize;

        m_container.ResumeLayout();
      }
    }

    /// <summary>
    /// The new location is the start location plus the total snapped mouse delta, passed through
    /// moveWidgetTo for clamping.
    /// </summary>
    private void doMouseMove(Point mousePos) {
      mousePos = m_container.alignPointToGrid(mousePos);

      Point startLocation = m_startLocation;

      startLocation.Offset(mousePos.X - m_startMouse.X, mousePos.Y - m_startMouse.Y);

      moveWidgetTo(startLocation);

      m_latestMouse = new Point(mousePos.X, mousePos.Y);
    }

    /// <summary>
    /// Outside edit mode or while maximized no drag can start, so the default cursor is shown.
    /// </summary>
    private void setCursor(HITAREA hitArea) {
      if (!m_editMode || m_maximized) {
        Cursor = Cursors.Default;
      }
      else {
        switch (hitArea) {
        case HITAREA.TOPLEFT:
          Cursor = Cursors.SizeNWSE;
          break;
        case HITAREA.TOP:
          Cursor = Cursors.SizeNS;
          break;
        case HITAREA.TOPRIGHT:
          Cursor = Cursors.SizeNESW;
          break;
        case HITAREA.RIGHT:
          Cursor = Cursors.SizeWE;
          break;
        case HITAREA.BOTRIGHT:
          Cursor = Cursors.SizeNWSE;
          break;
        case HITAREA.BOT:
          Cursor = Cursors.SizeNS;
          break;
        case HITAREA.BOTLEFT:
          Cursor = Cursors.SizeNESW;
          break;
        case HITAREA.LEFT:
          Cursor = Cursors.SizeWE;
          break;
        case HITAREA.CAPTION:
          Cursor = Cursors.SizeAll;
          break;
        default:
          Cursor = Cursors.Default;
          break;
        }
      }
    }

    /// <summary>
    /// Hit-testing uses local coordinates, but drags use container coordinates because the widget
    /// moves under the pointer, which would shift local coordinates during the drag.
    /// </summary>
    private void WidgetBase_MouseMove(object sender, MouseEventArgs e) {
      Point eventPtCont = m_container.childPointToContainerPoint(this, e.Location);

      switch (m_mouseState) {
      case MOUSESTATE.NONE:
        m_hitArea = hitTest(e.Location);
        setCursor(m_hitArea);
        break;
      case MOUSESTATE.RESIZING:
        doMouseResize(eventPtCont);
        break;
      case MOUSESTATE.MOVING:
        doMouseMove(eventPtCont);
        break;
      }
    }

    /// <summary>
    /// Any button selects the widget. A drag starts only with the left button in edit mode, when
    /// the widget is not maximized and no drag is already running. A NONE hit area starts nothing.
    /// </summary>
    private void WidgetBase_MouseDown(object sender, MouseEventArgs e) {
      Point eventPtCont = m_container.childPointToContainerPoint(this, e.Location);

      makeWidgetSelected(this);

      if (e.Button == MouseButtons.Left && m_editMode && !m_maximized) {
        switch (m_mouseState) {
        case MOUSESTATE.NONE:
          m_hitArea = hitTest(e.Location);
          setCursor(m_hitArea);
          switch (m_hitArea) {
          case HITAREA.TOP:
            // The top edge resizes only when a caption band is shown; otherwise it moves the
            // widget, matching hitTest.
            if (m_showCaption || m_maximizable) {
              beginMouseResize(eventPtCont);
            }
            else {
              beginMouseMove(eventPtCont);
            }
            break;
          case HITAREA.TOPLEFT:
          case HITAREA.TOPRIGHT:
          case HITAREA.RIGHT:
          case HITAREA.BOTRIGHT:
          case HITAREA.BOT:
          case HITAREA.BOTLEFT:
          case HITAREA.LEFT:
            beginMouseResize(eventPtCont);
            break;
          case HITAREA.CAPTION:
            beginMouseMove(eventPtCont);
            break;
          }
          break;
        }
      }
    }

    /// <summary>
    /// Only the left button ends a drag; other buttons leave it running.
    /// </summary>
    private void WidgetBase_MouseUp(object sender, MouseEventArgs e) {
      Point eventPtCont = m_container.childPointToContainerPoint(this, e.Location);

      if (e.Button == MouseButtons.Left) {
        switch (m_mouseState) {
        case MOUSESTATE.RESIZING:
          endMouseResize(eventPtCont);
          break;
        case MOUSESTATE.MOVING:
          endMouseMove(eventPtCont);
          break;
        }
      }
    }

    /// <summary>
    /// Clears the hit area so the next cursor shown is the default one.
    /// </summary>
    private void WidgetBase_MouseLeave(object sender, System.EventArgs e) {
      m_hitArea = HITAREA.NONE;
      setCursor(m_hitArea);
    }

    /// <summary>
    /// Each ribbon handler copies the control state into the widget, re-lays out the padding, marks
    /// the container dirty and repaints.
    /// </summary>
    private void checkMaximizable_Click(object sender, System.EventArgs e) {
      m_maximizable = MainForm.app.checkMaximizable.Checked;

      placeCaptionAndControls();
      setDirty();
      Invalidate();
    }

    private void checkCaption_Click(object sender, System.EventArgs e) {
      m_showCaption = MainForm.app.checkCaption.Checked;
      // The caption text box is editable only while the caption is shown.
      MainForm.app.textCaption_DontTranslate.Enabled = m_showCaption;

      placeCaptionAndControls();
      setDirty();
      Invalidate();
    }

    /// <summary>
    /// The caption text is taken from the ribbon box on each input change.
    /// </summary>
    private void textCaption_InputTextChanged(object sender) {
      m_caption = MainForm.app.textCaption_DontTranslate.Text;
      placeCaptionAndControls();

      setDirty();
      Invalidate();
    }

    /// <summary>
    /// The clicked child becomes the control given focus by changeSelection.
    /// </summary>
    private void ctrl_MouseDown(object sender, MouseEventArgs e) {
      if (sender is Control)
        makeWidgetSelected(((Control)sender));
      else
        makeWidgetSelected(this);
    }

    /// <summary>
    /// A left double-click on the caption toggles maximize, but only for maximizable widgets.
    /// </summary>
    private void WidgetBase_MouseDoubleClick(object sender, MouseEventArgs e) {

      if (e.Button == MouseButtons.Left) {
        m_hitArea = hitTest(e.Location);
        switch (m_hitArea) {
        case HITAREA.CAPTION:
          if (m_maximizable) {
            if (m_maximized) {
              minimize();
            }
            else {
              maximize();
            }
          }
          break;
        }
      }
    }

    /// <summary>
    /// Background erasing is skipped on purpose; together with the Opaque style, drawing is left to
    /// OnPaint.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e) {
      // just do nothing
    }

    /// <summary>
    /// Selection brightens each channel by 25, capped at 255, and the darker and lighter shades
    /// differ by 15. For example, a selected background of (200,200,200) becomes (225,225,225),
    /// with a darker shade of (210,210,210) and a lighter shade of (240,240,240).
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);

      Color back = BackColor;
      if (m_selected)
        back = Color.FromArgb(Math.Min(255, back.R + 25), Math.Min(255, back.G + 25), Math.Min(255, back.B + 25));

      Color backDarker = Color.FromArgb(Math.Max(0, back.R - CORNERWIDTH), Math.Max(0, back.G - CORNERWIDTH), Math.Max(0, back.B - CORNERWIDTH));
      Color backLighter = Color.FromArgb(Math.Min(255, back.R + CORNERWIDTH), Math.Min(255, back.G + CORNERWIDTH), Math.Min(255, back.B + CORNERWIDTH));

      if (m_showCaption || m_maximizable) {
        // The caption band is painted as two 16-pixel gradients, lighter to darker and then back,
        // which gives a raised look.
        RectangleF capGradient = new RectangleF(0, 0, Width, CAPTIONHEIGHT / 2);
        LinearGradientBrush bCaption = new LinearGradientBrush(capGradient, backLighter, backDarker, LinearGradientMode.Vertical);
        Rectangle capRect = new Rectangle(BORDERWIDTH + 1, 0, Width - 2 * (BORDERWIDTH + 1), CAPTIONHEIGHT);

        e.Graphics.FillRectangle(bCaption, capGradient);

        capGradient = new RectangleF(0, CAPTIONHEIGHT / 2, Width, CAPTIONHEIGHT / 2);
        bCaption = new LinearGradientBrush(capGradient, backDarker, backLighter, LinearGradientMode.Vertical);
        e.Graphics.FillRectangle(bCaption, capGradient);

        if (m_showCaption) {
          StringFormat format = new StringFormat();
          format.Trimming = StringTrimming.EllipsisCharacter;
          format.Alignment = StringAlignment.Center;
          format.LineAlignment = StringAlignment.Center;
          format.FormatFlags = StringFormatFlags.NoWrap;

          // The text rectangle shrinks to leave room for the maximize button and, when it is
          // shown, the hourglass icon, each with a 3-pixel gap.
          if (m_maximizable)
            capRect.Width -= (panelMax.Width + 3);

          if (timeOffsetSupported && m_timeOfs.Ticks != 0) {
            capRect.Width -= (IGSS.Properties.Resources.PNG_TIMEOFFSET.Width + 3);
          }

          e.Graphics.DrawString(m_caption, (m_selected ? m_capFontBold : m_capFont), new SolidBrush(m_CapColor), capRect, format);

          // The time title is drawn left-aligned in the same rectangle as the centred caption.
          if (timeTitleSupported) {
            format.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(timeTitle, m_capFont, new SolidBrush(m_CapColor), capRect, format);
          }
        }

        if (timeOffsetSupported && m_timeOfs.Ticks != 0) {
          Bitmap hourGlass = IGSS.Properties.Resources.PNG_TIMEOFFSET;
          e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
          // The icon sits just to the right of the shortened text rectangle, at the button's top.
          e.Graphics.DrawImage(hourGlass, capRect.Right + 3, panelMax.Location.Y, hourGlass.Width, hourGlass.Height);
        }
      }

      // Border strips are filled in the lighter shade: three sides below the caption band, or all
      // four when there is no band.
      SolidBrush b = new SolidBrush(backLighter);
      if (m_showCaption || m_maximizable) {
        RectangleF r = new Rectangle(0, CAPTIONHEIGHT, Width - 2 * FRAMEWIDTH, Height - CAPTIONHEIGHT - 2 * FRAMEWIDTH);
        e.Graphics.FillRectangle(b, r.Left, r.Top, r.Left + BORDERWIDTH, r.Bottom);
        e.Graphics.FillRectangle(b, r.Left, r.Bottom - BORDERWIDTH, r.Right, r.Bottom);
        e.Graphics.FillRectangle(b, r.Right - BORDERWIDTH, r.Top, r.Right, r.Bottom);
      }
      else {
        RectangleF r = new Rectangle(0, 0, Width - 2 * FRAMEWIDTH, Height - 2 * FRAMEWIDTH);
        e.Graphics.FillRectangle(b, r.Left, r.Top, r.Right, r.Top + BORDERWIDTH);
        e.Graphics.FillRectangle(b, r.Left, r.Top, r.Left + BORDERWIDTH, r.Bottom);
        e.Graphics.FillRectangle(b, r.Left, r.Bottom - BORDERWIDTH, r.Right, r.Bottom);
        e.Graphics.FillRectangle(b, r.Right - BORDERWIDTH, r.Top, r.Right, r.Bottom);
      }
    }

    /// <summary>
    /// Any resize, including each step of a drag, re-lays out the widget, marks the container dirty
    /// and repaints it.
    /// </summary>
    private void WidgetBase_Resize(object sender, System.EventArgs e) {
      placeCaptionAndControls();
      setDirty();
      Invalidate();
    }

    /// <summary>
    /// Undocks the widget and restores the saved bounds before telling the container; the flag is
    /// cleared last.
    /// </summary>
    protected virtual void minimize() {
      if (m_maximized) {
        Dock = DockStyle.None;
        // Mono's undocking takes back the bounds from before docking without resizing the window:
        // reading the window's bounds first lets the size below resize it.
        UpdateBounds();
        containerLocation = m_orgLoc;
        Size = m_orgSize;
        panelMax.BackgroundImage = IGSS.Properties.Resources.PNG_MAXIMIZE;
        m_container.widget_maximizeChanged(this, false);

        m_maximized = false;
      }
    }

    /// <summary>
    /// The bounds must be saved before Dock = Fill changes them, because minimize and GetObjectData
    /// rely on them.
    /// </summary>
    protected virtual void maximize() {
      if (m_maximizable) {
        if (!m_maximized) {
          m_orgSize = Size;
          m_orgLoc = containerLocation;
          Dock = DockStyle.Fill;
          panelMax.BackgroundImage = IGSS.Properties.Resources.PNG_MINIMIZE;
          m_container.widget_maximizeChanged(this, true);

          m_maximized = true;
        }
      }
    }

    public bool isMaximized() {
      return m_maximized;
    }

    /// <summary>
    /// A widget counts as minimized whenever it is not maximized.
    /// </summary>
    public bool isMinimized() {
      return !isMaximized();
    }

    private void panelMax_Click(object sender, System.EventArgs e) {
      if (m_maximized)
        minimize();
      else
        maximize();
    }

    /// <summary>
    /// Returns the y position below the header: the caption height plus 2, then the underline, plus
    /// 5. With measureOnly, nothing is drawn but the same y is returned, so callers can size pages
    /// first. For example, a 24-pixel caption moves startY down by 31.
    /// </summary>
    protected virtual float printWidgetHeader(Graphics gr, float startY, float marginLeft, float width, bool measureOnly) {
      Font f = new Font("Verdana", 15f);
      Brush b = new SolidBrush(Color.Black);
      Pen line = new Pen(b, 2f);

      SizeF s = gr.MeasureString(m_caption, f);
      if (!measureOnly)
        gr.DrawString(m_caption, f, b, new PointF(marginLeft, startY));
      startY += s.Height + 2;

      if (!measureOnly)
        gr.DrawLine(line, new PointF(marginLeft, startY), new PointF(marginLeft + s.Width, startY));
      startY += 5;

      return startY;
    }

    /// <summary>
    /// Without any of these panes the result is "name@element". Otherwise it gets a source prefix,
    /// empty for other sources, and table elements add the table index in brackets.
    /// </summary>
    public static string formatObjItem(ELMSELITEM ei, BROWSEPANE panes, DashConfig conf) {
      // The element name is looked up in conf.Felms by the item's aix index.
      string elmName = conf.Felms[ei.e.aix].name;

      // If none of the listed pane flags are set, the short form is used and no data source or
      // reduction is shown.
      if ((panes & (BROWSEPANE.BLK | BROWSEPANE.DMNTS | BROWSEPANE.PNTS | BROWSEPANE.COINTS)) == 0)
        return string.Format("{0}@{1}", ei.e.name, elmName);

      string pref = "";

      // Sources other than the four listed keep an empty prefix.
      switch (ei.src) {
      case DATASOURCE.BCL:
        pref = IGSS.Properties.Resources.IDS_PREFIX_BCL;
        break;
      case DATASOURCE.HS:
        pref = IGSS.Properties.Resources.IDS_PREFIX_HOUR;
        break;
      case DATASOURCE.DS:
        pref = IGSS.Properties.Resources.IDS_PREFIX_DAY;
        break;
      case DATASOURCE.MS:
        pref = IGSS.Properties.Resources.IDS_PREFIX_MONTH;
        break;
      }

      // Table elements also include the table index in brackets before the reduction text.
      if (ei.e.type == ETYPE.TABLE)
        return string.Format("{0}: {1}@{2}[{3}] {4}", pref, ei.e.name, conf.Felms[ei.e.aix].name, ei.tabIx, EnumTexts.reductionText(ei.red));
      return string.Format("{0}: {1}@{2} {3}", pref, ei.e.name, conf.Felms[ei.e.aix].name, EnumTexts.reductionText(ei.red));
    }

    /// <summary>
    /// Disposes the designer components container along with the control.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the maximize panel and culture manager, applies the resources, and wires the Load,
    /// mouse and resize handlers that drive the rest of the class.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(WidgetBase));
      panelMax = new Panel();
      cultureManager = new CultureManager(components);
      SuspendLayout();
      //
      // panelMax
      //
      panelMax.BackColor = Color.Silver;
      panelMax.BackgroundImage = IGSS.Properties.Resources.PNG_MAXIMIZE;
      resources.ApplyResources(panelMax, "panelMax");
      panelMax.BorderStyle = BorderStyle.FixedSingle;
      panelMax.Name = "panelMax";
      panelMax.Click += new System.EventHandler(panelMax_Click);
      //
      // cultureManager
      //
      cultureManager.ManagedControl = this;
      //
      // WidgetBase
      //
      AllowDrop = true;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = SystemColors.Control;
      BorderStyle = BorderStyle.FixedSingle;
      Controls.Add(panelMax);
      Cursor = Cursors.Default;
      Name = "WidgetBase";
      Load += new System.EventHandler(WidgetBase_Load);
      MouseLeave += new System.EventHandler(WidgetBase_MouseLeave);
      MouseMove += new MouseEventHandler(WidgetBase_MouseMove);
      MouseDoubleClick += new MouseEventHandler(WidgetBase_MouseDoubleClick);
      MouseDown += new MouseEventHandler(WidgetBase_MouseDown);
      Resize += new System.EventHandler(WidgetBase_Resize);
      MouseUp += new MouseEventHandler(WidgetBase_MouseUp);
      ResumeLayout(false);
    }
  }
}
