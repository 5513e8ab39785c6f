/*
 * Holds the settings of one view window: icon resource name, machine number, caption, location and
 * size. The icon name and machine number are fixed at construction, while caption, location and
 * size stay writable. Location starts at the origin and size at 400 by 300.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Beaver.Common
{
    public class ViewInfo
    {
        /// <summary>
        /// Kept as the default when the constructor gets a null or empty name.
        /// </summary>
        private string mIconFileName = "Images.raltaLia.ico";
        private int mMachineNumber = -1;
        private string mViewCaption = "";

        private System.Drawing.Point mLocation = new System.Drawing.Point(0, 0);
        private System.Drawing.Size mSize = new System.Drawing.Size(400, 300);

        public ViewInfo(string IconFileName, int MachineNumber, string ViewCaption)
        {
            if (IconFileName != null && IconFileName.Length > 0)
                mIconFileName = IconFileName;

            mMachineNumber = MachineNumber;
            mViewCaption = ViewCaption;
        }

        public string iconFileName
        {
            get { return mIconFileName; }
        }

        public int machineNumber
        {
            get { return mMachineNumber; }
        }

        /// <summary>
        /// caption of window (always starting with "View ")
        /// </summary>
        public string viewCaptionTree
        {
            // The prefix is added on each read and never stored: caption Roof reads as View Roof,
            // and a null caption gives only the prefix.
            get { return "View " + mViewCaption; }
        }

        /// <summary>
        /// caption of window (tree window and status bar) without "View "
        /// </summary>
        public string viewCaption
        {
            get { return mViewCaption; }
            set { mViewCaption = value; }
        }

        public System.Drawing.Point winLocation
        {
            get { return mLocation; }
            set { mLocation = value; }
        }

        public System.Drawing.Size winSize
        {
            get { return mSize; }
            set { mSize = value; }
        }
    }
}
