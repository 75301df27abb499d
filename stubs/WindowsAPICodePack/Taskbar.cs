// Stand-in for the Windows API Code Pack's taskbar types (Microsoft.WindowsAPICodePack.Taskbar).
// The Windows 7 taskbar (progress, overlay icons, thumbnail toolbar buttons) does not exist on
// this platform: IsPlatformSupported is false, and the calls change nothing on screen.
using System;
using System.Drawing;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress    = 0,
        Indeterminate = 0x1,
        Normal        = 0x2,
        Error         = 0x4,
        Paused        = 0x8
    }

    public class TaskbarManager
    {
        private static readonly TaskbarManager instance = new TaskbarManager();

        private TaskbarManager()
        {
            ThumbnailToolbars = new ThumbnailToolbarManager();
        }

        public static bool IsPlatformSupported
        {
            get { return false; }
        }

        public static TaskbarManager Instance
        {
            get { return instance; }
        }

        public ThumbnailToolbarManager ThumbnailToolbars { get; private set; }

        public void SetProgressState(TaskbarProgressBarState state) { }

        public void SetProgressState(TaskbarProgressBarState state, IntPtr windowHandle) { }

        public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle) { }

        public void SetOverlayIcon(IntPtr windowHandle, Icon icon, string accessibilityText) { }
    }

    public class ThumbnailToolbarManager
    {
        internal ThumbnailToolbarManager() { }

        public void AddButtons(IntPtr windowHandle, params ThumbnailToolbarButton[] buttons) { }
    }

    public class ThumbnailToolbarButton
    {
        public ThumbnailToolbarButton(Icon icon, string tooltip)
        {
            Visible = true;
            Enabled = true;
        }

        public bool Visible { get; set; }
        public bool Enabled { get; set; }

        /// <summary>Raised when the button is clicked in the window's taskbar thumbnail.</summary>
        public event EventHandler<ThumbnailButtonClickedEventArgs> Click;
    }

    public class ThumbnailButtonClickedEventArgs : EventArgs
    {
    }
}
