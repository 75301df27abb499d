/*
 * Declares enums naming list columns and view modes, numbered from zero in declaration order.
 */
#pragma warning disable 1591



namespace DashBoard
{
    public enum LISTCOL
    {
        UNKNOWN,
        AREA,
        ENAME,
        ATOM,
        DATE,
        TIME,
        VALUE,
        QUALITY,
        OUT,
        USER,
        DESCR,
        RED,
        SOURCE,
        /// <summary>
        /// NONE shares UNKNOWN's value, zero, so the two compare equal.
        /// </summary>
        NONE = UNKNOWN,
    }
    public enum PieViewModes
    {
        OverView,
        AreaView,
        DiagramView,
        AlarmView,
        ObjectView,
        iO = OverView,
    }
}
