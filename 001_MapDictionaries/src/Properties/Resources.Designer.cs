namespace MapDictionaries.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MapDictionaries.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap Abrir {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Abrir")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Borrar {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Borrar")));
            }
        }
    }
}
