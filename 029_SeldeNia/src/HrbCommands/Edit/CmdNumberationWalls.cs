/*
 * Numbers all walls (nodes with machine number 41010) in the current build section from 1 upwards,
 * in the order the tree returns them. Each wall's name suffix and its WandNr attribute are
 * rewritten. All changes go into one undo step, and an info message names the build section. The
 * whole job runs in SetFirstStep, with no picking.
 */
using System;
using System.Linq;
using BeaverDll.Common;
using SeldeNia.HrbCommands.Create;
using SeldeNia.CommonHRB;
using MCppLink;
using System.Windows.Forms;
using VelveRix;
using DevComponents.DotNetBar;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// Class for numebering all walls which this user is pointed.
    /// </summary>
    internal class CmdNumberationWalls : CommandBase
    {
        private IPluginHost mRaltaliaRef;

        internal CmdNumberationWalls(Plugin parentPlug)
            : base(parentPlug)
        {
            // The host is cached at construction and read again on every run.
            this.mRaltaliaRef = this.mPlugInHRB.Raltalia;
        }

        /// <summary>
        /// Legt die Daten des ersten Schrittes fest 
        /// (Pickfilter, MousePointer, CommandText, 1.StepText)
        /// 
        /// </summary>
        /// <remarks>Siehe auch <see cref="CmdCreateWindow.SetFirstStep"/></remarks>
        internal override void SetFirstStep()
        {
            try
            {
                NCTreeStructW tree = this.mRaltaliaRef.getNCTreeStruct;
                if (tree == null)
                    return;

                int partID = this.mRaltaliaRef.getCurrentBulidSection.Id;
                // Equal bounds collect only nodes with machine number 41010 below the build
                // section.
                longArrayW foundTimbers = tree.BOUGH_GetTreeIDArray(partID, 41010, 41010);
                // When there are no walls, a message is shown and no undo object is created.
                if (foundTimbers == null || foundTimbers.Count < 1)
                {
                    MessageBoxEx.Show(this.mPlugInHRB.GetStringFromResMan("NoWalls"), this.mPlugInHRB.GetStringFromResMan("numberationWalls"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                IUndoRedo undo = this.mRaltaliaRef.newUndoObj;
                // The undo object is created on the whole tree before any name changes.
                undo.CreateUndoObject(tree as NCTreeStructW, eInterfaceUndoTyp.eundo);
                // The loop counter starts at 1, so it is the new wall number, and items are read
                // at i - 1.
                for (int i = 1; i <= foundTimbers.Count; i++)
                {
                    int timberID = foundTimbers.ItemVal(i - 1);
                    tree.NODE_SetAsCurrent(timberID);
                    string actName = tree.NODE_GetName();
                    int foundNr = TreeHelper.GetAttLong(tree, timberID, "WandNr");
                    string foundNrString = foundNr.ToString();
                    // The trailing digits of the old number are cut off the name. Example:
                    // "Wand12" with WandNr 12 becomes "Wand", then the new number is added. If the
                    // name does not end with the old number, it is kept whole.
                    if (actName.EndsWith(foundNrString, StringComparison.Ordinal))
                        actName = actName.Substring(0, actName.Length - foundNrString.Length);
                    foundNrString = i.ToString();
                    actName += foundNrString;
                    // A copy of the wall node is taken before the rename and added as a partial
                    // undo for that wall.
                    NCTreeStructW singleTree = new NCTreeStructW(false);
                    singleTree.BOUGH_InsertNode(0, true, tree, timberID);
                    tree.NODE_SetAsCurrent(timberID);
                    tree.NODE_SetName(actName);
                    tree.NODE_AttribSet("WandNr", foundNrString, true);
                    undo.AddUndoPartialObj(singleTree, eInterfaceUndoTyp.eundo, timberID, timberID);
                }
                // Closes all partial undos as one undo step.
                undo.AddUndoToBaseObj(this.mPlugInHRB.GetStringFromResMan("numberationWalls"));
                // The build section's name fills the info message.
                tree.NODE_SetAsCurrent(partID);
                string buildingName = tree.NODE_GetName();
                string text = string.Format(this.mPlugInHRB.GetStringFromResMan("numberationInfo"), buildingName);
                MessageBoxEx.Show(text, this.mPlugInHRB.GetStringFromResMan("numberationWalls"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
