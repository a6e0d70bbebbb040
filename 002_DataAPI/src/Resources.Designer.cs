namespace DataAPI
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataAPI.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap _16x_categories {
            get {
                object obj = ResourceManager.GetObject("_16x_categories", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _16x_patterns {
            get {
                object obj = ResourceManager.GetObject("_16x_patterns", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _32x_categories {
            get {
                object obj = ResourceManager.GetObject("_32x_categories", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _32x_patterns {
            get {
                object obj = ResourceManager.GetObject("_32x_patterns", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap calculator_16_h {
            get {
                object obj = ResourceManager.GetObject("calculator_16_h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap calculator_32_h {
            get {
                object obj = ResourceManager.GetObject("calculator_32_h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chart_line_32 {
            get {
                object obj = ResourceManager.GetObject("chart_line_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap completion_16 {
            get {
                object obj = ResourceManager.GetObject("completion_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap completion_32 {
            get {
                object obj = ResourceManager.GetObject("completion_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap currency_dollar_16_h {
            get {
                object obj = ResourceManager.GetObject("currency_dollar_16_h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap currency_dollar_32 {
            get {
                object obj = ResourceManager.GetObject("currency_dollar_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dimensionone_16 {
            get {
                object obj = ResourceManager.GetObject("dimensionone_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dimensionone_32 {
            get {
                object obj = ResourceManager.GetObject("dimensionone_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap export_16_h {
            get {
                object obj = ResourceManager.GetObject("export_16_h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap export_32_h {
            get {
                object obj = ResourceManager.GetObject("export_32_h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap forecast_01_64 {
            get {
                object obj = ResourceManager.GetObject("forecast_01_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap line_bezier_green_16_h {
            get {
                object obj = ResourceManager.GetObject("line_bezier_green_16_h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap line_bezier_green_32_h {
            get {
                object obj = ResourceManager.GetObject("line_bezier_green_32_h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap wellhead_32 {
            get {
                object obj = ResourceManager.GetObject("wellhead_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap wells_16 {
            get {
                object obj = ResourceManager.GetObject("wells_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
