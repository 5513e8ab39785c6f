/*
 * Builds an MBA export as a flat, ordered list of strings in mMBA_Strings. The header holds the
 * sheet size, the pen widths and the plan parts. It then has a measurement block and a data body
 * that groups 2D objects by tree ID into "G" records, followed by the drawing, text and stamp
 * sections, and ends with "Z". The single-view constructor writes every section in one pass. The
 * multi-view constructor writes only the shared header and leaves the remaining sections to the
 * public methods. Alongside it, LOFStringCollection keeps a recent-files list of at most ten
 * entries, ClosedViewList maps closed view names to positive IDs, and MDIData holds application
 * settings read from an XML ini file plus a font list that it loads or creates on first use.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

using Microsoft.Win32;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;

using MCppLink;

namespace Beaver.Common {
	public class MBA_Export {
		/// <summary>
		/// Holds clones of the objects that share one tree ID; mName is written as the label of the
		/// group's "G" record.
		/// </summary>
		private class mbaGroup {
			public Obj2DList mTheObjs = new Obj2DList();
			public VecXY mMin = new VecXY(1e16, 1e16);
			public VecXY mMax = new VecXY(-1e16, -1e16);
			public int mTreeID = -1;
			public string mName = "group";

			public mbaGroup(int id) {
				mTreeID = id;
			}
		}
		/// <summary>
		/// A typed list of groups; Find returns the index and FindObj returns the group of the
		/// first entry with the tree ID, or -1 and null when none matches.
		/// </summary>
		private class mbaGroupCollection : System.Collections.CollectionBase {
			public int Add(mbaGroup g) {
				return this.List.Add(g);
			}
			public int IndexOf(mbaGroup g) {
				return this.List.IndexOf(g);
			}
			public void Remove(mbaGroup g) {
				this.List.Remove(g);
			}
			public mbaGroup this[int i] {
				get { return (mbaGroup)this.List[i]; }
				set { this.List[i] = value; }
			}
			public int Find(int treeID) {
				foreach (mbaGroup g in this.List) {
					if (g.mTreeID == treeID)
						return this.IndexOf(g);
				}
				return -1;
			}
			public mbaGroup FindObj(int treeID) {
				foreach (mbaGroup g in this.List) {
					if (g.mTreeID == treeID)
						return g;
				}
				return null;
			}
		}

		private MDIParent mMDI;
		private eMBAType myMBA;
		public BeaverDll.Common.stringCollection mMBA_Strings = null;
		public D2DMultyGraphics mGraphics;

		/// <summary>
		/// Sheet size in millimetres, from metres times 1000 (0.297 m gives 297); it stays 0 when
		/// neither a page dimension nor graphics is available.
		/// </summary>
		private int mSheetHi, mSheetWi;
		private int mmeasure;
		/// <summary>
		/// The terminator, written as the last string of a complete single-view export.
		/// </summary>
		private static String EndFile = "Z";

		// single D2D-View with Dialog
		public MBA_Export(MDIParent parent, D2DMultyGraphics graphix, eMBAType MBATyp) {
			mMDI = parent;
			mGraphics = graphix;
			myMBA = MBATyp;
			// Without graphics, mMBA_Strings remains null and no header is written.
			if (mGraphics == null)
				return;
      mMBA_Strings = new BeaverDll.Common.stringCollection();
			StartWithMBA_Header(false, null);
		}

		// multi-Views with own Dialog
		public MBA_Export(MDIParent parent, PageDimension PageDim, bool allWindows, eMBAType MBATyp) {
			mMDI = parent;
			mGraphics = null;
			myMBA = MBATyp;
			mMBA_Strings = new BeaverDll.Common.stringCollection();
			StartWithMBA_Header(allWindows, PageDim);
		}

		private void StartWithMBA_Header(bool allWins, PageDimension PageDim) {
      // A PageDim argument wins over the graphics' own page dimension.
      if (PageDim != null) {
        mSheetWi = (int)(PageDim.widthMeter * 1000);
        mSheetHi = (int)(PageDim.heightMeter * 1000);
      } else if (mGraphics != null){
        mSheetWi = (int)(mGraphics.pageDimension.widthMeter * 1000);
        mSheetHi = (int)(mGraphics.pageDimension.heightMeter * 1000);
      }

      // stringCollection is assignable to StringCollection, so these Adds go into the same list as
      // mMBA_Strings.
      System.Collections.Specialized.StringCollection strColl = mMBA_Strings;
			strColl.Add("MB");
			strColl.Add("***Parameter***");
			strColl.Add("Blattformat");
			//
			strColl.Add(mSheetWi.ToString());
			strColl.Add(mSheetHi.ToString());
			//
			strColl.Add("Stifte");
			strColl.Add("24");
			strColl.Add("0,18"); strColl.Add("0,25"); strColl.Add("0,35"); strColl.Add("0,5"); strColl.Add("0,7"); strColl.Add("1");
			strColl.Add("1,4"); strColl.Add("2");
			strColl.Add("0,12"); strColl.Add("0,18"); strColl.Add("0,25"); strColl.Add("0,35"); strColl.Add("0,5"); strColl.Add("0,7");
			strColl.Add("1"); strColl.Add("1,4"); strColl.Add("0,18"); strColl.Add("0,25"); strColl.Add("0,35"); strColl.Add("0,5");
			strColl.Add("0,7"); strColl.Add("1"); strColl.Add("1,4"); strColl.Add("2");

			strColl.Add("Planteile");
			strColl.Add("2");

			// The sections must follow in this order because the output is read sequentially: plan
			// parts, measurement block, line/colour/pen, data body, then the terminator.
			if (!allWins) {
				CreatePlanParts();
				CreateMeasureMentParagraph();
				CreateLineColorPen();
				CreateDataBody(null);
				mMBA_Strings.Add(EndFile);
			}
		}

		public void CreateDataBody(VecXY PageOrigin) {
      // Every exception from the body is logged, and a failure part-way leaves the strings
      // emitted so far in mMBA_Strings.
      try {
        System.Drawing.Rectangle device_rect = new System.Drawing.Rectangle(0, 0, this.mSheetWi, this.mSheetHi);
        // The device writes its records into the same mMBA_Strings, clipped to the sheet rectangle
        // in millimetres.
        Device2Dmba device = new Device2Dmba(this.mMBA_Strings, this.myMBA, device_rect, this.mMDI.comData.mNormStyles);
        if (PageOrigin != null)
          device.mOrigin = new VecXY(PageOrigin);

        // mGraphics is dereferenced here without a check; the multi-view constructor sets it to
        // null, so in that case this throws and the catch leaves only the header in the output.
        device.Offset = this.mGraphics.theDevice.Offset;
        // Scales by 1000, the same factor that turns the metre page size into millimetres.
        device.matrixView = Matrix32.Scal(1000.0, 1000.0);

        // Requires at least one partial; the scale of the first one applies to the whole export.
        double measure = mGraphics.mPartials[0].masure;
        mmeasure = (int)measure; // scale in Format mm/m, format like ms.plotScale = new double[] { 48, 48 };
        mbaGroupCollection mbaGrpColl = new mbaGroupCollection();
        // Works on a clone, so clearing treeID below leaves the displayed objects untouched.
        Obj2DList theObjs = mGraphics.theObjs.Clone();

        if (!(this.mGraphics.parent is ChildSingleCompDrawing2D)) {
          // Schriften wurden zusammen gefasst.
          // es sollen Bemassungen und Teilfelder nach MBA konvertiert werden.

          theObjs = D3DSolidModel.ComputeHiddenline(theObjs);
          int l = theObjs.Count;
          // Each object with a non-negative tree ID starts a group, and the inner scan pulls in
          // every later object with that ID, marking each one -1 so it is never added twice. For
          // tree IDs [5,7,5,-1], group 5 gets objects 0 and 2, group 7 gets object 1, and object 3
          // is skipped.
          for (int i = 0; i < l; ++i) {
            Obj2D obj = theObjs[i];
            // The ID is kept in a local because obj.treeID is reset to -1 before the inner scan
            // compares against it.
            int treeID = obj.treeID;
            if (treeID < 0)
              continue;
            mbaGroup mbaGrp = mbaGrpColl.FindObj(treeID);
            if (mbaGrp == null) {
              mbaGrp = new mbaGroup(treeID);
              mbaGrp.mTheObjs.Add(obj.Clone());
              mbaGrpColl.Add(mbaGrp);
              obj.treeID = -1;
            }
            for (int j = i + 1; j < l; ++j) {
              Obj2D obj2 = theObjs[j];
              if (treeID == obj2.treeID) {
                mbaGrp.mTheObjs.Add(obj2.Clone());
                obj2.treeID = -1;
              }
            }
          }
        } else {
          // A single-component drawing becomes exactly one group with ID 1.
          mbaGroup mbaGrp = new mbaGroup(1);
          theObjs = D3DSolidModel.ComputeHiddenline(theObjs);
          foreach (Obj2D obj in theObjs)
            mbaGrp.mTheObjs.Add(obj.Clone());
          mbaGrpColl.Add(mbaGrp);
        }

        // Section 1 holds one "G" … "Y" block per group.
        mMBA_Strings.Add("E");
        mMBA_Strings.Add("1");
        // draw Type Top
        eObj2DTypes DrawType = eObj2DTypes.eGroup;
        foreach (mbaGroup mbaGrp in mbaGrpColl) {
          RectangleXY rGraph = mbaGrp.mTheObjs.GetBox();
          // Skips degenerate groups, such as a single vertical line whose box width is 0 and so
          // times the scale falls below 1e-3.
          if (rGraph.Width * mmeasure < 1e-3 || rGraph.Height * mmeasure < 1e-3)
            continue;

          mMBA_Strings.Add("G");
          // Box coordinates are written left, right, top, bottom, followed by the group name.
          mMBA_Strings.Add(rGraph.Left.ToString());
          mMBA_Strings.Add(rGraph.Right.ToString());
          mMBA_Strings.Add(rGraph.Top.ToString());
          mMBA_Strings.Add(rGraph.Bottom.ToString());
          mMBA_Strings.Add(mbaGrp.mName);
          // The group is passed to the device five times, each time with a different eObj2DTypes
          // value, in the fixed order path, hotspot, poly, dimension, standard symbol.
          DrawType = eObj2DTypes.eIntPathObj;
          device.DrawObj2DList(mbaGrp.mTheObjs, DrawType);
          DrawType = eObj2DTypes.eHotspot;
          device.DrawObj2DList(mbaGrp.mTheObjs, DrawType);
          DrawType = eObj2DTypes.ePoly;
          device.DrawObj2DList(mbaGrp.mTheObjs, DrawType);
          DrawType = eObj2DTypes.eBemassung;
          device.DrawObj2DList(mbaGrp.mTheObjs, DrawType);
          DrawType = eObj2DTypes.eStandardSymbol;
          device.DrawObj2DList(mbaGrp.mTheObjs, DrawType);

          // close
          mMBA_Strings.Add("Y");
        }

        // Close and Text is in Plan Part System
        mMBA_Strings.Add("E");
        // Section 2 draws every visible layer, then the auto-measure text, then the visible layers
        // again as dimensions.
        mMBA_Strings.Add("2");

        DrawType = eObj2DTypes.eGroup;
        // draw all
        foreach (PartialObjects ptl in mGraphics.theDrawingObjs) {
          foreach (LayerObjects lo in ptl) {
            if (lo.Visible)
              device.DrawObj2DList(lo, DrawType);
          }
        }

        DrawType = eObj2DTypes.eGroup;
        // The text is cloned because ReplaceSpecialCharacter edits the objects in place.
        Obj2DList TheText = mGraphics.theAutoMeasureObjs.Clone();
        ReplaceSpecialCharacter(TheText);
        device.DrawObj2DList(TheText, DrawType);
        DrawType = eObj2DTypes.eBemassung;
        foreach (PartialObjects ptl in mGraphics.theDrawingObjs) {
          foreach (LayerObjects lo in ptl) {
            if (lo.Visible)
              device.DrawObj2DList(lo, DrawType);
          }
        }

        if (this.mMDI.comData.mMbaWithStamp) {
          // Close and stamp
          mMBA_Strings.Add("E");
          // Section 3, the stamp, is written only when mMbaWithStamp is set.
          mMBA_Strings.Add("3");

          DrawType = eObj2DTypes.eGroup;

          // draw stamp
          device.DrawObj2DList(mGraphics.theAnchoredObjs, DrawType);
        }
      } catch (Exception e) {
        Globals.AddError(e);
      }
		}

		/// <summary>
		/// Only Obj2DTextMM objects are changed; a null or empty list returns at once.
		/// </summary>
		private void ReplaceSpecialCharacter(Obj2DList objs) {
			if (objs == null)
				return;
			if (objs.Count < 1)
				return;
			foreach (Obj2D obj in objs) {
				Obj2DTextMM text = obj as Obj2DTextMM;
				if (text != null) {
					text.text = text.text.Replace("◩", "X");
				}
			}
		}

		/// <summary>
		/// Requires mGraphics with at least one partial. Writes the project name, the scale as an
		/// int, and three localized part names, each followed by "-1", with the last one followed
		/// by two empty strings.
		/// </summary>
		private void CreatePlanParts() {
			String planame = mMDI.project.projectName;
			mMBA_Strings.Add(planame);
			mMBA_Strings.Add("-1");
			int measure = (int)mGraphics.mPartials[0].masure; // scale in Format mm/m, format like ms.plotScale = new double[] { 48, 48 };
			mMBA_Strings.Add(measure.ToString());
			mMBA_Strings.Add("2");
			mMBA_Strings.Add("1");
			mMBA_Strings.Add(mMDI.StrMan.FindStringByKey("Bauteile"));
			mMBA_Strings.Add("-1");

			mMBA_Strings.Add(mMDI.StrMan.FindStringByKey("Beschrift"));
			mMBA_Strings.Add("-1");

			mMBA_Strings.Add(mMDI.StrMan.FindStringByKey("Schriftfeld"));
			mMBA_Strings.Add("-1");
			mMBA_Strings.Add("");
			mMBA_Strings.Add("");

			mMBA_Strings.Add("1");
			mMBA_Strings.Add("1");
		}

		/// <summary>
		/// Fixed dimensioning parameters; the closing "***Daten***" ends the parameter block opened
		/// by "***Parameter***" in the header.
		/// </summary>
		public void CreateMeasureMentParagraph() {
			mMBA_Strings.Add("Bemassung");
			mMBA_Strings.Add("3");
			mMBA_Strings.Add("0,001");
			mMBA_Strings.Add("0");
			mMBA_Strings.Add("0");
			mMBA_Strings.Add("0");

			mMBA_Strings.Add("100");
			mMBA_Strings.Add("0");
			mMBA_Strings.Add("0");
			mMBA_Strings.Add("-1");
			mMBA_Strings.Add("0");
			mMBA_Strings.Add("0");
			mMBA_Strings.Add("-1");

			mMBA_Strings.Add("***Daten***");
		}

		/// <summary>
		/// Appends the strings in their order; an empty collection changes nothing.
		/// </summary>
		public void MergeStringCollections(stringCollection strColl) {
			if (strColl.Count > 0) {
				foreach (string str in strColl)
					mMBA_Strings.Add(str);
			}
		}

		/// <summary>
		/// Removes the first colon and one following character, so "Plan: 2D-Grundriss" becomes
		/// "2D-Grundriss"; for 82001 the first "2D-" is also dropped, leaving "Grundriss". Machine
		/// numbers 82002, 82006 and any unlisted number fall through to the localized
		/// "Unbekannt-Name".
		/// </summary>
		public String ConvertWindowTextToPlanPartName(ChildViewBase2D D2D) {
			String text = D2D.Text;
      text = text.Replace("ß", "ss");
			int index = text.IndexOf(":", 0);
			if (index > -1)
				text = text.Remove(0, index + 2);
			switch (D2D.viewInfo.machineNumber) {
				case 82001:  // scan
					index = text.IndexOf("2D-", 0);
					if (index > -1)
						text = text.Remove(index, 3);
					return text;
				case 82002: // predimensioning
					break;
				case 82003:
				case 82004:
				case 82005:
					return text;
				case 82006: // plan with sheet
					break;
				case 82007:  // drawing with fix sheet format
					return text;
			}

			return mMDI.StrMan.FindStringByKey("Unbekannt-Name");
		}

    #region clearing.....

    // Section 'Linien-Farben-Stifte' should be cleared.
    public void CreateLineColorPen() {
			// Fixed key/value pairs S 1, P 1, C 0, H 1, E 1.
			mMBA_Strings.Add("S");				
			mMBA_Strings.Add("1");
			mMBA_Strings.Add("P");	
			mMBA_Strings.Add("1");
			mMBA_Strings.Add("C");	
			mMBA_Strings.Add("0");
			mMBA_Strings.Add("H");	
			mMBA_Strings.Add("1");
			mMBA_Strings.Add("E");	
			mMBA_Strings.Add("1");
		}
    #endregion
	}	// class

	public class LOFStringCollection : System.Collections.CollectionBase {
		/// <summary>
		/// Moves an exact, case-sensitive match of File to the front and keeps the order of the
		/// rest, so [a,b,c] with "c" becomes [c,a,b]. Duplicates of File collapse into the single
		/// front entry, and the loop's upper bound stays the old count, which the indexer's "" for
		/// out-of-range indexes tolerates.
		/// </summary>
		public void Set2Pos1(string File) {
			for (int idx = this.Count, i = 0; i < idx; ++i) {
				if (this[i] == File) {
					LOFStringCollection coll = new LOFStringCollection();
					coll.Add(File);
					foreach (string str in this) {
						if (str != File)
							coll.Add(str);
					}
					this.Clear();
					foreach (string str in coll) {
						this.Add(str);
					}
				}
			}
		}

		/// <summary>
		/// Only the first four entries are checked for an exact duplicate. A new entry is appended,
		/// and from ten entries on the oldest at index 0 is removed first, so loading P00 to P09 in
		/// turn keeps the file order. The nested branches all reduce to this one rule.
		/// </summary>
		public void FirstLoad(string Insert) {
      try {
        Boolean bfind = false;
        try {
          for (int i = 0; i < 4; ++i) {
            if (this[i] == Insert)
              bfind = true;
          }
        } catch {; }

        if (!bfind) {
          if (Count < 10) {
            if (!bfind) {
              if (Count < 10) {
                this.Add(Insert);
              } else {
                RemoveAt(0);
                this.Add(Insert);
              }
            }
          } else {
            if (!bfind) {
              if (Count < 10) {
                this.Add(Insert);
              } else {
                RemoveAt(0);
                this.Add(Insert);
              }
            }
          }
        }
      } catch (Exception e) {
        Globals.AddError(e);
      }
    }

		/// <summary>
		/// Checks positions 0 to 8 case-sensitively; a found entry leaves the list unchanged.
		/// Otherwise Insert goes to the front, and a list of ten or more first loses index 9, so
		/// [a…j] plus k gives [k,a…i]. The rebuild drops entries equal to Insert ignoring case, so
		/// "A" replaces an existing "a" at the front.
		/// </summary>
		public void InsertLOF(string Insert) {
      try {

      
			Boolean bfind = false;
			try {
				for (int i = 0; i < 9; i++) {
					if (this[i] == Insert)
						bfind = true;
				}
			}
			catch { ; }

			if (!bfind) {
				LOFStringCollection tempCol = new LOFStringCollection();
				if (this.Count < 10) {
					tempCol.Add(Insert);
					foreach (string s in this) {
						if (string.Compare(s, Insert, true) != 0)
							tempCol.Add(s);
					}
					this.Clear();
					foreach (string s in tempCol) {
						this.Add(s);
					}
				}
				else {
					RemoveAt(9);
					tempCol.Add(Insert);
					foreach (string s in this) {
						if (string.Compare(s, Insert, true) != 0)
							tempCol.Add(s);
					}
					this.Clear();
					foreach (string s in tempCol) {
						this.Add(s);
					}
				}
      }
      } catch (Exception e) {
        Globals.AddError(e);
      }

		}
		public int Add(string LOFString) {
			return this.List.Add(LOFString);
		}
		public void Remove(string LOFString) {
			this.List.Remove(LOFString);
		}

		public Boolean Contains(string LOFString) {
			return this.List.Contains(LOFString);
		}

		public string this[int i] {
			// Returns "" instead of throwing for an out-of-range index, so the fixed-length scans
			// above also work on short lists.
			get { return i >= 0 && i < Count ? (string)this.List[i] : ""; }
			set { this.List[i] = value; }
		}
	}

	// *********************************************
	// ClosedViewList
	// gibt eine Liste von geschlossenen Planansichten wider
	// *********************************************
	public class ClosedViewList {
		public class ClosedView {
			public int mID = -1;
			public string mText = "";

			public ClosedView(String text, int id) {
				mID = id;
				mText = text;
			}
		}

		public class ClosedViewCollection : System.Collections.CollectionBase {
			public void Add(ClosedView view) {
				this.List.Add(view);
			}
			public void Remove(ClosedView view) {
				this.List.Remove(view);
			}
			public ClosedView this[int i] {
				get { return (ClosedView)this.List[i]; }
				set { this.List[i] = value; }
			}
		}

		private ClosedViewCollection views = new ClosedViewCollection();

		public ClosedViewList() {

		}

		public ClosedViewCollection theViews {
			get { return views; }
		}

		/// <summary>
		/// IDs of 0 or less and names already present are ignored; duplicate IDs are not checked.
		/// </summary>
		public void Add(string name, int ID) {
			if (ID > 0) {
				if(this.Find(name) < 0)
					views.Add(new ClosedView(name, ID));
			}
		}

		/// <summary>
		/// Returns the ID of the first view with this exact name, or -1; Add stores only positive
		/// IDs, so -1 cannot clash with them.
		/// </summary>
		public int Find(string name) {
			foreach (ClosedView v in views) {
				if (v.mText == name)
					return v.mID;
			}
			return -1;
		}

		/// <summary>
		/// Returns the text of the first view with this ID, or null.
		/// </summary>
		public string Find(int ID) {
			foreach (ClosedView v in views) {
				if (v.mID == ID)
					return v.mText;
			}
			return null;
		}

		/// <summary>
		/// Returns right after the removal, so the foreach never continues over the changed
		/// collection, which would throw.
		/// </summary>
		public void Remove(int ID) {
			foreach (ClosedView v in views) {
				if (v.mID == ID) {
					views.Remove(v);
					return;
				}
			}
		}
	}

	[Serializable()]
	public class MDIData {
		public D2DStyleTables mNormStyles;
		public NCTreeStructW mStandardMaterials;
		public LOFStringCollection mLOFList = new LOFStringCollection();
		public ClosedViewList mClosedViewList = new ClosedViewList();
		public List<int> mMaterialGroupList = new List<int>();
		private MDIParent mMdiParent;
		/// <summary>
		/// Default pick radius, 10 screen pixels.
		/// </summary>
		public int catchRadiusInPixel = 10;
		public Boolean mStartProjDataDlg = true;
		public Boolean mMbaWithStamp = true;

		/// <summary>
		/// BuildFontlist needs mMdiParent set first. mStartProjDataDlg keeps its default of true
		/// unless the whole chain down to mProjectDataDlg exists.
		/// </summary>
		public MDIData(MDIParent parent) {
			mMdiParent = parent;
			mNormStyles = new D2DStyleTables();
			this.BuildFontlist();
			if (mMdiParent.project != null && mMdiParent.project.defaultValues != null && mMdiParent.project.defaultValues.mProjectDataDlg != null)
				mStartProjDataDlg = mMdiParent.project.defaultValues.mProjectDataDlg.mbShowNextProject;
		}

		/// <summary>
		/// Reads comma-separated integers from DefaultValues/Materials, so "3,1,,7" gives [3,1,7].
		/// A missing DefaultValues returns true with the list untouched. A missing Materials node
		/// or a non-integer entry throws after the list was cleared; the error is logged and false
		/// is returned with whatever was parsed so far.
		/// </summary>
		public Boolean ReadMaterialOrder(string iniFilePath) {
      try {
				XmlDocument doc = new XmlDocument();
				doc.Load(iniFilePath);
				XmlNode node = doc.SelectSingleNode("DefaultValues");
				if (node != null) {
					XmlNode nd = node.SelectSingleNode("Materials");
					mMaterialGroupList.Clear();
					// An empty list is saved as an empty text and is read back as empty.
					String[] colStrings = nd.InnerText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					foreach (String st in colStrings)
						mMaterialGroupList.Add(int.Parse(st));
				}
				return true;
			} catch (Exception e) {
        Globals.AddError(e);
			}
			return false;
		}

		/// <summary>
		/// Reads the entries P00 to P09 under DefaultValues/Dialogs/LastOpenFiles-List in that
		/// order through FirstLoad. The list is cleared only when that node exists, so a file
		/// without it keeps the current entries.
		/// </summary>
		public Boolean ReadXmlLastOpenFiles(string iniFilePath) {
			Boolean ret = false;
				try {
					XmlDocument doc = new XmlDocument();
					doc.Load(iniFilePath);
					XmlNode node = doc.SelectSingleNode("DefaultValues");
					if (node != null) {
						XmlNode nd = node.SelectSingleNode("Dialogs");

						if (nd != null) {
							XmlNode nx = nd.SelectSingleNode("LastOpenFiles-List");
							if (nx != null) {
								mLOFList.Clear();
								if (nx != null) {
									XmlReadHelper xread = new XmlReadHelper(nx);
									if (xread.FindNode("P00")) {
										String File = nx.SelectSingleNode("P00").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P01")) {
										String File = nx.SelectSingleNode("P01").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P02")) {
										String File = nx.SelectSingleNode("P02").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P03")) {
										String File = nx.SelectSingleNode("P03").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P04")) {
										String File = nx.SelectSingleNode("P04").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P05")) {
										String File = nx.SelectSingleNode("P05").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P06")) {
										String File = nx.SelectSingleNode("P06").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P07")) {
										String File = nx.SelectSingleNode("P07").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P08")) {
										String File = nx.SelectSingleNode("P08").InnerText;
										mLOFList.FirstLoad(File);
									}
									if (xread.FindNode("P09")) {
										String File = nx.SelectSingleNode("P09").InnerText;
										mLOFList.FirstLoad(File);
									}
								}
							}
						}
					}
				} catch (Exception e) {
          Globals.AddError(e);
        }
				return ret;
		}

		/// <summary>
		/// When D2DFonts.xml is missing, it creates one holding a single Arial 8.25-pixel font
		/// named by the localized "Standard" and saves it before reading.
		/// </summary>
		public void BuildFontlist() {
				try {
          XmlDocument doc = new XmlDocument();
          String Check_FontList = BeaverDll.Common.Globals.mStandardPath + @"XmlFiles\D2DFonts.xml";

          if (System.IO.File.Exists(Check_FontList)) {
            doc.Load(Check_FontList);
          } else {
            // create default D2DFonts.xml
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
            XmlElement xmlBauteileBauteil2 = doc.CreateElement("D2DFONTS");
            doc.AppendChild(xmlBauteileBauteil2);

            XmlElement xmlFont = doc.CreateElement("FONT");
            xmlFont.InnerText = ProjectData.GetDataStringFromObject(new D2DFont(new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel), mMdiParent.StrMan.FindStringByKey("Standard")));
            xmlBauteileBauteil2.AppendChild(xmlFont);
            doc.Save(Check_FontList);
          }

          mNormStyles.mFontList = new List<D2DFont>();
          // ChildNodes[1] is the root only when the declaration comes first; otherwise the
          // exception is logged and mFontList stays the empty list just assigned.
          foreach (XmlElement element in doc.ChildNodes[1].ChildNodes) { //D2DFonts = 0, all_elements = 1
            // Each FONT element's text is a serialized D2DFont, and it must be initialised with
            // InitD2DFontdata before use.
            Object obj = ProjectData.GetObjectFromDataString(element.InnerText);
            D2DFont font = (D2DFont)obj;
            font.InitD2DFontdata();
            mNormStyles.mFontList.Add(font);
          }
        }catch(Exception e) {
          Globals.AddError(e);
        }
		}
	}
}
