/*
 * Small network helpers: a connectivity check, a download of a page into a string, and opening a
 * URL in the browser. Each one swallows or reports its failures instead of throwing them.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Diagnostics;

namespace IGSS
{
    public static class InternetUtils
    {
        public static bool isInternetConnectionAvailable()
        {
            Win32.InternetConnectionState flags = 0;
            bool                          result;

            // The connection-state flags filled in by the call are discarded; only the yes/no
            // result is returned.
            result = Win32.InternetGetConnectedState(ref flags,0);
            return result;
        }

        /// <summary>
        /// Returns an empty string for a non-OK status or for any exception, so callers can't tell
        /// an empty page from a failure.
        /// </summary>
        public static string requestHTMLPageAsString(string url)
        {
            StringBuilder   sb         = new StringBuilder();
            byte[]          buf        = new byte[8192];

            try
            {
                // request the file from the web-server
                HttpWebRequest  pageRequest  = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse pageResponse = (HttpWebResponse)pageRequest.GetResponse();

                // no page data
                if (pageResponse.StatusCode != HttpStatusCode.OK)
                    return "";

                Stream    resStream  = pageResponse.GetResponseStream();
                int       count      = 0;
                // The body is always decoded as UTF-8, whatever charset the response declares.
                Decoder   decoder    = Encoding.UTF8.GetDecoder();
                // Sized for the most characters one full 8192-byte buffer can decode to, so
                // GetChars never overruns it.
                char[]    chars      = new char[Encoding.UTF8.GetMaxCharCount(buf.Length)];
                do
                {
                    count = resStream.Read(buf,0,buf.Length);
                    if (count != 0)
                    {
                        // The decoder keeps state between chunks, so a multi-byte UTF-8
                        // character split across two reads is decoded correctly.
                        int charCount = decoder.GetChars(buf,0,count,chars,0);
                        sb.Append(chars,0,charCount);
                    }
                } while (count > 0); // any more data to read?
            }
            catch // unable to read page
            {
                return "";
            }
            return sb.ToString();
        }

        // open web-browser for the specified web-site
        public static void openWebBrowser(string url)
        {
            try
            {
                // The URL is handed to Process.Start; any failure is shown in a message box and is
                // not rethrown.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                MessageBoxUtils.showException(Properties.Resources.IDS_POPUP_EXCEPTION,ex,Properties.Resources.IDS_OPEN_BROWSER_ERROR,url);
            }
        }
    }
}
