/*
 * Loads the program's loading, start, background and icon images once, at construction, and
 * exposes them through read-only properties. File names come from an XML file under
 * Globals.standardPath, and the images are read from an Images folder next to the parent of the
 * startup directory. Any error is logged through Globals.AddError and leaves the remaining images
 * null.
 */
using BeaverDll.Common;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Application = System.Windows.Forms.Application;

namespace Beaver.Common
{
    class ImageLoader
    {
        private Bitmap mBackground, mStart, mLoading;
        private Icon mIcon;
        private string sPathToXml = Globals.standardPath + @"XmlFiles\ProgramImages.xml";

        internal ImageLoader()
        {
            LoadAllImagesInCash();
        }

        /// <summary>
        /// Reads the root element's loadingImage, startScreen, background and icon children in that
        /// order. A missing child throws here, so images loaded before it stay set and later ones
        /// stay null. The constructor ignores the returned flag.
        /// </summary>
        private bool LoadAllImagesInCash()
        {
            try
            {
                // For example, a startup path of C:\App\bin gives C:\App\Images\.
                string sFolder = Directory.GetParent(Application.StartupPath) + @"\Images\";
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(sPathToXml);

                XmlNode node = xmlDocument.SelectSingleNode("root");
                if (node == null)
                    return false;
                XmlNode subNode = node.SelectSingleNode("loadingImage");
                mLoading = new Bitmap(sFolder + subNode.InnerText);
                subNode = node.SelectSingleNode("startScreen");
                mStart = new Bitmap(sFolder + subNode.InnerText);
                subNode = node.SelectSingleNode("background");
                mBackground = new Bitmap(sFolder + subNode.InnerText);
                subNode = node.SelectSingleNode("icon");
                mIcon = new Icon(sFolder + subNode.InnerText);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        internal Bitmap StartImage
        {
            get { return mStart; }
        }

        internal Bitmap LoadingImage
        {
            get { return mLoading; }
        }

        internal Bitmap BackgroundImage
        {
            get { return mBackground; }
        }

        internal Icon Icon
        {
            get { return mIcon; }
        }

    }
}
