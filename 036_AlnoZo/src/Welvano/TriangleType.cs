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
  public class TriangleType
  {
    private int p1Field;
    private int p2Field;
    private int p3Field;
    private int t1Field;
    private int t2Field;
    private int t3Field;

    [XmlAttribute]
    public int P1
    {
      get
      {
        return this.p1Field;
      }
      set
      {
        this.p1Field = value;
      }
    }

    [XmlAttribute]
    public int P2
    {
      get
      {
        return this.p2Field;
      }
      set
      {
        this.p2Field = value;
      }
    }

    [XmlAttribute]
    public int P3
    {
      get
      {
        return this.p3Field;
      }
      set
      {
        this.p3Field = value;
      }
    }

    [XmlAttribute]
    public int T1
    {
      get
      {
        return this.t1Field;
      }
      set
      {
        this.t1Field = value;
      }
    }

    [XmlAttribute]
    public int T2
    {
      get
      {
        return this.t2Field;
      }
      set
      {
        this.t2Field = value;
      }
    }

    [XmlAttribute]
    public int T3
    {
      get
      {
        return this.t3Field;
      }
      set
      {
        this.t3Field = value;
      }
    }
  }
}
