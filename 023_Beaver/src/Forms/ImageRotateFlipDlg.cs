/*
 * Previews and applies a rotation and flip to one image in a 2D view. Changing the angle or the
 * flip option builds a fresh Image2D from the source image's fields, applies the combined
 * RotateFlipType to it, and puts it alone in the view's running-object list for display. On OK,
 * that previewed object is taken from the list, given the source's partial graphics reference and
 * the chosen rotate-flip type, and the dialog closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Forms
{
    public partial class ImageRotateFlipDlg : DevComponents.DotNetBar.Office2007Form
    {
        #region Member vars
        /// <summary>
        /// Set to true once a preview has been placed in the running list, so OK knows whether one
        /// must still be built.
        /// </summary>
        ChildViewBase2D mView = null;
        BeaverDll.View2D.Image2D mImage = null;
        bool mPreviewBuilt = false;
        #endregion

        #region Dllg. functions
        public ImageRotateFlipDlg(ChildViewBase2D view, BeaverDll.View2D.Image2D image)
        {
            InitializeComponent();

            // This runs before mImage is assigned, so the CheckedChanged handler it raises hits
            // the null guard and builds no preview.
            this.rdbFlipNone.Checked = true;
            this.mView = view;
            this.mImage = image;
        }

        /// <summary>
        /// Turns the angle (0, 90, 180 or 270, since the spinner steps by 90 up to 270 and is
        /// read-only) plus the flip choice into one GDI+ RotateFlipType. Y and XY flips are written
        /// as their X-only equivalents; for example, 90 with a Y flip returns Rotate270FlipX, which
        /// GDI+ defines as the same value as Rotate90FlipY.
        /// </summary>
        System.Drawing.RotateFlipType GetRotateFlipType()
        {
            if(this.nudRotate.Value == 90)
            {
                if (this.rdbFlipX.Checked)
                    return System.Drawing.RotateFlipType.Rotate90FlipX;
                else if (this.rdbFlipY.Checked)
                    return System.Drawing.RotateFlipType.Rotate270FlipX;
                else if (this.rdbFlipXY.Checked)
                    return System.Drawing.RotateFlipType.Rotate270FlipNone;

                return System.Drawing.RotateFlipType.Rotate90FlipNone;
            }
            else if (this.nudRotate.Value == 180)
            {
                if (this.rdbFlipX.Checked)
                    return System.Drawing.RotateFlipType.Rotate180FlipX;
                else if (this.rdbFlipY.Checked)
                    return System.Drawing.RotateFlipType.RotateNoneFlipX;
                else if (this.rdbFlipXY.Checked)
                    return System.Drawing.RotateFlipType.RotateNoneFlipNone;

                return System.Drawing.RotateFlipType.Rotate180FlipNone;
            }
            else if (this.nudRotate.Value == 270)
            {
                if (this.rdbFlipX.Checked)
                    return System.Drawing.RotateFlipType.Rotate270FlipX;
                else if (this.rdbFlipY.Checked)
                    return System.Drawing.RotateFlipType.Rotate90FlipX;
                else if (this.rdbFlipXY.Checked)
                    return System.Drawing.RotateFlipType.Rotate90FlipNone;

                return System.Drawing.RotateFlipType.Rotate270FlipNone;
            }
            else
            {
                if (this.rdbFlipX.Checked)
                    return System.Drawing.RotateFlipType.RotateNoneFlipX;
                else if (this.rdbFlipY.Checked)
                    return System.Drawing.RotateFlipType.Rotate180FlipX;
                else if (this.rdbFlipXY.Checked)
                    return System.Drawing.RotateFlipType.Rotate180FlipNone;
            }

            // Reached for angle 0 with no flip, or with no flip option checked.
            return System.Drawing.RotateFlipType.RotateNoneFlipNone;
        }
        #endregion

        #region Events
        private void nudRotate_Click(object sender, EventArgs e)
        {
            if (this.mImage == null)
                return;
            try
            {
                // The preview is built without partial graphics; OK supplies the source's
                // reference later.
                BeaverDll.View2D.Image2D newImage = new BeaverDll.View2D.Image2D(
                    (BeaverDll.View2D.D2DPartialGraphics)null, this.mImage.mImg, this.mImage.mPos,
                    this.mImage.mPath, this.mImage.mFac);
                newImage.mImg.RotateFlip(GetRotateFlipType());

                // Clearing first keeps the preview as the only running object, which btnOK_Click
                // relies on by reading index 0.
                this.mView.mGraphics.theRunningObjs.Clear();
                this.mView.mGraphics.theRunningObjs.Add(newImage);
                this.mPreviewBuilt = true;

                this.mView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void rdbFlip_CheckedChanged(object sender, EventArgs e)
        {
            if (this.mImage == null)
                return;
            try
            {
                // Unchecking the previous radio button also raises this event, so only the newly
                // checked one rebuilds the preview.
                if (((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked)
                {
                    BeaverDll.View2D.Image2D newImage = new BeaverDll.View2D.Image2D(
                        (BeaverDll.View2D.D2DPartialGraphics)null, this.mImage.mImg, this.mImage.mPos,
                        this.mImage.mPath, this.mImage.mFac);
                    newImage.mImg.RotateFlip(GetRotateFlipType());

                    this.mView.mGraphics.theRunningObjs.Clear();
                    this.mView.mGraphics.theRunningObjs.Add(newImage);
                    this.mPreviewBuilt = true;

                    this.mView.RefreshRunnings();
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Makes sure the running list holds a preview before index 0 is read, even if the user
            // never changed anything.
            if (!this.mPreviewBuilt)
                nudRotate_Click(sender, e);
            BeaverDll.View2D.Image2D theImage =
                (BeaverDll.View2D.Image2D)(this.mView.graphics2D.theRunningObjs[0]);

            theImage.partialGraphics = this.mImage.mPartialRef;
            theImage.mRotFlipType = GetRotateFlipType();

            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        #endregion

    }
}
