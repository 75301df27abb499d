namespace IGSS
{
  using System;
  using System.Windows;
  using System.Windows.Forms;
  using Point = System.Windows.Point;

  /// <summary>
  /// Monitor user keyboard/mouse activity and force log out when idle for a 
  /// specified period.
  /// </summary>
  public class AutoLogoutMonitor : DisposableBase, IMessageFilter
  {
    private System.Windows.Point mousePos = new System.Windows.Point();

    /// <summary>
    /// Constructor
    /// </summary>
    public AutoLogoutMonitor()
    {
      // Registers this filter with the application message loop, so messages on this thread pass
      // through PreFilterMessage before dispatch.
      Application.AddMessageFilter(this);
    }

    /// <summary>
    /// Disposes this object.
    /// </summary>
    protected override void DisposeNow()
    {
      // Unregisters the filter; without this the application keeps a reference to this object and
      // keeps calling it after disposal.
      Application.RemoveMessageFilter(this);
    }

    /// <summary>
    /// Filters out a message before it is dispatched, monitoring user mouse/keyboard usage..
    /// </summary>
    /// <param name="m">Message input by reference.  The value of the Result property can be returned in this structure, 
    /// and it is passed along to the next filter.</param>
    /// <returns><b>true</b> to filter the message and stop it from being dispatched; <b>false</b> to allow 
    /// the message to continue to the next filter or control. </returns>
    public bool PreFilterMessage(ref Message m)
    {
      // Any exception is swallowed so monitoring cannot interrupt message dispatch.
      try
      {
        switch (m.Msg)
        {
          // Mouse activity
          case NativeMethods.WM_MOUSEMOVE:
          case NativeMethods.WM_LBUTTONDOWN:
          case NativeMethods.WM_LBUTTONUP:
          case NativeMethods.WM_LBUTTONDBLCLK:
          case NativeMethods.WM_RBUTTONDOWN:
          case NativeMethods.WM_RBUTTONUP:
          case NativeMethods.WM_RBUTTONDBLCLK:
          case NativeMethods.WM_MBUTTONDOWN:
          case NativeMethods.WM_MBUTTONUP:
          case NativeMethods.WM_MBUTTONDBLCLK:
          case NativeMethods.WM_MOUSEWHEEL:
          case NativeMethods.WM_MOUSEHWHEEL:
            Point currMousePos = NumericUtils.getMousePoint(m.LParam);
            // Only a change of pointer position counts as activity, so repeated mouse messages at
            // the same point, clicks included, are not marked.
            if (!mousePos.Equals(currMousePos))
            {
              mousePos = currMousePos;
              AccCtrl.markAutoLogoutKeytouch();
            }
            break;

          // Key activity
          case NativeMethods.WM_KEYDOWN:
          case NativeMethods.WM_KEYUP:
          case NativeMethods.WM_CHAR:
            AccCtrl.markAutoLogoutKeytouch();
            break;

          // Not interested in these
          case NativeMethods.WM_XBUTTONDOWN:
          // Extra mouse buttons are deliberately not counted as activity.
          case NativeMethods.WM_XBUTTONUP:
          case NativeMethods.WM_XBUTTONDBLCLK:
            break;
        }
      }
      catch
      {
      }

      // Always false, so every message still reaches its control; this filter only observes.
      return false;
    }
  }
}
