namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    // The members of this schema enumeration are not in the repository and none of the files names one;
    // e_UNDEFINED only lets the serializer map the type, so a document that sets this attribute is not read.
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public enum CNOI_EnumDimensionLabelPosition {
        
        e_UNDEFINED,
    }
}
