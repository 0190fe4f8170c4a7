namespace PasswordExposureTest.SummaryReport {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class InternalSettings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal InternalSettings() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PasswordExposureTest.SummaryReport.InternalSettings", typeof(InternalSettings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string IDS_ChartWeaknessType_AESKeysMissingColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_AESKeysMissingColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_BreachedPasswordColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_BreachedPasswordColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_ClearPasswordColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_ClearPasswordColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_DESEncryptionOnlyColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_DESEncryptionOnlyColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_EmptyPasswordColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_EmptyPasswordColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_ExposedPasswordColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_ExposedPasswordColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_LMHashColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_LMHashColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_NonUniquePasswordColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_NonUniquePasswordColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_PasswordNeverExpiresColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_PasswordNeverExpiresColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_PasswordNotRequiredColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_PasswordNotRequiredColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_PreAuthNotRequiredColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_PreAuthNotRequiredColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeaknessType_WeakPasswordColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeaknessType_WeakPasswordColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeakPassword_StrongPasswordColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeakPassword_StrongPasswordColor", resourceCulture);
            }
        }
        
        internal static string IDS_ChartWeakPassword_WeakPasswordColor {
            get {
                return ResourceManager.GetString("IDS_ChartWeakPassword_WeakPasswordColor", resourceCulture);
            }
        }
    }
}
