using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SeldeNia.HRBForms.Walls;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// Settings to adjust walls to the roof, one entry per wall layer. Every layer starts with the
    /// values handed in; the caller reads ListSettings when the dialog is closed with OK.
    /// </summary>
    public class AdjustWallToRoofDlg : HrbBaseForm
    {
        private List<LayerSettings> mListSettings = new List<LayerSettings>();
        private ListBox listLayers;
        private PropertyGrid gridSettings;

        public AdjustWallToRoofDlg(Plugin parent, int lintelCnt, double borderAbove, double roofDisplacement, bool toRoof,
                                   bool withoutRoof, bool layerInside, int layerCnt, bool borderAboveFromLayer)
            : base(false, parent)
        {
            InitializeComponent();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;

            // At least one entry, the caller reads the first one
            for (int i = 0; i < Math.Max(1, layerCnt); i++)
            {
                mListSettings.Add(new LayerSettings(layerInside, toRoof, withoutRoof, borderAbove, roofDisplacement, lintelCnt, borderAboveFromLayer));
                listLayers.Items.Add((i + 1).ToString());
            }
            listLayers.SelectedIndex = 0;
        }

        /// <summary>
        /// Settings of the layers, in the order of the layers
        /// </summary>
        public List<LayerSettings> ListSettings
        {
            get { return mListSettings; }
        }

        private void listLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listLayers.SelectedIndex >= 0)
                gridSettings.SelectedObject = mListSettings[listLayers.SelectedIndex];
        }

        private void InitializeComponent()
        {
            this.listLayers = new ListBox();
            this.gridSettings = new PropertyGrid();
            this.SuspendLayout();
            // 
            // listLayers
            // 
            this.listLayers.Dock = DockStyle.Left;
            this.listLayers.Name = "listLayers";
            this.listLayers.Width = 60;
            this.listLayers.SelectedIndexChanged += new EventHandler(this.listLayers_SelectedIndexChanged);
            // 
            // gridSettings
            // 
            this.gridSettings.Dock = DockStyle.Fill;
            this.gridSettings.Name = "gridSettings";
            this.gridSettings.ToolbarVisible = false;
            // 
            // AdjustWallToRoofDlg
            // 
            this.ClientSize = new System.Drawing.Size(360, 300);
            this.Controls.Add(this.gridSettings);
            this.Controls.Add(this.listLayers);
            this.Name = "AdjustWallToRoofDlg";
            this.ResumeLayout(false);
        }
    }
}
