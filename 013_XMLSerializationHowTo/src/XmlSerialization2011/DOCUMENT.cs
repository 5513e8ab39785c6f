/*
 * Defines the root element DOCUMENT of a NOI file and loads it from disk. XmlSerializer maps
 * VERSION, SOURCE, MODEL_SECTION and Texture to child elements in that order. MODEL_SECTION is a
 * wrapper element whose children are turned into CNOI_Model subtypes by their element names.
 * DeserializeObjekt opens the file, checks the root element with CanDeserialize, rewinds the
 * stream and deserializes, turning every failure into null.
 */
namespace XmlSerialization2011 {
    using System.IO;
    using System.Xml.Serialization;
    
    /// <summary>
    /// XmlRoot makes DOCUMENT in namespace NOISchema.xsd the expected root element; AnonymousType
    /// marks the type as having no named schema type of its own.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="NOISchema.xsd", IsNullable=false)]
    public class DOCUMENT {
        
        /// <summary>
        /// VERSION and SOURCE are optional in reading: a missing element leaves its field null.
        /// </summary>
        private CNOI_Version vERSIONField;
        
        private SOURCE sOURCEField;
        
        /// <summary>
        /// Null when the file has no MODEL_SECTION element at all.
        /// </summary>
        private CNOI_Model[] mODEL_SECTIONField;
        
        private string textureField;
        
        public CNOI_Version VERSION {
            get {
                return this.vERSIONField;
            }
            set {
                this.vERSIONField = value;
            }
        }
        
        public SOURCE SOURCE {
            get {
                return this.sOURCEField;
            }
            set {
                this.sOURCEField = value;
            }
        }
        
        /// <summary>
        /// Each attribute binds one element name inside MODEL_SECTION to one CNOI_Model subtype, so
        /// a BASIS_LINE2D child becomes a CNOI_BasisLine2D and a BIE_MACRO child a CNOI_BIE_Macro.
        /// Children with names not listed are skipped as unknown. On writing, each entry's runtime
        /// type picks its element name, so an entry of a type not listed here makes serialization
        /// throw; with IsNullable=false, null entries get no xsi:nil element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ARC2D", typeof(CNOI_BasisArc2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ATTRIBUTE_CONTAINER_OBJECT", typeof(CNOI_BasisAttributeContainerObject), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_CARTESIAN_GRID_2D", typeof(CNOI_BasisCartesianGrid2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_CLOTHOID2D", typeof(CNOI_BasisClothoid2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_ANGLE", typeof(CNOI_BasisDimensionAngle), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_CURVE", typeof(CNOI_BasisDimensionCurve), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_ELEVATION", typeof(CNOI_BasisDimensionElevation), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_LINE", typeof(CNOI_BasisDimensionLine), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_RADIUS", typeof(CNOI_BasisDimensionRadius), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ELEMENTEDCURVE2D", typeof(CNOI_BasisElementedCurve2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ELEMENTGROUP", typeof(CNOI_BasisElementGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_FACESET", typeof(CNOI_BasisFaceSet), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_FILLINE", typeof(CNOI_BasisFilline), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_FILLING", typeof(CNOI_BasisFilling), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_HATCH", typeof(CNOI_BasisHatch), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_LABEL", typeof(CNOI_BasisLabel), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_LINE2D", typeof(CNOI_BasisLine2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_LINK", typeof(CNOI_BasisLink), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACRO", typeof(CNOI_BasisMacro), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACROGROUP", typeof(CNOI_BasisMacroGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACROPLACEMENT", typeof(CNOI_BasisMacroPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACROSLIDE", typeof(CNOI_BasisMacroSlide), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_OLE_OBJECT", typeof(CNOI_BasisOLEObject), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_PATTERN", typeof(CNOI_BasisPattern), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POINTSYMBOL2D", typeof(CNOI_BasisPointSymbol2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POLAR_GRID_2D", typeof(CNOI_BasisPolarGrid2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POLYHEDRON3D", typeof(CNOI_BasisPolyhedron3D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POLYLINE2D", typeof(CNOI_BasisPolyline2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SPLINE2D", typeof(CNOI_BasisSpline2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SUPPLEMENT", typeof(CNOI_BasisSupplement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SYMBOL2D", typeof(CNOI_BasisSymbol2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SYMBOL3D", typeof(CNOI_BasisSymbol3D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_TEXT", typeof(CNOI_BasisText), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_TEXTURE", typeof(CNOI_BasisTexture), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_TEXT_POINTER", typeof(CNOI_BasisTextPointer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_XREF", typeof(CNOI_BasisXRef), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACRO", typeof(CNOI_BIE_Macro), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROGROUP", typeof(CNOI_BIE_MacroGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROPLACEMENT", typeof(CNOI_BIE_MacroPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROSLIDE", typeof(CNOI_BIE_MacroSlide), IsNullable=false)]
        public CNOI_Model[] MODEL_SECTION {
            get {
                return this.mODEL_SECTIONField;
            }
            set {
                this.mODEL_SECTIONField = value;
            }
        }
        
        /// <summary>
        /// Name of the material that the imported polyhedra get.
        /// </summary>
        public string Texture {
            // Read and written as a Texture child element after MODEL_SECTION; while null, no
            // element is written.
            get {
                return this.textureField;
            }
            set {
                this.textureField = value;
            }
        }
        
        /// <summary>
        /// Reads the file as a NOI document; null when the file is no NOI document (for example a
        /// macro already saved as a tree) or cannot be read.
        /// </summary>
        public static DOCUMENT DeserializeObjekt(string path) {
            // Any exception from opening, checking or reading ends in the catch below, so callers
            // get the same null for a missing or locked file as for XML that does not fit the
            // schema.
            try {
                // Opened read-only; the using block closes the file on every exit, including the
                // early null return.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) {
                    // A new serializer for DOCUMENT is built on each call; no instance is kept
                    // between calls.
                    XmlSerializer ser = new XmlSerializer(typeof(DOCUMENT));
                    // CanDeserialize looks at the first element and is true only when it is
                    // DOCUMENT in namespace NOISchema.xsd, so a file with a different root returns
                    // null here without a full read.
                    if (!ser.CanDeserialize(System.Xml.XmlReader.Create(fs)))
                        return null;
                    // Creating and querying the XmlReader above has moved the stream position, so
                    // the stream is rewound to let Deserialize start from the first byte.
                    fs.Position = 0;
                    // The as cast yields null instead of throwing if the result is not a DOCUMENT.
                    return ser.Deserialize(fs) as DOCUMENT;
                }
            }
            catch {
                // No error is reported or logged; the null result is the only signal of failure.
                return null;
            }
        }
    }
}
