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
  public class DormerOptionsType
  {
    private DormerKindType typeField;
    private double widthField;
    private double heightField;
    private double inclinationField;
    private double inclinationLRField;
    private double wingInclinationField;
    private double overlapField;
    private double overlapLRField;
    private double overlapFrontField;
    private double overlapLeftField;
    private double overlapRightField;
    private bool gutterBreakField;

    [XmlAttribute]
    public DormerKindType Type
    {
      get
      {
        return this.typeField;
      }
      set
      {
        this.typeField = value;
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
    public double Height
    {
      get
      {
        return this.heightField;
      }
      set
      {
        this.heightField = value;
      }
    }

    [XmlAttribute]
    public double Inclination
    {
      get
      {
        return this.inclinationField;
      }
      set
      {
        this.inclinationField = value;
      }
    }

    [XmlAttribute]
    public double InclinationLR
    {
      get
      {
        return this.inclinationLRField;
      }
      set
      {
        this.inclinationLRField = value;
      }
    }

    [XmlAttribute]
    public double WingInclination
    {
      get
      {
        return this.wingInclinationField;
      }
      set
      {
        this.wingInclinationField = value;
      }
    }

    [XmlAttribute]
    public double Overlap
    {
      get
      {
        return this.overlapField;
      }
      set
      {
        this.overlapField = value;
      }
    }

    [XmlAttribute]
    public double OverlapLR
    {
      get
      {
        return this.overlapLRField;
      }
      set
      {
        this.overlapLRField = value;
      }
    }

    [XmlAttribute]
    public double OverlapFront
    {
      get
      {
        return this.overlapFrontField;
      }
      set
      {
        this.overlapFrontField = value;
      }
    }

    [XmlAttribute]
    public double OverlapLeft
    {
      get
      {
        return this.overlapLeftField;
      }
      set
      {
        this.overlapLeftField = value;
      }
    }

    [XmlAttribute]
    public double OverlapRight
    {
      get
      {
        return this.overlapRightField;
      }
      set
      {
        this.overlapRightField = value;
      }
    }

    [XmlAttribute]
    public bool GutterBreak
    {
      get
      {
        return this.gutterBreakField;
      }
      set
      {
        this.gutterBreakField = value;
      }
    }
  }
}
