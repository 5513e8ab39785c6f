/*
 * Saves the open project on a Windows Forms timer or on demand, and keeps numbered backup copies
 * beside it. Each tick and each doAutoSave call runs Autosave. Autosave may ask the user first and
 * may force a Save As. For .xml or .xdb projects it then writes the tree to the next backup slot,
 * and shifts the older slots down once mMaxFiles is reached.
 */
using System;
using System.IO; 
using BeaverDll.Common;

namespace Beaver
{
  /// <summary>
  /// Summary description for BeaverMDI_Autosave.
  /// </summary>
  public class BeaverMDI_Autosave
  {
    private MDIParent mMdiParent = null; 					// Beavers parent object
    private System.Windows.Forms.Timer	mTimer;				// Timer for Save Loop
    /// <summary>
    /// Upper bound on backup slots; once this many matching backups exist, the oldest is dropped
    /// before a new one is written.
    /// </summary>
    public int mMaxFiles = 3;								// How many backup samples?

    private bool	mAutoSave = true;						// Auto Save on/off
    /// <summary>
    /// Static, so a choice in one prompt to stop prompting holds for every later autosave in the
    /// process.
    /// </summary>
    public static bool	MessageBoxShow;
    /// <summary>
    /// Static; true only when the last prompt ended with OK, and read while prompting is off to
    /// decide whether to save silently.
    /// </summary>
    public static bool ProjectSave = true;

    public BeaverMDI_Autosave(MDIParent	parent) // Constructor.
    {
      if(parent == null)
        return;

      mMdiParent = parent;
      mTimer = new System.Windows.Forms.Timer();
      if(mMdiParent.project.defaultValues  != null)
      {
        // The configured interval is in minutes and Timer.Interval takes milliseconds, so a
        // setting of 10 becomes 600000.
        mTimer.Interval = mMdiParent.project.defaultValues.mTimeInterval * 60000;
        mAutoSave = mMdiParent.project.defaultValues.mAutoSave;
				mMaxFiles = mMdiParent.project.defaultValues.mMaxFiles;
        MessageBoxShow = mMdiParent.project.defaultValues.mShowQuerySaveDlg;
      }
      else
      {
        mAutoSave = true;
        mTimer.Interval = 600000;
        MessageBoxShow = true;// AutoSave Default = 10 Minutes 
      }
      // The timer is created stopped, so nothing ticks until startTimer is called.
      mTimer.Tick += new System.EventHandler(OnTimerClick_Tick);
    }

    public int interval								// Save Interval
		{
			get { return mTimer.Interval; }
			set 
			{ 
        // Stopping and restarting makes the new interval count from now, and it leaves the timer
        // running even if it was stopped before.
        killTimer(); 
        mTimer.Interval = value;
				startTimer();
			}
		}

    public bool autoSave								// Is AutoSave activ 
    {
      get { return mAutoSave; }
      set { mAutoSave = value; }

    }

    public bool doAutoSave(bool onlyNewFilename)          // do one autosava 
		{
			try
			{
        // With onlyNewFilename set, a save runs only while the file name still equals the
        // placeholder, compared case-insensitively; a named project returns true at once.
        if (onlyNewFilename)
        {
          string projNeu = mMdiParent.project.StrMan.FindStringByKey("Proj-Neu");
          string mFilename = mMdiParent.project.mFileName;
          if (string.Compare(projNeu, mFilename, true) != 0)
            return true;
        }
        // Stopping the timer keeps a tick from starting a second save during this one; it restarts
        // only if autosave is on.
        killTimer();
        bool retVal = Autosave(false);
        if (mAutoSave == true)
            startTimer();
				return retVal;
			}
			catch (System.Exception er)
			{
        Globals.AddError(er);
			}	
      return false;
    }

    public void startTimer()
    {
      if(mTimer!=null)
			  mTimer.Start();
    }

    public void killTimer()
    {
      if (mTimer!=null)
			  mTimer.Stop();
    }

