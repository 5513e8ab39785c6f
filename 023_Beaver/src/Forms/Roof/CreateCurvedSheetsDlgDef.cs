/*
 * Keeps the settings of a curved-sheet dialog and stores them as XML in one fixed file under
 * Globals.mStandardPath. The bool constructor can load that file by deserializing a second
 * instance and copying every field onto this one. SerializeMe writes the current values back.
 * Errors either way go to Globals.AddError instead of being thrown, so a failed load leaves the
 * field defaults in place.
 */
using System;
using System.IO;
using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
  [Serializable]
  public class CreateCurvedSheetsDlgDef
  {
    public int mPartStart;
    public bool mPartFix = true;
    public double mRidge;
    public double mEaves;
    public double mArris;
    public double mValley;
    public double mPultRidge;
    public bool mAdjustToFace = true;
    public double mFalz  = 7;
    public double mHafterDistance = 25;

    public string mMaterialName = "NH II";
	  public double mThick = 1;
	  public double mWidth = 63;
    public double mStartWidth = 63;
    public double mEndWidth = 63;
    public double mMinWidth = 63;

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor. It loads nothing, so creating an
    /// instance during deserialization does not recurse into DeseriallizeMe.
    /// </summary>
    public CreateCurvedSheetsDlgDef()
    {
      
    }
    
    /// <summary>
    /// Konstruktor for att läsa externt från fil
    /// </summary>
    public CreateCurvedSheetsDlgDef(bool deserialize)
    {
      if(deserialize)
        DeseriallizeMe();
    }

    private void DeseriallizeMe()
    {
      FileStream fs = null;
      try
      {
        // A missing file is not treated as an error, and the instance keeps its initializer
        // defaults.
        if(!File.Exists(Globals.mStandardPath + @"XmlFiles\CreateCurvedSheetsDlgDef.xml")) 
          return;

        System.Xml.Serialization.XmlSerializer s =
          new System.Xml.Serialization.XmlSerializer(typeof(CreateCurvedSheetsDlgDef));

        fs = new FileStream(Globals.mStandardPath + @"XmlFiles\CreateCurvedSheetsDlgDef.xml",
            FileMode.Open);
        // Deserialize returns a new object, so its values are copied field by field because this
        // instance cannot replace itself.
        CreateCurvedSheetsDlgDef def = (CreateCurvedSheetsDlgDef) s.Deserialize(fs);

        mMaterialName = def.mMaterialName;
        mThick        = def.mThick;
        mWidth        = def.mWidth;
        mStartWidth   = def.mStartWidth;
        mEndWidth     = def.mEndWidth;
        mMinWidth     = def.mMinWidth;

        mPartStart    = def.mPartStart;
        mPartFix      = def.mPartFix;

        mRidge   = def.mRidge;
        mEaves   = def.mEaves;
        mArris   = def.mArris;
        mValley  = def.mValley;
        mPultRidge = def.mPultRidge;

        mAdjustToFace = def.mAdjustToFace;

        mFalz = def.mFalz;
        mHafterDistance = def.mHafterDistance;

      }
      catch(Exception e2)
      {
        Globals.AddError(e2);
      }
      finally
      {
        // Closing in finally releases the file even when Deserialize throws.
        if(fs != null)
          fs.Close();
      }
    }

    public void SerializeMe()
    {
      StreamWriter sw = null;
      try
      {
        System.Xml.Serialization.XmlSerializer s =
          new System.Xml.Serialization.XmlSerializer(typeof(CreateCurvedSheetsDlgDef));

        // Passing false overwrites the file instead of appending, so it always holds a single XML
        // document.
        sw = new StreamWriter(Globals.mStandardPath + @"XmlFiles\CreateCurvedSheetsDlgDef.xml", false);
        s.Serialize(sw, this);
      }
      catch(Exception e2)
      {
        Globals.AddError(e2);
      }
      finally
      {
        if(sw != null)
          sw.Close();
      }
    }
   
  }
}
