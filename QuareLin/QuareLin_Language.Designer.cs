namespace QuareLin {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class QuareLin_Language {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal QuareLin_Language() {
        }

        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new System.Resources.ResourceManager("QuareLin.QuareLin_Language", typeof(QuareLin_Language).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Handled_string {
            get {
                return ResourceManager.GetString("Handled_string", resourceCulture);
            }
        }

        internal static string SymCol1 {
            get {
                return ResourceManager.GetString("SymCol1", resourceCulture);
            }
        }

        internal static string SymCol2 {
            get {
                return ResourceManager.GetString("SymCol2", resourceCulture);
            }
        }

        internal static string SymCol3 {
            get {
                return ResourceManager.GetString("SymCol3", resourceCulture);
            }
        }

        internal static string SymCol4 {
            get {
                return ResourceManager.GetString("SymCol4", resourceCulture);
            }
        }

        internal static string SymCol5 {
            get {
                return ResourceManager.GetString("SymCol5", resourceCulture);
            }
        }

        internal static string SymCol6 {
            get {
                return ResourceManager.GetString("SymCol6", resourceCulture);
            }
        }

        internal static string Symbol_overwrite {
            get {
                return ResourceManager.GetString("Symbol_overwrite", resourceCulture);
            }
        }

        internal static string WorkSheet_empty {
            get {
                return ResourceManager.GetString("WorkSheet_empty", resourceCulture);
            }
        }

        internal static string do_Ready {
            get {
                return ResourceManager.GetString("do_Ready", resourceCulture);
            }
        }

        internal static string do_Refresh {
            get {
                return ResourceManager.GetString("do_Refresh", resourceCulture);
            }
        }

        internal static string do_copied_symbols {
            get {
                return ResourceManager.GetString("do_copied_symbols", resourceCulture);
            }
        }

        internal static string do_imported_symbols {
            get {
                return ResourceManager.GetString("do_imported_symbols", resourceCulture);
            }
        }

        internal static string do_importing {
            get {
                return ResourceManager.GetString("do_importing", resourceCulture);
            }
        }

        internal static string do_inserted_symbols {
            get {
                return ResourceManager.GetString("do_inserted_symbols", resourceCulture);
            }
        }

        internal static string invalid_address {
            get {
                return ResourceManager.GetString("invalid_address", resourceCulture);
            }
        }

        internal static string invalid_base {
            get {
                return ResourceManager.GetString("invalid_base", resourceCulture);
            }
        }

        internal static string invalid_overwriteerr {
            get {
                return ResourceManager.GetString("invalid_overwriteerr", resourceCulture);
            }
        }

        internal static string invalid_refbit {
            get {
                return ResourceManager.GetString("invalid_refbit", resourceCulture);
            }
        }

        internal static string invalid_refoffs {
            get {
                return ResourceManager.GetString("invalid_refoffs", resourceCulture);
            }
        }

        internal static string invalid_symbolic_name {
            get {
                return ResourceManager.GetString("invalid_symbolic_name", resourceCulture);
            }
        }

        internal static string nc_symbol_overwrite_err {
            get {
                return ResourceManager.GetString("nc_symbol_overwrite_err", resourceCulture);
            }
        }

        internal static string nc_symbol_paste_err {
            get {
                return ResourceManager.GetString("nc_symbol_paste_err", resourceCulture);
            }
        }

        internal static string plcsymb_exist_overwrite_1 {
            get {
                return ResourceManager.GetString("plcsymb_exist_overwrite_1", resourceCulture);
            }
        }

        internal static string plcsymb_exist_overwrite_2 {
            get {
                return ResourceManager.GetString("plcsymb_exist_overwrite_2", resourceCulture);
            }
        }

        internal static string plcsymb_exist_overwrite_3 {
            get {
                return ResourceManager.GetString("plcsymb_exist_overwrite_3", resourceCulture);
            }
        }

        internal static string plcsymb_exist_overwrite_4 {
            get {
                return ResourceManager.GetString("plcsymb_exist_overwrite_4", resourceCulture);
            }
        }

        internal static string unhandled_exception {
            get {
                return ResourceManager.GetString("unhandled_exception", resourceCulture);
            }
        }

        internal static string xls_Opendoc {
            get {
                return ResourceManager.GetString("xls_Opendoc", resourceCulture);
            }
        }
    }
}
