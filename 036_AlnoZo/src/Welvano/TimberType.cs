using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Welvano
{
  [GeneratedCode("xsd", "4.0.30319.33440")]
  [Serializable]
  [DesignerCategory("code")]
  [DebuggerStepThrough]
  public class TimberType
  {
    private List<CrossSectionElemType> crossSectionsField;

    [XmlElement("CrossSections", Form = XmlSchemaForm.Unqualified)]
    public List<CrossSectionElemType> CrossSections
    {
      get
      {
        return this.crossSectionsField;
      }
      set
      {
        this.crossSectionsField = value;
      }
    }
  }
}
