namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    // The members of this schema enumeration are not in the repository; none of the files names one.
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public enum CNOI_EnumElementGroupSubtype {
    }
}
