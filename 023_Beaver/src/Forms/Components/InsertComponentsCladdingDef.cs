using BeaverDll.Common;
using DoubleEdit;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Beaver.Forms.Components
{

  [Serializable]
  public class InsertComponentsCladdingDef
  {
    public bool mCreateSliding = false;
    public bool mCreateNormal = false;
    public bool mNormalVertical;

    /// <summary>
    /// XmlSerializer needs this parameterless constructor. It uses this one rather than the bool
    /// overload, so reading the file does not load the file again recursively.
    /// </summary>
    public InsertComponentsCladdingDef()
    {

    }

    /// <summary>
    /// Pass true to start from the saved defaults. Pass false to keep the values set in the field
    /// initializers.
    /// </summary>
    public InsertComponentsCladdingDef(bool deserialize)
    {
      if (deserialize)
      {
        DeseriallizeMe();
      }
    }

    public bool mStandardCladding = true;

    public bool mCreateBottomTop = true;
    public double mBottomWidth = 16;
    public double mBottomThick = 2;
    public double mTopWidth = 10;
    public double mTopThick = 2;
    public double mMinOverhang = 2;
    public bool mCreateFirstBot = true;
    public bool mCreateLastBot = true;

    public double mSlidingWidth = 16;
    public double mSlidingThick = 2;
    public double mMinOverhangSliding = 2;

    public double mNormalQuill;
    public double mNormalChamber;
    public DoubleEdit.eComponentDimType mNormalComponentType;
    public string mNormalComponentTypeName = "Balken";
    public double mNormalWidth = 10;
    public double mNormalHeight = 2;

    public string mMaterial = "NH II";

    void DeseriallizeMe()
    {
      FileStream stream = null;

      try
      {
        // If there is no saved file yet, return and keep the initializer values.
        if (File.Exists(Globals.mStandardPath + "XmlFiles\\InsertComponentsCladdingDef.xml") == false) return;

        XmlSerializer serializer = new XmlSerializer(typeof(InsertComponentsCladdingDef));

        stream = new FileStream(Globals.mStandardPath + "XmlFiles\\InsertComponentsCladdingDef.xml", FileMode.Open);

        // Deserialize builds a separate instance, so its values are copied field by field. A field
        // left out of this list keeps its initializer value.
        InsertComponentsCladdingDef obj = (InsertComponentsCladdingDef)serializer.Deserialize(stream);
        this.mStandardCladding = obj.mStandardCladding;
        this.mCreateBottomTop = obj.mCreateBottomTop;
        this.mBottomWidth = obj.mBottomWidth;
        this.mBottomThick = obj.mBottomThick;
        this.mTopWidth = obj.mTopWidth;
        this.mTopThick = obj.mTopThick;
        this.mMinOverhang = obj.mMinOverhang;
        this.mCreateFirstBot = obj.mCreateFirstBot;
        this.mCreateLastBot = obj.mCreateLastBot;

        this.mCreateSliding = obj.mCreateSliding;
        this.mSlidingThick = obj.mSlidingThick;
        this.mSlidingWidth = obj.mSlidingWidth;
        this.mMinOverhangSliding = obj.mMinOverhangSliding;

        this.mMaterial = obj.mMaterial;

        this.mNormalComponentTypeName = obj.mNormalComponentTypeName;
        this.mNormalComponentType = obj.mNormalComponentType;
        this.mNormalHeight = obj.mNormalHeight;
        this.mNormalWidth = obj.mNormalWidth;
        this.mCreateNormal = obj.mCreateNormal;
        this.mNormalVertical = obj.mNormalVertical;
        this.mNormalQuill = obj.mNormalQuill;
        this.mNormalChamber = obj.mNormalChamber;
      }
      catch (Exception ex)
      {
        // If the file cannot be read or parsed, the error is logged and no field is copied,
        // because the copying only starts after Deserialize succeeds.
        Globals.AddError(ex);
      }
      finally
      {
        if (stream != null) stream.Close();
      }
    }

    public void SerializeMe()
    {
      StreamWriter writer = null;

      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(InsertComponentsCladdingDef));

        // Passing false overwrites the existing file instead of appending to it.
        writer = new StreamWriter(Globals.mStandardPath + "XmlFiles\\InsertComponentsCladdingDef.xml", false);

        // XmlSerializer writes only the public fields and properties.
        serializer.Serialize(writer, this);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      finally
      {
        if (writer != null) writer.Close();
      }
    }
  }
}
