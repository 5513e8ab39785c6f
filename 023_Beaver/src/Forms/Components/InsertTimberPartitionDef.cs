/*
 * Keeps the settings for a timber partition insert (name, material, sizes, minimum length and two
 * flags) and stores them as XML in a file under the shared standard path. The bool constructor
 * loads saved values; Serialize writes the current values back. Any failure goes to
 * Globals.AddError and the values in memory stay as they were.
 */
using System;

namespace Beaver.Forms.Components
{
  public class InsertTimberPartitionDef
  {
    public string mName = "Platte";
    public string mMaterial = "NH II";
    public double mWidth = 62.5;
    public double mLenght = 125;
    public double mMinLength = 10;
    public double mStartLength = 125;
    public double mStartWidth = 62.5;
    public bool mUseStartWidth = false;
    public bool mOnlyRefline = false;
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor, so the loaded copy starts from
    /// the defaults above.
    /// </summary>
    public InsertTimberPartitionDef()
    {
    }
    public InsertTimberPartitionDef(bool deserialize)
    {
      if (deserialize)
        DeSerialize();
    }

    void DeSerialize()
    {
      System.IO.FileStream fs = null;
      try
      {
        string fn = BeaverDll.Common.Globals.mStandardPath + @"XmlFiles\InsertTimberPartitionDef.xml";
        // If no file has been saved yet, the defaults are kept and no error is reported.
        if (!System.IO.File.Exists(fn))
          return;
        var s = new System.Xml.Serialization.XmlSerializer(typeof(InsertTimberPartitionDef));
        fs = new System.IO.FileStream(fn, System.IO.FileMode.Open);
        // A constructor cannot replace this object, so the values are copied field by field from a
        // separate instance.
        var itsd = (InsertTimberPartitionDef)s.Deserialize(fs);
        mName = itsd.mName;
        mMaterial = itsd.mMaterial;
        mWidth = itsd.mWidth;
        mLenght = itsd.mLenght;
        mMinLength = itsd.mMinLength;
        mStartLength = itsd.mStartLength;
        mStartWidth = itsd.mStartWidth;
        mUseStartWidth = itsd.mUseStartWidth;
        mOnlyRefline = itsd.mOnlyRefline;
      }
      catch (Exception e)
      {
        BeaverDll.Common.Globals.AddError(e);
      }
      finally
      {
        if (fs != null)
          fs.Close();
      }
    }
    public void Serialize()
    {
      System.IO.StreamWriter sw = null;
      try
      {
        var s = new System.Xml.Serialization.XmlSerializer(typeof(InsertTimberPartitionDef));
        // Passing false overwrites the file instead of appending to it.
        sw = new System.IO.StreamWriter(BeaverDll.Common.Globals.mStandardPath + @"XmlFiles\InsertTimberPartitionDef.xml", false);
        
        s.Serialize(sw, this);
      }
      catch (Exception e)
      {
        BeaverDll.Common.Globals.AddError(e);
      }
      finally
      {
        if (sw != null)
          sw.Close();
      }

    }
  }
}
