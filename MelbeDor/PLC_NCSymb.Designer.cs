namespace MelbeDor {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class PLC_NCSymb {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal PLC_NCSymb() {
        }

        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new System.Resources.ResourceManager("MelbeDor.PLC_NCSymb", typeof(PLC_NCSymb).Assembly);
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
    }
}
