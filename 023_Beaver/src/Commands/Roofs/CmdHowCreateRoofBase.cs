using System;
using System.Drawing;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverRes;
using Beaver.Common.Roof;


namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Hôw für Definition eines Dachtraufenüberstandes
    /// </summary>
    public class CmdHowCreateRoofBase : CmdHowBase
    {
        /// <summary>
        /// Referenz die erste Kante des Dachbezugsflächen-Dreiecks
        /// </summary>
        protected EqRay mRefEdge1;

        /// <summary>
        /// Referenz auf die zweite Kante des Dachbezugsflächen-Dreiecks
        /// </summary>
        protected EqRay mRefEdge2;

        /// <summary>
        /// Richtungsvektor der angefahrenen Kante
        /// </summary>
        protected VecXYZ mRefDir;

        /// <summary>
        /// Fläche in welcher der Cursor angezeit wird
        /// </summary>
        protected EqPlane mNullPlane;

        /// <summary>
        /// 1.Punkt der Dreiecksform
        /// </summary>
        public VecXYZ mPoint1;

        /// <summary>
        /// 2.Punkt der Dreiecksform
        /// </summary>
        public VecXYZ mPoint2;

        /// <summary>
        /// 3.Punkt der Dreiecksform
        /// </summary>
        public VecXYZ mPoint3;

        /// <summary>
        /// 4.Punkt der Dreiecksform
        /// </summary>
        public VecXYZ mPoint4;

        /// <summary>
        /// 5.Punkt nur für Satteldach belegt
        /// </summary>
        public VecXYZ mPoint5;

        /// <summary>
        /// Position des Cursor in World-Koordinatensystem
        /// </summary>
        protected VecXYZ mCursorWorld;

        /// <summary>
        /// Aufpunkt der Cursors auf mNullPlane
        /// </summary>
        protected VecXYZ mPlanePoint;

        /// <summary>
        /// Slide2: Abstand von der Traufe
        /// </summary>
        protected double mDistanceToEdge;

        /// <summary>
        /// Blickrichtungsvektor, für Darstellung der laufenden Skizze
        /// </summary>
        protected VecXYZ mSurDir;

        /// <summary>
        /// Aufpunkt des Lote vom 3. Dreieckpunkt auf den Traufenvektor
        /// </summary>
        protected VecXYZ mSounderOnEdge;

        /// <summary>
        /// der Teil der Dachbezugsfläche mit Dachtraufe
        /// </summary>
        protected ePartialTyp mTyp;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parentCmd">Referenz auf das Commandobjekt von dem der How abgeleitet ist</param>
        public CmdHowCreateRoofBase(
            CmdMdiBase parentCmd,
            ePartialTyp Typ
            ) : base(parentCmd)
        {
            mTyp = Typ;
            // Roof surfaces are shown as soon as a roof command is built, because picking works on
            // them.
            TreeCNC_Roof.ShowSurfaces(this.mMdiParent, true); // sollte bei den Dachtraufenüberständen passieren
        }

        /// <summary>
        /// Laufende Befehlsnummer ermitteln, einblenden im Dialog der Projektverolten
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);

            string strTodo = getStepText(mStep);
            // A step with no text leaves the to-do status text as it is.
            if (strTodo.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(strTodo + mTextStepExt);
            }
        }

        /// <summary>
        /// Rückgabe von alle Objeckt-Tags das man nicht wählen kann
        /// </summary>
        /// <returns></returns>
        protected intCollection UnPickCollection()
        {
            // The tag set is every roof surface plus the generic surface and roof tags.
            return new intCollection(mMdiParent.mProject.RoofSurfacesCol())
            {
                (int) eTreeCNC_Tag.Tag_Surface,
                (int) eTreeCNC_Tag.Tag_Roof
            };
        }

        /// <summary>
        /// Rückgabe von alle Objeckt-Tags das man nicht wählen kann
        /// </summary>
        /// <returns></returns>
        public intCollection UnPickObjects()
        {
            // Collection von sichtbaä Tags hollen
            var colI = new intCollection();

            colI.Add((int) eTreeCNC_Tag.Tag_Surface);
            colI.Add((int) eTreeCNC_Tag.Tag_Roof);

            // The fixed tag range 80298 to 80599, inclusive, is also excluded from picking.
            for (var i = 80298; i <= 80599; i++)
            {
                colI.Add(i);
            }
            
            return colI;
        }

        /// <summary>
        /// Winkel Punkt und Aufpunkt mit Hilfsfunction ermitteln
        /// </summary>
        /// <param name="cursorWourld">Position des Cursor im WCS</param>
        /// <param name="planePoint">Position des Cursor in der NullPlane</param>
        /// <returns></returns>
        protected bool GetPlacePoints(ref VecXYZ cursorWourld, ref VecXYZ planePoint)
        {
            try
            {
                // Cursor points are always taken on mNullPlane; a failure returns false instead of
                // throwing.
                return Get_RunningCursorPointsOnPlane(mNullPlane, ref cursorWourld, ref planePoint);
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Dreieck mit dem Angefahrene Traufe erstellen
        /// </summary>
        /// <param name="Point">der Dreiecksoinkt vom FirstsCursorWorld</param>
        /// <param name="Edge">angefahrene Kante</param>
        protected bool SetDistance(VecXYZ Point, EqRay Edge)
        {
            try
            {
                if (Point == null)
                {
                    return false;
                }

                // Slide2 erhält den Abstand des ersten Punktes von der angefahrenen Kante
                var sounderOnEdge = EqRay.SounderPoint(Edge, Point);

                VecXYZ vecDistance = Point - sounderOnEdge;
                // The plane normal is normalized in place, which changes mNullPlane itself.
                mNullPlane.N.Normalize();
                var edgeDir = new VecXYZ(Edge.Dir);
                edgeDir.Normalize();

                // The help plane holds the edge and has its normal across the edge within
                // mNullPlane, so its distance is measured across the edge only.
                var helpPlane = new EqPlane(sounderOnEdge, VecXYZ.Cross(mNullPlane.N, edgeDir));
                mDistanceToEdge = Math.Abs(helpPlane.DistanceToPoint(Point));

                mRefDir = new VecXYZ();
                // If the point is almost on the edge, mRefDir stays a zero vector so no noisy
                // direction is used.
                if (vecDistance.Length() > 0.0001)
                {
                    mRefDir = new VecXYZ(vecDistance);
                }

                return true;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Ermittelt die Position des Cursor im World-Koordinatensystem auf die im Parameter übergegeb
        /// übergebene Ebene
        /// </summary>
        /// <param name="CursorWorld">Lokation</param>
        /// <param name="Edge">NullPlane</param>
        protected VecXYZ PlacePointinDistance(VecXYZ CursorWorld, EqRay Edge)
        {
            try
            {
                var mdi = Mdi;
                if (mNullPlane == null)
                {
                    return null;
                }

                // mLine existiert nur wenn dieses ausgefüllt wurde
                if (CursorWorld != null && mRefDir != null)
                {
                    VecXYZ sounderOnEdge = EqRay.SounderPoint(Edge, CursorWorld);
                    // Setting Z to 0 changes mRefDir itself, so the offset stays horizontal on
                    // every later call too.
                    mRefDir.Z = 0;
                    var point = sounderOnEdge + mRefDir;

                    return point;
                }

                return null;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// True wenn der Punkt zwischen zwei Punkten liegt. Der Aufpunkt des Lote muß dazu im Bereich von 
        /// P1 - P2 zu finden sein
        /// </summary>
        /// <param name="P1">1. Punkt der definierten Strecke</param>
        /// <param name="P2">2. Punkt der definierten Strecke</param>
        /// <param name="K">der zu prüfende Punkt</param>
        /// <returns>true wenn der Punkt zwischen den zwei Punkte ist.</returns>
        protected bool PointBetweenTwoPoints(VecXYZ P1, VecXYZ P2, VecXYZ K)
        {
            try
            {
                VecXYZ Point1 = P1;
                VecXYZ Point2 = P2;

                // Points closer than 0.01 in plan are swapped before the test.
                if (Math.Abs(VecXYZ.GetDistanceXY(P1, P2)) < 0.01)
                {
                    Point1 = P2;
                    Point2 = P1;
                }

                // 400 is the tolerance passed to IsPointOnLine.
                if(VecXYZ.IsPointOnLine(K, Point1, Point2,400))
                {
                    return true;
                }

                return false;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
    }
}
