/*
 * A dialog that lets the user pick a new type for one roof edge and choose whether its
 * neighbouring edge is changed too. The caller sets the edge ID, and may set a type, before the
 * dialog is shown. On load, the edge's node in the project tree is made current and its stored
 * number pre-checks the matching button. The edge's joint is then searched for another node, and
 * the neighbour panel is disabled when none is found. Clicks write the chosen enum value into the
 * type field, which the properties expose together with the neighbour ID and flag.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.Enums;
using BeaverRes;
using MCppLink;

namespace Beaver.Forms.Roof
{
	/// <summary>
	/// Dialog zum Aendern des Dachkantentyps
	/// </summary>
	public class ModifyRoofEdgeTypDlg : BeaverBaseForm
	{
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The edge ID must be set before Load, because both the tree lookup and the neighbour
        /// search read it. The type stays -1, or keeps whatever the caller set, until the user
        /// clicks a button.
        /// </summary>
        int miRoofEdgeID = -1, miRoofEdgeTyp = -1;
        /// <summary>
        /// The neighbour flag starts true and is copied into the check box by both constructors.
        /// The neighbour ID is filled on Load and stays -1 when the joint has no other node.
        /// </summary>
        bool mbNeighbourEdge = true; int miNeighbourEdgeID = -1;
        private DevComponents.DotNetBar.Controls.GroupPanel gbRoofEdgeTyp;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_OEFFNUNGSKANTE;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_AUFSCHIEBUNG;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_KEHLBOHLE;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_KEHLE;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_VERFALLGRAT;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_GRAT;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_BRUCH;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_FIRST;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_PULTFIRST;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_TRAUFE;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_ORTGANG;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_NULL;
        private DevComponents.DotNetBar.Controls.GroupPanel gbNeigbourRoofEdge;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbNeighbourRoofEdge;
        private DevComponents.DotNetBar.Controls.CheckBoxX rB_WANDANSCHLUSS;

        [DebuggerStepThrough]
        internal ModifyRoofEdgeTypDlg(MDIParent parent)
            : base(parent)
		{
			InitializeComponent();

            SetRadioButtonsNames();

            cbNeighbourRoofEdge.Checked = mbNeighbourEdge;

            // These run after InitializeComponent because that method sets both buttons visible,
            // so moving these lines above it would show them again.
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;
        }

        [DebuggerStepThrough]
        public ModifyRoofEdgeTypDlg(bool isCalledFromNemetschek, StringManager strMan, NCTreeStructW tree)
            : base(isCalledFromNemetschek, strMan, tree)
		{
			InitializeComponent();

            SetRadioButtonsNames();

            cbNeighbourRoofEdge.Checked = mbNeighbourEdge;

            buttonStandardVisible = false;
            buttonFromStandardVisible = false;
        }

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		private void ModifyRoofEdgeTypDlg_Load(object sender, EventArgs e)
		{
			// The order matters: the first call makes the edge node current, which the neighbour
			// search relies on. The panel check needs the ID returned by the search. A false
			// result from the first call only leaves every button unchecked.
			SetRadioRoofEdgeAktuellTyp();
			miNeighbourEdgeID = SearchEdgeJoint();
			ShowControlsNeighbourEgde();
	
		}

        /// <summary>
        /// Erforderliche Methode fuer die Designerunterstuetzung.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyRoofEdgeTypDlg));
            this.gbRoofEdgeTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rB_WANDANSCHLUSS = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_OEFFNUNGSKANTE = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_AUFSCHIEBUNG = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_KEHLBOHLE = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_KEHLE = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_VERFALLGRAT = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_GRAT = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_BRUCH = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_FIRST = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_PULTFIRST = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_TRAUFE = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_ORTGANG = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rB_NULL = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbNeigbourRoofEdge = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbNeighbourRoofEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbRoofEdgeTyp.SuspendLayout();
            this.gbNeigbourRoofEdge.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRoofEdgeTyp
            // 
            this.gbRoofEdgeTyp.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbRoofEdgeTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbRoofEdgeTyp.Controls.Add(this.rB_WANDANSCHLUSS);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_OEFFNUNGSKANTE);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_AUFSCHIEBUNG);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_KEHLBOHLE);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_KEHLE);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_VERFALLGRAT);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_GRAT);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_BRUCH);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_FIRST);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_PULTFIRST);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_TRAUFE);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_ORTGANG);
            this.gbRoofEdgeTyp.Controls.Add(this.rB_NULL);
            resources.ApplyResources(this.gbRoofEdgeTyp, "gbRoofEdgeTyp");
            this.gbRoofEdgeTyp.Name = "gbRoofEdgeTyp";
            this.gbRoofEdgeTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.gbRoofEdgeTyp.Style.BackColorGradientAngle = 90;
            this.gbRoofEdgeTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.gbRoofEdgeTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofEdgeTyp.Style.BorderBottomWidth = 1;
            this.gbRoofEdgeTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbRoofEdgeTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofEdgeTyp.Style.BorderLeftWidth = 1;
            this.gbRoofEdgeTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofEdgeTyp.Style.BorderRightWidth = 1;
            this.gbRoofEdgeTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofEdgeTyp.Style.BorderTopWidth = 1;
            this.gbRoofEdgeTyp.Style.CornerDiameter = 4;
            this.gbRoofEdgeTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbRoofEdgeTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbRoofEdgeTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbRoofEdgeTyp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbRoofEdgeTyp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rB_WANDANSCHLUSS
            // 
            this.rB_WANDANSCHLUSS.BackColor = System.Drawing.Color.Transparent;
            this.rB_WANDANSCHLUSS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_WANDANSCHLUSS.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_WANDANSCHLUSS, "rB_WANDANSCHLUSS");
            this.rB_WANDANSCHLUSS.Name = "rB_WANDANSCHLUSS";
            this.rB_WANDANSCHLUSS.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_OEFFNUNGSKANTE
            // 
            this.rB_OEFFNUNGSKANTE.BackColor = System.Drawing.Color.Transparent;
            this.rB_OEFFNUNGSKANTE.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_OEFFNUNGSKANTE.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_OEFFNUNGSKANTE, "rB_OEFFNUNGSKANTE");
            this.rB_OEFFNUNGSKANTE.Name = "rB_OEFFNUNGSKANTE";
            this.rB_OEFFNUNGSKANTE.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_AUFSCHIEBUNG
            // 
            this.rB_AUFSCHIEBUNG.BackColor = System.Drawing.Color.Transparent;
            this.rB_AUFSCHIEBUNG.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_AUFSCHIEBUNG.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_AUFSCHIEBUNG, "rB_AUFSCHIEBUNG");
            this.rB_AUFSCHIEBUNG.Name = "rB_AUFSCHIEBUNG";
            this.rB_AUFSCHIEBUNG.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_KEHLBOHLE
            // 
            this.rB_KEHLBOHLE.BackColor = System.Drawing.Color.Transparent;
            this.rB_KEHLBOHLE.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_KEHLBOHLE.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_KEHLBOHLE, "rB_KEHLBOHLE");
            this.rB_KEHLBOHLE.Name = "rB_KEHLBOHLE";
            this.rB_KEHLBOHLE.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_KEHLE
            // 
            this.rB_KEHLE.BackColor = System.Drawing.Color.Transparent;
            this.rB_KEHLE.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_KEHLE.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_KEHLE, "rB_KEHLE");
            this.rB_KEHLE.Name = "rB_KEHLE";
            this.rB_KEHLE.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_VERFALLGRAT
            // 
            this.rB_VERFALLGRAT.BackColor = System.Drawing.Color.Transparent;
            this.rB_VERFALLGRAT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_VERFALLGRAT.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_VERFALLGRAT, "rB_VERFALLGRAT");
            this.rB_VERFALLGRAT.Name = "rB_VERFALLGRAT";
            this.rB_VERFALLGRAT.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_GRAT
            // 
            this.rB_GRAT.BackColor = System.Drawing.Color.Transparent;
            this.rB_GRAT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_GRAT.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_GRAT, "rB_GRAT");
            this.rB_GRAT.Name = "rB_GRAT";
            this.rB_GRAT.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_BRUCH
            // 
            this.rB_BRUCH.BackColor = System.Drawing.Color.Transparent;
            this.rB_BRUCH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_BRUCH.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_BRUCH, "rB_BRUCH");
            this.rB_BRUCH.Name = "rB_BRUCH";
            this.rB_BRUCH.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_FIRST
            // 
            this.rB_FIRST.BackColor = System.Drawing.Color.Transparent;
            this.rB_FIRST.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_FIRST.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_FIRST, "rB_FIRST");
            this.rB_FIRST.Name = "rB_FIRST";
            this.rB_FIRST.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_PULTFIRST
            // 
            this.rB_PULTFIRST.BackColor = System.Drawing.Color.Transparent;
            this.rB_PULTFIRST.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_PULTFIRST.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_PULTFIRST, "rB_PULTFIRST");
            this.rB_PULTFIRST.Name = "rB_PULTFIRST";
            this.rB_PULTFIRST.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_TRAUFE
            // 
            this.rB_TRAUFE.BackColor = System.Drawing.Color.Transparent;
            this.rB_TRAUFE.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_TRAUFE.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_TRAUFE, "rB_TRAUFE");
            this.rB_TRAUFE.Name = "rB_TRAUFE";
            this.rB_TRAUFE.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_ORTGANG
            // 
            this.rB_ORTGANG.BackColor = System.Drawing.Color.Transparent;
            this.rB_ORTGANG.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_ORTGANG.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_ORTGANG, "rB_ORTGANG");
            this.rB_ORTGANG.Name = "rB_ORTGANG";
            this.rB_ORTGANG.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // rB_NULL
            // 
            this.rB_NULL.BackColor = System.Drawing.Color.Transparent;
            this.rB_NULL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rB_NULL.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rB_NULL, "rB_NULL");
            this.rB_NULL.Name = "rB_NULL";
            this.rB_NULL.Click += new System.EventHandler(this.Click_RadioRoofEdgeNewTyp);
            // 
            // gbNeigbourRoofEdge
            // 
            this.gbNeigbourRoofEdge.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbNeigbourRoofEdge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbNeigbourRoofEdge.Controls.Add(this.cbNeighbourRoofEdge);
            resources.ApplyResources(this.gbNeigbourRoofEdge, "gbNeigbourRoofEdge");
            this.gbNeigbourRoofEdge.Name = "gbNeigbourRoofEdge";
            this.gbNeigbourRoofEdge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.gbNeigbourRoofEdge.Style.BackColorGradientAngle = 90;
            this.gbNeigbourRoofEdge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.gbNeigbourRoofEdge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbNeigbourRoofEdge.Style.BorderBottomWidth = 1;
            this.gbNeigbourRoofEdge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbNeigbourRoofEdge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbNeigbourRoofEdge.Style.BorderLeftWidth = 1;
            this.gbNeigbourRoofEdge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbNeigbourRoofEdge.Style.BorderRightWidth = 1;
            this.gbNeigbourRoofEdge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbNeigbourRoofEdge.Style.BorderTopWidth = 1;
            this.gbNeigbourRoofEdge.Style.CornerDiameter = 4;
            this.gbNeigbourRoofEdge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbNeigbourRoofEdge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbNeigbourRoofEdge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbNeigbourRoofEdge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbNeigbourRoofEdge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbNeighbourRoofEdge
            // 
            this.cbNeighbourRoofEdge.BackColor = System.Drawing.Color.Transparent;
            this.cbNeighbourRoofEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbNeighbourRoofEdge.Checked = true;
            this.cbNeighbourRoofEdge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNeighbourRoofEdge.CheckValue = "Y";
            resources.ApplyResources(this.cbNeighbourRoofEdge, "cbNeighbourRoofEdge");
            this.cbNeighbourRoofEdge.Name = "cbNeighbourRoofEdge";
            this.cbNeighbourRoofEdge.CheckedChanged += new System.EventHandler(this.cbNeighbourRoofEdge_CheckedChanged);
            // 
            // ModifyRoofEdgeTypDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.gbNeigbourRoofEdge);
            this.Controls.Add(this.gbRoofEdgeTyp);
            this.Name = "ModifyRoofEdgeTypDlg";
            this.Load += new System.EventHandler(this.ModifyRoofEdgeTypDlg_Load);
            this.Controls.SetChildIndex(this.gbRoofEdgeTyp, 0);
            this.Controls.SetChildIndex(this.gbNeigbourRoofEdge, 0);
            this.gbRoofEdgeTyp.ResumeLayout(false);
            this.gbNeigbourRoofEdge.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#region Eigenschaften:-------------------------------------------
		/// <summary>
		/// Read in Load, so it has to be assigned before the dialog is shown.
		/// </summary>
		public int SetAndGetRoofEdgeID
		{
			[DebuggerStepThrough]
			get { return miRoofEdgeID; }
			[DebuggerStepThrough]
			set { miRoofEdgeID = value;}
		}
	
		public int SetAndGetRoofEdgeTyp
		{
			[DebuggerStepThrough]
			get { return miRoofEdgeTyp; }
			[DebuggerStepThrough]
			set { miRoofEdgeTyp = value;}
		}

		/// <summary>
		/// Only meaningful after Load has run SearchEdgeJoint.
		/// </summary>
		public int getNeighbourEdgeID
		{
			[DebuggerStepThrough]
			get { return miNeighbourEdgeID; }
		}

		/// <summary>
		/// Can still be true when no neighbour was found, so callers should also test the neighbour
		/// ID against -1.
		/// </summary>
		public bool getModifyNeighbourEdge
		{
			[DebuggerStepThrough]
			get { return mbNeighbourEdge; }
		}
		#endregion

		#region Methoden:------------------------------------------------
		private void SetRadioButtonsNames()
		{
			try
			{
				// Only this label joins a resource text with a string-manager lookup. If anything
				// throws, the error is logged and the labels not yet assigned keep their resource
				// texts.
				rB_NULL.Text = SRoof.Roof_KanteNIL + " " + mStrMan.FindStringByKey("No_DesCrip");
                rB_ORTGANG.Text = SRoof.Roof_Ortgang;
				rB_TRAUFE.Text = SRoof.Roof_Traufe;
				rB_PULTFIRST.Text = SRoof.Roof_PultdachFirst;
				rB_FIRST.Text = SRoof.Roof_First;
				rB_BRUCH.Text = SRoof.Roof_Dachbruch;
				rB_GRAT.Text = SRoof.Roof_Grat;
				rB_VERFALLGRAT.Text = SRoof.Roof_VerfallGrat;
				rB_KEHLE.Text = SRoof.Roof_Kehle;
				rB_KEHLBOHLE.Text = SRoof.Roof_Kehlbohle;
				rB_AUFSCHIEBUNG.Text = SRoof.Roof_Aufschiebung;
				rB_OEFFNUNGSKANTE.Text = SRoof.Roof_Oeffnungskante;
                rB_WANDANSCHLUSS.Text = SRoof.Roof_Wandanschluss;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

		private void Click_RadioRoofEdgeNewTyp(object sender, EventArgs e)
		{
			try
			{
				DevComponents.DotNetBar.Controls.CheckBoxX rb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
				if(rb==null) return;

				// This switch matches the control Name strings set in InitializeComponent, so
				// renaming a control without updating its case makes it fall into default and
				// store NULL. For example, clicking rB_KEHLE stores (int)RoofEdgeTypes.KEHLE.
				switch (rb.Name)
				{
					case "rB_NULL":
					default: miRoofEdgeTyp = (int) RoofEdgeTypes.NULL;
						break;
					case "rB_ORTGANG": miRoofEdgeTyp = (int) RoofEdgeTypes.ORTGANG;
						break;
					case "rB_TRAUFE": miRoofEdgeTyp = (int) RoofEdgeTypes.TRAUFE;
						break;
					case "rB_PULTFIRST": miRoofEdgeTyp = (int) RoofEdgeTypes.PULTDACH;
						break;
					case "rB_FIRST": miRoofEdgeTyp = (int) RoofEdgeTypes.FIRST;
						break;
					case "rB_BRUCH": miRoofEdgeTyp = (int) RoofEdgeTypes.DACHBRUCH;
						break;
					case "rB_GRAT": miRoofEdgeTyp = (int) RoofEdgeTypes.GRAT;
						break;
					case "rB_VERFALLGRAT": miRoofEdgeTyp = (int) RoofEdgeTypes.VERFALLGRAT;
						break;
					case "rB_KEHLE": miRoofEdgeTyp = (int) RoofEdgeTypes.KEHLE;
						break;
					case "rB_KEHLBOHLE": miRoofEdgeTyp = (int) RoofEdgeTypes.KEHLBOHLE;
						break;
					case "rB_AUFSCHIEBUNG": miRoofEdgeTyp = (int) RoofEdgeTypes.AUFSCHIEBUNG;
						break;
					case "rB_OEFFNUNGSKANTE": miRoofEdgeTyp = (int) RoofEdgeTypes.OEFFNUNGSKANTE;
						break;
				    case "rB_WANDANSCHLUSS": miRoofEdgeTyp = (int)RoofEdgeTypes.WANDANSCHLUSS;
				        break;
                }
			}
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

		private bool SetRadioRoofEdgeAktuellTyp()
		{
			try
			{
				// If the node cannot be made current, no button is checked and the method returns
				// false.
				if(!ProjectTree().NODE_SetAsCurrent(miRoofEdgeID))
					return false;

				// The node's machine number is read as the edge type, and any value not listed
				// checks rB_NULL. Setting Checked here does not raise Click, so miRoofEdgeTyp is
				// not changed by pre-selection.
				switch (ProjectTree().NODE_GetMachineNumber())
				{
					case (int) RoofEdgeTypes.NULL:
					default: rB_NULL.Checked = true;
						break;
					case (int) RoofEdgeTypes.ORTGANG: rB_ORTGANG.Checked = true;
						break;
					case (int) RoofEdgeTypes.TRAUFE: rB_TRAUFE.Checked = true;
						break;
					case (int) RoofEdgeTypes.PULTDACH: rB_PULTFIRST.Checked = true;
						break;
					case (int) RoofEdgeTypes.FIRST: rB_FIRST.Checked = true;
						break;
					case (int) RoofEdgeTypes.DACHBRUCH: rB_BRUCH.Checked = true;
						break;
					case (int) RoofEdgeTypes.GRAT: rB_GRAT.Checked = true;
						break;
					case (int) RoofEdgeTypes.VERFALLGRAT: rB_VERFALLGRAT.Checked = true;
						break;
					case (int) RoofEdgeTypes.KEHLE: rB_KEHLE.Checked = true;
						break;
					case (int) RoofEdgeTypes.KEHLBOHLE: rB_KEHLBOHLE.Checked = true;
						break;
					case (int) RoofEdgeTypes.AUFSCHIEBUNG: rB_AUFSCHIEBUNG.Checked = true;
						break;
					case (int) RoofEdgeTypes.OEFFNUNGSKANTE: rB_OEFFNUNGSKANTE.Checked = true;
						break;
				    case (int) RoofEdgeTypes.WANDANSCHLUSS: rB_WANDANSCHLUSS.Checked = true;
				        break;
                }
				return true;
			}
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
		}

		private void cbNeighbourRoofEdge_CheckedChanged(object sender, EventArgs e)
		{
			// Keeps the flag returned by getModifyNeighbourEdge in step with the check box.
			if(cbNeighbourRoofEdge.Checked != mbNeighbourEdge)
				mbNeighbourEdge = cbNeighbourRoofEdge.Checked;
		}
		private int SearchEdgeJoint()
		{
			try
			{
				//NODE von aktiver Kante wurde zuvor am CurrentTree gesetzte.....
				//Die NachbarKANTE kann dann im CurrentTree nur gesucht werden.....

				if(!ProjectTree().JOINT_SetAsCurrent(ProjectTree().NODE_GetJointID(miRoofEdgeID)))
					return -1;

				// The loop stops at the first joint node whose ID differs from the edge. For
				// example, with joint nodes [12, 7] and edge 12, i=0 is skipped, i=1 yields 7, and
				// the loop ends. A joint holding only this edge leaves -1.
				int miNeighborEdgeID = -1;
				int miCnt = ProjectTree().JOINT_GetCntNodes();
				for (int i = 0; i < miCnt && miNeighborEdgeID < 0; i++)
				{
					int miNodeID = ProjectTree().JOINT_GetNodeID(i);
					if(miNodeID != miRoofEdgeID)
					{
						miNeighborEdgeID = miNodeID;
					}
				}
				return miNeighborEdgeID;
			}
            catch (Exception ex)
            {
                // Errors are logged and reported as "no neighbour", which disables the panel.
                Globals.AddError(ex);
                return -1;
            }
		}

		private void ShowControlsNeighbourEgde()
		{
			try
			{
				// The panel is only ever disabled here and never re-enabled; the flag keeps its
				// value either way.
				if(miNeighbourEdgeID < 0)
					gbNeigbourRoofEdge.Enabled = false;
			}
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}
		#endregion

	}
}
