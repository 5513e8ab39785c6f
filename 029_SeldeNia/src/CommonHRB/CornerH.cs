using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;					// struct Point, struct Rectangle
using MCppLink;										// --> TmBeaWallWD, TmBeaSheetWD
using System.Diagnostics;           // Debug
using BeaverDll.Common;           // BeavCommonSingleTon
using SeldeNia.HrbWalls;
namespace SeldeNia.CommonHRB
{
  /// <summary>
  /// class with all corner specific parameters
  /// </summary>
  [Serializable]
  public partial class 
  CornerParamObject
  {
     
    /* Serializable as attribute --> no overwriting of IXmlSerializable anymore */
    public String     mCornerName = "";
    public string     mWallName1 = "";
    public string     mWallName2 = "";
    public bool[]     mExtraStud1;
    public bool[]     mExtraStud2;
    public bool       mReflectWall1 = false;
    public int        mCntW1 = 0;
    public int        mCntW2 = 0;
    public double[]   mCornerStudWidth1; // width of the extra cornerstud of wall1, wall2
    public double[]   mCornerStudWidth2;
    public double[]   mExtraStudWidth1; // width of the extra stud
    public double[]   mExtraStudWidth2;
    public double[]   mExtraStudThick1; // thickness of the extra stud
    public double[]   mExtraStudThick2;
    public double[]   mOffsetX1;        // offset of joint, 
    public double[]   mOffsetX2;

    /* both methods: corner with wall1-stud or not */
    public HRBDefaults.ConnectionType mConnectionType =
      HRBDefaults.ConnectionType.arris;
    /// <summary>
    /// The three 10 x 2 tables are skipped by serialization; their XML copies XMLAdd, XMLNumber and
    /// XMLConsist carry the values instead.
    /// </summary>
    [NonSerialized]internal double[,] mAdd     = new double[10, 2];
    /// <summary>
    /// double-array for the XmlSerializer
    /// fill-in XML attributes by mAdd --> FillXMLAdd()
    /// </summary>
    public List<List<double>>  XMLAdd = new List< List<double>>();
		[NonSerialized]internal int[,]    mNumber  = new int[10, 2];
    /// <summary>
    /// int-array for the XmlSerializer
    /// fill-in XML attributes by mNumber --> FillXmlNumber()
    /// </summary>
    public List<List<int>>  XMLNumber = new List<List<int>>();
		[NonSerialized]internal bool[,]   mConsist = new bool[10, 2];
    /// <summary>
    /// bool-array for the XmlSerializer
    /// fill-in XML attributes by mConsist --> FillXMLConsist()
    /// </summary>
    public List<List<bool>> XMLConsist = new List<List<bool>>();
    


    
    /// <summary>
    /// default ctor
    /// </summary>
    public 
    CornerParamObject()
    { }

    /// <summary>
    /// Copy ctor: all arrays are copied element by element, mAdd, mNumber and mConsist too, so a
    /// write to the copy leaves the source as it was.
    /// </summary>
    public 
    CornerParamObject(CornerParamObject cpobj)
    {
      // A null source leaves every field at its default, with the per-stud arrays null.
      if (cpobj == null)
        return;
      
      mConnectionType = cpobj.mConnectionType;

      mCornerName  =   cpobj.mCornerName;
      mWallName1   =   cpobj.mWallName1;
      mWallName2   =   cpobj.mWallName2;
      // Every per-stud array of the source must be non-null, otherwise Length throws here.
      mExtraStud1  =   new bool[cpobj.mExtraStud1.Length];
      mExtraStud2  =   new bool[cpobj.mExtraStud2.Length];
      cpobj.mExtraStud1.CopyTo(mExtraStud1,0);
      cpobj.mExtraStud2.CopyTo(mExtraStud2,0);
      mReflectWall1 =  cpobj.mReflectWall1;
      mCntW1        =  cpobj.mCntW1;
      mCntW2        =  cpobj.mCntW2;
      mCornerStudWidth1 = 
        new double[cpobj.mCornerStudWidth1.Length];
      mCornerStudWidth2 = 
        new double[cpobj.mCornerStudWidth2.Length];

      mExtraStudWidth1 = new double[cpobj.mExtraStudWidth1.Length];
      mExtraStudWidth2 = new double[cpobj.mExtraStudWidth2.Length];

      mExtraStudThick1 = new double[cpobj.mExtraStudThick1.Length];
      mExtraStudThick2 = new double[cpobj.mExtraStudThick2.Length];

      mOffsetX1 = new double[cpobj.mOffsetX1.Length];
      mOffsetX2 = new double[cpobj.mOffsetX2.Length];

      cpobj.mCornerStudWidth1.CopyTo(mCornerStudWidth1,0);
      cpobj.mCornerStudWidth2.CopyTo(mCornerStudWidth2,0);

      cpobj.mExtraStudWidth1.CopyTo(mExtraStudWidth1,0);
      cpobj.mExtraStudWidth2.CopyTo(mExtraStudWidth2,0);

      cpobj.mExtraStudThick1.CopyTo(mExtraStudThick1,0);
      cpobj.mExtraStudThick2.CopyTo(mExtraStudThick2,0);

      cpobj.mOffsetX1.CopyTo(mOffsetX1,0);
      cpobj.mOffsetX2.CopyTo(mOffsetX2,0);

      mAdd = (double[,])cpobj.mAdd.Clone(); 
      mNumber = (int[,])cpobj.mNumber.Clone();
      mConsist = (bool[,])cpobj.mConsist.Clone();

      /* 
       * ATTENTION: set mAdd,... with SetMAdd() if we create the object from XML !! 
       */  
    }
    /// <summary>
    ///  fill mAdd from XMLAdd
    /// </summary>
    public void 
    SetMAdd()
    {
      // Reads at most 10 rows and 2 columns; a longer list from XML throws
      // IndexOutOfRangeException, and a shorter one keeps the old cells.
      for (int i = 0;i<this.XMLAdd.Count;i++)
      {
        for(int j=0;j<this.XMLAdd[i].Count;j++)
        {
          this.mAdd[i,j]=this.XMLAdd[i][j];
        }
      }

    }

    public void 
    SetMNumber()
    {
      for (int i = 0;i<this.XMLNumber.Count;i++)
      {
        for(int j=0;j<this.XMLNumber[i].Count;j++)
        {
          this.mNumber[i,j]=this.XMLNumber[i][j];
        }
      }

    }

    public void 
    SetMConsist()
    {
      for (int i = 0;i<this.XMLConsist.Count;i++)
      {
        for(int j=0;j<this.XMLConsist[i].Count;j++)
        {
          this.mConsist[i,j]=this.XMLConsist[i][j];
        
        }
      }
    }
    /// <summary>
    ///  filling of XMLAdd from mAdd just before serializing,
    ///  changing from [,] to nested lists as needed by XmlSerializer!
    ///  --> see also SetMAdd
    /// </summary>
    public void 
    FillXMLAdd()
    {
      // The rows of an earlier save or of the XML read are dropped first, so the list always holds
      // the 10 rows of mAdd. The seed {i,0} only sizes the row to two cells and is overwritten at once.
      this.XMLAdd.Clear();
      for(int i = 0; i < this.mAdd.GetLength(0);i++)
      {
        this.XMLAdd.Add(new List<double>{i,0});
        for(int j = 0; j < this.mAdd.GetLength(1);j++)
        {
          this.XMLAdd[i][j]=this.mAdd[i,j];
        }
      }
    }
    public void 
    FillXmlNumber()
    {
      // Same layout as FillXMLAdd: one two-cell row per first index, in a list emptied first.
      this.XMLNumber.Clear();
      for(int i = 0; i < this.mNumber.GetLength(0);i++)
      {
        this.XMLNumber.Add(new List<int>{i,0});
        for(int j = 0; j < this.mNumber.GetLength(1);j++)
        {
          this.XMLNumber[i][j]=this.mNumber[i,j];
        }
      }
    }
    public void 
    FillXMLConsist()
    {
      // Rows are seeded {true,true} only to reserve two cells; both are overwritten from mConsist.
      this.XMLConsist.Clear();
      for(int i = 0; i < this.mConsist.GetLength(0);i++)
      {
        this.XMLConsist.Add(new List<bool>{true,true});
        for(int j = 0; j < this.mConsist.GetLength(1);j++)
        {
          this.XMLConsist[i][j]=this.mConsist[i,j];
        }
      }
    }


  }
}
