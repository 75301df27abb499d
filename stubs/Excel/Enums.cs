// Stand-in for Excel automation (Microsoft.Office.Interop.Excel and Microsoft.Office.Core): the
// constants that the report code (013) passes.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlFindLookIn { xlValues, xlComments }
    public enum XlLookAt { xlPart, xlWhole }
    public enum XlSearchOrder { xlByRows, xlByColumns }
    public enum XlSearchDirection { xlNext }
    public enum XlSheetVisibility { xlSheetVisible, xlSheetHidden }
    public enum XlFileFormat { xlOpenXMLWorkbook, xlHtml, xlWebArchive }
    public enum XlSaveAsAccessMode { xlNoChange }
}

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse, msoTrue }
}
