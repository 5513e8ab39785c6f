/*
 * Value type for one wall: an axis ray and its list of openings. Transform and NewAxis replace the
 * axis with a new EqRay, and PlaceAperturesToWall writes the openings onto an IHrbWall as windows
 * or doors. As a struct it must be stored back into its list after a change, as WizardBuilding
 * does.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using VelveRix.IHrbWall;

namespace Beaver.Common
{
    public struct WizardWall
    {
        internal List<WizardAperture> mApers;
        internal EqRay mAxis;

        internal WizardWall(EqRay axis)
        {
            mApers = new List<WizardAperture>();
            mAxis = axis;
        }

        /// <summary>
        /// Both end points go through the matrix, and a new ray is built from them.
        /// </summary>
        internal void Transform(Matrix43 mat)
        {
            VecXYZ neworg = mat.MultPoint(mAxis.Org);
            VecXYZ newP2 = mat.MultPoint(mAxis.NewP2);
            mAxis = new EqRay(true, neworg, newP2);
        }

        internal void NewAxis(VecXYZ p1, VecXYZ p2)
        {
            mAxis = new EqRay(true, p1, p2);
        }

        internal void PlaceAperturesToWall(IHrbWall wall, string door, string win)
        {
            try
            {
                if (wall == null)
                    return;
                // Both collections are renewed even when there are no openings to place.
                wall.NewDoorCollection();
                wall.NewWindowCollection();

                if (mApers != null && mApers.Count != 0)
                {
                    foreach (WizardAperture w in mApers)
                    {
                        IAperture apert = null;
                        // mType 0 makes a window named win; any other value makes a door named
                        // door.
                        if (w.mType == 0) //type 0 = window
                        {
                            apert = wall.NewWindow();
                            apert.Name = win;
                        }
                        else
                        {
                            apert = wall.NewDoor();
                            apert.Name = door;
                        }
                        apert.Height = w.mHeight;
                        apert.Width = w.mWidth;
                        apert.Parapet = w.mParabet;
                        apert.PositionInWall = w.mPosition;
                        apert.WithFrame = true;
                        apert.CreateBorder = false;
                        apert.CreateBorderFront = false;

                        // Bars take effect only when the aperture reports itself as a window; all
                        // other openings get the wing with zeros in the last two arguments.
                        if (w.mWithBars && apert.IsWindow())
                            apert.AddWing(true, 1, 1, 1);
                        else
                            apert.AddWing(true, 1, 0, 0);
                        // Each wall layer adds its window or door enlargement, one AddEnlargement
                        // call per layer, before the opening joins the matching collection of the
                        // wall.
                        if (w.mType == 0)
                        {
                            for (int i = 0; i < wall.layers.GetCount(); i++)
                            {
                                IApertureEnlargement aperEnl = wall.layers.GetItem(i).GetWindowEnlargement();
                                apert.AddEnlargement(aperEnl.Left, aperEnl.Right, aperEnl.Bottom, aperEnl.Top);
                            }
                            wall.windows.AddAperture(apert);
                        }
                        else
                        {
                            for (int i = 0; i < wall.layers.GetCount(); i++)
                            {
                                IApertureEnlargement aperEnl = wall.layers.GetItem(i).GetDoorEnlargement();
                                apert.AddEnlargement(aperEnl.Left, aperEnl.Right, aperEnl.Bottom, aperEnl.Top);
                            }
                            wall.doors.AddAperture(apert);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure stops placement of the remaining openings; openings already added stay
                // on the wall.
                Globals.AddError(e);
            }
        }
    }
}
