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
  public class CrossSectionElemType
  {
    private TimberKindType kindField;
    private TraufArtType traufArtField;
    private double widthField;
    private double strengthField;
    private double lengthField;
    private double depthField;

    [XmlAttribute]
    public TimberKindType Kind
    {
      get
      {
        return this.kindField;
      }
      set
      {
        this.kindField = value;
      }
    }

    [XmlAttribute]
    public TraufArtType TraufArt
    {
      get
      {
        return this.traufArtField;
      }
      set
      {
        this.traufArtField = value;
      }
    }

    [XmlAttribute]
    public double Width
    {
      get
      {
        return this.widthField;
      }
      set
      {
        this.widthField = value;
      }
    }

    [XmlAttribute]
    public double Strength
    {
      get
      {
        return this.strengthField;
      }
      set
      {
        this.strengthField = value;
      }
    }

    [XmlAttribute]
    public double Length
    {
      get
      {
        return this.lengthField;
      }
      set
      {
        this.lengthField = value;
      }
    }

    [XmlAttribute]
    public double Depth
    {
      get
      {
        return this.depthField;
      }
      set
      {
        this.depthField = value;
      }
    }
  }
}
