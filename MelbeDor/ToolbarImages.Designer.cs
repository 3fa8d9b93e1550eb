namespace MelbeDor {
    /// <summary>
    ///   Αυτή η κλάση αποτελεί για πολλαπλής ισχύος δεσμευμένη κλάση ανταποκρινόμενης συμβολοσειράς, για να κάνει αναζητήσεις στο κείμενο ιδιαιτέρων γλωσσών
    ///   κ.λπ.
    /// </summary>
    // Η κλάση δημιουργείται αυτόματα από ένα εργαλείο όπως το ResGen ή το Visual Studio.
    // Για να εισαγάγετε ή να αφαιρέσετε ένα μέλος, επεξεργαστείτε το αρχείο .ResX στη συνέχεια εκτελέστε ξανά το ResGen
    // με την επιλογή /str ή ανακατασκευάστε το έργο VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ToolbarImages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ToolbarImages() {
        }
        
        /// <summary>
        ///   Επιστρέφει την αποθηκευμένη στην κρυφή μνήμη παρουσία Διαχειριστής Πόρου που χρησιμοποιείται από αυτήν την κλάση.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelbeDor.ToolbarImages", typeof(ToolbarImages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Παρακάμπτει την ιδιότητα CurrentUICulture του τρέχοντος νήματος για λήψεις απαείτησης του
        ///   ανατρέχοντας πόρου χρησιμοποιώντας αυτήν την αυστηρά δέσμευση της κλάσης.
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
        
        internal static byte[] cur0 {
            get {
                object obj = ResourceManager.GetObject("cur0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur1 {
            get {
                object obj = ResourceManager.GetObject("cur1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur10 {
            get {
                object obj = ResourceManager.GetObject("cur10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur11 {
            get {
                object obj = ResourceManager.GetObject("cur11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur12 {
            get {
                object obj = ResourceManager.GetObject("cur12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur2 {
            get {
                object obj = ResourceManager.GetObject("cur2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur3 {
            get {
                object obj = ResourceManager.GetObject("cur3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur4 {
            get {
                object obj = ResourceManager.GetObject("cur4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur5 {
            get {
                object obj = ResourceManager.GetObject("cur5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur6 {
            get {
                object obj = ResourceManager.GetObject("cur6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur7 {
            get {
                object obj = ResourceManager.GetObject("cur7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur8 {
            get {
                object obj = ResourceManager.GetObject("cur8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cur9 {
            get {
                object obj = ResourceManager.GetObject("cur9", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
