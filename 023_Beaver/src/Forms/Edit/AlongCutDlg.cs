using System;
using System.IO;
using System.Xml.Serialization;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using BeaverDll.View3D;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverRes;
using DoubleEdit;
using Beaver.Forms.Defaults;
using MCppLink;

namespace Beaver.Forms.Edit
{
	public class AlongCutDlg : Beaver.Forms.Edit.TrimCompoAlongBaseDlg
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private DoubleEdit.DoubleBox dbPosX;
		private DoubleEdit.DoubleBox dbDepth;
		private CheckBoxX chbChangeRefEdgeX;
		private CheckBoxX chbAdditional;
		private CheckBoxX chbFreistich;
		private ComboBoxEx cbRefPages;
		private ComboItem comboItem1;
		private ComboItem comboItem2;
		private ComboItem comboItem3;
		private ComboItem comboItem4;
		private ComboItem comboItem5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Beaver.Forms.Defaults.CompoAlongCutDlg mDefaults = new Beaver.Forms.Defaults.CompoAlongCutDlg();
		private int mCntPlanes = 0;

        public AlongCutDlg(MDIParent parent, ChildViewBase ChildView, VecXYZ Point1, VecXYZ Point2, int countPlanes) 
            : base(parent, ChildView)
        {
            //
            // Required designer support
            //
            InitializeComponent();

            mCntPlanes = countPlanes;
            CreateNcTreeBuffer();

            GetRefPages(mCntPlanes);
            if (Point1 != null)
            {
                ComputeFreePosX(Point1, Point2);
            }
        }

