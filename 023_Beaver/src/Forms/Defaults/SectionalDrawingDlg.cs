/*
 * Holds the default settings for a section drawing: the display name, the left and right labels,
 * whether each side is shown, the depth and offset in cm, and a view number. Clone copies every
 * field into a new instance. SetNames picks the first capital letter from A to Z that is not found
 * in usedChars and uses it for both labels and the name.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace Beaver.Forms.Defaults
{
  public class SectionalDrawingDlg
  {
    public bool  mDepthUnlimited = false;    
    public double mOffsetCM = 0.0;

    /// <summary>
    /// All fields are value types or strings, so this field-by-field copy leaves no state shared
    /// with the original.
    /// </summary>
    public SectionalDrawingDlg Clone()
    {
      SectionalDrawingDlg cloneSectionDlgDefaults;

      cloneSectionDlgDefaults = new SectionalDrawingDlg();
      cloneSectionDlgDefaults.mName = mName;
      cloneSectionDlgDefaults.mNameLeft = mNameLeft;
      cloneSectionDlgDefaults.mNameRight = mNameRight;
      cloneSectionDlgDefaults.mShowLeft = mShowLeft;
      cloneSectionDlgDefaults.mShowRight = mShowRight;
      cloneSectionDlgDefaults.mDepthUnlimited = mDepthUnlimited;
      cloneSectionDlgDefaults.mDepthCM = mDepthCM;
      cloneSectionDlgDefaults.mOffsetCM = mOffsetCM;
      cloneSectionDlgDefaults.mViewNumber = mViewNumber;

      return (cloneSectionDlgDefaults);
    }

    /// <summary>
    /// Example: with usedChars "AB" the loop stops at C, so both labels become C and the name is
    /// the SetString.mSchnitt text followed by " C-C".
    /// </summary>
    public void  SetNames(String usedChars)
    {
      String leftRightChars;
      String characters;
      

      leftRightChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
      // If all 26 letters are already used, the loop finds none and the labels fall back to A.
      characters = "A";

      if (leftRightChars != String.Empty)
      {
        for (int i = 0; i < leftRightChars.Length; i++)
        {
          if (IsCharacterNotInUse(leftRightChars[i], usedChars))
          {
            characters = "";
            characters += leftRightChars[i].ToString();
            break;
          }
        }
      }

      mNameLeft = characters;
      mNameRight = characters;

      mName = SetString.mSchnitt + " " + characters + "-" + characters;
    }

    private bool  IsCharacterNotInUse(char c, String usedChars)
    {
      // An empty usedChars accepts the first letter, so SetNames yields A.
      if (usedChars == String.Empty)
      {
        return true;
      }

      for (int i = 0; i < usedChars.Length; i++)
      {
        if (c == usedChars[i])
        {
          return false;
        }
      }
      return true;
    }

    #region Deklarationen
    //===============================================
    public String mName  = "";
    public String mNameLeft = "";
    public String mNameRight = "";
    public bool mShowLeft = true;
    public bool mShowRight = true;
    public double mDepthCM = 100.0;
    public int mViewNumber = -1;
    //===============================================
    #endregion
  }// END OF CLASS

} // namespace
