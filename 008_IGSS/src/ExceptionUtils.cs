/*
 * Builds a multi-line text report of an exception for display, with its type, message, source,
 * target method and stack trace each on a labelled line, and adds the HRESULT in hex for COM
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace IGSS {
    /// <summary>
    /// Utility methods for exceptions.
    /// </summary>
    public static class ExceptionUtils {
        /// <summary>
        /// Return a format string representing the exception.
        /// </summary>
        public static String getExceptionString(this Exception ex) {
            String s = String.Format("Type:    {0}\r\n", ex.GetType().ToString());
            // This is an exact type match, so classes derived from COMException get no HResult
            // line.
            if (ex.GetType() == typeof(COMException)) {
                COMException comEx = (COMException)ex;
                s += String.Format("HResult: {0:X}", comEx.ErrorCode);
            }
            s += String.Format("Message: {0}\r\n", ex.Message);
            s += String.Format("Source:  {0}\r\n", ex.Source);
            s += String.Format("Target:  {0}\r\n", ex.TargetSite);
            s += String.Format("Stack:   {0}\r\n", ex.StackTrace);
            return s;
        }
    }
}