        public AlongCutDlg(D3DSolidModel model, NCTreeStructW tree, StringManager stringMan, int countPlanes) 
			: base(model, tree, stringMan)
		{
			//
			// Required designer support
			//
			InitializeComponent();

            mCntPlanes = countPlanes;
            CreateNcTreeBuffer();

            FromStandard();
            
            GetRefPages(mCntPlanes);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		
		
		#region component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlongCutDlg));
			BeaverDll.Common.fXYZ _beaverView3DControl1_objectOrigin = new BeaverDll.Common.fXYZ();
			BeaverDll.Common.VisualAngles _beaverView3DControl1_visualDirection = new BeaverDll.Common.VisualAngles();
			this.label1 = new System.Windows.Forms.Label();
			this.dbDepth = new DoubleEdit.DoubleBox();
			this.dbPosX = new DoubleEdit.DoubleBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.chbChangeRefEdgeX = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbAdditional = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbFreistich = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRefPages = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.comboItem1 = new DevComponents.Editors.ComboItem();
			this.comboItem2 = new DevComponents.Editors.ComboItem();
			this.comboItem3 = new DevComponents.Editors.ComboItem();
			this.comboItem4 = new DevComponents.Editors.ComboItem();
			this.comboItem5 = new DevComponents.Editors.ComboItem();
			this.SuspendLayout();
			// 
			// beaverView3DControl1
			// 
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = _beaverView3DControl1_objectOrigin;
			this.beaverView3DControl1.visualDirection = _beaverView3DControl1_visualDirection;
			this.beaverView3DControl1.displayMode = ((BeaverDll.eDisplayModes)(3));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// dbDepth
			// 
			this.dbDepth.decimalPlaces = 0;
			this.dbDepth.dValue = 0;
			resources.ApplyResources(this.dbDepth, "dbDepth");
			this.dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbDepth.Name = "dbDepth";
			this.dbDepth.Leave += new System.EventHandler(this.dbDepth_InternLeave);
			// 
			// dbPosX
			// 
			this.dbPosX.decimalPlaces = 0;
			this.dbPosX.dValue = 0;
			resources.ApplyResources(this.dbPosX, "dbPosX");
			this.dbPosX.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbPosX.Name = "dbPosX";
			this.dbPosX.Leave += new System.EventHandler(this.dbPosX_InternLeave);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// chbChangeRefEdgeX
			// 
			this.chbChangeRefEdgeX.BackColor = System.Drawing.Color.Transparent;
			this.chbChangeRefEdgeX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbChangeRefEdgeX, "chbChangeRefEdgeX");
			this.chbChangeRefEdgeX.Name = "chbChangeRefEdgeX";
			this.chbChangeRefEdgeX.TabStop = false;
			this.chbChangeRefEdgeX.CheckedChanged += new System.EventHandler(this.chbChangeRefEdgeX_InternCheckedChanged);
			// 
			// chbAdditional
			// 
			this.chbAdditional.BackColor = System.Drawing.Color.Transparent;
			this.chbAdditional.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbAdditional, "chbAdditional");
			this.chbAdditional.Name = "chbAdditional";
			this.chbAdditional.TabStop = false;
			this.chbAdditional.CheckedChanged += new System.EventHandler(this.chbAdditional_CheckedChanged);
			// 
			// chbFreistich
			// 
			this.chbFreistich.BackColor = System.Drawing.Color.Transparent;
			this.chbFreistich.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbFreistich, "chbFreistich");
			this.chbFreistich.Name = "chbFreistich";
			this.chbFreistich.TabStop = false;
			this.chbFreistich.CheckedChanged += new System.EventHandler(this.chbFreistich_CheckedChanged);
			// 
			// cbRefPages
			// 
			this.cbRefPages.DisplayMember = "Text";
			this.cbRefPages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbRefPages.FormattingEnabled = true;
			resources.ApplyResources(this.cbRefPages, "cbRefPages");
			this.cbRefPages.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
			this.cbRefPages.Name = "cbRefPages";
			this.cbRefPages.SelectedIndexChanged += new System.EventHandler(this.cbRefPages_SelectedIndexChanged);
			// 
			// comboItem1
			// 
			resources.ApplyResources(this.comboItem1, "comboItem1");
			// 
			// comboItem2
			// 
			resources.ApplyResources(this.comboItem2, "comboItem2");
			// 
			// comboItem3
			// 
			resources.ApplyResources(this.comboItem3, "comboItem3");
			// 
			// comboItem4
			// 
			resources.ApplyResources(this.comboItem4, "comboItem4");
			// 
			// comboItem5
			// 
			resources.ApplyResources(this.comboItem5, "comboItem5");
			// 
			// AlongCutDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cbRefPages);
			this.Controls.Add(this.chbFreistich);
			this.Controls.Add(this.chbAdditional);
			this.Controls.Add(this.chbChangeRefEdgeX);
			this.Controls.Add(this.dbDepth);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dbPosX);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.DoubleBuffered = true;
			this.Name = "AlongCutDlg";
			this.Load += new System.EventHandler(this.AlongCutDlg_Load);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.dbPosX, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.dbDepth, 0);
			this.Controls.SetChildIndex(this.chbChangeRefEdgeX, 0);
			this.Controls.SetChildIndex(this.chbAdditional, 0);
			this.Controls.SetChildIndex(this.chbFreistich, 0);
			this.Controls.SetChildIndex(this.cbRefPages, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        private void chbChangeRefEdgeX_InternCheckedChanged(object sender, System.EventArgs e)
        {
            chbChangeRefEdgeX_CheckedChanged(sender, e);
        }

        private void dbDepth_InternLeave(object sender, System.EventArgs e)
        {
            dbDepth_Leave(sender, e);
        }

        private void dbPosX_InternLeave(object sender, System.EventArgs e)
        {
            dbPosX_Leave(sender, e);
        }

		#endregion

		private void RemoveDialogEvents()
		{
			try
			{
				// Detaches the handlers attached by AddDialogEvents, not the designer-wired
				// Intern* ones, so Leave on dbDepth and dbPosX still fires through the Intern
				// wrappers while defaults are loaded.
				this.dbDepth.Leave -= new System.EventHandler(this.dbDepth_Leave);
				this.dbPosX.Leave -= new System.EventHandler(this.dbPosX_Leave);
                chbAdditional.CheckedChanged -= new System.EventHandler(this.chbAdditional_CheckedChanged);
                chbFreistich.CheckedChanged -= new System.EventHandler(this.chbFreistich_CheckedChanged);
			}
			catch(Exception e_)
			{
				Globals.AddError(e_);
			}
			finally
			{
			}
		}

		private void AddDialogEvents()
		{
			try
			{
				// Adds handlers on top of the designer wiring; for the check boxes this is the
				// same handler the designer attached, so unless RemoveDialogEvents ran first each
				// toggle calls it twice and trims twice.
				this.dbDepth.Leave += new System.EventHandler(this.dbDepth_Leave);
				this.dbPosX.Leave += new System.EventHandler(this.dbPosX_Leave);
                chbAdditional.CheckedChanged += new System.EventHandler(this.chbAdditional_CheckedChanged);
                chbFreistich.CheckedChanged += new System.EventHandler(this.chbFreistich_CheckedChanged);
			}
			catch(Exception e_)
			{
				Globals.AddError(e_);
			}
			finally
			{
			}
		}

		private void ComputeFreePosX(VecXYZ Point1, VecXYZ Point2)
		{
			try
			{
				TBuffer().NODE_SetAsCurrent(mCompoIDs[0]);

				Matrix43 m = new Matrix43(TBuffer().NODE_GetCurrentMatrix());
				m = Matrix43.Invert(m);
				// The picked point is scaled by 100 into the units of the NC tree, then taken into
				// the first component's local frame through the inverted node matrix; its local X
				// becomes the cut position.
				VecXYZ P = m.MultPoint(Point1 * 100);
				
				// Offset to Point1
				mPosX = P.X;
                // Marks the position as picked, so FromStandard keeps mPosX instead of replacing
                // it with the stored default.
                mFreeRange = true;
			}
			catch(Exception e_)
			{
				Globals.AddError(e_);
			}
			finally
			{
			}
		}

		private void TrimComponentsAlong()
		{
			try
			{
				// The last mCntPlanes boxes of the collection hold the bounding planes, not
				// components: index mCntCompo is the upper plane, mCntCompo + 1 the lower one.
				EqPlaneW eqUpperPlane = EqPlane.Convert(ViewManager.GetBoxIndentPoint(mCntCompo, mSolidModel));
				if(eqUpperPlane == null)
					return;
				// Point and normal are both scaled by 100 to match the scaled ray points passed to
				// CNC_PlaceSawAlong.
				eqUpperPlane.Set(eqUpperPlane.Px*100,eqUpperPlane.Py*100,eqUpperPlane.Pz*100,eqUpperPlane.Nx*100,
					eqUpperPlane.Ny*100,eqUpperPlane.Nz*100);

				EqPlaneW eqLowerPlane = null;

                if (mCntPlanes > 1)     // Unten haben wir zwei Ebenen
                    eqLowerPlane = EqPlane.Convert(ViewManager.GetBoxIndentPoint(mCntCompo + 1, mSolidModel));

                if (eqLowerPlane != null)
                {
                    eqLowerPlane.Set(eqLowerPlane.Px * 100, eqLowerPlane.Py * 100, eqLowerPlane.Pz * 100, eqLowerPlane.Nx * 100,
                        eqLowerPlane.Ny * 100, eqLowerPlane.Nz * 100);
                }
                else
                {
                    // With one plane only, an empty plane is passed as the lower bound.
                    eqLowerPlane = new EqPlaneW();
                }
				
				EqPlane tmpPlane;

				// durch den Komponentenbaum iterieren

				EqRayW aRay;
				double fPosX;
				int nAdditionalSide;
				int ret = 0;

				// Versteckter Punkt in XMCTools für Ergebnisrückgabe
				MCppLink.XYZW	posRef = new MCppLink.XYZW();
                bool bAdditional = chbAdditional.Checked;
                bool bFreistich = chbFreistich.Checked;

				for(int i = 0; i != mCntCompo; i++)
				{				
					int nNodeId = mCompoIDs[i];		
					
					// Die Zuschnitt mit der Box der Komponente erfolgt parallel zur X-Achse der Komponente.
					// Somit ist nur ein Punkt als Schnittpunkt nötig, egal welche Orientierung die Komponente hat.
					//We need only one point together with X normale

					// den Punkt der Zuschnittebene holen 

					tmpPlane = ViewManager.GetBoxIndentPoint(i, mSolidModel);

					if(TBuffer().NODE_SetAsCurrent(nNodeId) && tmpPlane != null)
					{
						// The ray carries only the start point; its direction is left zero because
						// the cut runs along the component's X axis.
						aRay = new EqRayW(tmpPlane.P.X*100,tmpPlane.P.Y*100,tmpPlane.P.Z*100,0,0,0);

						if(mPosX > 0.1)		// nahe Null führt bei der Optimierung zu Rechenfehlern, daher Freistellung eines abkippenden Restes
						{
							nAdditionalSide = TBuffer().NODE_ComponentIsPointOnBegin(nNodeId, aRay);
							// A result of 0 is mapped to -1; only mPosX above 0.1 gets a side at
							// all, smaller positions always pass 0.
							if(nAdditionalSide == 0)
								nAdditionalSide = -1;	// nur relevanter Fall im Zuschnitt-DLL
						}
						else
						{
							nAdditionalSide = 0;
						}

						// With the reference edge switched, the position is measured from the far
						// end of the box: e.g. box end X 500 and mPosX 120 give fPosX 380. If the
						// box query fails the position is used unchanged.
						if(mChangeRefEdgeX && TBuffer().NODE_GetBox(true,new MCppLink.XYZW(),posRef))
						    fPosX = posRef.GetX() - mPosX;
						else 
							fPosX = mPosX;

                        if (mVariation)
                            mRefPage = mRefPages[i];

                        if (TBuffer().CNC_SelectMachineUnit("CNC_Auskehlung"))
                        {
                            if (bFreistich)
                            {
                                // The relief option must be set on the machine unit before the saw
                                // cut is placed, since placing reads the unit's current
                                // parameters.
                                TBuffer().CNC_UnitSetParameter("Frei", 1);
                            }
                            else
                            {
                                TBuffer().CNC_UnitSetParameter("Frei", 0);
                            }
                        }

						TBuffer().CNC_PlaceSawAlong(nNodeId, aRay, eqUpperPlane, eqLowerPlane, 
							mDepth, bAdditional, fPosX, nAdditionalSide,mRefPage,ref ret);

					}
				}
				// Fehlermeldung wenn Box zu klein
				if(ret != 0)
				{
					// ret is shared by all components, so only the code left by the last placement
					// is reported; -11 names the second plane, -10 the first.
					switch (ret)
					{
						case (-11):
							MessageBoxEx.Show(mStringMan.genRL.Ebene2 + " " + mStringMan.err.Err_MSG_Abr);
							break;

						case (-10):
							MessageBoxEx.Show(mStringMan.genRL.Ebene1 + " " + mStringMan.err.Err_MSG_Abr);
							break;
					}
				}
			}
			catch(Exception e_)
			{
				Globals.AddError(e_);
			}
			finally
			{
			}
		}

		protected override void TrimComponents()
		{
			try
			{
                // The buffer is rebuilt before every trim, so each preview starts from untrimmed
                // copies instead of stacking cuts.
                CreateNcTreeBuffer();
				TrimComponentsAlong();
                GeneratePreview(false);
			}
			catch(Exception e_)
			{
				Globals.AddError(e_);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Baue einen neue Struktur für die Zuschnittkomponenten auf
		/// </summary>
		protected override bool CreateNcTreeBuffer()
		{
			
			try
			{
				// aktuelle Anzahl der zugeschnittenen Komponenten
                mCntCompo = mSolidModel.boxCollection.Count - mCntPlanes;

				// Neue CompoId-Liste hierfür.
				mCompoIDs = new int[mCntCompo];

				// Tree für den Zuschnitt aufbauen.
                SetBufferTree(new NCTreeStructW(true));

				for(int i = 0; i != mCntCompo; i++)
				{
					mCompoIDs[i] = mSolidModel.boxCollection[i].mTreeID;

					// Each component is inserted under a logical client carrying the matrix of its
					// parent in the project tree, so it keeps its world placement.
					TBuffer().BOUGH_InsertNode(TBuffer().NODE_CreateLogicalClient(0,"",
						ProjectTree().NODE_GetMatrix(ProjectTree().NODE_GetParentID(mCompoIDs[i],1))),
						true,ProjectTree(),mCompoIDs[i]);
				}

				return true;
			}
			catch(Exception e_)
			{
				Globals.AddError(e_);
			}
			finally
			{
			}
			return false;
		}

		protected override void FromStandard()
		{
			FileStream fs = null;
			try 
			{	   
				// Deserialize the defaults from the file
				XmlSerializer deserializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.CompoAlongCutDlg));
				// A missing or unreadable file is logged and leaves the controls at their current
				// values.
				fs = new FileStream(Globals.mStandardPath + @"XmlFiles\CompoAlongCutDlg.xml", FileMode.Open);
				mDefaults = (Beaver.Forms.Defaults.CompoAlongCutDlg)deserializer.Deserialize(fs);

				// Werte holen
				RemoveDialogEvents();

				mDepth = dbDepth.dValue = mDefaults.mDepth;
                chbAdditional.Checked = mDefaults.mAdditional;
                chbFreistich.Checked = mDefaults.mFreistich;

                if (mFreeRange)
                    dbPosX.dValue = mPosX;
                else
                    mPosX = dbPosX.dValue = mDefaults.mPosX;

				// On the first call the Load handler trims and builds the preview itself, so it is
				// skipped here.
				if(!mbFirstCall)
					TrimComponents();

				AddDialogEvents();

			}
			catch(Exception e_)
			{
				Globals.AddError(e_);
			}
			finally 
			{
				if(fs!=null)
					fs.Close();
			}
		}

		protected override bool SaveAsStandard()
		{
			StreamWriter w = null;

			try 
			{
				mDefaults.mDepth = mDepth;				
				mDefaults.mPosX = mPosX;
                mDefaults.mAdditional = chbAdditional.Checked;
                mDefaults.mFreistich = chbFreistich.Checked;

				//	Serialize the defaults to the file:
				XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.CompoAlongCutDlg));	
				w = new StreamWriter(Globals.mStandardPath + @"XmlFiles\CompoAlongCutDlg.xml", false);
				serializer.Serialize(w, mDefaults);
			}
			catch(Exception e_)
			{
				Globals.AddError(e_);
			}
			finally 
			{
				if(w!=null)
					w.Close();
			}
			
			// Returns false even when the file was written.
			return false;
		}

        #region Eventhandler
        
        private void AlongCutDlg_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Variation
                if (mVariation)
                {
                    mRefPage = 0;
                    // Index 0 in the list stands for variation of the reference side per
                    // component.
                    cbRefPages.SelectedIndex = 0;
                }
                else
                {
                    cbRefPages.SelectedIndex = mRefPage;
                }

                FromStandard();

                // Called directly instead of through TrimComponents, so it works on the buffer the
                // constructor created.
                TrimComponentsAlong();
                GeneratePreview(true);

                mbFirstCall = false;
            }
            catch (Exception e_)
            {
                Globals.AddError(e_);
            }
            finally
            {
            }
		}

        private void cbRefPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores selections equal to the current side, which also swallows the change
                // raised by setting SelectedIndex in the Load handler.
                if (cbRefPages.SelectedIndex == mRefPage)
                    return;

                // Die Einstellung 0 (Toplevel) bedeutet Variation der Bezugsseite
                if ((cbRefPages.SelectedIndex != 0))
                {
                    mRefPage = cbRefPages.SelectedIndex;
                    mVariation = false;
                }
                else
                {
                    mRefPage = 0;
                    mVariation = true;
                }

                TrimComponents();
            }
            catch (Exception e_)
            {
                Globals.AddError(e_);
            }
            finally
            {
            }
        }

        private void chbAdditional_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TrimComponents();
            }
            catch (Exception e_)
            {
                Globals.AddError(e_);
            }
            finally
            {
            }
        }

        private void chbFreistich_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TrimComponents();
            }
            catch (Exception e_)
            {
                Globals.AddError(e_);
            }
            finally
            {
            }
        }

        #endregion

        
    }
}