    private bool Autosave(bool fromTimer)
    {
      try
      {
        // A disabled autosave suppresses only timer-driven calls; a call from doAutoSave still
        // proceeds.
        if (mAutoSave == false)
        {
          if (fromTimer) return true;
        }

        if (MessageBoxShow==true)
        {

          Beaver.Forms.MessageBoxAutoSave beaverMessageBox01 = new Beaver.Forms.MessageBoxAutoSave(mMdiParent);
          beaverMessageBox01.TopMost = true;
          beaverMessageBox01.ShowDialog();
          // The dialog's MessageShow flag turns off further prompts and its result goes into
          // ProjectSave; No skips this save but still returns true.
          if (beaverMessageBox01.MessageShow == true)
            MessageBoxShow = false;
          else
            MessageBoxShow = true;
          setSave(beaverMessageBox01.DialogResult);

          if (beaverMessageBox01.DialogResult == System.Windows.Forms.DialogResult.No)
            return true;
        }
        else
        {
          //set save
          if (MessageBoxShow==false && ProjectSave == false)
          {
            // With prompts off, a save happens silently only if the last prompt was confirmed with
            // OK.
            return true;
          }
        }

        // no filename, ask user for filename
        string projNeu = mMdiParent.project.StrMan.FindStringByKey("Proj-Neu");
        string filename = mMdiParent.project.mFileName;
        bool isBak = filename.EndsWith("BAK");
        // The placeholder name, an empty name or a name ending in BAK all require a Save As before
        // any backup can be written.
        if (string.Compare(projNeu, filename, true) == 0 || filename.Length < 1 || isBak)
        {
          if (mMdiParent.project.UndoList.Count < 1 && isBak == false)// Sicherung nur bei Änderung oder wenn .bak vorliegt
            return true;

          string sAutoSave = mMdiParent.StrMan.FindStringByKey("Auto-Save");
          // Apart from an exception, a Save As that returns false is the only way Autosave reports
          // failure.
          if (!mMdiParent.ProjectSaveAs(sAutoSave))
            return false;
        }

				//Save-Dialog für .xdb- und .xml-Dateien
        filename = mMdiParent.project.mFileName;
        if ((filename.EndsWith(".xml") == true || filename.EndsWith(".xdb")))
        {
          // Backups are named after the project file without its extension, plus .bak. and a slot
          // number, in the project's folder.
          string path = Path.GetDirectoryName(filename);
          string digitsWithDot = Path.GetFileNameWithoutExtension(filename);
          digitsWithDot += ".bak.*";
          string[] bakFiles = System.IO.Directory.GetFiles(path, digitsWithDot);//holt alle *.bak-Files
          int bakFilesLength = bakFiles.Length;
          string newfilename = digitsWithDot.Remove(digitsWithDot.Length - 1, 1);
          int hi = -1;
          string[] sbak = SortBakFilesAndFindHighestNum(bakFiles, ref hi);
          if (sbak == null || sbak.Length != bakFiles.Length)
            return true;
          // hi stays -1 when there are fewer than two backups, because no comparison runs; the
          // file count replaces it, so zero files give slot 1 and one file gives slot 2.
          if (hi < 0)
            hi = bakFilesLength;

          hi++;
          // With mMaxFiles 3 and slots 1, 2 and 3, hi becomes 4. Slot 2 is copied over 1 and slot
          // 3 over 2, then slot 3 is deleted. hi drops back to 3, and the new backup is written as
          // slot 3.
          if (bakFilesLength >= mMaxFiles)
          {
            for (int i = 0; i < bakFilesLength - 1; i++)
              System.IO.File.Copy(sbak[i + 1], sbak[i], true);
            System.IO.File.Delete(sbak[bakFilesLength - 1]);
            hi--;
          }

          newfilename += hi.ToString();
          Beaver.Forms.ProjectComputeToDlg info = new Beaver.Forms.ProjectComputeToDlg(mMdiParent);
          info.MessageText = mMdiParent.StrMan.FindStringByKey("Auto-Save");
          info.Show();
          info.Left = mMdiParent.Left	+ (mMdiParent.Width - info.Width) / 2;
          info.Top = mMdiParent.Top	+ (mMdiParent.Height - info.Height) / 2;
          mMdiParent.Refresh();
          info.Refresh();

          string newfilenameBak = path + "\\" + newfilename; // Pfad .bak xml-file
          mMdiParent.SaveAllOpenViews(); // alle View Saven die offen sind
          // The flag passed to SaveAsXML is true when any one of the three feature codes checked
          // here is available.
          bool saveExpLengthAndverAssSideInNcFiles = mMdiParent.mSounder.IsSoundAvailable(7005) ||
                                     mMdiParent.mSounder.IsSoundAvailable(7006) ||    // Länge im Code Geben (expLen Export)
                                     mMdiParent.mSounder.IsSoundAvailable(7020);    // Vorne-/Anschlagseite im Code Geben (verAssSide Export)
          mMdiParent.NcTree.SaveAsXML(newfilenameBak, saveExpLengthAndverAssSideInNcFiles);

          // c++ wird gebraucht
          if (mMdiParent.mSounder.IsSoundAvailable(7005) || mMdiParent.mSounder.IsSoundAvailable(7006))  // 7005 = Woodcon Export; 7006 = BmOpt
            mMdiParent.project.DoTheStuff(newfilenameBak, Intern.eSaveType.WoodCon);
          else if (mMdiParent.mSounder.IsSoundAvailable(7020))      //normaler Export
            mMdiParent.project.DoTheStuff(newfilenameBak, Intern.eSaveType.CNC);

          info.Dispose();
          info = null;
        }
        return true;
      }
      catch(Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }

    private void setSave(System.Windows.Forms.DialogResult dr)
    {
      if (dr == System.Windows.Forms.DialogResult.OK)
      {
        ProjectSave = true;
      }
      else
        ProjectSave = false;
    }


    private void OnTimerClick_Tick(object sender, System.EventArgs e) 
    {
      killTimer();

      if (mAutoSave == false)
        return;
      {
        if (Autosave(true) == false)  //wenn nicht gespeichert wurde, dann kleiner oder gleich 1 min +10 min speichern
        {
          // After a failed save with an interval of about a minute or less, the interval becomes
          // ten minutes; setting interval already restarts the timer.
          if (interval < 61000)
          {
            int oneMinute = 60000;
            interval = oneMinute * 10;
            startTimer();
            return;
          }
        }
      }
      startTimer();
    }

    // sortiert bakfiles, gibt hi zurück
    private string[] SortBakFilesAndFindHighestNum(string[] bakfiles, ref int hi)
    {
      try
      {
        // Sorts the array in place by bubble sort, ascending by the number after the last dot, and
        // returns that same array.
        int bakfilesLength = bakfiles.Length;
        int num = 0;
        for (int n = 0; n < bakfilesLength; n++)
        {
          for (int j = 0; j < bakfilesLength - 1 - n; j++)
          {
            if (LastNumFrom_1st_IsBigger(bakfiles[j],bakfiles[j+1],ref num))
            {
              string s = bakfiles[j];
              bakfiles[j] = bakfiles[j + 1];
              bakfiles[j + 1] = s;
            }
            // Each comparison leaves num at the larger number of the pair, so hi ends at the
            // highest backup number compared.
            if (num>hi)
              hi=num;
          }
        }
        return bakfiles;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return null;
    }

    // gibt true wenn erste Zahl in "one" größer als in "two" und num=größte Zahl 
    private bool LastNumFrom_1st_IsBigger(string one, string two, ref int hi)
    {
      try
      {
        // The extension must have at least one character after its dot; otherwise the pair is
        // treated as already in order.
        string oneWOdot = Path.GetExtension(one);
        string twoWOdot = Path.GetExtension(two);
        if (oneWOdot==null || oneWOdot.Length<2 ||  twoWOdot==null || twoWOdot.Length<2)
          return false;
        oneWOdot = oneWOdot.Remove(0, 1);
        twoWOdot = twoWOdot.Remove(0, 1);
        // A non-numeric extension makes Convert.ToInt32 throw; the error is logged and false is
        // returned, leaving hi unchanged.
        int no1 = System.Convert.ToInt32(oneWOdot);
        int no2 = System.Convert.ToInt32(twoWOdot);
        if (no1>no2)
        {
          hi=no1;
          return true;
        }
        hi=no2;
        return false;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return false;
    }



  }
}
