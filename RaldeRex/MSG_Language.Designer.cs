namespace RaldeRex {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MSG_Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MSG_Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RaldeRex.MSG_Language", typeof(MSG_Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BDelPicture {
            get {
                return ResourceManager.GetString("BDelPicture", resourceCulture);
            }
        }
        
        internal static string BExport {
            get {
                return ResourceManager.GetString("BExport", resourceCulture);
            }
        }
        
        internal static string BExportAll {
            get {
                return ResourceManager.GetString("BExportAll", resourceCulture);
            }
        }
        
        internal static string BExportPicture {
            get {
                return ResourceManager.GetString("BExportPicture", resourceCulture);
            }
        }
        
        internal static string BImport {
            get {
                return ResourceManager.GetString("BImport", resourceCulture);
            }
        }
        
        internal static string BImportAll {
            get {
                return ResourceManager.GetString("BImportAll", resourceCulture);
            }
        }
        
        internal static string BLoadPicture {
            get {
                return ResourceManager.GetString("BLoadPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BmpAxisLeer {
            get {
                object obj = ResourceManager.GetObject("BmpAxisLeer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BmpSpecLeer {
            get {
                object obj = ResourceManager.GetObject("BmpSpecLeer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BSavePicture {
            get {
                return ResourceManager.GetString("BSavePicture", resourceCulture);
            }
        }
        
        internal static string MCD_Group {
            get {
                return ResourceManager.GetString("MCD_Group", resourceCulture);
            }
        }
        
        internal static string MSG_Add {
            get {
                return ResourceManager.GetString("MSG_Add", resourceCulture);
            }
        }
        
        internal static string MSG_Del {
            get {
                return ResourceManager.GetString("MSG_Del", resourceCulture);
            }
        }
        
        internal static string MSG_Empty {
            get {
                return ResourceManager.GetString("MSG_Empty", resourceCulture);
            }
        }
        
        internal static string MSG_Existing_Item {
            get {
                return ResourceManager.GetString("MSG_Existing_Item", resourceCulture);
            }
        }
        
        internal static string MSG_Group {
            get {
                return ResourceManager.GetString("MSG_Group", resourceCulture);
            }
        }
        
        internal static string MSG_Invalid_Value {
            get {
                return ResourceManager.GetString("MSG_Invalid_Value", resourceCulture);
            }
        }
        
        internal static string MSG_MNumber {
            get {
                return ResourceManager.GetString("MSG_MNumber", resourceCulture);
            }
        }
        
        internal static string MSG_MTexts {
            get {
                return ResourceManager.GetString("MSG_MTexts", resourceCulture);
            }
        }
        
        internal static string MSG_Number {
            get {
                return ResourceManager.GetString("MSG_Number", resourceCulture);
            }
        }
        
        internal static string MSG_Text_I {
            get {
                return ResourceManager.GetString("MSG_Text_I", resourceCulture);
            }
        }
        
        internal static string MSG_Text_II {
            get {
                return ResourceManager.GetString("MSG_Text_II", resourceCulture);
            }
        }
        
        internal static string MSG_Var {
            get {
                return ResourceManager.GetString("MSG_Var", resourceCulture);
            }
        }
    }
}
