// Stand-in for the document-customization runtime (Microsoft.VisualStudio.Tools.Applications and
// Microsoft.Office.Tools.Excel): there is no Office host to load a customization. A workbook's
// link to its customization manifest is kept as a custom document property of the .xlsx file.
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.VisualStudio.Tools.Applications
{
    public class ServerDocument
    {
        private const string Property = "CustomizationManifest";

        public ServerDocument(string documentPath, FileAccess access)
        {
            using (XLWorkbook book = new XLWorkbook(documentPath))
            {
                IXLCustomProperty p = book.CustomProperties.FirstOrDefault(x => x.Name == Property);
                if (p != null)
                {
                    DeploymentManifestUrl = new Uri((string)p.Value);
                }
            }
        }

        public Uri DeploymentManifestUrl { get; private set; }

        public void Close()
        {
        }

        public static bool IsCustomized(string documentPath)
        {
            return new ServerDocument(documentPath, FileAccess.Read).DeploymentManifestUrl != null;
        }

        // 3 for a customized workbook, 0 for one without a customization.
        public static int GetCustomizationVersion(string documentPath)
        {
            return IsCustomized(documentPath) ? 3 : 0;
        }

        public static void AddCustomization(string documentPath, Uri deploymentManifestUrl)
        {
            if (IsCustomized(documentPath))
            {
                throw new InvalidOperationException("The document already has a customization.");
            }
            Edit(documentPath, book => book.CustomProperties.Add(Property, deploymentManifestUrl.OriginalString));
        }

        public static void RemoveCustomization(string documentPath)
        {
            Edit(documentPath, book => book.CustomProperties.Delete(Property));
        }

        private static void Edit(string documentPath, Action<XLWorkbook> change)
        {
            using (XLWorkbook book = new XLWorkbook(documentPath))
            {
                change(book);
                book.Save();
            }
        }
    }
}

// Namespaces that the report code imports; the customization host that would use them is not
// part of this stand-in.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    internal static class Namespace
    {
    }
}

namespace Microsoft.Office.Tools.Excel
{
    internal static class Namespace
    {
    }
}

namespace Microsoft.Office.Tools.Excel.Extensions
{
    internal static class Namespace
    {
    }
}
