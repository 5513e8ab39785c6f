namespace Beaver.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Beaver.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static global::System.Drawing.Bitmap BlauePfeile {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BlauePfeile", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Btn_View1Bauz {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Btn_View1Bauz", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap copy_new {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("copy_new", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap CopyAttributes {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CopyAttributes", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap DelCNCText {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DelCNCText", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Icon doc {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("doc", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dropbox {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dropbox", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dropbox_download {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dropbox_download", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dropbox_upload {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dropbox_upload", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Icon folder {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("folder", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ftb_download {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ftb_download", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ftb_upload {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ftb_upload", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ftp {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ftp", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap InsertWall {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("InsertWall", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayerDef {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("LayerDef", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayerInfo {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("LayerInfo", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayerInfo1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("LayerInfo1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Notiz {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Notiz", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Notiz1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Notiz1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap parallel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("parallel", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap parallel1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("parallel1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap parallel2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("parallel2", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Redo {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Redo", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap RotePfeile {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RotePfeile", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap senkrecht {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("senkrecht", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap senkrecht_oben {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("senkrecht oben", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap sketchTyp {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("sketchTyp", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap TrimmerDormEdit {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TrimmerDormEdit", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Typ1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Typ1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Undo {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Undo", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap WindowDel2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("WindowDel2", resourceCulture)));
            }
        }
    }
}
