/*
 * Builds a dialog for managing the hatch patterns stored in an XML file. In import mode it lists
 * the 53 GDI+ HatchStyle values, the image files in a texture folder and the free hatches, marking
 * in red those already stored. Otherwise it lists only the stored styles, behind a leading "none"
 * entry, for choosing, renaming and deleting. Each selection change calls ShowPreview with the
 * item's Name as key. Import, delete and rename each reload the file, change it and save it again.
 * HatchStyle then reports the selected key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;

namespace Beaver.Forms
{
	public class HatchStylesDlg : Office2007Form
	{
		private MDIParent			mMdiParent;
		/// <summary>
		/// The stored styles file; Load creates it with an empty HATCHSTYLES root when missing, so
		/// the later Load calls in import, delete and rename find it.
		/// </summary>
		private string				mFilePath = BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\HatchStyles.xml";
		/// <summary>
		/// True lists every available hatch for import; false lists only the stored styles for
		/// choosing or deleting.
		/// </summary>
		private bool				mbImport;
		/// <summary>
		/// Key of the stored style to preselect in choosing mode; null selects the "none" entry.
		/// </summary>
		private string				mStyle;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Panel panel;
		private DevComponents.DotNetBar.ButtonX btnClose;
		private DevComponents.DotNetBar.ButtonX btnImport_Delete;
		private DevComponents.DotNetBar.Controls.ListViewEx listBox;

		public HatchStylesDlg(MDIParent Parent, string style, bool bImport)
		{
			InitializeComponent();
			mMdiParent				= Parent;
			mbImport				= bImport;
			mStyle					= style;
			// Only in choosing mode is the close button relabelled with the localized "Ok" text.
			if(!bImport)
                btnClose.Text       = mMdiParent.StrMan.FindStringByKey("Ok");
		}
		
		/// <summary>
		/// shows the preview image
		/// </summary>
		/// <param name="key">the hatch number or the path of the file with the image</param>
		private void ShowPreview(string key)
		{
			try
			{	
				// The previous image is disposed before it is replaced, which also releases any
				// file a bitmap was loaded from.
				if(pictureBox.Image != null)
				{
					pictureBox.Image.Dispose();
					pictureBox.Image			= null;
				}
                int iKey = 0;
                // An empty key leaves a blank bitmap, a numeric key draws a pattern, and any other
                // key is taken as an image file path.
                if(key.Length == 0 || (int.TryParse(key, out iKey) == true))
                {
                    pictureBox.Image        = new Bitmap(pictureBox.Size.Width,pictureBox.Size.Height);
					Graphics	gra			= Graphics.FromImage(pictureBox.Image);
					pictureBox.SizeMode		= PictureBoxSizeMode.CenterImage;
                    if(key.Length != 0)
                    {
                       // HatchStyle has the values 0 to 52, so "5" fills with HatchStyle 5, while
                       // numbers from 53 up are cast to eFreeHatches and drawn as a path on white.
                       if(iKey < 53 )
                       {
                            gra.FillRectangle
                                (new HatchBrush((HatchStyle)iKey, Color.Black, Color.White), 
                                 new Rectangle(0, 0, pictureBox.Size.Width, pictureBox.Size.Height));
                       }
                       else
                       {
                           GraphicsPath path    = FreeHatch.GetFreeHatchPath(pictureBox.Size.Width, pictureBox.Size.Height,
                                                                             gra, (eFreeHatches)iKey, 1f);
                           gra.Clear(Color.White);
                           Pen mPen             = new Pen(Color.Black);
                           gra.DrawPath(mPen, path);
                       }
                    }
                    gra.Dispose();
				}
                else if(File.Exists(key))
                {
                    pictureBox.Image			= new Bitmap(key);
                    // Zoom scales a file image into the box, whereas drawn bitmaps already match
                    // the box size and are centered.
                    pictureBox.SizeMode			= PictureBoxSizeMode.Zoom;
                }
			}
			catch (Exception Ex)
            {
                // On failure the error is logged and the preview stays empty.
                BeaverDll.Common.Globals.AddError(Ex);
            }
		}

		#region Load
		/// <summary>
		/// Loads all stored hatches
		/// </summary>
		private void HatchStylesDlg_Load(object sender, System.EventArgs e)
		{
			try
			{
				XmlDocument doc				= new XmlDocument();
				if(File.Exists(mFilePath))
					doc.Load(mFilePath);
				else
				{
					doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
					doc.AppendChild(doc.CreateElement("HATCHSTYLES"));
					doc.Save(mFilePath);
				}
				XmlNode root				= doc.SelectSingleNode("HATCHSTYLES");
				if(mbImport)
				{
					int i                   = 0;
					string key;
                    // Each pass adds exactly one item, so i equals Items.Count before each add; if
                    // the count still equals i after the search, no stored entry matched.
                    while(i != 53)
					{
						key					= i.ToString();
						foreach (XmlElement node in root)
						{							
							// Matches on the first attribute, which import writes as Key; stored
							// items get image index 0 and red text.
							if(node.Attributes[0].InnerText == key)
							{
								((ListViewEx)listBox).Items.Add(key, ((System.Drawing.Drawing2D.HatchStyle)i).ToString(), 0);
                                ((ListViewEx)listBox).Items[i].ForeColor		= Color.Red;
                                break;
							}
						}
						if(((ListViewEx)listBox).Items.Count == i)
							((ListViewEx)listBox).Items.Add(key, ((System.Drawing.Drawing2D.HatchStyle)i).ToString(), -1);
						i++;
					}
					// loading images in folder
					foreach(string imagePath in System.IO.Directory.GetFiles(BeaverDll.Common.Globals.mTexturePath + "Schraffuren\\"))
					{
						foreach (XmlElement node in root)
						{							
							if(node.Attributes[0].InnerText == imagePath)
							{
								((ListViewEx)listBox).Items.Add(imagePath, imagePath.Substring(imagePath.LastIndexOf("\\")+1, imagePath.LastIndexOf(".")-imagePath.LastIndexOf("\\")-1), 0);
								((ListViewEx)listBox).Items[i].ForeColor		= Color.Red;
								break;
							}
						}
						if(((ListViewEx)listBox).Items.Count == i)
							((ListViewEx)listBox).Items.Add(imagePath, imagePath.Substring(imagePath.LastIndexOf("\\")+1, imagePath.LastIndexOf(".")-imagePath.LastIndexOf("\\")-1), -1);
						i++;
					}
                    // Freihatches:
                    foreach(FreeHatch fh in FreeHatch.Deserialize())
                    {
                        // Free hatches are keyed by the integer value of their type, so their keys
                        // are read by ShowPreview as free-hatch numbers; unstored ones are shown
                        // blue.
                        key                     = ((int)fh.mTyp).ToString();
						foreach (XmlElement node in root)
						{							
							if(node.Attributes[0].InnerText == key)
							{
								((ListViewEx)listBox).Items.Add(key, fh.mName, 0);
								((ListViewEx)listBox).Items[i].ForeColor		= Color.Red;
								break;
							}
						}
						if(((ListViewEx)listBox).Items.Count == i)
                        {
							((ListViewEx)listBox).Items.Add(key, fh.mName, -1);
							((ListViewEx)listBox).Items[((ListViewEx)listBox).Items.Count-1].ForeColor		= Color.Blue;
                        }
						i++;
                    }
					((ListViewEx)listBox).Items[0].Selected		= true;
				}
				else
				{
					// The "none" item added next sits at index 0, so list index equals XML child
					// index plus one; deletion relies on this offset.
					btnImport_Delete.Text			= mMdiParent.StrMan.FindStringByKey("Delete");
					((ListViewEx)listBox).Items.Add(null, mMdiParent.StrMan.FindStringByKey("keine"), 0);
					((ListViewEx)listBox).LabelEdit = true;
					// Stored items get image index -1, the "none" item 0, which keeps the delete
					// button disabled for "none".
					foreach (XmlElement node in root)
						((ListViewEx)listBox).Items.Add(node.Attributes.GetNamedItem("Key").InnerText , node.Attributes.GetNamedItem("Name").InnerText, -1);
					if(mStyle == null)
						((ListViewEx)listBox).Items[0].Selected	= true;
					else
					{
						// Items are matched by Name, which holds the style key.
						foreach(ListViewItem item in ((ListViewEx)listBox).Items)
						{
							if(item.Name == mStyle)
							{
								((ListViewEx)listBox).FocusedItem	= item;
								item.Selected						= true;
								break;
							}
						}
						// If mStyle is not among the stored keys, "none" is selected instead.
						if(((ListViewEx)listBox).SelectedIndices.Count == 0)
							((ListViewEx)listBox).Items[0].Selected	= true;
					}
				}
			}
			catch (Exception Ex)
            {
                BeaverDll.Common.Globals.AddError(Ex);
            }
		}
		#endregion

		#region ItemSelection Changed
		/// <summary>
		/// show the corresponding image
		/// </summary>
		private void listBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(((ListViewEx)listBox).SelectedIndices.Count == 0)
				return;
			try
			{
				ShowPreview(((ListViewEx)listBox).SelectedItems[0].Name);
				// The button is enabled only for items with a negative image index, i.e. unstored
				// hatches when importing and stored styles when choosing.
				btnImport_Delete.Enabled		= ((ListViewEx)listBox).SelectedItems[0].ImageIndex < 0;
			}
			catch (Exception Ex)
            {
                BeaverDll.Common.Globals.AddError(Ex);
            }
		}
		#endregion

		#region Import/Delete
		/// <summary>
		/// imports the selected hatch. Button is disabled if item was selected already
		/// </summary>
		private void btnImport_Delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				XmlDocument doc					= new XmlDocument();
				doc.Load(mFilePath);
				XmlNode root					= doc.SelectSingleNode("HATCHSTYLES");
				listBox.Focus();
				if(mbImport)
				{
					// Key is set before Name, and other methods read these attributes by position
					// 0 and 1.
					XmlElement style			= doc.CreateElement("STYLE");
					style.SetAttribute("Key", ((ListViewEx)listBox).SelectedItems[0].Name);
					style.SetAttribute("Name", ((ListViewEx)listBox).SelectedItems[0].Text);
					root.AppendChild(style);
					((ListViewEx)listBox).SelectedItems[0].ForeColor		= Color.Red;
					((ListViewEx)listBox).SelectedItems[0].ImageIndex		= 0;
					btnImport_Delete.Enabled		= false;
				}
				else
				{
					// The minus one skips the "none" item at index 0, e.g. list index 3 removes
					// the third STYLE element.
					root.RemoveChild(root.ChildNodes[((ListViewEx)listBox).SelectedIndices[0]-1]);
					((ListViewEx)listBox).Items.RemoveAt(((ListViewEx)listBox).SelectedIndices[0]);
					// Reselects the focused item so a selection, and thus a preview, remains after
					// the removal.
					if(((ListViewEx)listBox).FocusedItem != null)
						((ListViewEx)listBox).Items[((ListViewEx)listBox).FocusedItem.Index].Selected		= true;
				}
				// Both branches save the file.
				doc.Save(mFilePath);
			}
			catch (Exception Ex)
            {
                BeaverDll.Common.Globals.AddError(Ex);
            }
		}
		#endregion

		#region Rename hatch
		/// <summary>
		/// renames the hatch style if the new name is not null
		/// </summary>
		private void listBox_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// A null label means the edit was cancelled; an empty one is ignored, keeping the old
			// name.
			if(e.Label == null || e.Label.Length == 0)
				return;
			try
			{
				XmlDocument doc					= new XmlDocument();
				doc.Load(mFilePath);
				XmlNode root					= doc.SelectSingleNode("HATCHSTYLES");
				// The selected item's Name is the key; only the first STYLE whose first attribute
				// matches gets its second attribute changed.
				string text						= ((ListViewEx)listBox).SelectedItems[0].Name;
				foreach (XmlElement node in root)
				{							
					if(node.Attributes[0].InnerText == text)
					{
						node.Attributes[1].InnerText		= e.Label;
						break;
					}
				}
				// The file is saved even when no element matched.
				doc.Save(mFilePath);
			}
			catch (Exception Ex)
            {
                BeaverDll.Common.Globals.AddError(Ex);
            }
		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Returns OK in both modes.
			this.DialogResult			= DialogResult.OK;
			Close();
		}

		#region properties
		/// <summary>
		/// Returns the selected key, or null when nothing is selected or the key is empty, as for
		/// "none".
		/// </summary>
		public string HatchStyle
		{
			get
			{
				if((((ListViewEx)listBox).SelectedIndices.Count == 0) ||
					((ListViewEx)listBox).SelectedItems[0].Name.Length == 0)
					return null;
				else
					return ((ListViewEx)listBox).SelectedItems[0].Name;
			}
		}
		#endregion

		#region Dispose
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
		#endregion

		/// <summary>
		/// Builds the controls from resources and wires the Load, selection, label-edit and button
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HatchStylesDlg));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panel = new System.Windows.Forms.Panel();
            this.btnClose = new DevComponents.DotNetBar.ButtonX();
            this.btnImport_Delete = new DevComponents.DotNetBar.ButtonX();
            this.listBox = new DevComponents.DotNetBar.Controls.ListViewEx();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // pictureBox
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // panel
            this.panel.Controls.Add(this.btnClose);
            this.panel.Controls.Add(this.btnImport_Delete);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // btnClose
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // btnImport_Delete
            this.btnImport_Delete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImport_Delete.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnImport_Delete, "btnImport_Delete");
            this.btnImport_Delete.Name = "btnImport_Delete";
            this.btnImport_Delete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnImport_Delete.TabStop = false;
            this.btnImport_Delete.Click += new System.EventHandler(this.btnImport_Delete_Click);
            // listBox
            this.listBox.Border.Class = "ListViewBorder";
            this.listBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.MultiSelect = false;
            this.listBox.Name = "listBox";
            this.listBox.TileSize = new System.Drawing.Size(170, 20);
            this.listBox.UseCompatibleStateImageBehavior = false;
            this.listBox.View = System.Windows.Forms.View.Tile;
            this.listBox.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listBox_AfterLabelEdit);
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // HatchStylesDlg
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HatchStylesDlg";
            this.Load += new System.EventHandler(this.HatchStylesDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
