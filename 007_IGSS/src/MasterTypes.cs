namespace IGSS
{
    /// <summary>The master's mode: no project loaded, designing or supervising a project.</summary>
    public enum MASTERMODE
    {
        UNDEFINED = -1,
        NO_PROJECT = 0,
        DESIGN,
        RUNTIME
    }

    /// <summary>How a project is attached: started as usual, kept stopped, or through a server button.</summary>
    public enum STARTMODE
    {
        NORMALSTART = 0, NORMAL = NORMALSTART,
        NOSTART,
        SERVERSELBUT
    }

    /// <summary>The mode the master opens a project in (setting MasterStartupMode).</summary>
    public enum MASTERSTARTUPMODE
    {
        MOSTRECENT,
        DESIGN,
        RUNTIME
    }

    /// <summary>The window state the master starts with (setting MasterStartupWindow).</summary>
    public enum MASTERSTARTUPWINDOW
    {
        MOSTRECENT,
        MINIMIZED,
        MAXIMIZED
    }

    /// <summary>Access rights the master asks for: administration, and the system right to open, start and stop.</summary>
    public static class CONSTANTS
    {
        public const int ACC_A = (int)AccCtrl.ACCRIGHT.ADMIN;
        public const int ACC_W = (int)AccCtrl.ACCRIGHT.SYSTEM;
    }
}
