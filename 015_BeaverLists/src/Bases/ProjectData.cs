/*
 * Reads four information blocks of a project (project, builder, planer and structure planer) from
 * the project tree once at construction and keeps them in a ProjectInfoData. ContactPerson picks
 * one of the three person blocks from a project default setting, and ProjectInfoRow uses it to
 * format header rows of caption and value cells with localized captions. Errors inside each method
 * go to ListError and become a null, empty or default result instead of being thrown.
 */
using System;
using BeaverLists.Starting;
using BeaverDll.Common;
using BeaverLists.CommonList;
using System.Windows.Forms;

namespace BeaverLists.Bases
{
	public class ProjectData
	{
		#region Fields
		private ListProjekt mParentProj;
		private ProjectInfoData mRaltaliaProjectData = null;
		#endregion

		#region Construction
		public ProjectData(ListProjekt proj)
		{
			// mParentProj is assigned first because InfoBlockObject, and the tree reading behind
			// it, use it.
			mParentProj = proj;
			mRaltaliaProjectData = new ProjectInfoData();
			mRaltaliaProjectData.mProjInfo			= InfoBlockObject(eBlockInfo.projInfo);
			mRaltaliaProjectData.mBuilderInfo			= InfoBlockObject(eBlockInfo.builderInfo);
			mRaltaliaProjectData.mPlanerInfo			= InfoBlockObject(eBlockInfo.planerInfo);
			mRaltaliaProjectData.mStructurePlanerInfo	= InfoBlockObject(eBlockInfo.structPlanerInfo);
		}
		#endregion

		#region Functions
		public ProjectInfoData CurrentRaltaLiaProjectData
		{
			get { return mRaltaliaProjectData; }
			set { mRaltaliaProjectData = value; }
		}

		public DataBlock ProjectInfoBlock { get { return mRaltaliaProjectData.mProjInfo; } }
		public DataBlock PlanerInfoBlock { get { return mRaltaliaProjectData.mPlanerInfo; } }
		public DataBlock BuilderInfoBlock { get { return mRaltaliaProjectData.mBuilderInfo; } }
		public DataBlock ConstructPlanerInfoBlock { get { return mRaltaliaProjectData.mStructurePlanerInfo; } }

		public DataBlock InfoBlockObject(eBlockInfo blInf)
		{
			try
			{
				// undefined gives null. Any other value outside the four known ones falls back to
				// the project-info attribute names, and a null name list yields an empty
				// DataBlock.
				if(blInf == eBlockInfo.undefined)
					return null;
				stringCollection strCol = null;
				switch(blInf)
				{
					case eBlockInfo.projInfo:		strCol = ProjectInfoData.ProjInfos(); break;
					case eBlockInfo.builderInfo:	strCol = ProjectInfoData.BuildesInfo(); break;
					case eBlockInfo.planerInfo:		strCol = ProjectInfoData.PlanerInfos(); break;
					case eBlockInfo.structPlanerInfo:	strCol = ProjectInfoData.StructPlanerInfo(); break;
					default:						strCol = ProjectInfoData.ProjInfos(); break;
				}
				
				// hole Attribut
				if(strCol == null)
					return new DataBlock();
				return ReadProjectDataInfoFromTree(strCol, blInf);
			}
			catch(Exception ex) {ListError.AddErrorToList(ex); return null;}
		}
		
		public stringCollection GetAllNamesFromInfoBlockObject()
		{
			try
			{
				// Returns null when any person block is missing. Otherwise it returns three
				// strings in the order builder, planer, structure planer, each made of msName, a
				// space and msNName.
				if(mRaltaliaProjectData == null || ConstructPlanerInfoBlock == null || PlanerInfoBlock == null || BuilderInfoBlock == null)
					return null;
				DataBlock[] dataBL = { BuilderInfoBlock, PlanerInfoBlock, ConstructPlanerInfoBlock };

				stringCollection strCol = new stringCollection();
				for(int i = 0; i < dataBL.Length; i++)
					strCol.Add(dataBL[i].msName + " " + dataBL[i].msNName);
				return strCol;
			}
			catch(Exception ex) { ListError.AddErrorToList(ex); return null; }
		}

