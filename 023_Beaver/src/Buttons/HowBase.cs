using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Beaver.Commands;
using System.Drawing;

namespace Beaver.Buttons
{
    /// <summary> Base Object for all How Commands - all Command thar extends the CmdHowBase have to inherite form here/// </summary>    
    public class HowBase
    {
        //Declaration Block ----------------------

        protected System.Drawing.Point mfirstLocation = new System.Drawing.Point(1, 25);   //First Item in How - Toolbar      
        /// <summary>
        /// Set by every constructor; MDI and all toolbar access depend on it.
        /// </summary>
        protected MDIParent mMdiParent;            //Reference to Main Window
        /// <summary>
        /// Set only by the CmdMdiBase constructor, and null otherwise; SetStartCommand checks for
        /// that case.
        /// </summary>
        protected CmdMdiBase mCmdParent;      //to store parent commmand to use ot start another howBasecommand at the end
        /// <summary>
        /// One entry per line of the tooltip text, filled by sizeArray and fillArray.
        /// </summary>
        protected String[] mTTipText;   //store tooltipText for commands
        /// <summary>
        /// Counts newline characters, so it is one less than the number of lines. It is never
        /// reset, so every new tip text adds to the earlier count.
        /// </summary>
        protected int stringCount;              //stores the count of line per toolTipText                 
        //---------------------------------------
        #region constructors
        public HowBase(CmdMdiBase parentCommand)
        {
            mCmdParent = parentCommand;
            // The main window is taken from the parent command, so parentCommand must not be null.
            mMdiParent = parentCommand.Mdi;
        }
        public HowBase(MDIParent parent, String tipText)
        {
            mMdiParent = parent;
            // sizeArray must run before fillArray, because fillArray writes into the array that
            // sizeArray creates.
            sizeArray(tipText);
            fillArray(tipText);     
        }

        public HowBase(MDIParent parent)
        {
            mMdiParent = parent;
        }

        #endregion
        
        //misc private functions
        #region
        protected bool OverrideCurrentCommand(CmdMdiBase newCmd)
        {
            // While a How command is running, the new command replaces it. Otherwise it is queued
            // behind the current one. The return value tells which path was taken.
            if (MDI.currentCommand is CmdHowBase)
            {
                MDI.OverrideCurrentCommand(newCmd);
                return true;
            }
            else
            {
                MDI.commandList.Add(newCmd);
                return false;
            }
        }

        //Tool Tip functions --------------------------        
        /// <summary>Set Text for TooltipText</summary>
        public String tipText
        {           
            set
            {
                // Setting the tip text rebuilds the line array. sizeArray runs first so the array
                // exists before fillArray writes into it.
                sizeArray(value);
                fillArray(value);
            }
        }
        
        /// <summary>Sub - Function to determ the stringCount</summary>
        /// <param name="arrayText">text that will be displayed in ToolTip</param>
        private void sizeArray(String arrayText)
        {
            for (int i = 0; i < arrayText.Length; i++)
            {
                if (arrayText[i] == '\n')
                    stringCount++;
            }
            // The array holds one slot per line. For example "a\nb\nc" has 2 newlines and gives 3
            // slots.
            mTTipText = new String[stringCount + 1];

        }
        
        /// <summary>Sub - Function to extract only the effected parts of ToolString</summary>
        /// <param name="arrayText">text that will be displayed in ToolTip</param>
        private void fillArray(String arrayText)
        {
            // Slots stay null until a character is added, so an empty line between two newlines
            // leaves its slot null rather than "".
            int count = 0;
            for (int i = 0; i < arrayText.Length; i++)
            {                
                char chr =  arrayText[i];
                // Characters are appended one at a time to the current line; a newline only moves
                // on to the next slot and is itself dropped.
                if(chr != '\n')
                    mTTipText[count] += chr.ToString();
                else
                    count++;
                
            }
        }
        #endregion
       
        public MDIParent MDI
        {
            get 
            {
                return mMdiParent;
            }
        }
        #region
        protected virtual void buttonLeave(object sender, System.EventArgs e)
        {
            Console.WriteLine("make sure the button that has been left appears flat again");
        }

        /// <summary>Sets the specified cmdStart as the Start command of this HowCommand - 
        ///If Command does not ourput any parameter and decition, 
        ///that might immediatly uses parameters and restart another command. 
        ///This Object instance can later be used as start command of another 
        ///howbase object.
        ///</summary>
        /// <summary> 
        /// so we check,that HowCommandStart is getting set to an object, 
        /// ONLY ONCE So we avoid having a HowCommand like 
        /// "HowCreateCircle2" having a HowCreateCircle2 as a HowCommandStart.
        /// </summary>
        protected void SetStartCommand(CmdMdiBase cmdStart)
        {
            // The start command is taken on only once, when there is a parent and it has none yet.
            // In every other case the command is queued, so a How command never becomes its own
            // start command.
            if (mCmdParent != null && mCmdParent.HowCommandStart == null)
            {
                mCmdParent.HowCommandStart = cmdStart;
            }
            else
            {
                MDI.commandList.Add(cmdStart);
            }
        }

        protected virtual void uncheckAll()
        {
            try
            {
                //uncheck all items in progress
                for (int i = 0; i < mMdiParent.howToolbar.Items.Count; i++)
                {
                    // Items that are not ButtonItems, such as labels or separators, are skipped.
                    ButtonItem btn = mMdiParent.howToolbar.Items[i] as ButtonItem;
                    if (btn != null)
                        btn.Checked = false;
                }
                
            }
            catch (Exception exc)
            {               
                // Failures are logged only, so a click handler still goes on to check its own
                // button.
                BeaverDll.Common.Globals.AddError(exc);               
                
            }
        }
        #endregion
    }
}
