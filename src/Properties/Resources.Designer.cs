namespace NoconCalc.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NoconCalc.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.IO.UnmanagedMemoryStream Wstart {
            get {
                return ResourceManager.GetStream("Wstart");
            }
        }
        
        internal static global::System.IO.UnmanagedMemoryStream Wstop {
            get {
                return ResourceManager.GetStream("Wstop");
            }
        }
        
        internal static global::System.IO.UnmanagedMemoryStream Wsuccess {
            get {
                return ResourceManager.GetStream("Wsuccess");
            }
        }
        
        internal static global::System.IO.UnmanagedMemoryStream Wexplosion {
            get {
                return ResourceManager.GetStream("Wexplosion");
            }
        }
        
        internal static global::System.IO.UnmanagedMemoryStream Wemergency {
            get {
                return ResourceManager.GetStream("Wemergency");
            }
        }
        
        internal static global::System.IO.UnmanagedMemoryStream Wgood {
            get {
                return ResourceManager.GetStream("Wgood");
            }
        }
        
        internal static global::System.IO.UnmanagedMemoryStream Wbad {
            get {
                return ResourceManager.GetStream("Wbad");
            }
        }
        
        internal static global::System.IO.UnmanagedMemoryStream Wbutton {
            get {
                return ResourceManager.GetStream("Wbutton");
            }
        }
    }
}