		/// <summary>
		/// Builds one header row as a list of cells. Row 0 and any unknown row number give three
		/// cells: the Project caption, the project name (empty without a block), and the Date
		/// caption followed by dateString.
		/// </summary>
		public stringCollection ProjectInfoRow(int RowNum, string dateString, bool middle)
		{
			try
			{
				stringCollection strCol = new stringCollection();
				string strTr = ":";
				switch(RowNum)
				{
					case 0:
					default:
						strCol.Add(mParentProj.StringMan.FindStringByKey("Project")+ strTr);
						strCol.Add((ProjectInfoBlock != null ? ProjectInfoBlock.msName : string.Empty));
						strCol.Add(mParentProj.StringMan.FindStringByKey("Date")+ strTr + " " + dateString);
						break;
					// Rows 1 to 7 share one shape: a caption or an empty cell, an extra empty cell
					// when middle is false, one contact-person value and a trailing empty cell.
					// Row 1 therefore gives four cells with middle false and three with middle
					// true.
					case 1: 
						strCol.Add(mParentProj.StringMan.FindStringByKey("ContactPers")+ strTr);
						DataBlock dataBlock1 = ContactPerson();
						if(!middle)
							strCol.Add("");
						
						// A missing contact person gives an empty value cell, so the cell count
						// does not change.
						string str1 = ((dataBlock1 != null) ? dataBlock1.msName + " " + dataBlock1.msNName : "");
						strCol.Add(str1);

						strCol.Add("");
						break;
					case 2: 
						strCol.Add("");
						DataBlock dataBlock2 = ContactPerson();
						if(!middle)
							strCol.Add("");
						string str2 = ((dataBlock2 != null) ? dataBlock2.msStrasse + " " + dataBlock2.msHNr : "");
						strCol.Add(str2);

						strCol.Add("");
						break;
					case 3: 
						strCol.Add("");
						if(!middle)
							strCol.Add("");
						DataBlock dataBlock3 = ContactPerson();
						string str3 = ((dataBlock3 != null) ? dataBlock3.msPLZ+ " " +dataBlock3.msOrt : "");
						strCol.Add(str3);

						strCol.Add("");
						break;
					case 4: 
						strCol.Add("");
						if(!middle)
							strCol.Add("");
						DataBlock dataBlock4 = ContactPerson();
						string str4 = ((dataBlock4 != null) ? dataBlock4.msTelefonNr : "");
						strCol.Add(str4);

						strCol.Add("");
						break;
					case 5: 
						strCol.Add("");
						if(!middle)
							strCol.Add("");
						DataBlock dataBlock5 = ContactPerson();
						string str5 = ((dataBlock5 != null) ? dataBlock5.msFaxNr : "");
						strCol.Add(str5);

						strCol.Add("");
						break;
					case 6: 
						strCol.Add("");
						if(!middle)
							strCol.Add("");
						DataBlock dataBlock6 = ContactPerson();
						string str6 = ((dataBlock6 != null) ? dataBlock6.msMail : "");
						strCol.Add(str6);

						strCol.Add("");
						break;
					case 7:
						strCol.Add("");
						if(!middle)
							strCol.Add("");
						DataBlock dataBlock7 = ContactPerson();
						string str7 = ((dataBlock7 != null) ? dataBlock7.msLand : "");
						strCol.Add(str7);
						strCol.Add("");
						break;
				}		

				return strCol;
			}
			catch(Exception ex) { ListError.AddErrorToList(ex); return new stringCollection(); }
		}

		#region internals
		internal DataBlock ContactPerson()
		{
			try
			{
				// Setting 0 maps to the builder, 1 to the planer and 2 to the structure planer;
				// any other value, or an exception, returns null.
				switch(mParentProj.ProjDefaults.ContactPerson)
				{
					case 0: return BuilderInfoBlock;
					case 1: return PlanerInfoBlock;
					case 2: return ConstructPlanerInfoBlock;
				}
			}
			catch(Exception ex) { ListError.AddErrorToList(ex); }
			return null;
		}
		#endregion

		private DataBlock ReadProjectDataInfoFromTree(stringCollection attStrings, eBlockInfo blInf)
		{
			try
			{
				if(attStrings == null)
					return null;
				TreeManager tr = new TreeManager(mParentProj);
				int idx = 0;
				stringCollection strCol = new stringCollection();
				// One string is gathered for each attribute name, so the count checks below depend
				// on the length of the name list.
				foreach(string strAtt in attStrings)
				{
					strCol.Add(tr.GetAttString(idx, strAtt));
				}

				// Project info needs exactly 12 strings and is passed with an empty second field,
				// which fills the same 13-argument DataBlock; any other count returns null.
				if(blInf == eBlockInfo.projInfo)
				{
					if(strCol.Count != 12)
						return null;
					return new DataBlock(strCol[0], "", strCol[1], strCol[2], strCol[3], strCol[4], strCol[5], strCol[6], strCol[7], strCol[8], strCol[9], strCol[10], strCol[11]);
				}
				else
				{
					// Unlike project info, person blocks with a count other than 13 give an empty
					// DataBlock rather than null, and so does an exception.
					if(strCol.Count != 13)	// fehlt im Projekt z.B. der Name
						return new DataBlock();
					return new DataBlock(strCol[0], strCol[1], strCol[2], strCol[3], strCol[4], strCol[5], strCol[6], strCol[7], strCol[8], strCol[9], strCol[10], strCol[11], strCol[12]);
				}
			}
			catch(Exception ex) { ListError.AddErrorToList(ex); return new DataBlock(); }
		}

		private string IsStringEmptyThenSetStandard(string t, int idx)
		{
			try
			{
				// Null or empty text at index 0, 1 or 2 is replaced by a localized default; other
				// indexes return the empty input as it is.
				if(t == null || t.Length < 1)
				{
					switch(idx)
					{
						case 0:		return mParentProj.StringMan.FindStringByKey("NewProj");
						case 1:		return mParentProj.StringMan.FindStringByKey("Salutation");
						case 2:		return mParentProj.StringMan.FindStringByKey("Builder");
					}
				}
				return t;
			}
			catch(Exception ex) { ListError.AddErrorToList(ex); return ""; }
		}
		#endregion
	}
}
