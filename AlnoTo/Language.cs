/*
 * Exposes localized strings from the manifest resources named AlnoTo.Language in this assembly as
 * static read-only properties. The ResourceManager is created on first access and reused. Each
 * string property looks up its own name as the key, using the culture stored in Culture; a null
 * Culture lets the manager use the current UI culture. GetString returns null for a key that is
 * not found. Assigning Culture changes the lookups for every later property read.
 */
namespace AlnoTo {
    /// <summary>
    /// Debuggers with Just My Code enabled step over members of this class.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Language {
        /// <summary>
        /// Null until the ResourceManager property is first read.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null means lookups follow the current thread's UI culture.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// There is no instance state, since every member is static.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Language() {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                // Built on first read and then returned from the cached field.
                if ((object.ReferenceEquals(resourceMan, null))) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("AlnoTo.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Affects all string lookups made after the assignment.
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// The key matches the property name, and the result is null if the resource holds no such
        /// entry.
        /// </summary>
        public static string AccessPlc {
            get {
                return ResourceManager.GetString("AccessPlc", resourceCulture);
            }
        }

        public static string AccessPlc00_DIR {
            get {
                return ResourceManager.GetString("AccessPlc00_DIR", resourceCulture);
            }
        }

        public static string AccessPlc01_PRGE {
            get {
                return ResourceManager.GetString("AccessPlc01_PRGE", resourceCulture);
            }
        }

        public static string AccessPlc02_WOFFS {
            get {
                return ResourceManager.GetString("AccessPlc02_WOFFS", resourceCulture);
            }
        }

        public static string AccessPlc03_COMPG {
            get {
                return ResourceManager.GetString("AccessPlc03_COMPG", resourceCulture);
            }
        }

        public static string AccessPlc04_COMPW {
            get {
                return ResourceManager.GetString("AccessPlc04_COMPW", resourceCulture);
            }
        }

        public static string AccessPlc05_TLTAB {
            get {
                return ResourceManager.GetString("AccessPlc05_TLTAB", resourceCulture);
            }
        }

        public static string AccessPlc06_MAC {
            get {
                return ResourceManager.GetString("AccessPlc06_MAC", resourceCulture);
            }
        }

        public static string AccessPlc07_TRCTR {
            get {
                return ResourceManager.GetString("AccessPlc07_TRCTR", resourceCulture);
            }
        }

        public static string AccessPlc08_RUNAUT {
            get {
                return ResourceManager.GetString("AccessPlc08_RUNAUT", resourceCulture);
            }
        }

        public static string AccessPlc09_RUNMDI {
            get {
                return ResourceManager.GetString("AccessPlc09_RUNMDI", resourceCulture);
            }
        }

        public static string AccessPlc10_PAR {
            get {
                return ResourceManager.GetString("AccessPlc10_PAR", resourceCulture);
            }
        }

        public static string AccessPlc11_PLC {
            get {
                return ResourceManager.GetString("AccessPlc11_PLC", resourceCulture);
            }
        }

        public static string AccessPlc12_SVRC {
            get {
                return ResourceManager.GetString("AccessPlc12_SVRC", resourceCulture);
            }
        }

        /// <summary>
        /// Read the same way as the other strings, by its property name as key.
        /// </summary>
        public static string ErrorNoChangeProgRunText {
            get {
                return ResourceManager.GetString("ErrorNoChangeProgRunText", resourceCulture);
            }
        }

        public static string SBL_EStop {
            get {
                return ResourceManager.GetString("SBL_EStop", resourceCulture);
            }
        }

        public static string SBL_LastBlock {
            get {
                return ResourceManager.GetString("SBL_LastBlock", resourceCulture);
            }
        }

        public static string SBL_NoJog {
            get {
                return ResourceManager.GetString("SBL_NoJog", resourceCulture);
            }
        }

        public static string SBL_NoSearchState {
            get {
                return ResourceManager.GetString("SBL_NoSearchState", resourceCulture);
            }
        }

        public static string SBL_SendingError {
            get {
                return ResourceManager.GetString("SBL_SendingError", resourceCulture);
            }
        }
    }
}
