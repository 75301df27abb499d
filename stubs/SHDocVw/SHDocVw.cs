// Stand-in for the web browser control's automation interface (Interop.SHDocVw): only the print
// command that 013's htmlViewer sends. Mono's WebBrowser has no such ActiveX instance, so the
// cast in htmlViewer fails there and the print is not made.
namespace SHDocVw
{
    public enum OLECMDID
    {
        OLECMDID_PRINT
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DONTPROMPTUSER
    }

    public interface IWebBrowser2
    {
        void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut);
    }
}
