/*
 * Holds fixed row and column numbers as public static fields, mostly in row and column pairs, with
 * the event and IGSS/non-IGSS entries given as rows only. Because they are static fields and not
 * constants, they can be reassigned at run time, and the change affects every reader.
 */
namespace RMS
{
    class Defines
    {
        public static int XML_EVENT_ROW = 2;
        public static int XML_IGSS_NONIGSS_ROW = 3;

        public static int XML_EXPRESSION_LIST_COL = 4;
        public static int XML_EXPRESSION_LIST_ROW = 1;
        public static int XML_EVENT_LIST_COL = 3;
        public static int XML_EVENT_LIST_ROW = 1;

        public static int XML_EXPRESSION_COL = 10;
        public static int XML_EXPRESSION_ROW = 1;
        public static int XML_FILELOCATION_COL = 6;
        public static int XML_FILELOCATION_ROW = 1;

        public static int XML_LASTACCESS_COL = 2;
        public static int XML_LASTACCESS_ROW = 1;
        public static int XML_SHEET_TO_OUTPUT_COL = 7;
        public static int XML_SHEET_TO_OUTPUT_ROW = 1;
    }
}
