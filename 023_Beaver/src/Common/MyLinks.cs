/*
 * Maps the Name, Footer and Bar attributes of one XML element onto fields, with empty strings and
 * genToolbar as defaults.
 */
namespace Beaver.Common
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class MyLinks
    {
        [XmlAttribute("Name")]
        public string mButtonName = "";
        [XmlAttribute("Footer")]
        public string mFooter = "";
        [XmlAttribute("Bar")]
        public eBarTyp mBar = eBarTyp.genToolbar;

        public MyLinks()
        {

        }
    }
}
