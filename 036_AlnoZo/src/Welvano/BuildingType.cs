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
  public class BuildingType
  {
    private List<StoryType> storyField;

    [XmlElement("Story", Form = XmlSchemaForm.Unqualified)]
    public List<StoryType> Story
    {
      get
      {
        return this.storyField;
      }
      set
      {
        this.storyField = value;
      }
    }
  }
}
