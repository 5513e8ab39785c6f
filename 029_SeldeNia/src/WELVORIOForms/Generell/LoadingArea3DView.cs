/*
 * Builds a separate tree used only for this preview, not the project's tree. It holds one plate
 * for the floor, an optional frame strip and one plate per wall, and is shown from a fixed view
 * angle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.View3D;
using MCppLink;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// 3D view of a loading area with the walls placed on it (each wall as a plate of its length,
    /// width and height at its place) and, when asked, the frame strip along the middle
    /// </summary>
    public class LoadingArea3DView : HrbComponentsPreviewBaseDlg
    {
        public LoadingArea3DView(Plugin plugin, WELVORIOLadeplan.LoadingArea area, List<WELVORIOLadeplan.WallInfo> walls, bool frame, double frameWidth)
            : base(plugin)
        {
            ClientSize = new Size(600, 450);
            // Without an area the form stays empty at its set size.
            if (area == null) return;
            try
            {
                NCTreeStructW tree = new NCTreeStructW();
                tree.PLATE_Create("Ladefläche", Rectangle(0, 0, area.Length, area.Width), 10502, area.Height, new Matrix43W());
                if (frame)
                    tree.PLATE_Create("Rahmen", Rectangle(0, (area.Width - frameWidth) / 2.0, area.Length, frameWidth), 10502, area.Height, new Matrix43W());
                // A null wall list shows just the floor and, if asked, the frame.
                foreach (WELVORIOLadeplan.WallInfo w in walls ?? new List<WELVORIOLadeplan.WallInfo>())
                {
                    Matrix43W mat = new Matrix43W();
                    // Each wall is lifted by half the loading height, e.g. a LoadingHeight of 1000
                    // puts its origin at z 500.
                    mat.SetOrigin(0, 0, area.LoadingHeight * 0.5);
                    tree.PLATE_Create(w.Name, Rectangle(w.x, w.y, w.Length, w.Width), 10502, w.Height, mat);
                }
                tree.NODE_SetAsCurrent(0);
                // The root node is made current before showing; the view angles are 60 and 240
                // degrees.
                ShowNcTreeModel(tree, new VisualAngles(Math.PI / 3.0, 4.0 / 3.0 * Math.PI), 0f);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private static PolygonW Rectangle(double x, double y, double length, double width)
        {
            // Corners run from (x, y) along the length, then across the width, in order around the
            // rectangle at z 0.
            PolygonW poly = new PolygonW();
            poly.Add(new PolyPointW(x, y, 0));
            poly.Add(new PolyPointW(x + length, y, 0));
            poly.Add(new PolyPointW(x + length, y + width, 0));
            poly.Add(new PolyPointW(x, y + width, 0));
            return poly;
        }
    }
}
