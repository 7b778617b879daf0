namespace dorbenor.tools.UI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dorbenor.tools.UI.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownik nie posiada deklaracji.
        /// </summary>
        public static string brakDek {
            get {
                return ResourceManager.GetString("brakDek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DrukujEE.
        /// </summary>
        public static string ButtonEE {
            get {
                return ResourceManager.GetString("ButtonEE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DrukujI.
        /// </summary>
        public static string ButtonI {
            get {
                return ResourceManager.GetString("ButtonI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DrukujLM.
        /// </summary>
        public static string ButtonLM {
            get {
                return ResourceManager.GetString("ButtonLM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz z dokumentów.
        /// </summary>
        public static string Dok {
            get {
                return ResourceManager.GetString("Dok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMIR.
        /// </summary>
        public static string IMIR {
            get {
                return ResourceManager.GetString("IMIR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PIT-11.
        /// </summary>
        public static string PIT11 {
            get {
                return ResourceManager.GetString("PIT11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PIT-8C.
        /// </summary>
        public static string PIT8C {
            get {
                return ResourceManager.GetString("PIT8C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz.
        /// </summary>
        public static string Pobierz {
            get {
                return ResourceManager.GetString("Pobierz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz.
        /// </summary>
        public static string pobierzButton {
            get {
                return ResourceManager.GetString("pobierzButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz IMIR.
        /// </summary>
        public static string PobierzIMIR {
            get {
                return ResourceManager.GetString("PobierzIMIR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz PIT-11.
        /// </summary>
        public static string pobierzPit11 {
            get {
                return ResourceManager.GetString("pobierzPit11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz PIT-11 %1.
        /// </summary>
        public static string pobierzPit11Kor {
            get {
                return ResourceManager.GetString("pobierzPit11Kor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz PIT-8C.
        /// </summary>
        public static string PobierzPit8c {
            get {
                return ResourceManager.GetString("PobierzPit8c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz PIT-8C %1.
        /// </summary>
        public static string PobierzPit8cKor {
            get {
                return ResourceManager.GetString("PobierzPit8cKor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz {0}-icę.
        /// </summary>
        public static string pobierzTitle {
            get {
                return ResourceManager.GetString("pobierzTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobierz IMIR za {0}.
        /// </summary>
        public static string pobierzTitleIMIR {
            get {
                return ResourceManager.GetString("pobierzTitleIMIR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zgoda.
        /// </summary>
        public static string Zgoda {
            get {
                return ResourceManager.GetString("Zgoda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zgoda na pobranie IMIR.
        /// </summary>
        public static string ZgodaIMIR {
            get {
                return ResourceManager.GetString("ZgodaIMIR", resourceCulture);
            }
        }
    }
}
