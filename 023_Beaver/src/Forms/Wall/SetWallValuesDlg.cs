/*
 * Edits the two faces of the walls selected in the 3D view: each face's visibility and material,
 * plus one fiber-direction flag shared by all the walls. On load it reads the "LayerValueOption"
 * and "Horizontal" attributes from the first selected node and splits the option string into inner
 * and outer fields. It also places a box marker on the inner face. The cbInn/cbOut radio pair
 * chooses which face the shared visibility checkbox and material label show, and each edit is
 * written back to that face's field. EndOK joins the fields into one string and writes it to every
 * selected node. It then replaces each node's fiber-direction symbols with a new outer and inner
 * pair and refreshes the solid model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using Beaver.Common;
using Beaver.Commands.Material;
using MCppLink;

using BeaverDll;

using System.Drawing.Imaging;

namespace Beaver.Forms.Wall
{
	public class SetWallValuesDlg : BeaverBaseForm
	{
		private DevComponents.DotNetBar.Controls.CheckBoxX cbInn;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbOut;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbVisible;
		private DevComponents.DotNetBar.LabelX lbMat;
		private PictureBox picBoxMat;
		/// <summary>
		/// Tree IDs of boxed objects whose filter number is 10506 or 90001. Load reads attributes
		/// from the first entry and marks it in the view, and EndOK writes to every entry.
		/// </summary>
		private List<int> mBoxedIDs = new List<int>();
		/// <summary>
		/// Points on the inner and outer wall faces, computed in Load and passed, scaled by .01, to
		/// SetBoxElement whenever the selected face changes.
		/// </summary>
		private VecXYZ mAxisInn, mAxisOut;
		/// <summary>
		/// Per-face state behind the shared controls. cbInn.Checked decides which face a change is
		/// stored for.
		/// </summary>
		private bool mInnVisible = true,
			mOutVisible = false;
		/// <summary>
		/// An empty material means none for that face, and the cbUseMat checkbox is unchecked
		/// whenever the shown material is empty.
		/// </summary>
		private string mOutMat = "",
			mInnMat = "";
		private DevComponents.DotNetBar.Controls.GroupPanel gpMat;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseMat;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpFiberDirection;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbVertical;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbHorizontal;
        private System.ComponentModel.IContainer components;

		public SetWallValuesDlg(MDIParent MDI)
			: base(MDI)
		{
			this.InitializeComponent();

			this.AsStandardButton.Visible = this.buttonFromStandardVisible = false;
		}

		private void SetWallValuesDlg_Load(object sender, EventArgs e)
		{
			try
			{
				foreach (MBaseObj mbo in this.mMdiParent.D3DModelCache.boxCollection)
				{
					if (mbo.mFilterNumber == 10506 || mbo.mFilterNumber == 90001)
						this.mBoxedIDs.Add(mbo.mTreeID);
				}

				//Wall Values
				if (this.mBoxedIDs.Count == 0)
					return;

			

				// Only the first node is read, but EndOK writes the same values to all collected
				// nodes.
				string opt = this.mMdiParent.NcTree.NODE_AttribGet("LayerValueOption", this.mBoxedIDs[0]);
				string horizontal = this.mMdiParent.NcTree.NODE_AttribGet("Horizontal", this.mBoxedIDs[0]);

				if (opt != null)
				{
					// Expected layout is "inner;outer;innerMat;outerMat", with "1" meaning
					// visible, as EndOK writes it. Example: "1;0;Oak;" gives a visible inner face
					// with "Oak", and a hidden outer face with no material. With fewer than four
					// parts, indexing throws, the catch logs it, and the rest of the load is
					// skipped.
					string[] split = opt.Split(';');
					this.mInnVisible = split[0] == "1";
					this.mOutVisible = split[1] == "1";
					this.mInnMat = split[2];
					this.mOutMat = split[3];
				}
				// When the attribute is absent, the designer default (cbHorizontal checked) stays.
				if (horizontal != null)
				{
					if (horizontal == "True")
					{
						cbHorizontal.Checked = true;
					} else
					{
						cbVertical.Checked = true;
					}
				}

				// The dialog opens on the inner face because cbInn starts checked, so the controls
				// are filled from the inner values.
				this.cbVisible.Checked = this.mInnVisible;
				this.lbMat.Text = this.mInnMat;
				this.cbUseMat.Checked = lbMat.Text != "";

				ViewManager.RefreshMaterialPreview(this.picBoxMat, this.lbMat.Text);

				// The PLATE_ queries that follow pass -1 instead of an ID and come right after
				// this call, which selects the first box's tree node.
				this.ProjectTree().NODE_SetAsCurrent(this.mMdiParent.D3DModelCache.boxCollection[0].mTreeID);
				BeaverDll.Common.Matrix43 mat = new BeaverDll.Common.Matrix43(this.ProjectTree().PLATE_GetMatrix(-1));
				double thickness = this.ProjectTree().PLATE_GetThickness(-1);

				int loc = this.ProjectTree().PLATE_GetLocation(-1);

				// The location sign places the outer face along matrix row 2: negative, a full
				// thickness from the origin; zero, half; positive, at the origin. Example:
				// thickness 100 and loc 0 put the outer face at origin + 50·row2 and the inner
				// face at origin − 50·row2.
				if (loc < 0)
				{
					mAxisOut = mat[3, -1] + mat[2, -1] * thickness;
				} else if (loc == 0)
				{
					mAxisOut = mat[3, -1] + mat[2, -1] * (0.5 * thickness);
				} else
				{
					mAxisOut = mat[3, -1];
				}

				this.mAxisOut += mat[0, -1] + mat[1, -1];



				// The inner face lies one full thickness back from the outer face along row 2.
				this.mAxisInn = this.mAxisOut - mat[2, -1] * thickness;

				this.mMdiParent.D3DModelCache.boxCollection[0].mBoxTyp = eBoxTypes.Special3;

				this.mMdiParent.view.SetBoxElement(eBoxTypes.Straight, this.mAxisInn * .01, this.mBoxedIDs[0]);

				this.mMdiParent.view.RefreshBoxes();

			} catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		private void cb_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler, and unchecking one also raises the event, so
			// only the newly checked button continues.
			DevComponents.DotNetBar.Controls.CheckBoxX cb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;

			if (cb == null || !cb.Checked)
				return;

			MBaseObj mbo = this.mMdiParent.D3DModelCache.boxCollection[0];
			// Drops the last box in the collection, the marker added by Load or by the previous
			// switch, before the marker for the other face is added.
			this.mMdiParent.D3DModelCache.boxCollection.RemoveAt(this.mMdiParent.D3DModelCache.boxCollection.Count - 1);

			// The face is identified by the control name set in InitializeComponent.
			if (cb.Name == "cbInn")
			{
				this.cbVisible.Checked = this.mInnVisible;
				this.lbMat.Text = this.mInnMat;

				this.mMdiParent.view.SetBoxElement(eBoxTypes.Straight, this.mAxisInn * .01, this.mBoxedIDs[0]);
			} else
			{
				this.cbVisible.Checked = this.mOutVisible;
				this.lbMat.Text = this.mOutMat;

				this.mMdiParent.view.SetBoxElement(eBoxTypes.Straight, this.mAxisOut * .01, this.mBoxedIDs[0]);
			}

			this.mMdiParent.view.RefreshBoxes();

			this.cbUseMat.Checked = lbMat.Text != "";
			ViewManager.RefreshMaterialPreview(this.picBoxMat, this.lbMat.Text);
		}

		private void cbVisible_CheckedChanged(object sender, EventArgs e)
		{
			if (this.cbInn.Checked)
				this.mInnVisible = this.cbVisible.Checked;
			else
				this.mOutVisible = this.cbVisible.Checked;
		}

		/// <summary>
		/// The dialog is hidden (opacity 0) while the material command runs, and opacity is set
		/// back on every exit path, including cancel and exceptions.
		/// </summary>
		private void picBoxMat_Click(object sender, EventArgs e)
		{
			try
			{
				this.Opacity = 0;
				CmdInitSetMaterial cSetm = null;

				// Depending on the base-form flag, the command gets the MDI parent, or null with
				// an extra true argument.
				if (!this.mIsCalledFromNemetschek)
				{
					cSetm = new CmdInitSetMaterial(mMdiParent, true, this.lbMat.Text);
				} else
				{
					cSetm = new CmdInitSetMaterial(null, true, this.lbMat.Text, true);
				}

				if (cSetm.GetDialogResult == DialogResult.Cancel)
				{
					this.Opacity = 100;
					return;
				}

				this.lbMat.Text = cSetm.msMatNameKurz;
				ViewManager.RefreshMaterialPreview(this.picBoxMat, this.lbMat.Text);

				// The chosen material is stored for whichever face is currently selected.
				if (cbInn.Checked)
					mInnMat = this.lbMat.Text;
				else
					mOutMat = this.lbMat.Text;

				this.Opacity = 100;
			}
			catch (Exception ex)
			{
				this.Opacity = 100;
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		private void cbUseMat_CheckedChanged(object sender, EventArgs e)
		{
			this.lbMat.Enabled = this.cbUseMat.Checked;
			this.picBoxMat.Enabled = this.cbUseMat.Checked;

			// Unchecking clears the stored material of the selected face only. The label text is
			// left as it is.
			if (!this.lbMat.Enabled)
			{
				if (cbInn.Checked)
					this.mInnMat = "";
				else
					this.mOutMat = "";
			}
		}

		protected override bool EndOK()
		{
			try
			{

				// Builds the same semicolon layout that Load parses, with the visibility flags
				// written as "1" or "0".
				string wallValues = "";

				if (this.mInnVisible)
					wallValues += "1;";
				else
					wallValues += "0;";

				if (this.mOutVisible)
					wallValues += "1;";
				else
					wallValues += "0;";

				wallValues += this.mInnMat + ";" + this.mOutMat;


				foreach (int id in this.mBoxedIDs)
				{
					// Each node is made current first because NODE_AttribSet takes no ID.
					this.mMdiParent.NcTree.NODE_SetCurrent(id);
					int LayerNumber = this.mMdiParent.NcTree.NODE_GetMachineNumber();
					this.mMdiParent.NcTree.NODE_AttribSet("LayerValueOption", wallValues, false);

					// If neither direction radio is checked, the existing Horizontal attribute is
					// left unchanged.
					if (cbHorizontal.Checked)
					{
						this.mMdiParent.NcTree.NODE_AttribSet("Horizontal", "True", false);
					} else if (cbVertical.Checked)
					{
						this.mMdiParent.NcTree.NODE_AttribSet("Horizontal", "False", false);
					}

                    double length = ProjectTree().NODE_ParameterGet(-1, 0);
                    double thick = this.ProjectTree().PLATE_GetThickness(-1);

                    // Remove previous Symbols
                    longArrayW arrsearch = this.mMdiParent.NcTree.BOUGH_GetTreeIDArray(id, 70031, 70031);
					// createSymbol stamps new symbols with machine number 70031, the value passed
					// to this search. Only matches whose name also equals the localized
					// "FiberDirection" string are deleted, from both the view and the tree.
					for (int i = 0; i < arrsearch.Count; i++)
					{
						this.mMdiParent.NcTree.NODE_SetAsCurrent(arrsearch.mArray[i]);
						if (this.mMdiParent.NcTree.NODE_GetName() == mMdiParent.StrMan.FindStringByKey("FiberDirection"))
						{
							this.mMdiParent.view.DeleteTesselObj(arrsearch.mArray[i]);
							this.mMdiParent.NcTree.BOUGH_Delete(arrsearch.mArray[i]);
						}
					}
					this.mMdiParent.NcTree.SetPlacingTyp(true);

					if (this.mMdiParent.NcTree.NODE_SelectComponent("FREE_SYMBOL")) // Include Symbol
					{
						// The wall node is made current again before each call because
						// createSymbol makes the placed symbol current.
						this.mMdiParent.NcTree.NODE_SetCurrent(id);
						// Outer symbol first, then inner, each 60 units long.
						createSymbol(length, thick, 60.0, cbHorizontal.Checked, false);
						this.mMdiParent.NcTree.NODE_SetCurrent(id);
						createSymbol(length, thick, 60.0, cbHorizontal.Checked, true);
					}
				}
				this.mMdiParent.view.RefreshSolidModel(false);
			}
			catch (Exception)
			{
			}
			return base.EndOK();
		}

        /// <summary>
        /// Places one fiber-direction component on the current wall node, centred at half length
        /// and half height in the wall's local frame, on the face chosen by the plate location and
        /// the inside flag. It returns false only when an exception occurs.
        /// </summary>
        bool createSymbol(double length, double thick, double symbolLen, bool horizontal, bool inside)
        {
            try
            {
                double heightWall = ProjectTree().NODE_ParameterGet(-1, 2);
                double loc = ProjectTree().PLATE_GetLocation(-1);

				double height = (heightWall * 0.5);

                // The Y offset of the outer face: −thick, −thick/2 or 0, matching Load's three
                // cases. The inside flag then adds thick. Example: thick 100 and loc 0 give y −50
                // for the outer symbol and 50 for the inner one.
                if (loc < 0)
                {
                    loc = -thick;
                }
                else if (loc == 0)
                {
                    loc = -0.5 * thick;
                } else
				{
					loc = 0;
				}


                VecXYZ pt1, pt2;

                // Horizontal runs along X, vertical along Z. Example: length 1000 and symbolLen 60
                // give a horizontal segment from x 470 to 530, or a vertical one from z height−30
                // to height+30 at x 500.
                if (horizontal)
                {
                    pt1 = new VecXYZ((length - symbolLen) * 0.5, loc, height); 
                    pt2 = new VecXYZ((length + symbolLen) * 0.5, loc, height); 
                }
                else
                {
                    pt1 = new VecXYZ(length * 0.5, loc, -(symbolLen * 0.5) + height); 
                    pt2 = new VecXYZ(length * 0.5, loc, (symbolLen * 0.5) + height); 
                }

                if (inside)
                {
                    pt1.Y += thick;
                    pt2.Y += thick;
                }

				
                int symbolhandle = mMdiParent.NcTree.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("FiberDirection"),
                pt1.convertW(), pt2.convertW(), Math.PI * .5, 0.0, 0.0);

                if (this.mMdiParent.NcTree.NODE_SetCurrent(symbolhandle))
                {
                    this.mMdiParent.NcTree.NODE_AttribSet("LX", symbolLen.ToString(), false);
                    this.mMdiParent.NcTree.NODE_AttribSet("Inside", inside.ToString(), false);

                    // The shaft spans symbolLen. The inner and outer variants use different
                    // endpoints and signs for the two 15-unit strokes, so the two faces are drawn
                    // differently.
                    this.mMdiParent.NcTree.NODE_Symbol3DAddLine(0.0, 0.0, symbolLen, 0.0);

                    if (inside)
                    {
                        this.mMdiParent.NcTree.NODE_Symbol3DAddLine(0.0, 0.0, 15.0, -15.0);
                        this.mMdiParent.NcTree.NODE_Symbol3DAddLine(symbolLen, 0.0, -15.0, 15.0);
                    }
                    else
                    {
                        this.mMdiParent.NcTree.NODE_Symbol3DAddLine(symbolLen, 0.0, -15.0, -15.0);
                        this.mMdiParent.NcTree.NODE_Symbol3DAddLine(0.0, 0.0, 15.0, 15.0);
                    }

                    // This number is what EndOK searches for when removing old symbols.
                    this.mMdiParent.NcTree.NODE_SetMachineNumber(70031);
                    Beaver.Common.TreeCNC.SetComponentColor(this.mMdiParent.NcTree, symbolhandle, Color.Blue, 0);

                    //Create the 3D Symbol to Visualize in 3D                
                    if (mMdiParent.NcTree.SOLID_Compute(symbolhandle))
                    {
                        // Each computed solid is converted and added to the view, so the symbol
                        // shows before the full model refresh.
                        int n = mMdiParent.NcTree.SOLID_CollectionCreate(symbolhandle);

                        for (int i = 0; i < n; i++)
                        {
                            MBaseObj msh = MBaseObj.CreateFromSolid(mMdiParent.NcTree, i);

                            if (msh != null)
                                mMdiParent.view.AddTesselObj(msh);
                        }
                    }
                }

                return true;
            }
            catch (Exception) { }

            return false;
        }

		/// <summary>
		/// Returns points on an arc in the XZ plane around center, every 15 degrees, with the final
		/// step clamped to endAngle so the end is included. Angles of 0 or less give the point
		/// (radius, 0). Example: 0 to 40 yields angles 0, 15, 30 and 40. A null center, or any
		/// exception, returns null.
		/// </summary>
		private VecXYZCollection ComputeArcPoints(VecXYZ center, double radius, double startAngle, double endAngle)
		{
			try
			{
				if (center == null) return null;
				VecXYZCollection arcPList = new VecXYZCollection();
				double ang = startAngle;
				double x = 0.0, y = 0.0;
				bool isLast;
				do
				{
					isLast = false;
					if (ang > endAngle) { ang = endAngle; isLast = true; }
					if (ang > 0)
					{
						x = Math.Cos(ang * (Math.PI / 180)) * radius;
						y = Math.Sin(ang * (Math.PI / 180)) * radius;
					}
					else { x = radius; y = 0; }
					VecXYZ p = new VecXYZ(center.X + x, center.Y, center.Z + y);
					arcPList.Add(p);
					ang += 15;
				}
				while (isLast == false);
				return arcPList;
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
				return null;
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// cbInn and cbHorizontal start checked. cbVertical and cbHorizontal have no handlers and
		/// are read only in EndOK.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetWallValuesDlg));
            this.cbInn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbOut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbVisible = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbMat = new DevComponents.DotNetBar.LabelX();
            this.picBoxMat = new System.Windows.Forms.PictureBox();
            this.gpMat = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbUseMat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpFiberDirection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbVertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbHorizontal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMat)).BeginInit();
            this.gpMat.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.gpFiberDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbInn
            // 
            // 
            // 
            // 
            this.cbInn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbInn.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbInn.Checked = true;
            this.cbInn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbInn.CheckValue = "Y";
            resources.ApplyResources(this.cbInn, "cbInn");
            this.cbInn.Name = "cbInn";
            this.cbInn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbInn.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // cbOut
            // 
            // 
            // 
            // 
            this.cbOut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbOut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.cbOut, "cbOut");
            this.cbOut.Name = "cbOut";
            this.cbOut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbOut.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // cbVisible
            // 
            this.cbVisible.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbVisible.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbVisible.Checked = true;
            this.cbVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbVisible.CheckValue = "Y";
            resources.ApplyResources(this.cbVisible, "cbVisible");
            this.cbVisible.Name = "cbVisible";
            this.cbVisible.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbVisible.CheckedChanged += new System.EventHandler(this.cbVisible_CheckedChanged);
            // 
            // lbMat
            // 
            this.lbMat.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbMat, "lbMat");
            this.lbMat.Name = "lbMat";
            // 
            // picBoxMat
            // 
            this.picBoxMat.BackColor = System.Drawing.Color.Transparent;
            this.picBoxMat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picBoxMat, "picBoxMat");
            this.picBoxMat.Name = "picBoxMat";
            this.picBoxMat.TabStop = false;
            this.picBoxMat.Click += new System.EventHandler(this.picBoxMat_Click);
            // 
            // gpMat
            // 
            this.gpMat.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpMat.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpMat.Controls.Add(this.cbUseMat);
            this.gpMat.Controls.Add(this.picBoxMat);
            this.gpMat.Controls.Add(this.lbMat);
            resources.ApplyResources(this.gpMat, "gpMat");
            this.gpMat.Name = "gpMat";
            // 
            // 
            // 
            this.gpMat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMat.Style.BackColorGradientAngle = 90;
            this.gpMat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMat.Style.BorderBottomWidth = 1;
            this.gpMat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMat.Style.BorderLeftWidth = 1;
            this.gpMat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMat.Style.BorderRightWidth = 1;
            this.gpMat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMat.Style.BorderTopWidth = 1;
            this.gpMat.Style.CornerDiameter = 4;
            this.gpMat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            // 
            // 
            // 
            this.gpMat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpMat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbUseMat
            // 
            this.cbUseMat.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbUseMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbUseMat.Checked = true;
            this.cbUseMat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseMat.CheckValue = "Y";
            resources.ApplyResources(this.cbUseMat, "cbUseMat");
            this.cbUseMat.Name = "cbUseMat";
            this.cbUseMat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbUseMat.CheckedChanged += new System.EventHandler(this.cbUseMat_CheckedChanged);
            // 
            // groupPanel1
            // 
            // 
            // 
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.cbVisible);
            this.groupPanel1.Controls.Add(this.gpMat);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpFiberDirection
            // 
            this.gpFiberDirection.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpFiberDirection.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFiberDirection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpFiberDirection.Controls.Add(this.cbVertical);
            this.gpFiberDirection.Controls.Add(this.cbHorizontal);
            resources.ApplyResources(this.gpFiberDirection, "gpFiberDirection");
            this.gpFiberDirection.Name = "gpFiberDirection";
            // 
            // 
            // 
            this.gpFiberDirection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpFiberDirection.Style.BackColorGradientAngle = 90;
            this.gpFiberDirection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpFiberDirection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFiberDirection.Style.BorderBottomWidth = 1;
            this.gpFiberDirection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpFiberDirection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFiberDirection.Style.BorderLeftWidth = 1;
            this.gpFiberDirection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFiberDirection.Style.BorderRightWidth = 1;
            this.gpFiberDirection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFiberDirection.Style.BorderTopWidth = 1;
            this.gpFiberDirection.Style.CornerDiameter = 4;
            this.gpFiberDirection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpFiberDirection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpFiberDirection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpFiberDirection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpFiberDirection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbVertical
            // 
            // 
            // 
            // 
            this.cbVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbVertical.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.cbVertical, "cbVertical");
            this.cbVertical.Name = "cbVertical";
            this.cbVertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbVertical.TabStop = false;
            // 
            // cbHorizontal
            // 
            // 
            // 
            // 
            this.cbHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbHorizontal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbHorizontal.Checked = true;
            this.cbHorizontal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHorizontal.CheckValue = "Y";
            resources.ApplyResources(this.cbHorizontal, "cbHorizontal");
            this.cbHorizontal.Name = "cbHorizontal";
            this.cbHorizontal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SetWallValuesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.gpFiberDirection);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.cbOut);
            this.Controls.Add(this.cbInn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetWallValuesDlg";
            this.ShowIcon = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SetWallValuesDlg_Load);
            this.Controls.SetChildIndex(this.cbInn, 0);
            this.Controls.SetChildIndex(this.cbOut, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.gpFiberDirection, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMat)).EndInit();
            this.gpMat.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.gpFiberDirection.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion
    }
}
