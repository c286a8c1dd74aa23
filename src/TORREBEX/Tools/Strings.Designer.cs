namespace TORREBEX.Tools {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TORREBEX.Tools.Strings", typeof(Strings).Assembly);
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
        
        public static string AutoUpdater_GetUpdateInfoFail {
            get {
                return ResourceManager.GetString("AutoUpdater_GetUpdateInfoFail", resourceCulture);
            }
        }
        
        public static string AutoUpdater_StartUpdater_ConfigPathCantBeNull {
            get {
                return ResourceManager.GetString("AutoUpdater_StartUpdater_ConfigPathCantBeNull", resourceCulture);
            }
        }
        
        public static string AutoUpdater_StartUpdater_DownLoadPathCantBeNull {
            get {
                return ResourceManager.GetString("AutoUpdater_StartUpdater_DownLoadPathCantBeNull", resourceCulture);
            }
        }
        
        public static string AutoUpdater_StartUpdater_HTTPServerCantBeNull {
            get {
                return ResourceManager.GetString("AutoUpdater_StartUpdater_HTTPServerCantBeNull", resourceCulture);
            }
        }
        
        public static string AutoUpdater_StartUpdater_mainExeCantBeNull {
            get {
                return ResourceManager.GetString("AutoUpdater_StartUpdater_mainExeCantBeNull", resourceCulture);
            }
        }
        
        public static string AutoUpdater_StartUpdater_updateModeCantBeNull {
            get {
                return ResourceManager.GetString("AutoUpdater_StartUpdater_updateModeCantBeNull", resourceCulture);
            }
        }
        
        public static string AutoUpdater_StartUpdater_WorkPathCantBeNull {
            get {
                return ResourceManager.GetString("AutoUpdater_StartUpdater_WorkPathCantBeNull", resourceCulture);
            }
        }
        
        public static string AutoUpdater_UpdaterNotExists {
            get {
                return ResourceManager.GetString("AutoUpdater_UpdaterNotExists", resourceCulture);
            }
        }
    }
}
