/*
 * Keeps a default roof style and a parameter set for each of seven dormer kinds, plus a list of
 * saved dormers paired by index, and moves all of it to and from one XML file. The constructor
 * builds the built-in styles on fixed reference rays. ReadXmlDormers replaces each kind it finds
 * in the file and appends the saved list, and SaveXmlDormers writes everything back. A style
 * travels as numbered LineN text elements, read from and fed back into the style's ini buffer,
 * while each parameter travels as one element looked up by name. Errors go to Globals.AddError,
 * and most methods report failure as false instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;

using Beaver.Common.Roof;
using Beaver.Forms.Roof.Defaults;
using Beaver.Commands.Roofs.Dormers;
using BeaverDll.Common;

using MCppRoof;
using MCppLink;

namespace Beaver.Common.Roof { 
/// <summary>
/// All fields are public and are read or replaced from outside. Each kind has a style field and a
/// parameter field that form a pair. ReadXmlDormers assigns new objects to both fields of every
/// kind it finds, so references taken before a load still point at the old objects.
/// </summary>
public class DefaultDormersValues {
  /// <summary>
  /// Holds the built-in style for the shed kind; the six fields below hold the other kinds. They
  /// stay null until CreateDormersRoofStyle reaches them. A style that is still null at save time
  /// throws inside WriteDormerXML and ends the whole save.
  /// </summary>
  public RoofStyleW mDormerShedRStyle       = null;
  public RoofStyleW mDormerHipRStyle        = null;
  public RoofStyleW mDormerArcRStyle        = null;
  public RoofStyleW mDormerBatRStyle        = null;
  public RoofStyleW mDormerTriangleRStyle   = null;
  public RoofStyleW mDormerTrapezoidRStyle  = null;
  public RoofStyleW mDormerSaddelRStyle     = null;

  /// <summary>
  /// Saved dormer styles. Entry i here belongs to entry i of mDormerDefaultsCollection.
  /// SaveXmlDormers writes the list only when both lists hold the same count, and ReadXmlDormers
  /// grows both lists in step.
  /// </summary>
  public RoofStyleArrayW mDormerRoofStyleArray = new RoofStyleArrayW();
  public DormersBaseParamCollection mDormerDefaultsCollection = new DormersBaseParamCollection();

  /// <summary>
  /// One parameter object per kind. CreateDormerObjects87 creates them before any style is built,
  /// because CreateDormersRoofStyle writes mDormerTyp into each of them.
  /// </summary>
  public DormersBaseParam mDormerShedDefaults    = null;
  public DormersBaseParam mDormerHipDefaults     = null;
  public DormersBaseParam mDormerArcDefaults     = null;
  public DormersBaseParam mDormerBatDefaults     = null;
  public DormersBaseParam mDormerTriangleDefaults= null;
  public DormersBaseParam mDormerSaddelDefaults  = null;
  public DormersBaseParam mDormerTrapezoidDefaults = null;

  /// <summary>
  /// Fills every style and parameter field with built-in values right away, so SaveXmlDormers and
  /// ReadXmlDormers always start from non-null defaults. Nothing is read from disk here.
  /// </summary>
  public DefaultDormersValues() {     
      CreateDormerObjects87();      
  }
  /// <summary>
  /// Creates the seven parameter objects first and only then the styles. If any parameter object
  /// were null, CreateDormersRoofStyle would throw when tagging its type and stop partway, leaving
  /// the later kinds unbuilt. Calling this again replaces all seven parameter objects and styles
  /// with fresh defaults, which discards anything loaded from the file.
  /// </summary>
  public void CreateDormerObjects87() {
    try {      
      mDormerArcDefaults = new DormersBaseParam();
      mDormerBatDefaults = new DormersBaseParam();
      mDormerHipDefaults = new DormersBaseParam();
      mDormerSaddelDefaults = new DormersBaseParam();
      mDormerShedDefaults = new DormersBaseParam();
      mDormerTrapezoidDefaults = new DormersBaseParam();
      mDormerTriangleDefaults = new DormersBaseParam();
      CreateDormersRoofStyle();
    } catch( Exception e ) {
      Globals.AddError(e);
    }
  }
  /// <summary>
  /// Builds one roof style per kind on the same three reference rays, gives each the same walls,
  /// and tags the matching parameter object with its kind. The kinds are built in a fixed order. An
  /// exception stops the remaining kinds, is logged, and gives false, so the kinds after the
  /// failing one keep their previous style. The constructor path ignores this return value.
  /// </summary>
  private bool CreateDormersRoofStyle() {
    try {
      // The three rays trace three sides of a 500 by 600 rectangle in the XY plane. In1 runs (0,0)
      // to (500,0), In2 runs (500,0) to (500,600), and Bot runs (0,600) back to (0,0). No ray
      // covers the edge from (500,600) to (0,600). Each ray is passed through EqRay.Convert at
      // every use.
      EqRay refLineIn1 = new EqRay(true,    0,0,0, 500,0,0) ;
      EqRay refLineIn2 = new EqRay(true,  500.0,0,0, 500,600,0);
      EqRay refLineBot = new EqRay(true,    0,600.0,0, 0,0,0) ;

      // Hip Dormer
      mDormerHipRStyle = new RoofStyleW();
      {                       
        // Hip: a hip partial roof is placed on In1, and one crease on its left section is passed
        // to setInfPurlin with 0 and 250. The call is chained, so the partial roof itself is not
        // kept in a variable.
        Dormer.Dormers.setInfPurlin(mDormerHipRStyle.NewPartialRoofHip(EqRay.Convert(refLineIn1))
          .GetRoofSectionLeft().NewCrease(), 0, 250);

        // The second partial roof spans In2 and Bot together. Each of its two sections gets one
        // crease, passed to setInfPurlin with 0 and 200 rather than the 250 used on In1.
        var refl = mDormerHipRStyle.NewPartialRoofEx(EqRay.Convert(refLineIn2), EqRay.Convert(refLineBot));
        Dormer.Dormers.setInfPurlin(refl.GetRoofSectionLeft().NewCrease(), 0, 200);
        Dormer.Dormers.setInfPurlin(refl.GetRoofSectionRight().NewCrease(), 0, 200);

        SetDormersWalls(mDormerHipRStyle);
        // This tagging step closes each kind's block. It is the only place the built-in parameter
        // objects receive their mDormerTyp.
        mDormerHipDefaults.mDormerTyp = eDormerTypes.DormerHip;
      }

      // Shed Dormer 
      mDormerShedRStyle = new RoofStyleW();
      {        
        // Shed: the In1 crease gets pitch 15 before setInfPurlin is called on it.
        var cr = mDormerShedRStyle.NewPartialRoofHip(EqRay.Convert(refLineIn1)).GetRoofSectionLeft().NewCrease();
        cr.Pitch = 15;
        Dormer.Dormers.setInfPurlin(cr, 0, 200);

        // The other two sides become verge partial roofs with the same arguments 50, 10 and -1, so
        // only In1 carries a pitched crease.
        mDormerShedRStyle.NewPartialRoofVerge(EqRay.Convert(refLineIn2), 50, 10, -1);
        mDormerShedRStyle.NewPartialRoofVerge(EqRay.Convert(refLineBot), 50, 10, -1);
        SetDormersWalls( mDormerShedRStyle);
        mDormerShedDefaults.mDormerTyp = eDormerTypes.DormerShed;
      }

      // Saddel Dormer
      mDormerSaddelRStyle = new RoofStyleW();
      {        
        // Saddel: the mirror of the shed layout on In1, which is a verge here. In2 and Bot share
        // one partial roof with a crease on each section, as in the hip kind.
        mDormerSaddelRStyle.NewPartialRoofVerge( EqRay.Convert(refLineIn1), 50, 10, -1);
        var refl = mDormerSaddelRStyle.NewPartialRoofEx( EqRay.Convert(refLineIn2), EqRay.Convert(refLineBot));        

        Dormer.Dormers.setInfPurlin(refl.GetRoofSectionLeft().NewCrease(), 0, 200);
        Dormer.Dormers.setInfPurlin(refl.GetRoofSectionRight().NewCrease(), 0, 200);

        SetDormersWalls(mDormerSaddelRStyle);
        mDormerSaddelDefaults.mDormerTyp = eDormerTypes.DormerSaddel;
      }

      // Arch Dormer
      mDormerArcRStyle = new RoofStyleW();
      {        
        // Arc: the partial roof is made with 50 and 20 followed by three zeros, and its wing arc
        // parameters are set directly: Prick and EavesHeight 250, EavesOverhang 20. These values
        // live on the style, not on mDormerArcDefaults. When ReadXmlDormers reloads this kind, the
        // wing takes its values from the arc fields of mDormerArcDefaults instead.
        var wingParam = mDormerArcRStyle.NewPartialRoofArcDormer(EqRay.Convert(refLineIn1), 50,20,0,0,0).WingArcParam;
        wingParam.Prick = 250;
        wingParam.EavesHeight = 250;
        wingParam.EavesOverhang = 20;

        SetDormersWalls(mDormerArcRStyle);
        mDormerArcDefaults.mDormerTyp = eDormerTypes.DormerArc;
      }

      // Triangle Dormer
      mDormerTriangleRStyle = new RoofStyleW();
      {        
        // Triangle: the partial roof is created with all five numeric arguments zero, and only the
        // wing pitches are set, 45 on each side. On reload the pitches come from creases 1 and 2
        // of the stored section rather than from here.
        var wingParam = mDormerTriangleRStyle.NewPartialRoofTriangleDormer(EqRay.Convert(refLineIn1), 0,0,0,0,0).WingParam;
        wingParam.PitchLeft = 45;
        wingParam.PitchRight = 45;

        SetDormersWalls(mDormerTriangleRStyle);
        mDormerTriangleDefaults.mDormerTyp = eDormerTypes.DormerTriangle;
      }

      // Trapeze Dormer
      mDormerTrapezoidRStyle = new RoofStyleW();
      {        
        // Trapezoid: WingParam can be null, so the wing settings are applied only when it exists.
        // The crease on the left section is added either way.
        var pRightSide = mDormerTrapezoidRStyle.NewPartialRoofTrapezDormer(EqRay.Convert(refLineIn1));
        var wing = pRightSide.WingParam; 
        if(wing != null) { 
          // The wing is set up with IsWidthTop false and SectionWidthTop 300, and both wings are
          // supporting with pitch 30. The main crease below gets pitch 20 instead.
          wing.IsWidthTop = false; 
          wing.SectionWidthTop = 300;
          wing.WingLeftIsSupporting = true;
          wing.WingRightIsSupporting = true;

          wing.PitchLeft = 30;
          wing.PitchRight = 30;
        }

        var cCrease = pRightSide.GetRoofSectionLeft().NewCrease();
        cCrease.Pitch = 20;
        Dormer.Dormers.setInfPurlin(cCrease, 0, 200);

        SetDormersWalls(mDormerTrapezoidRStyle);
        mDormerTrapezoidDefaults.mDormerTyp = eDormerTypes.DormerTrapezoid;      
      }    

    // Bat Dormer
    mDormerBatRStyle = new RoofStyleW();
      {        
        // Bat: same pattern as the trapezoid, but the wing gets widths of 200 on each side instead
        // of pitches. The crease below again gets pitch 20 and setInfPurlin with 0 and 200.
        var pRightSide = mDormerBatRStyle.NewPartialRoofBatDormer(EqRay.Convert(refLineIn1));
        var wing = pRightSide.WingParam; 
        if(wing != null) { 
          wing.IsWidthTop = false; 
          wing.SectionWidthTop = 300;
          wing.WidthLeft = 200;
          wing.WidthRight = 200;
          wing.WingLeftIsSupporting = true;
          wing.WingRightIsSupporting = true;
        }

        var cCrease = pRightSide.GetRoofSectionLeft().NewCrease();
        cCrease.Pitch = 20;
        Dormer.Dormers.setInfPurlin(cCrease, 0, 200);

        SetDormersWalls( mDormerBatRStyle);
        mDormerBatDefaults.mDormerTyp = eDormerTypes.DormerBat;
      }
      // This return is reached only when all seven kinds were built without an exception.
      return true;
    } catch( Exception e ) {
      Globals.AddError(e);
      return false;
    }
  }
  /// <summary>
  /// Adds three walls, each with first argument 30, to the given style. The arguments are the same
  /// for every kind, so all built-in dormers get identical walls. A null style adds nothing. A
  /// failure is logged rather than passed on, so CreateDormersRoofStyle carries on with its next
  /// step.
  /// </summary>
  private void SetDormersWalls(RoofStyleW dormer) {
    try{
      if(dormer != null) {
        dormer.NewWall(30, 0,200,0, 0);
        dormer.NewWall(30, 0,0,500, 0);
        dormer.NewWall(30, 500,0,500, 200);
      }
    } catch( Exception e ) {
      Globals.AddError(e);
    }
  }
  /// <summary>
  /// Returns true only when File.Exists finds the file. File.Exists returns false rather than
  /// throwing for a null, empty or invalid path, or one the caller cannot access, so an empty
  /// iniFilePathDormer simply gives false here.
  /// </summary>
  public static bool FindFile(string filename){
    try{
      if(!File.Exists(filename))        
        return false;
      return true;
    }catch(Exception e) {
      Globals.AddError(e);
      return false;
    }
  }
  /// <summary>
  /// Builds the full file path on every access: the program path, a backslash, and the fixed file
  /// name. Example: a program path of C:\Prog has 7 characters, which is more than 4, so the result
  /// is C:\Prog\ followed by the file name. A program path of four characters or fewer yields an
  /// empty string. The writer constructor in SaveXmlDormers then throws, and ReadXmlDormers returns
  /// false through FindFile.
  /// </summary>
  public string iniFilePathDormer {get{
    string path = Globals.mProgramPath;
    if(path.Length > 4) {
      path += "\\RaltaliaDormers.xml";
      return path;
    }
    return "";
    }
  }
  /// <summary>
  /// Writes the whole state in one pass: first the seven built-in kinds under Adjustment, then the
  /// saved list under SaveDormers. ReadXmlDormers looks every element up by name, so names here and
  /// there must change together, while the order of elements within a kind does not matter to the
  /// reader. Returns true only when every write succeeded. Any exception is logged and gives false.
  /// </summary>
  public bool SaveXmlDormers() {  
    bool ret = false;
    XmlTextWriter w = null;
    try {           
      // The file is created here in UTF-16 and replaces any existing file before content is
      // written. The finally block closes the writer on success and on failure alike.
      w = new System.Xml.XmlTextWriter(this.iniFilePathDormer, System.Text.Encoding.Unicode);
      w.WriteStartDocument();

      // Dormers is the root element; ReadXmlDormers selects it directly from the document.
      w.WriteStartElement("Dormers");     
        w.WriteStartElement("Adjustment");

          // Every kind gets the same shape: its parameter elements written straight into the kind
          // element, then a RoofStyle element holding the numbered lines. The seven blocks differ
          // only in element name and in which fields they pass.
          w.WriteStartElement("DormerHip");      
            WriteDormerXML(w, mDormerHipDefaults, mDormerHipRStyle);  
            w.WriteStartElement("RoofStyle");      
            CreateStringsFromRoofStyleDormer(w, mDormerHipRStyle);  
            w.WriteEndElement(); // RoofStyle
          w.WriteEndElement(); // DormerHip

          w.WriteStartElement("DormerShed");     
            WriteDormerXML(w, mDormerShedDefaults, mDormerShedRStyle);  
            w.WriteStartElement("RoofStyle");      
            CreateStringsFromRoofStyleDormer(w, mDormerShedRStyle);  
            w.WriteEndElement(); // RoofStyle
          w.WriteEndElement(); // DormerShed

          w.WriteStartElement("DormerSaddel");      
            WriteDormerXML(w, mDormerSaddelDefaults, mDormerSaddelRStyle);  
            w.WriteStartElement("RoofStyle");      
            CreateStringsFromRoofStyleDormer(w, mDormerSaddelRStyle);  
            w.WriteEndElement(); // RoofStyle
          w.WriteEndElement(); // DormerSaddel

          w.WriteStartElement("DormerTriangle");      
            WriteDormerXML(w, mDormerTriangleDefaults, mDormerTriangleRStyle);  
            w.WriteStartElement("RoofStyle");      
            CreateStringsFromRoofStyleDormer(w, mDormerTriangleRStyle);  
            w.WriteEndElement(); // RoofStyle
          w.WriteEndElement(); // DormerTriangle

          w.WriteStartElement("DormerTrapezoid");      
            WriteDormerXML(w, mDormerTrapezoidDefaults, mDormerTrapezoidRStyle);  
            w.WriteStartElement("RoofStyle");      
            CreateStringsFromRoofStyleDormer(w, mDormerTrapezoidRStyle);  
            w.WriteEndElement(); // RoofStyle
          w.WriteEndElement(); // DormerTrapezoid

          w.WriteStartElement("DormerArc");      
            WriteDormerXML(w, mDormerArcDefaults, mDormerArcRStyle);  
            w.WriteStartElement("RoofStyle");      
            CreateStringsFromRoofStyleDormer(w, mDormerArcRStyle);  
            w.WriteEndElement(); // RoofStyle
          w.WriteEndElement(); // DormerArc

          w.WriteStartElement("DormerBat");      
            WriteDormerXML(w, mDormerBatDefaults, mDormerBatRStyle);  
            w.WriteStartElement("RoofStyle");      
            CreateStringsFromRoofStyleDormer(w, mDormerBatRStyle);  
            w.WriteEndElement(); // RoofStyle
          w.WriteEndElement(); // DormerBat

        w.WriteEndElement(); // Adjustment

        // SaveDormers is written even when the count check below skips the list, so the reader
        // then finds an empty element rather than none.
        w.WriteStartElement("SaveDormers");     


        // If the two lists differ in length, SaveDormers is written empty and every saved dormer
        // is dropped from the file. ReadXmlDormers adds the parameters together with the style,
        // so a saved dormer with no RoofStyle lines is skipped and the counts stay equal.
        if(mDormerDefaultsCollection.Count == mDormerRoofStyleArray.Count) {    
          // Each saved dormer becomes Dormer0, Dormer1 and so on, in list order. ReadXmlDormers
          // stops at the first missing index, so the numbering must run without gaps from 0.
          for(int i=0; i < mDormerDefaultsCollection.Count; i++)
          {         
            // The stored style is cloned, and the clone is what gets exported, so IniFileCreate
            // runs on the copy instead of on the list entry.
            var rStyle = RoofStyleW.Clone(mDormerRoofStyleArray.Item(i));
            string DormName = "Dormer"+i.ToString();
            w.WriteStartElement(DormName);             
            var def = mDormerDefaultsCollection[i];
            WriteDormerXML(w,def, rStyle);   
            w.WriteStartElement("RoofStyle");                              
              CreateStringsFromRoofStyleDormer(w, rStyle);  
            w.WriteEndElement(); // RoofStyle
            w.WriteEndElement();
          }
        }
        w.WriteEndElement(); // SaveDormers
      w.WriteEndElement(); // Dormers
      // Set only after both top-level elements were closed without an exception. No
      // WriteEndDocument call is made; Close in the finally block finishes the writer.
      ret = true;
    }catch(Exception e ) {
      BeaverDll.Common.Globals.AddError(e);
      ret = false;  
    } finally {
      if(w != null) w.Close();    
    }
    return ret;
  }
  /// <summary>
  /// Exports one style as numbered elements. IniFileCreate(false) prepares the style's ini text,
  /// then IniFileReadLine is called with true the first time and false afterwards. Each line
  /// becomes Line1, Line2 and so on, in order. Failure returns false, but SaveXmlDormers ignores
  /// the result and keeps writing, so the RoofStyle element can end up empty.
  /// </summary>
  private bool CreateStringsFromRoofStyleDormer(XmlTextWriter w, RoofStyleW roof) {
      try{
        // IniFileCreate must succeed before any IniFileReadLine call; on false nothing is written
        // for this style.
        if(roof.IniFileCreate(false) == false)  
          return false; 
        
        bool Done = true;      
        int LineCount = 1;
        var first = true;
        while( Done ) {
          var line = roof.IniFileReadLine(first);
          // An empty line ends the export with true. Example: a style giving three lines writes
          // Line1 to Line3, the fourth call returns an empty string, and the method returns true.
          // A style whose first line is already empty writes nothing and still returns true.
          if(line.Length < 1) return true;
          
          string LineName = "Line" + LineCount.ToString();
          w.WriteElementString(LineName, line);
          LineCount++;
          first = false;
        }
        return false;
      } catch( Exception e ) {
        Globals.AddError(e);
        return false;
      }
  }
  /// <summary>
  /// Writes every parameter of one dormer as a child element of the current element. Names come
  /// from the mSt fields of the parameter object or from fixed strings. A null parameter object
  /// writes nothing. The style is read only for its WithEavesBreak and WindowsHeightFix flags. This
  /// method has no catch, so any exception, such as a null style, ends the whole save in
  /// SaveXmlDormers.
  /// </summary>
  private void WriteDormerXML(XmlTextWriter w, DormersBaseParam mDormer, RoofStyleW dormerStyle) {
    if(mDormer == null) return;

    int item = 0;
    // Most booleans are written as 1 or 0 through item. Item is assigned before each such element,
    // so no earlier value carries into the next one.
    if(dormerStyle.WithEavesBreak) item = 1; else item = 0;
    w.WriteElementString(RoofStyleW.SWithEavesBreak(), item.ToString());

    if(dormerStyle.WindowsHeightFix) item = 1; else item = 0;
    w.WriteElementString(RoofStyleW.SWindowsHeightFix(), item.ToString());

    if(mDormer.mbCheckRoofHoleHeight) item = 1; else item = 0;
    // Element names for the parameter fields are read from the object's own mSt fields, so
    // changing one of those strings changes both the written name and the name ReadDormers looks
    // for.
    w.WriteElementString(mDormer.mStCheckRoofHoleHeight, item.ToString());

    if(mDormer.mbTimberShow) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStTimberShow, item.ToString());

    // Doubles and ints are written with plain ToString(), which follows the current culture's
    // number format.
    w.WriteElementString(mDormer.mStGroundMeasure, mDormer.mdGroundMeasure.ToString());
    w.WriteElementString(mDormer.mStParapetHeight, mDormer.mdParapetHeight.ToString());
    w.WriteElementString(mDormer.mStParapetLotAngle, mDormer.mdParapetLotAngle.ToString());
    w.WriteElementString(mDormer.mStParapetRightAngle, mDormer.mdParapetRightAngle.ToString());
    w.WriteElementString(mDormer.mStRoofHoleHeight, mDormer.mdRoofHoleHeight.ToString());
    w.WriteElementString(mDormer.mStSideDistance, mDormer.mdSideDistance.ToString());
    w.WriteElementString(mDormer.mStWidth, mDormer.mdWidth.ToString());             
    w.WriteElementString(mDormer.mStWindowsHeight, mDormer.mdWindowsHeight.ToString());    
    w.WriteElementString(mDormer.mStParapet, mDormer.miParapet.ToString());
    w.WriteElementString(mDormer.mStPositionPoint, mDormer.miPositionPoint.ToString());   
    w.WriteElementString(mDormer.mStCreaseItem, mDormer.miCreaseItem.ToString());
    w.WriteElementString(mDormer.mStName, mDormer.mDormerName);
    // The type is written as the enum member's name, the exact text ReadDormers compares against
    // when choosing mDormerTyp.
    w.WriteElementString(mDormer.mStDormerTyp, mDormer.mDormerTyp.ToString());

    if(mDormer.mbWallInfPur) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStWallInfPur, item.ToString());
    if(mDormer.mbWallInfPur) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStWallInfPur, item.ToString());
    if(mDormer.mbCreateWalls) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCreateWall, item.ToString());
    w.WriteElementString(mDormer.mStWallWidth, mDormer.mdWallWidth.ToString());
    w.WriteElementString(mDormer.mStWallHeight, mDormer.mdWallHeight.ToString());
    w.WriteElementString(mDormer.mStWallName, mDormer.msWallName);
    
    if(mDormer.mbCutWallsOnRoof) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCutOnRoof, item.ToString());
    if(mDormer.mbCutFrontWallOnRoof) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCutFrontOnRoof, item.ToString());
    if(mDormer.mbMirrorCorner) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStMirrorCorner, item.ToString());
    
    if(mDormer.mbCreateWindows) item = 1; else item = 0;
    w.WriteElementString(mDormer.mstCreateWindows, item.ToString());
    if(mDormer.mbTwoWindows) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStTwoWindows, item.ToString());
    w.WriteElementString(mDormer.mStWindowWidth, mDormer.mdWindowWidth.ToString());
    w.WriteElementString(mDormer.mStFreeWindowHeight, mDormer.mdFreeWindowHeight.ToString());
    w.WriteElementString(mDormer.mStWindowDis, mDormer.mdWindowDis.ToString());
    if(mDormer.mbFreeWindowHeight) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStWithFreeWindowHeight, item.ToString());    
    w.WriteElementString(mDormer.mStFreeWindowParapet, mDormer.mdFreeWindowParapet.ToString());
    if(mDormer.mbFreeWindowParapet) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStWithFreeWindowParapet, item.ToString());

    if(mDormer.mbCheckCreatePlankAttached) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCheckCreatePlankAttached, item.ToString());
    
    if(mDormer.mbCheckCreateRafterAttached) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCheckCreateRafterAttached, item.ToString());

    w.WriteElementString(mDormer.mStRafterAttachedDistance, mDormer.mdRafterAttachedDistance.ToString());
    
    if(mDormer.mbCheckCreateExSidesRafter) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCheckCreateExSidesRafter, item.ToString());
    if(mDormer.mbCheckCreateExSidesValleyBeam) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCheckCreateExSidesValleyBeam, item.ToString());
    
    w.WriteElementString(mDormer.mStExSidesRafterDistance, mDormer.mdExSidesRafterDistance.ToString());
    
    if(mDormer.mbCheckPenthouseTakeFromMain) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCheckPenthouseTakeFromMain, item.ToString());
    
    if(mDormer.mbCheckCreateRafterPenthouse) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCheckCreateRafterPenthouse, item.ToString());
    
    w.WriteElementString(mDormer.mStRafterPenthouseDistance, mDormer.mdRafterPenthouseDistance.ToString());
    w.WriteElementString(mDormer.mStPenthouseRidgeWidth, mDormer.mdPenthouseRidgeWidth.ToString());
    
    if(mDormer.mbPenthouseCreateDiffWidth) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStPenthouseCreateDiffWidth, item.ToString());

    // These sill fields use bool.ToString(), giving True or False instead of 1 or 0, and their
    // element names are fixed strings rather than mSt fields. ReadDormers reads them with the same
    // ReadDormerXMLLineBOOL it uses for the 1/0 flags.
    w.WriteElementString("RSillCreate", mDormer.mbRSillCreate.ToString());
    w.WriteElementString("RSillValCut", mDormer.mbRSillValCut.ToString());
    w.WriteElementString("RSillWidth", mDormer.mdRSillWidth.ToString());
    w.WriteElementString("RSillHeight", mDormer.mdRSillHeight.ToString());
    w.WriteElementString("RSillOffset", mDormer.mdRSillOffset.ToString());

    if(mDormer.mbCheckCreateRafterHip) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStCheckCreateRafterHip, item.ToString());
    w.WriteElementString(mDormer.mStRafterHipDistance, mDormer.mdRafterHipDistance.ToString());
    w.WriteElementString(mDormer.mStArcEavesHeight, mDormer.mdArcEavesHeight.ToString());
    w.WriteElementString(mDormer.mStArcEavesOverhang, mDormer.mdArcEavesOverhang.ToString());
    w.WriteElementString(mDormer.mStArcPrick, mDormer.mdArcPrick.ToString());
    // ArchWidth and ArchHeight also use fixed names, matched by the same literals in ReadDormers.
    w.WriteElementString("ArchWidth", mDormer.mdArchWidth.ToString());
    w.WriteElementString("ArchHeight", mDormer.mdArchHeight.ToString());
    w.WriteElementString(mDormer.mStTrapezoidRafterDistance, mDormer.mdTrapezoidRafterDistance.ToString());
    w.WriteElementString(mDormer.mStTrapezoidRafterHeight, mDormer.mdTrapezoidRafterHeight.ToString());
    w.WriteElementString(mDormer.mStTrapezoidRafterWidth, mDormer.mdTrapezoidRafterWidth.ToString());
    w.WriteElementString(mDormer.mStTrapezoidWingsPitch, mDormer.mdTrapezoidWingsPitch.ToString());

    if(mDormer.mbTrapezoidWingsRafterCreate) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStTrapezoidWingsRafterCreate, item.ToString());
    if(mDormer.mbTrapezoidWingsSetRafterParapet) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStTrapezoidWingsSetRafterParapet, item.ToString());
    if(mDormer.mbTrapezoidWingsSupporting) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStTrapezoidWingsSupporting, item.ToString());
    if(mDormer.mbTrapezoidWingsCreateValleyBoard) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStTrapezoidWingsCreateValleyBoard, item.ToString());
    if(mDormer.mbTrapezoidWingsPlaceLower) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStTrapezoidWingsPlaceLower, item.ToString());

    w.WriteElementString(mDormer.mStBatWingWidth, mDormer.mdBatWingWidth.ToString());
    // The bat wing segment count is an int; on reload it becomes the WingSegment of the bat wing.
    w.WriteElementString(mDormer.mStBatWingSeg, mDormer.miBatWingsSeg.ToString());
    if(mDormer.mbBatWingsSupporting) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStBatWingsSupporting, item.ToString());

    if(mDormer.mbPostCreate) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStPostCreate, item.ToString());
    if(mDormer.mbPostCenterCreate) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStPostCenterCreate, item.ToString());
    w.WriteElementString(mDormer.mStPostHeight, mDormer.mdPostHeight.ToString());
    w.WriteElementString(mDormer.mStPostSideAddition, mDormer.mdPostSideAddition.ToString());
    w.WriteElementString(mDormer.mStPostWidth, mDormer.mdPostWidth.ToString());      
    w.WriteElementString(mDormer.mStPostZeroLevelAdd, mDormer.mdPostZeroLevelAdd.ToString());
    w.WriteElementString(mDormer.mStRadioPostUnderside, mDormer.miRadioPostUnderside.ToString());

    // Like the RSill group, these booleans are written as True or False.
    w.WriteElementString("SillCreate", mDormer.mbSillCreate.ToString());
    w.WriteElementString("SillBetween", mDormer.mbSillBetween.ToString());
    w.WriteElementString("SillWidth", mDormer.mdSillWidth.ToString());
    w.WriteElementString("SillHeight", mDormer.mdSillHeight.ToString());
    w.WriteElementString("SillOffset", mDormer.mdSillOffset.ToString());

    if(mDormer.mbTrimmerCreate) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStTrimmerCreate, item.ToString());
    w.WriteElementString(mDormer.mStTrimmerWidth, mDormer.mdTrimmerWidth.ToString());
    w.WriteElementString(mDormer.mStTrimmerHeight, mDormer.mdTrimmerHeight.ToString());
    w.WriteElementString(mDormer.mStTrimmerSideAddition, mDormer.mdTrimmerSideAddition.ToString());
    w.WriteElementString(mDormer.mStTrimmerGroundMeasure, mDormer.mdTrimmerGroundMeasure.ToString());

    if(mDormer.mbValleyRafterBotGroove) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStValleyRafterBotGroove, item.ToString());
    if(mDormer.mbValleyRafterDMove) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStValleyRafterDMove, item.ToString());
    if(mDormer.mbValleyRafterGMove) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStValleyRafterGMove, item.ToString());
    w.WriteElementString(mDormer.mStValleyRafterHeight, mDormer.mdValleyRafterHeight.ToString());
    w.WriteElementString(mDormer.mStValleyRafterWidth, mDormer.mdValleyRafterWidth.ToString());      
    w.WriteElementString(mDormer.mStValleyRafterMaterial, mDormer.mValleyRafterMaterial);
    
    if(mDormer.mbHipRafterBotGroove) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStHipRafterBotGroove, item.ToString());
    if(mDormer.mbHipRafterDMove) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStHipRafterDMove, item.ToString());
    if(mDormer.mbHipRafterGMove) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStHipRafterGMove, item.ToString());
    w.WriteElementString(mDormer.mStHipRafterHeight, mDormer.mdHipRafterHeight.ToString());
    w.WriteElementString(mDormer.mStHipRafterWidth, mDormer.mdHipRafterWidth.ToString());      
    w.WriteElementString(mDormer.mStHipRafterMaterial, mDormer.mHipRafterMaterial);

    if(mDormer.mbValleyBoardCutAlong) item = 1; else item = 0;
    w.WriteElementString(mDormer.mStValleyBoardCutAlong, item.ToString());
    w.WriteElementString(mDormer.mStValleyBoardEditionHeight, mDormer.mdValleyBoardEditionHeight.ToString());
    w.WriteElementString(mDormer.mStValleyBoardHeight, mDormer.mdValleyBoardHeight.ToString());    
    w.WriteElementString(mDormer.mStValleyBoardMaterial, mDormer.mValleyBoardMaterial);
    w.WriteElementString(mDormer.mStValleyBoardWidth, mDormer.mdValleyBoardWidth.ToString());      

    // The lintel create flag and the two paraped flags below are also written with
    // bool.ToString(), unlike the 1/0 flags around them.
    w.WriteElementString(mDormer.mStLintelCreate, mDormer.mbLintelCreate.ToString());        
    w.WriteElementString(mDormer.mStLintelWidth, mDormer.mdLintelWidth.ToString());
    w.WriteElementString(mDormer.mStLintelHeight, mDormer.mdLintelHeight.ToString());
    w.WriteElementString(mDormer.mStLintelCutPurlin, mDormer.mdLintelCutPurlin.ToString());
    w.WriteElementString(mDormer.mStLintelSideAddition, mDormer.mdLintelSideAddition.ToString());
    w.WriteElementString(mDormer.mStLintelPosition, mDormer.miRadioLintelPosition.ToString());

    w.WriteElementString(mDormer.mStParapedCreate, mDormer.mbParapedCreate.ToString());    
    w.WriteElementString(mDormer.mStParapedEssayRoofCut, mDormer.mbParapedEssayRoofCut.ToString());    
    w.WriteElementString(mDormer.mStParapedWidth, mDormer.mdParapedWidth.ToString());
    w.WriteElementString(mDormer.mStParapedThickness, mDormer.mdParapedThickness.ToString());
    w.WriteElementString(mDormer.mStParapedSideAddition, mDormer.mdParapedSideAddition.ToString());    
    w.WriteElementString(mDormer.mStParapedPosition, mDormer.miRadioParapedPosition.ToString());   
  }
  /// <summary>
  /// Loads the file over the current state. Returns false if the file is missing or an exception
  /// occurs. Otherwise it returns true even when Adjustment or SaveDormers is absent, because each
  /// missing part is skipped. A kind found under Adjustment replaces its constructor style and
  /// parameter object, while kinds not found keep theirs. A failed CopyCrease returns false at
  /// once: what was read so far stays in place and the rest is left unread.
  /// </summary>
  public bool ReadXmlDormers() {  
    bool ret = false;
    try {
      if(!FindFile(this.iniFilePathDormer))        
        return false;

      XmlDocument xDoc = new XmlDocument();
      // XmlDocument.Load reads the whole file. A malformed file throws, and the catch turns that
      // into a logged false.
      xDoc.Load(this.iniFilePathDormer);
      // The root must be named Dormers. Otherwise nothing is read and the method still returns
      // true.
      XmlNode nodeDormer = xDoc.SelectSingleNode("Dormers");
      if(nodeDormer != null) {
        XmlNode nodeAdDormer = nodeDormer.SelectSingleNode("Adjustment");      
        if(nodeAdDormer != null) {
          // Hip, shed and saddel are rebuilt straight from the stored lines with CreateFromIni.
          // The other four kinds are rebuilt by hand below.
          XmlNode nodeRoof = nodeAdDormer.SelectSingleNode("DormerHip");
          if(nodeRoof != null) {
            // Dormer Hip 
            this.mDormerHipRStyle = new RoofStyleW();
            this.mDormerHipDefaults = new DormersBaseParam();
            ReadDormers(nodeRoof, mDormerHipDefaults, mDormerHipRStyle);
            // RoofStyle is looked up inside the kind's element, next to the parameter elements
            // ReadDormers just read.
            XmlNode nodeRSR = nodeRoof.SelectSingleNode("RoofStyle");
            if(nodeRSR != null) {            
              // CreateDormerRoofStyleFromXML fills the ini buffer and returns true only if at
              // least one Line element exists; only then is CreateFromIni called.
              if(CreateDormerRoofStyleFromXML(nodeRSR, ref mDormerHipRStyle)) {
                mDormerHipRStyle.CreateFromIni();            
              }
            }
          }

          nodeRoof = nodeAdDormer.SelectSingleNode("DormerShed");
          if(nodeRoof != null) {
            // Dormer Shed 
            this.mDormerShedRStyle = new RoofStyleW();
            this.mDormerShedDefaults = new DormersBaseParam();
            ReadDormers(nodeRoof, mDormerShedDefaults, mDormerShedRStyle);
            XmlNode nodeRSR = nodeRoof.SelectSingleNode("RoofStyle");
            if(nodeRSR != null) {
              if(CreateDormerRoofStyleFromXML(nodeRSR, ref mDormerShedRStyle)) {
                mDormerShedRStyle.CreateFromIni();
              }
            }
          }

          nodeRoof = nodeAdDormer.SelectSingleNode("DormerSaddel");
          if(nodeRoof != null) {
            // Dormer Saddel 
            this.mDormerSaddelRStyle = new RoofStyleW();
            this.mDormerSaddelDefaults = new DormersBaseParam();
            ReadDormers(nodeRoof, mDormerSaddelDefaults, mDormerSaddelRStyle);
            XmlNode nodeRSR = nodeRoof.SelectSingleNode("RoofStyle");
            if(nodeRSR != null) {
              if(CreateDormerRoofStyleFromXML(nodeRSR, ref mDormerSaddelRStyle)) {
                mDormerSaddelRStyle.CreateFromIni();
              }
            }
          }

          nodeRoof = nodeAdDormer.SelectSingleNode("DormerTriangle");
          if(nodeRoof != null) {
            // Dormer Triangle 
            this.mDormerTriangleRStyle = new RoofStyleW();
            this.mDormerTriangleDefaults = new DormersBaseParam();
            ReadDormers(nodeRoof, mDormerTriangleDefaults, mDormerTriangleRStyle);
            XmlNode nodeRSR = nodeRoof.SelectSingleNode("RoofStyle");
            if(nodeRSR != null) {
              if(CreateDormerRoofStyleFromXML(nodeRSR, ref mDormerTriangleRStyle)) {
                mDormerTriangleRStyle.CreateFromIni();
                // Triangle: the style built from the lines is cloned, and a fresh style takes its
                // place. From the clone, crease 0 of partial 0's left section supplies the
                // reference line and the eaves and verge values for a new triangle partial roof.
                // Crease 0 of the last partial roof supplies battens in case side creases have to
                // be created.
                var rSClone = RoofStyleW.Clone(mDormerTriangleRStyle);
                mDormerTriangleRStyle = new RoofStyleW();
                mDormerTriangleRStyle.WithEavesBreak   = rSClone.WithEavesBreak;
                mDormerTriangleRStyle.WindowsHeightFix = rSClone.WindowsHeightFix;

                var cnt = rSClone.CntPartials();                
                // The section cast and the refline cast below hand the new partial roof the
                // reference line of the stored first section.
                RoofSectionW sec  = (RoofSectionW)rSClone.GetPartialRoof(0).GetRoofSectionLeft();
                RoofCreaseW a0    = sec.GetCrease(0);
                // cnt-1 selects the last partial roof; a1 is used only as the source of battens.
                RoofCreaseW a1    = rSClone.GetPartialRoof(cnt-1).GetRoofSectionLeft().GetCrease(0);
                var refl          = (EqRayW)sec.GetRefline();                
                var newPart       =  mDormerTriangleRStyle.NewPartialRoofTriangleDormer(refl, 
                  a0.EavesOverhang, a0.EavesOverhang2, a0.VergeOffset_Ridge, a0.VergeOffset_Right, a0.VergeArt);
                var sNew          = newPart.GetRoofSectionLeft();
                // A crease is added to the new section before CopyCrease copies the old section's
                // creases into it. A false result aborts the whole read.
                sNew.NewCrease();
                if(!sNew.CopyCrease(sec, true))
                  return false;
                // Creases 1 and 2 are taken as the left and right wing creases. A missing one is
                // created with pitch 45 and a1's battens. When either was missing, the ridge
                // purlin of crease 1 on partial 1's left section is copied onto newLeft, provided
                // that purlin is set to be created.
                RoofCreaseW newLeft   = sNew.GetCrease(1);
                RoofCreaseW newRight  = sNew.GetCrease(2);
                if(newLeft == null || newRight == null) {
                  if(newLeft == null) {
                    newLeft = sNew.NewCrease();
                    newLeft.Pitch = 45;
                    newLeft.GetBattens().Copy(a1.GetBattens());
                  }
                  if(newRight == null) {
                    newRight = sNew.NewCrease();
                    newRight.Pitch = 45;
                    newRight.GetBattens().Copy(a1.GetBattens());
                  }
                  
                  // Reading partial 1 here requires the stored triangle style to hold at least two
                  // partial roofs.
                  var purlinSource = rSClone.GetPartialRoof(1).GetRoofSectionLeft().GetCrease(1).GetRidgePurlin();
                  if(purlinSource.PurlinCreate) {
                    var purlin         = newLeft.GetRidgePurlin();
                    purlin.PurlinCreate = true;
                    purlin.Width        = purlinSource.Width;
                    purlin.Height       = purlinSource.Height;
                    purlin.UpWood       = purlinSource.UpWood;                    
                    purlin.UpWoodIndex  = purlinSource.UpWoodIndex;                    
                  }
                }

                // When the wing exists, its pitches are copied from the two side creases, so after
                // loading the wing matches them.
                var dWing = newPart.WingParam;
                if(dWing != null) {
                  dWing.PitchLeft  = newLeft.Pitch;
                  dWing.PitchRight = newRight.Pitch;
                }                
              }
            }
          }

          nodeRoof = nodeAdDormer.SelectSingleNode("DormerArc");
          if(nodeRoof != null) {
            // Dormer Arc 
            this.mDormerArcRStyle = new RoofStyleW();
            this.mDormerArcDefaults = new DormersBaseParam();
            ReadDormers(nodeRoof, mDormerArcDefaults, mDormerArcRStyle);
            XmlNode nodeRSR = nodeRoof.SelectSingleNode("RoofStyle");
            if(nodeRSR != null) {
              if(CreateDormerRoofStyleFromXML(nodeRSR, ref mDormerArcRStyle)) {                
                mDormerArcRStyle.CreateFromIni();                
                // Arc: rebuilt as a fresh arc partial roof on the old reference line, using crease
                // 0's eaves and verge values. The wing arc values come from the arc fields of
                // mDormerArcDefaults just read, not from the stored lines.
                var rSClone = RoofStyleW.Clone(mDormerArcRStyle);
                mDormerArcRStyle = new RoofStyleW();
                mDormerArcRStyle.WithEavesBreak   = rSClone.WithEavesBreak;
                mDormerArcRStyle.WindowsHeightFix = rSClone.WindowsHeightFix;
                  
                RoofSectionW sec  = (RoofSectionW)rSClone.GetPartialRoof(0).GetRoofSectionLeft();
                RoofCreaseW a0    = sec.GetCrease(0);                
                EqRayW refl       = (EqRayW)sec.GetRefline();                
                                
                var wPrt = mDormerArcRStyle.NewPartialRoofArcDormer(refl, a0.EavesOverhang, a0.EavesOverhang2, a0.VergeOffset_Ridge, a0.VergeOffset_Right, a0.VergeArt);

                var dWing = wPrt.WingArcParam;
                if(dWing != null) {
                  dWing.EavesHeight   = mDormerArcDefaults.mdArcEavesHeight;
                  dWing.EavesOverhang = mDormerArcDefaults.mdArcEavesOverhang;
                  dWing.Prick         = mDormerArcDefaults.mdArcPrick;
                }
              }
            }
          }

          nodeRoof = nodeAdDormer.SelectSingleNode("DormerTrapezoid");
          if(nodeRoof != null) {
            // Dormer Trapezoid 
            this.mDormerTrapezoidRStyle = new RoofStyleW();
            this.mDormerTrapezoidDefaults = new DormersBaseParam();
            ReadDormers(nodeRoof, mDormerTrapezoidDefaults, mDormerTrapezoidRStyle);
            XmlNode nodeRSR = nodeRoof.SelectSingleNode("RoofStyle");
            if(nodeRSR != null) {  
              if(CreateDormerRoofStyleFromXML(nodeRSR, ref mDormerTrapezoidRStyle)) {                
                mDormerTrapezoidRStyle.CreateFromIni();
                // Trapezoid: rebuilt from a clone of the line-built style, like the triangle, but
                // only the old first section's creases are copied in and no side creases are
                // created.
                var rSClone = RoofStyleW.Clone(mDormerTrapezoidRStyle);
                mDormerTrapezoidRStyle = new RoofStyleW();
                // A fresh style loses the flags ReadDormers set on the discarded one, so
                // WithEavesBreak and WindowsHeightFix are carried over here.
                mDormerTrapezoidRStyle.WithEavesBreak = rSClone.WithEavesBreak;
                mDormerTrapezoidRStyle.WindowsHeightFix = rSClone.WindowsHeightFix;

                RoofSectionW sec  = (RoofSectionW)rSClone.GetPartialRoof(0).GetRoofSectionLeft();
                RoofCreaseW a0    = sec.GetCrease(0);
                EqRayW refl       = (EqRayW)sec.GetRefline();                
                // The trapezoid partial roof takes only the reference line; no eaves or verge
                // values are passed to it.
                var wPrt          = mDormerTrapezoidRStyle.NewPartialRoofTrapezDormer(refl);                
                var sNew          = wPrt.GetRoofSectionLeft();
                sNew.NewCrease();
                if(!sNew.CopyCrease(sec, true))
                  return false;

                var dWing = wPrt.WingParam;
                if(dWing != null) {
                  // The wing is filled from parameter fields. IsWidthTop comes from
                  // mbPenthouseCreateDiffWidth, SectionWidthTop from mdPenthouseRidgeWidth, and
                  // one pitch and one supporting flag serve both wings. Example: an
                  // mdTrapezoidWingsPitch of 30 gives PitchLeft and PitchRight 30, whatever the
                  // wing held when the file was saved.
                  dWing.IsWidthTop            = mDormerTrapezoidDefaults.mbPenthouseCreateDiffWidth;
                  dWing.PitchLeft             = mDormerTrapezoidDefaults.mdTrapezoidWingsPitch;
                  dWing.PitchRight            = mDormerTrapezoidDefaults.mdTrapezoidWingsPitch;
                  dWing.SectionWidthTop       = mDormerTrapezoidDefaults.mdPenthouseRidgeWidth;
                  dWing.WingLeftIsSupporting  = mDormerTrapezoidDefaults.mbTrapezoidWingsSupporting;
                  dWing.WingRightIsSupporting = mDormerTrapezoidDefaults.mbTrapezoidWingsSupporting;
                }
              }
            }
          }

          nodeRoof = nodeAdDormer.SelectSingleNode("DormerBat");
          if(nodeRoof != null) {
            // Dormer Bat 
            this.mDormerBatRStyle = new RoofStyleW();
            this.mDormerBatDefaults = new DormersBaseParam();
            ReadDormers(nodeRoof, mDormerBatDefaults, mDormerBatRStyle);
            XmlNode nodeRSR = nodeRoof.SelectSingleNode("RoofStyle");
            if(nodeRSR != null) {
              if(CreateDormerRoofStyleFromXML(nodeRSR, ref mDormerBatRStyle)) {                
                mDormerBatRStyle.CreateFromIni();
                // Bat: rebuilt like the trapezoid. The wing gets equal left and right widths from
                // mdBatWingWidth, one supporting flag for both sides, and its segment count from
                // miBatWingsSeg.
                var rSClone = RoofStyleW.Clone(mDormerBatRStyle);
                mDormerBatRStyle = new RoofStyleW();
                mDormerBatRStyle.WithEavesBreak = rSClone.WithEavesBreak;
                mDormerBatRStyle.WindowsHeightFix = rSClone.WindowsHeightFix;

                RoofSectionW sec  = (RoofSectionW)rSClone.GetPartialRoof(0).GetRoofSectionLeft();
                RoofCreaseW a0    = sec.GetCrease(0);
                EqRayW refl       = (EqRayW)sec.GetRefline();                
                var wPrt          = mDormerBatRStyle.NewPartialRoofBatDormer(refl);
                var sNew          = wPrt.GetRoofSectionLeft();
                sNew.NewCrease();
                if(!sNew.CopyCrease(sec, true))
                  return false;

                var dWing = wPrt.WingParam;                
                if(dWing != null) {
                  dWing.IsWidthTop            = mDormerBatDefaults.mbPenthouseCreateDiffWidth;
                  dWing.WidthLeft             = mDormerBatDefaults.mdBatWingWidth;
                  dWing.WidthRight            = mDormerBatDefaults.mdBatWingWidth;
                  dWing.SectionWidthTop       = mDormerBatDefaults.mdPenthouseRidgeWidth;
                  dWing.WingLeftIsSupporting  = mDormerBatDefaults.mbBatWingsSupporting;
                  dWing.WingRightIsSupporting = mDormerBatDefaults.mbBatWingsSupporting;
                  dWing.WingSegment           = mDormerBatDefaults.miBatWingsSeg;
                }
              }
            }
          }
        }


        // GET LIST
        XmlNode nodeDormerMaster = nodeDormer.SelectSingleNode("SaveDormers");
        // Saved dormers are read as Dormer0, Dormer1 and so on until the first missing index, with
        // C counting those found. Entries are appended to mDormerDefaultsCollection and
        // mDormerRoofStyleArray, which are not cleared here, so each call adds its entries after
        // any already present.
        if(nodeDormerMaster != null)  { 
          int C = 0;
          bool MoreNodes = true;              
          while( MoreNodes ) {
            var stName = "Dormer" + C.ToString();             
            var nodeDormerData = nodeDormerMaster.SelectSingleNode( stName);
            if(nodeDormerData == null) 
              MoreNodes = false;
            if(nodeDormerData != null)
            { 
              C++;
              // Each saved dormer gets its own fresh style and parameter object. ReadDormers fills
              // the parameters, including the mDormerTyp that selects the rebuild below.
              var dNew = new RoofStyleW();
              DormersBaseParam dBase = new DormersBaseParam();
              ReadDormers(nodeDormerData, dBase, dNew);
              // The parameters are added together with the style below. A saved dormer with no
              // RoofStyle lines adds neither.
              XmlNode nodeRSR = nodeDormerData.SelectSingleNode("RoofStyle");
              if(nodeRSR != null) {
                if(CreateDormerRoofStyleFromXML(nodeRSR, ref dNew)) {
                  dNew.CreateFromIni();                  
                  // As with the built-in kinds, the style built from the lines is cloned, and a
                  // fresh style holding only the two flags is rebuilt from the clone's first
                  // section.
                  var rSClone = RoofStyleW.Clone(dNew);
                  dNew = new RoofStyleW();
                  dNew.WithEavesBreak   = rSClone.WithEavesBreak;
                  dNew.WindowsHeightFix = rSClone.WindowsHeightFix;

                  RoofSectionW sec  = (RoofSectionW)rSClone.GetPartialRoof(0).GetRoofSectionLeft();
                  RoofCreaseW a0    = sec.GetCrease(0);                
                  EqRayW refl       = (EqRayW)sec.GetRefline();
                  // The case follows the type read from the file. Example: a saved dormer whose
                  // type element reads DormerBat gets a bat partial roof with wing widths from its
                  // own mdBatWingWidth. A type that matches no case leaves dNew as the fresh style
                  // with only the two flags.
                  switch(dBase.mDormerTyp) {
                    case eDormerTypes.DormerArc:                       
                      var wPrt = dNew.NewPartialRoofArcDormer(refl, a0.EavesOverhang, a0.EavesOverhang2, a0.VergeOffset_Ridge, a0.VergeOffset_Right, a0.VergeArt);                      

                      var dWing = wPrt.WingArcParam;
                      if(dWing != null) {
                        dWing.EavesHeight   = dBase.mdArcEavesHeight;
                        dWing.EavesOverhang = dBase.mdArcEavesOverhang;
                        dWing.Prick         = dBase.mdArcPrick;
                      }
                      break;
                    case eDormerTypes.DormerBat: 
                      var pPart = dNew.NewPartialRoofBatDormer(refl);                     
                      var nC = pPart.GetRoofSectionLeft();
                      nC.NewCrease();
                      // A failed crease copy returns false from ReadXmlDormers; entries appended
                      // to the lists earlier in the loop stay there.
                      if(!nC.CopyCrease(sec, true))
                        return false;
            
                      var dWin = pPart.WingParam;
                      if(dWin != null) {
                        dWin.IsWidthTop            = dBase.mbPenthouseCreateDiffWidth;
                        dWin.WidthLeft             = dBase.mdBatWingWidth;
                        dWin.WidthRight            = dBase.mdBatWingWidth;
                        dWin.SectionWidthTop       = dBase.mdPenthouseRidgeWidth;
                        dWin.WingLeftIsSupporting  = dBase.mbBatWingsSupporting;
                        dWin.WingRightIsSupporting = dBase.mbBatWingsSupporting;
                        dWin.WingSegment           = dBase.miBatWingsSeg;
                      }                                          
                      break;                      
                    case eDormerTypes.DormerTrapezoid:
                      var pt = dNew.NewPartialRoofTrapezDormer(refl);                
                      var sN = pt.GetRoofSectionLeft();
                      sN.NewCrease();
                      if(!sN.CopyCrease(sec, true))
                        return false;
                      
                      var dT = pt.WingParam;
                      if(dT != null) {
                        dT.IsWidthTop            = dBase.mbPenthouseCreateDiffWidth;
                        dT.PitchLeft             = dBase.mdTrapezoidWingsPitch;
                        dT.PitchRight            = dBase.mdTrapezoidWingsPitch;                        
                        dT.SectionWidthTop       = dBase.mdPenthouseRidgeWidth;
                        dT.WingLeftIsSupporting  = dBase.mbTrapezoidWingsSupporting;
                        dT.WingRightIsSupporting = dBase.mbTrapezoidWingsSupporting;
                      }
                      break;
                    case eDormerTypes.DormerTriangle:
                      // Unlike the built-in triangle, missing side creases are not created here.
                      // The wing pitches are set only when creases 1 and 2 both exist.
                      var wPr = dNew.NewPartialRoofTriangleDormer(refl, a0.EavesOverhang, a0.EavesOverhang2, a0.VergeOffset_Ridge, a0.VergeOffset_Right, a0.VergeArt);                      
                      var sNw = wPr.GetRoofSectionLeft();
                      sNw.NewCrease();
                      if(!sNw.CopyCrease(sec, true))
                        return false;
                      RoofCreaseW newLeft   = sNw.GetCrease(1);
                      RoofCreaseW newRight  = sNw.GetCrease(2);
                      if(newLeft != null && newRight != null) {
                        var dWingT = wPr.WingParam;
                        if(dWingT != null) {
                          dWingT.PitchLeft  = newLeft.Pitch;
                          dWingT.PitchRight = newRight.Pitch;
                        }
                      }
                      break;
                    case eDormerTypes.DormerHip : case eDormerTypes.DormerShed : case eDormerTypes.DormerSaddel :
                      // These three kinds need no rebuild: the line-built clone is cloned once
                      // more and used as it is.
                      dNew = RoofStyleW.Clone(rSClone); 
                      break;
                  }
                  // A further clone of dNew, not dNew itself, is what the style list stores.
                  mDormerDefaultsCollection.Add(dBase);
                  mDormerRoofStyleArray.Add( RoofStyleW.Clone(dNew));                  
                }
              }
            }
          }                             
        }
      }
      ret = true;
    } catch( Exception e ) {
      Globals.AddError(e);
      return false;
    }
    return ret;
  }
  /// <summary>
  /// Fills one parameter object, plus the two flags of a style, from the child elements of one
  /// dormer node, looking each up by name through the ReadDormerXMLLine helpers, so element order
  /// in the file does not matter. Fields are passed by ref, so the helpers write straight into the
  /// parameter object. Exceptions are logged and give false, but every caller ignores the result.
  /// </summary>
  private bool ReadDormers(XmlNode nodeAdDormer, DormersBaseParam mDormerDefaults, RoofStyleW dormerStyle) {
    try {
      // The two style flags are properties, which C# cannot pass by ref, so each is read into a
      // local and then assigned. The local is reset between the two reads so the second starts
      // from false rather than from the first flag's value.
      bool b_NIcht_Wichtig = false;
      ReadDormerXMLLineBOOL( nodeAdDormer, ref b_NIcht_Wichtig, RoofStyleW.SWithEavesBreak());
      dormerStyle.WithEavesBreak = b_NIcht_Wichtig;
      b_NIcht_Wichtig = false;
      ReadDormerXMLLineBOOL( nodeAdDormer, ref b_NIcht_Wichtig, RoofStyleW.SWindowsHeightFix());
      dormerStyle.WindowsHeightFix = b_NIcht_Wichtig;

      // Each lookup uses the element name held in the parameter object's own mSt field, the same
      // field WriteDormerXML used when writing.
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCheckRoofHoleHeight, mDormerDefaults.mStCheckRoofHoleHeight);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbTimberShow, mDormerDefaults.mStTimberShow);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdGroundMeasure, mDormerDefaults.mStGroundMeasure);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdParapetHeight, mDormerDefaults.mStParapetHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdParapetLotAngle, mDormerDefaults.mStParapetLotAngle);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdParapetRightAngle, mDormerDefaults.mStParapetRightAngle);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdRoofHoleHeight, mDormerDefaults.mStRoofHoleHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdSideDistance, mDormerDefaults.mStSideDistance);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdWidth, mDormerDefaults.mStWidth);               
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdWindowsHeight, mDormerDefaults.mStWindowsHeight);                  
      ReadDormerXMLLineINT( nodeAdDormer, ref mDormerDefaults.miParapet, mDormerDefaults.mStParapet);
      ReadDormerXMLLineINT( nodeAdDormer, ref mDormerDefaults.miPositionPoint, mDormerDefaults.mStPositionPoint);
      ReadDormerXMLLineSTRING( nodeAdDormer, ref mDormerDefaults.mDormerName, mDormerDefaults.mStName);
      ReadDormerXMLLineINT( nodeAdDormer, ref mDormerDefaults.miCreaseItem, mDormerDefaults.mStCreaseItem);

      
      // The type is chosen by comparing the element text with each enum member's name, the form
      // WriteDormerXML writes. Text that matches no member, or a missing element, leaves
      // mDormerTyp at the value it already had.
      XmlNode nodeDormerTyp = nodeAdDormer.SelectSingleNode(mDormerDefaults.mStDormerTyp);
      if(nodeDormerTyp != null)
      {
        string stdormer = nodeDormerTyp.InnerText.ToString();
        if(stdormer == eDormerTypes.DormerHip.ToString()) 
          mDormerDefaults.mDormerTyp = eDormerTypes.DormerHip;
        else if(stdormer == eDormerTypes.DormerShed.ToString()) 
          mDormerDefaults.mDormerTyp = eDormerTypes.DormerShed;
        else if(stdormer == eDormerTypes.DormerSaddel.ToString()) 
          mDormerDefaults.mDormerTyp = eDormerTypes.DormerSaddel;
        else if(stdormer == eDormerTypes.DormerTriangle.ToString()) 
          mDormerDefaults.mDormerTyp = eDormerTypes.DormerTriangle;
        else if(stdormer == eDormerTypes.DormerTrapezoid.ToString()) 
          mDormerDefaults.mDormerTyp = eDormerTypes.DormerTrapezoid;
        else if(stdormer == eDormerTypes.DormerArc.ToString()) 
          mDormerDefaults.mDormerTyp = eDormerTypes.DormerArc;
        else if(stdormer == eDormerTypes.DormerBat.ToString()) 
          mDormerDefaults.mDormerTyp = eDormerTypes.DormerBat;        
      }

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbWallInfPur, mDormerDefaults.mStWallInfPur);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCreateWalls, mDormerDefaults.mStCreateWall);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdWallWidth, mDormerDefaults.mStWallWidth);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdWallHeight, mDormerDefaults.mStWallHeight);
      ReadDormerXMLLineSTRING( nodeAdDormer, ref mDormerDefaults.msWallName, mDormerDefaults.mStWallName);

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCutWallsOnRoof, mDormerDefaults.mStCutOnRoof);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCutFrontWallOnRoof, mDormerDefaults.mStCutFrontOnRoof);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbMirrorCorner, mDormerDefaults.mStMirrorCorner); 
              
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCreateWindows, mDormerDefaults.mstCreateWindows);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbTwoWindows, mDormerDefaults.mStTwoWindows);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdWindowWidth, mDormerDefaults.mStWindowWidth);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdFreeWindowHeight, mDormerDefaults.mStFreeWindowHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdWindowDis, mDormerDefaults.mStWindowDis);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbFreeWindowHeight, mDormerDefaults.mStWithFreeWindowHeight);      
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdFreeWindowParapet, mDormerDefaults.mStFreeWindowParapet);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbFreeWindowParapet, mDormerDefaults.mStWithFreeWindowParapet);

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCheckCreatePlankAttached, mDormerDefaults.mStCheckCreatePlankAttached);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCheckCreateRafterAttached, mDormerDefaults.mStCheckCreateRafterAttached);      
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdRafterAttachedDistance, mDormerDefaults.mStRafterAttachedDistance);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCheckCreateExSidesRafter, mDormerDefaults.mStCheckCreateExSidesRafter);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCheckCreateExSidesValleyBeam, mDormerDefaults.mStCheckCreateExSidesValleyBeam);      
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdExSidesRafterDistance, mDormerDefaults.mStExSidesRafterDistance);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCheckPenthouseTakeFromMain, mDormerDefaults.mStCheckPenthouseTakeFromMain);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCheckCreateRafterPenthouse, mDormerDefaults.mStCheckCreateRafterPenthouse);      
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdRafterPenthouseDistance, mDormerDefaults.mStRafterPenthouseDistance);      
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdPenthouseRidgeWidth, mDormerDefaults.mStPenthouseRidgeWidth);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbPenthouseCreateDiffWidth, mDormerDefaults.mStPenthouseCreateDiffWidth);
      // The sill and arch fields from here on use the same fixed element names as WriteDormerXML.
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbRSillCreate, "RSillCreate");
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbRSillValCut, "RSillValCut");
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdRSillWidth, "RSillWidth");
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdRSillHeight, "RSillHeight");
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdRSillOffset, "RSillOffset");

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbCheckCreateRafterHip, mDormerDefaults.mStCheckCreateRafterHip);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdRafterHipDistance, mDormerDefaults.mStRafterHipDistance);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdArcEavesHeight, mDormerDefaults.mStArcEavesHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdArcEavesOverhang, mDormerDefaults.mStArcEavesOverhang);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdArcPrick, mDormerDefaults.mStArcPrick);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdArchWidth, "ArchWidth");
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdArchHeight, "ArchHeight");
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdTrapezoidRafterDistance, mDormerDefaults.mStTrapezoidRafterDistance);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdTrapezoidRafterHeight, mDormerDefaults.mStTrapezoidRafterHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdTrapezoidRafterWidth, mDormerDefaults.mStTrapezoidRafterWidth);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdTrapezoidWingsPitch, mDormerDefaults.mStTrapezoidWingsPitch);

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbTrapezoidWingsRafterCreate, mDormerDefaults.mStTrapezoidWingsRafterCreate);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbTrapezoidWingsSetRafterParapet, mDormerDefaults.mStTrapezoidWingsSetRafterParapet);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbTrapezoidWingsSupporting, mDormerDefaults.mStTrapezoidWingsSupporting);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbTrapezoidWingsCreateValleyBoard, mDormerDefaults.mStTrapezoidWingsCreateValleyBoard);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbTrapezoidWingsPlaceLower, mDormerDefaults.mStTrapezoidWingsPlaceLower);

      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdBatWingWidth, mDormerDefaults.mStBatWingWidth);
      ReadDormerXMLLineINT( nodeAdDormer, ref mDormerDefaults.miBatWingsSeg, mDormerDefaults.mStBatWingSeg);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbBatWingsSupporting, mDormerDefaults.mStBatWingsSupporting);

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbPostCreate, mDormerDefaults.mStPostCreate);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbPostCenterCreate, mDormerDefaults.mStPostCenterCreate);      
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdPostHeight, mDormerDefaults.mStPostHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdPostSideAddition, mDormerDefaults.mStPostSideAddition);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdPostWidth, mDormerDefaults.mStPostWidth);      
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdPostZeroLevelAdd, mDormerDefaults.mStPostZeroLevelAdd);
      ReadDormerXMLLineINT( nodeAdDormer, ref mDormerDefaults.miRadioPostUnderside, mDormerDefaults.mStRadioPostUnderside);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbSillCreate, "SillCreate");
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbSillBetween, "SillBetween");
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdSillWidth, "SillWidth");
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdSillHeight, "SillHeight");
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdSillOffset, "SillOffset");

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbTrimmerCreate, mDormerDefaults.mStTrimmerCreate);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdTrimmerWidth, mDormerDefaults.mStTrimmerWidth);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdTrimmerHeight, mDormerDefaults.mStTrimmerHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdTrimmerSideAddition, mDormerDefaults.mStTrimmerSideAddition);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdTrimmerGroundMeasure, mDormerDefaults.mStTrimmerGroundMeasure);

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbValleyRafterBotGroove, mDormerDefaults.mStValleyRafterBotGroove);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbValleyRafterDMove, mDormerDefaults.mStValleyRafterDMove);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbValleyRafterGMove, mDormerDefaults.mStValleyRafterGMove);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdValleyRafterHeight, mDormerDefaults.mStValleyRafterHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdValleyRafterWidth, mDormerDefaults.mStValleyRafterWidth);
      ReadDormerXMLLineSTRING( nodeAdDormer, ref mDormerDefaults.mValleyRafterMaterial, mDormerDefaults.mStValleyRafterMaterial);

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbHipRafterBotGroove, mDormerDefaults.mStHipRafterBotGroove);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbHipRafterDMove, mDormerDefaults.mStHipRafterDMove);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbHipRafterGMove, mDormerDefaults.mStHipRafterGMove);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdHipRafterHeight, mDormerDefaults.mStHipRafterHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdHipRafterWidth, mDormerDefaults.mStHipRafterWidth);
      ReadDormerXMLLineSTRING( nodeAdDormer, ref mDormerDefaults.mHipRafterMaterial, mDormerDefaults.mStHipRafterMaterial);
      
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbValleyBoardCutAlong, mDormerDefaults.mStValleyBoardCutAlong);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdValleyBoardEditionHeight, mDormerDefaults.mStValleyBoardEditionHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdValleyBoardWidth, mDormerDefaults.mStValleyBoardWidth);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdValleyBoardHeight, mDormerDefaults.mStValleyBoardHeight);
      ReadDormerXMLLineSTRING( nodeAdDormer, ref mDormerDefaults.mValleyBoardMaterial, mDormerDefaults.mStValleyBoardMaterial);

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbLintelCreate, mDormerDefaults.mStLintelCreate);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdLintelWidth, mDormerDefaults.mStLintelWidth);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdLintelHeight, mDormerDefaults.mStLintelHeight);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdLintelCutPurlin, mDormerDefaults.mStLintelCutPurlin);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdLintelSideAddition, mDormerDefaults.mStLintelSideAddition);
      ReadDormerXMLLineINT( nodeAdDormer,  ref mDormerDefaults.miRadioLintelPosition, mDormerDefaults.mStLintelPosition);

      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbParapedCreate, mDormerDefaults.mStParapedCreate);
      ReadDormerXMLLineBOOL( nodeAdDormer, ref mDormerDefaults.mbParapedEssayRoofCut, mDormerDefaults.mStParapedEssayRoofCut);   
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdParapedWidth, mDormerDefaults.mStParapedWidth);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdParapedThickness, mDormerDefaults.mStParapedThickness);
      ReadDormerXMLLineDOUBLE( nodeAdDormer, ref mDormerDefaults.mdParapedSideAddition, mDormerDefaults.mStParapedSideAddition);      
      ReadDormerXMLLineINT( nodeAdDormer, ref mDormerDefaults.miRadioParapedPosition, mDormerDefaults.mStParapedPosition);
      return true;
    } catch( Exception e ) {
      Globals.AddError(e);
      return false;
    }
  }
  /// <summary>
  /// These four wrappers forward to the matching DefaultValues readers unchanged, so how a missing
  /// or unparsable element is handled is decided there.
  /// </summary>
  public void ReadDormerXMLLineBOOL(XmlNode ParentNode, ref bool Wert, string Name) {
    DefaultValues.ReadXMLLineBOOL(ParentNode, ref Wert, Name);
  }
  public void ReadDormerXMLLineDOUBLE(XmlNode ParentNode, ref double Wert, string Name) {
    DefaultValues.ReadXMLLineDOUBLE(ParentNode, ref Wert, Name);
  }
  public void ReadDormerXMLLineINT(XmlNode ParentNode, ref int Wert, string Name) {
    DefaultValues.ReadXMLLineINT(ParentNode, ref Wert, Name);
  }
  public void ReadDormerXMLLineSTRING(XmlNode ParentNode, ref string Wert, string Name) {
    DefaultValues.ReadXMLLineSTRING(ParentNode, ref Wert, Name);
  }
  /// <summary>
  /// Rebuilds a style's ini buffer from a RoofStyle node. It adds a [Roof] header line, then
  /// appends the text of Line1, Line2 and so on up to the first missing number. Returns true only
  /// if at least one line was added. Example: with Line1, Line2 and Line4 present, two lines are
  /// added and reading stops at the missing Line3. On an exception the error is logged and ret is
  /// returned as it stands, so it can be true if some lines were already added.
  /// </summary>
  private bool CreateDormerRoofStyleFromXML(XmlNode nodeAdDormer, ref RoofStyleW dormer) {    
     bool ret = false;
    try{  
      // The buffer is cleared first, so afterwards it holds only the header and the stored lines.
      dormer.IniFileClear();     
      dormer.IniFileAdd("[Roof]");

      bool Done = true;      
      int LineCount = 1;       
      while( Done ) {
        string LineName = "Line" + LineCount.ToString();
        // Numbering starts at 1 to match what CreateStringsFromRoofStyleDormer writes.
        XmlNode node = nodeAdDormer.SelectSingleNode(LineName);
        if(node != null)
        {           
          dormer.IniFileAdd( node.InnerText);
          LineCount++;
          ret = true;
        }
        else 
          Done = false;
      }
      return ret;
    } catch( Exception e) {
      Globals.AddError(e);
    }
    return ret;
  }    
  /// <summary>
  /// These three converters forward to DefaultValues unchanged and are exposed publicly on this
  /// class.
  /// </summary>
  public double ToDouble(string cVal) {
    return DefaultValues.ToDouble(cVal);
  }
  public int ToInt(string cVal) {
    return DefaultValues.ToInt(cVal);
  }
  public bool ToBool(string cVal) {
    return DefaultValues.ToBool(cVal);
  }    
}

}
