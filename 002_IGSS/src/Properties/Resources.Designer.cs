namespace IGSS.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("IGSS.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to The saved views file could not be read from or written to the data server.</summary>
        internal static string IDS_ERR_DATASERVER_FILE {
            get { return ResourceManager.GetString("IDS_ERR_DATASERVER_FILE", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The configuration could not be loaded.</summary>
        internal static string IDS_ERR_FAILEDCONF1 {
            get { return ResourceManager.GetString("IDS_ERR_FAILEDCONF1", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The audit trail is shown again when the system is configured.</summary>
        internal static string IDS_ERR_FAILEDCONF2 {
            get { return ResourceManager.GetString("IDS_ERR_FAILEDCONF2", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The audit trail database is not set.</summary>
        internal static string IDS_ERR_SQL_NOT_SET {
            get { return ResourceManager.GetString("IDS_ERR_SQL_NOT_SET", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to All</summary>
        internal static string IDS_FILTER_ALL {
            get { return ResourceManager.GetString("IDS_FILTER_ALL", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Delete the view "{0}"?</summary>
        internal static string IDS_FILTER_DELETE_QUERY {
            get { return ResourceManager.GetString("IDS_FILTER_DELETE_QUERY", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Frozen</summary>
        internal static string IDS_FROZEN_CAPTION {
            get { return ResourceManager.GetString("IDS_FROZEN_CAPTION", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MENU_ADD_NOTE_32x32 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_ADD_NOTE_32x32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MENU_DELETE_16x16 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_DELETE_16x16", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MENU_PAGE_SETUP_32x32 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_PAGE_SETUP_32x32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MENU_PRINT_32x32 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_PRINT_32x32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MENU_PRINT_PREVIEW_32x32 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_PRINT_PREVIEW_32x32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MENU_REFRESH_32x32 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_REFRESH_32x32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MENU_SAVE_32x32 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_SAVE_32x32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MENU_SHOW_ALL_32x32 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_SHOW_ALL_32x32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MENU_VIEWS_32x32 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MENU_VIEWS_32x32", resourceCulture))); }
        }
    }
}
