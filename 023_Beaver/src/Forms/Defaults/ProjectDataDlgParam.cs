/*
 * Holds project, owner, planner and contractor contact data as strings, plus a show-next-project
 * flag, and moves that data between this object and the attributes of node 0 of an NC tree.
 * ProjectDataFromTree makes node 0 current and reads each field through TreeCNC using a
 * ProjectInfoData key, and ProjectDataToTree makes node 0 current and writes each field back with
 * NODE_AttribSet under the same key, so the fields both methods handle survive a round trip.
 * Failures are logged through Globals.AddError and reported as null or false, not thrown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Forms;
using MCppLink;
using BeaverDll.Common;


namespace Beaver.Forms.Defaults
{
    public class ProjectDataDlgParam
    {
        /// <summary>
        /// Kept in the tree as the text of bool.ToString ("True" or "False") and read back with
        /// GetAttributeBool.
        /// </summary>
        public bool mbShowNextProject = false;

        /// <summary>
        /// Every string field starts as an empty string rather than null, so a new instance writes
        /// empty strings for the fields nobody filled in.
        /// </summary>
        public string mProName = "";					// Projektname
        public string mProStrasse = "";					// Projekt-Strasse
        public string mProHNr = "";						// Projekt-Hausnummer
        public string mProPLZ = "";						// Projekt-Postleitzahl
        public string mProOrt = "";						// Projekt-Ort
        public string mProTel = "";						// Projekt-Telefon
        public string mProFax = "";						// Projekt-Fax
        public string mProMail = "";					// Projekt-EMail
        public string mProLand = "";					// Projekt-Land
        public string mProZusatz = "";					// Projekt-Zusatz
        public string mProRem = "";						// Projekt-Bemerkung

        public string mBauName = "";					// Bauherr-Name
        public string mBauNName = "";					// Bauherr-Vorname
        public string mBauAnr = "";						// Bauherr-Anrede
        public string mBauStrasse = "";					// Bauherr-Strasse
        public string mBauHNr = "";						// Bauherr-Hausnummer
        public string mBauPLZ = "";						// Bauherr-Postleitzahl
        public string mBauOrt = "";						// Bauherr-Ort
        public string mBauTel = "";						// Bauherr-Telefon
        public string mBauFax = "";						// Bauherr-Fax
        public string mBauMail = "";					// Bauherr-EMail
        public string mBauLand = "";					// Bauherr-Land
        public string mBauZusatz = "";					// Bauherr-Zusatz
        public string mBauRem = "";						// Bauherr-Bemerkung
        
        public string mPlanName = "";					// Planer-Name
        public string mPlanNName = "";					// Planer-Vorname
        public string mPlanAnr = "";					// Planer-Anrede
        public string mPlanStrasse = "";				// Planer-Strasse
        public string mPlanHNr = "";					// Planer-Hausnummer
        public string mPlanPLZ = "";					// Planer-Postleitzahl
        public string mPlanOrt = "";					// Planer-Ort
        public string mPlanTel = "";					// Planer-Telefon
        public string mPlanFax = "";					// Planer-Fax
        public string mPlanMail = "";					// Planer-EMail
        public string mPlanLand = "";					// Planer-Land
        public string mPlanZusatz = "";					// Planer-Zusatz
        public string mPlanRem = "";					// Planer-Bemerkung

        public string mTragName = "";					// Auftragnehmer-Name
        public string mTragNName = ""; 					// Auftragnehmer-Vorname
        public string mTragAnr = "";					// Auftragnehmer-Anrede
        public string mTragStrasse = "";				// Auftragnehmer-Strasse
        public string mTragHNr = "";					// Auftragnehmer-Hausnummer
        public string mTragPLZ = "";					// Auftragnehmer-Postleitzahl
        public string mTragOrt = "";					// Auftragnehmer-Ort
        public string mTragTel = "";					// Auftragnehmer-Telefon
        public string mTragFax = "";					// Auftragnehmer-Fax
        public string mTragMail = "";					// Auftragnehmer-EMail
        public string mTragLand = "";					// Auftragnehmer-Land
        public string mTragZusatz = "";					// Auftragnehmer-Zusatz
        public string mTragRem = "";					// Auftragnehmer-Bemerkung

		/// <summary>
		/// Loads the project data from the tree.
		/// </summary>
		/// <param name="tree">The tree.</param>
		/// <returns>the data</returns>
		public static ProjectDataDlgParam ProjectDataFromTree(NCTreeStructW tree)
		{
			// Any exception, including one from a null tree, is logged and turns into a null
			// result, the same result as when node 0 cannot be made current.
			try
			{
				// A fresh instance, so any field not read below keeps its empty default.
				ProjectDataDlgParam projdata = new ProjectDataDlgParam();

				// The attribute reads below name no node, so they depend on node 0 being the
				// current node.
				if (!tree.NODE_SetAsCurrent(0))
				{
					return null;
				}
                // Project fields use the mproject* keys, owner fields mbld*, planner fields mflt*
                // and contractor fields mstruct*.
                projdata.mProName = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mprojectname);							// project name
				projdata.mProStrasse = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mprojectstrasse);			// road
				projdata.mProHNr = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mprojecthnr);					// house number
				projdata.mProPLZ = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mprojectplz);					// postal Code
				projdata.mProOrt = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mprojectort);					// city
				projdata.mProLand = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mprojectland);				// country
				projdata.mProZusatz = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mprojectzusatz);			// addition
				projdata.mProRem = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mprojectremark);					// remark

				// The owner's first name is read before the surname, in the same order the write
				// method stores them.
				projdata.mBauNName = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldnname);				// forename
				projdata.mBauName = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldname);						// surname
				projdata.mBauAnr = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldadresses);					// honorifics
				projdata.mBauStrasse = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldstrasse);				// road
				projdata.mBauHNr = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldhnr);						// house number
				projdata.mBauPLZ = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldplz);						// postal Code
				projdata.mBauOrt = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldort);						// city
				projdata.mBauLand = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldland);					// country
				projdata.mBauZusatz = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldzusatz);				// addition
				projdata.mBauRem = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mbldremark);						// remark

				projdata.mPlanName = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltname);						// planner
				projdata.mPlanNName = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltnname);					// planner forename
				projdata.mPlanAnr = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltadresses);					// planner honorifics
				projdata.mPlanStrasse = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltstrasse);				// planner road
				projdata.mPlanHNr = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mflthnr);						// planner house number
				projdata.mPlanPLZ = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltplz);						// planner postal Code
				projdata.mPlanOrt = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltort);						// planner city
				projdata.mPlanLand = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltland);						// planner country
				projdata.mPlanZusatz = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltzusatz);					// planner addition
				projdata.mPlanRem = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mfltremark);					// planner remark

				projdata.mTragName = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructname);					// contractor
				projdata.mTragNName = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructnname);			// contractor forename
				projdata.mTragAnr = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructadresses);				// contractor honorifics
				projdata.mTragStrasse = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructstrasse);			// contractor road
				projdata.mTragHNr = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructhnr);					// contractor house number
				projdata.mTragPLZ = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructplz);					// contractor postal Code
				projdata.mTragOrt = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructort);					// contractor city
				projdata.mTragLand = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructland);					// contractor country
				projdata.mTragZusatz = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructzusatz);				// contractor addition
				projdata.mTragRem = TreeCNC.GetAttibuteString(tree, ProjectInfoData.mstructremark);					// contractor remark

				// A flag stored by the write side as ToString text is read back here through the
				// bool helper.
				projdata.mbShowNextProject = TreeCNC.GetAttributeBool(tree, ProjectInfoData.mstShowDialogNextNewProject);


				// Reached only after every read has succeeded.
				return projdata;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}


		/// <summary>
		/// Stores the project data to tree.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="tree">The tree.</param>
		/// <returns>true for ok</returns>
		public static bool ProjectDataToTree(ProjectDataDlgParam data, NCTreeStructW tree)
		{
			// Exceptions, including one from a null tree or null data, are logged and give false.
			try
			{
				// If node 0 cannot be made current, nothing is written and false comes back.
				if (!tree.NODE_SetAsCurrent(0))
				{
					return false;
				}
				// A null data object fails here, after node 0 is already current but before
				// anything is written.
				tree.NODE_AttribSet(ProjectInfoData.mprojectname, data.mProName, false);			// project name
				tree.NODE_AttribSet(ProjectInfoData.mprojectstrasse, data.mProStrasse, false);		// road
				tree.NODE_AttribSet(ProjectInfoData.mprojecthnr, data.mProHNr, false);				// house number
				tree.NODE_AttribSet(ProjectInfoData.mprojectplz, data.mProPLZ, false);				// postal Code
				tree.NODE_AttribSet(ProjectInfoData.mprojectort, data.mProOrt, false);				// city
				tree.NODE_AttribSet(ProjectInfoData.mprojectland, data.mProLand, false);			// country
				tree.NODE_AttribSet(ProjectInfoData.mprojectzusatz, data.mProZusatz, false);		// addition
				tree.NODE_AttribSet(ProjectInfoData.mprojectremark, data.mProRem, false);			// remark

				// Owner forename and surname are written in the same order the read method uses.
				tree.NODE_AttribSet(ProjectInfoData.mbldnname, data.mBauNName, false);				// forename
				tree.NODE_AttribSet(ProjectInfoData.mbldname, data.mBauName, false);				// surname
				tree.NODE_AttribSet(ProjectInfoData.mbldadresses, data.mBauAnr, false);				// honorifics
				tree.NODE_AttribSet(ProjectInfoData.mbldstrasse, data.mBauStrasse, false);			// road
				tree.NODE_AttribSet(ProjectInfoData.mbldhnr, data.mBauHNr, false);					// house number
				tree.NODE_AttribSet(ProjectInfoData.mbldplz, data.mBauPLZ, false);					// postal Code
				tree.NODE_AttribSet(ProjectInfoData.mbldort, data.mBauOrt, false);					// city
				tree.NODE_AttribSet(ProjectInfoData.mbldland, data.mBauLand, false);				// country
				tree.NODE_AttribSet(ProjectInfoData.mbldzusatz, data.mBauZusatz, false);			// addition
				tree.NODE_AttribSet(ProjectInfoData.mbldremark, data.mBauRem, false);				// remark

				tree.NODE_AttribSet(ProjectInfoData.mfltname, data.mPlanName, false);				// planner
				tree.NODE_AttribSet(ProjectInfoData.mfltnname, data.mPlanNName, false);				// planner forename
				tree.NODE_AttribSet(ProjectInfoData.mfltadresses, data.mPlanAnr, false);			// planner honorifics
				tree.NODE_AttribSet(ProjectInfoData.mfltstrasse, data.mPlanStrasse, false);			// planner road
				tree.NODE_AttribSet(ProjectInfoData.mflthnr, data.mPlanHNr, false);					// planner house number
				tree.NODE_AttribSet(ProjectInfoData.mfltplz, data.mPlanPLZ, false);					// planner postal Code
				tree.NODE_AttribSet(ProjectInfoData.mfltort, data.mPlanOrt, false);					// planner city
				tree.NODE_AttribSet(ProjectInfoData.mfltland, data.mPlanLand, false);				// planner country
				tree.NODE_AttribSet(ProjectInfoData.mfltzusatz, data.mPlanZusatz, false);			// planner addition
				tree.NODE_AttribSet(ProjectInfoData.mfltremark, data.mPlanRem, false);				// planner remark

				// Contractor fields go under the mstruct* keys, which the read method uses for the
				// same fields.
				tree.NODE_AttribSet(ProjectInfoData.mstructname, data.mTragName, false);			// contractor
				tree.NODE_AttribSet(ProjectInfoData.mstructnname, data.mTragNName, false);			// contractor forename
				tree.NODE_AttribSet(ProjectInfoData.mstructadresses, data.mTragAnr, false);			// contractor honorifics
				tree.NODE_AttribSet(ProjectInfoData.mstructstrasse, data.mTragStrasse, false);		// contractor road
				tree.NODE_AttribSet(ProjectInfoData.mstructhnr, data.mTragHNr, false);				// contractor house number
				tree.NODE_AttribSet(ProjectInfoData.mstructplz, data.mTragPLZ, false);				// contractor postal Code
				tree.NODE_AttribSet(ProjectInfoData.mstructort, data.mTragOrt, false);				// contractor city
				tree.NODE_AttribSet(ProjectInfoData.mstructland, data.mTragLand, false);			// contractor country
				tree.NODE_AttribSet(ProjectInfoData.mstructzusatz, data.mTragZusatz, false);		// contractor addition
				tree.NODE_AttribSet(ProjectInfoData.mstructremark, data.mTragRem, false);			// contractor remark

				// Booleans are stored as text, so this value is "True" or "False".
				tree.NODE_AttribSet(ProjectInfoData.mstShowDialogNextNewProject, data.mbShowNextProject.ToString(), false);
				// True only when every write has run without throwing.
				return true;
			}
			catch (Exception ex)
			{
				// An exception partway through leaves the attributes already written in the tree;
				// only the return value tells the caller the store was incomplete.
				Globals.AddError(ex);
				return false;
			}
		}
		public ProjectDataDlgParam()
		{
		}
    }
}
