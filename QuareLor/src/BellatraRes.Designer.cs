namespace QuareLor {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BellatraRes {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BellatraRes() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("QuareLor.BellatraRes", typeof(BellatraRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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

        internal static string CBIOS_ERR_1 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_1", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_10 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_10", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_100 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_100", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_101 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_101", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_104 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_104", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_105 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_105", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_2 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_2", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_3 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_3", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_33 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_33", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_34 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_34", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_35 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_35", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_36 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_36", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_37 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_37", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_38 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_38", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_39 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_39", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_4 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_4", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_40 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_40", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_41 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_41", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_4112 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_4112", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_4128 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_4128", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_4144 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_4144", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_4145 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_4145", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_4146 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_4146", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_4147 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_4147", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_4148 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_4148", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_42 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_42", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_43 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_43", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_44 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_44", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_45 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_45", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_46 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_46", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_47 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_47", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_48 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_48", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_49 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_49", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_5 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_5", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_50 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_50", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_51 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_51", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_513 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_513", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_514 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_514", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_52 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_52", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_53 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_53", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_54 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_54", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_55 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_55", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_56 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_56", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_57 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_57", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_58 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_58", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_6 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_6", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_64 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_64", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_7 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_7", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_8 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_8", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_9 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_9", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_96 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_96", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_97 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_97", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_98 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_98", resourceCulture);
            }
        }
        
        internal static string CBIOS_ERR_99 {
            get {
                return ResourceManager.GetString("CBIOS_ERR_99", resourceCulture);
            }
        }
 
        internal static string DO_ERR_65 {
            get {
                return ResourceManager.GetString("DO_ERR_65", resourceCulture);
            }
        }
        
        internal static string DO_ERR_66 {
            get {
                return ResourceManager.GetString("DO_ERR_66", resourceCulture);
            }
        }
        
        internal static string DO_ERR_67 {
            get {
                return ResourceManager.GetString("DO_ERR_67", resourceCulture);
            }
        }
        
        internal static string DO_ERR_68 {
            get {
                return ResourceManager.GetString("DO_ERR_68", resourceCulture);
            }
        }
        
        internal static string DO_ERR_69 {
            get {
                return ResourceManager.GetString("DO_ERR_69", resourceCulture);
            }
        }
        
        internal static string DO_ERR_70 {
            get {
                return ResourceManager.GetString("DO_ERR_70", resourceCulture);
            }
        }
        
        internal static string DO_ERR_71 {
            get {
                return ResourceManager.GetString("DO_ERR_71", resourceCulture);
            }
        }
        
        internal static string DO_ERR_72 {
            get {
                return ResourceManager.GetString("DO_ERR_72", resourceCulture);
            }
        }
        
        internal static string DO_ERR_73 {
            get {
                return ResourceManager.GetString("DO_ERR_73", resourceCulture);
            }
        }
        
        internal static string DO_ERR_74 {
            get {
                return ResourceManager.GetString("DO_ERR_74", resourceCulture);
            }
        }
        
        internal static string DO_ERR_75 {
            get {
                return ResourceManager.GetString("DO_ERR_75", resourceCulture);
            }
        }
        
        internal static string DO_ERR_76 {
            get {
                return ResourceManager.GetString("DO_ERR_76", resourceCulture);
            }
        }
        
        internal static string DO_ERR_77 {
            get {
                return ResourceManager.GetString("DO_ERR_77", resourceCulture);
            }
        }
        
        internal static string DO_ERR_78 {
            get {
                return ResourceManager.GetString("DO_ERR_78", resourceCulture);
            }
        }
        
        internal static string DO_ERR_79 {
            get {
                return ResourceManager.GetString("DO_ERR_79", resourceCulture);
            }
        }
        
        internal static string DO_ERR_81 {
            get {
                return ResourceManager.GetString("DO_ERR_81", resourceCulture);
            }
        }

        internal static string RUMS_ERR_2147483753 {
            get {
                return ResourceManager.GetString("RUMS_ERR_2147483753", resourceCulture);
            }
        }
        
        internal static string RUMS_ERR_2147483756 {
            get {
                return ResourceManager.GetString("RUMS_ERR_2147483756", resourceCulture);
            }
        }
        
        internal static string RUMS_ERR_2147483757 {
            get {
                return ResourceManager.GetString("RUMS_ERR_2147483757", resourceCulture);
            }
        }
    }
}
