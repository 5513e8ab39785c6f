/*
 * Provides the base form for the project dialogs: it holds the project, a bottom panel with OK and
 * Cancel plus two standard buttons, and virtual hooks that derived dialogs override. The two
 * standard buttons call AsStandard and FromStandard, which do nothing here, and derived dialogs
 * use GetMyStandardNode to fetch their default XML from the project defaults. OK, Cancel and the
 * Escape key all close the form with a matching DialogResult.
 */
#region << inklusive Usings >>
using System;
using System.Windows.Forms;
using System.Xml;
// eigene
using BeaverLists;
using BeaverLists.CommonList;
using BeaverLists.Starting;
#endregion

namespace BeaverLists.ListForms.GenerellDialogs
{
	/// <summary>
	/// Basisklasse für ListsBaseDlg, sämtlicher Projekt - Dialoge
	/// </summary>
	public class ListsBaseDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set by the project constructors; stays null with the parameterless one, so
        /// GetMyStandardNode then ends in its catch and returns null.
        /// </summary>
        protected ListProjekt mProj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAsStand;
		private System.Windows.Forms.Button btnFromStand;
		private System.Windows.Forms.Panel panelBot;
		private System.ComponentModel.Container components;

		public ListsBaseDlg()
		{
			// Leaves the project unset and never swaps the buttons.
			InitializeComponent();
		}

        public ListsBaseDlg(ListProjekt proj)
		{
            InitializeComponent();
            mProj = proj;
            // The project must not be null here, since its flag is read to decide whether OK and
            // Cancel trade places.
            if (proj.mIsCalledFromNemetschek) swapButtons();
		}
        //***************************************************************************
        //***************************************************************************
        public ListsBaseDlg(ListProjekt proj, bool isCalledFromNemetschek)
		{
			InitializeComponent();
            mProj = proj;
            // Here the caller's argument decides the swap, and the project's own flag is not read.
            if (isCalledFromNemetschek) swapButtons();
        }

        //***************************************************************************
        public void swapButtons()
        {
            // The OK coordinates are saved before being overwritten so Cancel can take them; with
            // OK at (10,5) and Cancel at (90,5), OK ends at (90,5) and Cancel at (10,5), and a
            // second call swaps them back.
            System.Drawing.Point p1 = btnOK.Location;
            int x = p1.X;
            int y = p1.Y;

            btnOK.Location = new System.Drawing.Point(btnCancel.Location.X, btnCancel.Location.Y);
            btnCancel.Location = new System.Drawing.Point(x,y);
            
            // A swap also hides the form from the taskbar and removes the minimize box, and a
            // second swap does not restore them.
            this.ShowInTaskbar = false;
			this.MinimizeBox = false;

            
        }
		// ***************************************************************************
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not from the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region <<Windows Form Designer generated code>>
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListsBaseDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnAsStand = new System.Windows.Forms.Button();
			this.btnFromStand = new System.Windows.Forms.Button();
			this.panelBot = new System.Windows.Forms.Panel();
			this.panelBot.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnAsStand
			// 
			resources.ApplyResources(this.btnAsStand, "btnAsStand");
			this.btnAsStand.Name = "btnAsStand";
			this.btnAsStand.Click += new System.EventHandler(this.btnAsStand_Click);
			// 
			// btnFromStand
			// 
			resources.ApplyResources(this.btnFromStand, "btnFromStand");
			this.btnFromStand.Name = "btnFromStand";
			this.btnFromStand.Click += new System.EventHandler(this.btnFromStand_Click);
			// 
			// panelBot
			// 
			this.panelBot.Controls.Add(this.btnCancel);
			this.panelBot.Controls.Add(this.btnAsStand);
			this.panelBot.Controls.Add(this.btnOK);
			this.panelBot.Controls.Add(this.btnFromStand);
			resources.ApplyResources(this.panelBot, "panelBot");
			this.panelBot.Name = "panelBot";
			// 
			// ListsBaseDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelBot);
			this.KeyPreview = true;
			this.Name = "ListsBaseDlg";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListsBaseDlg_KeyUp);
			this.panelBot.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//***************************************************************************
		protected Button OKButon
		{
            get { return btnOK; }
		}

		//***************************************************************************
		protected Button CancelButon
		{
            get { return btnCancel; }
		}

		//***************************************************************************
		protected Panel BottomPanel
		{
			get { return panelBot;}
		}
		//***************************************************************************
		protected void StandardButtonsVisible( bool vis, CommonList.eVisibleBtns btn)
		{
			// For the two single cases, vis chooses which of the two standard buttons shows:
			// asStandard with vis false hides the save button and shows the load button.
			switch(btn)
			{
			case eVisibleBtns.fromStandard:
				btnAsStand.Visible	= !vis;
				btnFromStand.Visible	= vis;
				break;
			case eVisibleBtns.asStandard:
				btnAsStand.Visible	= vis;
				btnFromStand.Visible	= !vis;
				break;
			case eVisibleBtns.both:
				btnAsStand.Visible = vis;
				btnFromStand.Visible = vis;
				break;
			// Any other enum value shows both buttons whatever vis is.
			default:
				btnAsStand.Visible = true;
				btnFromStand.Visible = true;
				break;
			}
		}
		//***************************************************************************
		protected virtual void btnOK_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set before Close so a caller of ShowDialog reads OK.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();           
		}
        //***************************************************************************
        // ist virtual, damit bei den zusammengesetzten Dialogen die eigenen Abbruchtasten
        // die eigenen Methoden auslösen können
        protected virtual void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}
		//***************************************************************************
		// werden von den jeweiligen Dialogen überschrieben
		protected virtual void FromStandard()
		{}
		//***************************************************************************
		protected virtual void AsStandard()
		{}
		// *************************************************************
		// ist immer als erste Zeile in den virtuellen Funktionen zu rufen.
		// in den virtuellen Functionen baut man dann noch die eigenen entsprechenden ein
		// als Übergabe-Parameter ist der jeweilge XmlNode Name zu nehmen
		// und übergibt die entsprechend richtige, da die Standard-InputXml in defaults steht
		protected virtual XmlNode GetMyStandardNode(string NodeName)
		{
			try
			{
				// Failures, including a missing project, are logged to ListError and give null, so
				// callers must check the result.
				return mProj.ProjDefaults.XmlMan.GetNamedNode( NodeName );     
			}
			catch(Exception e)
			{
                ListError.AddErrorToList(e);
                return null;
			}
		}
		//***************************************************************************
		// Event des klassischem Sichern-Button
		private void btnAsStand_Click(object sender, System.EventArgs e)
		{
			// Runs the derived dialog's override; the base version is empty.
			AsStandard();
		}
		//***************************************************************************
		// Event des klassischem Laden-Buttons
		private void btnFromStand_Click(object sender, System.EventArgs e)
		{
			FromStandard();
		}
		//***************************************************************************
		private void ListsBaseDlg_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape is seen here even when a child control has focus; it
			// sets Cancel directly and does not go through the virtual btnCancel_Click.
			if(e.KeyData == System.Windows.Forms.Keys.Escape)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
		}
	}
}
