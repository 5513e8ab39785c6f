/*
 * Stores address and contact records and keeps an axis-aligned 2D rectangle for bounds and
 * clipping work. DataBlock holds one record of thirteen text fields. ProjectInfoData keeps four
 * such records (project, builder, planner, structural planner) plus a date, and exposes static
 * lists of key names for each role. RectangleXY tracks min and max corners and a Z range; it grows
 * through its side setters and Add, tests points, and clips line segments against its edges. Most
 * methods catch exceptions, pass them to Globals.AddError, and return null or false instead of
 * throwing.
 */
using System;
using System.Windows.Forms;

namespace BeaverDll.Common
{
    /// <summary>
    /// One address or contact record; every field starts as an empty string, so a default instance
    /// never holds null text.
    /// </summary>
    public class DataBlock
    {
        public string msName = "";
        public string msNName = "";
        public string msTitle = "";
        public string msStrasse = "";
        public string msHNr = "";
        public string msPLZ = "";
        public string msOrt = "";
        public string msTelefonNr = "";
        public string msFaxNr = "";
        public string msMail = "";
        public string msLand = "";
        public string msZusatz = "";
        public string msRemark = "";

        public DataBlock() { }

        /// <summary>
        /// The phone number comes before the fax number here, and the place name comes before both;
        /// callers must follow this order, which differs from SetDataBlock's parameter order.
        /// </summary>
        public DataBlock(string name, string nname, string title, string strasse, string hnr, string plz, string ort, string telNr, string faxNr, string mail, string land, string zusatz, string rmrk)
        {
            msName = name;
            msNName = nname;
            msTitle = title;
            msStrasse = strasse;
            msHNr = hnr;
            msPLZ = plz;
            msOrt = ort;
            msFaxNr = faxNr;
            msMail = mail;
            msTelefonNr = telNr;
            msLand = land;
            msZusatz = zusatz;
            msRemark = rmrk;
        }

        /// <summary>
        /// A null block throws here, because this constructor catches nothing. Sharing the string
        /// references is harmless since strings are immutable.
        /// </summary>
        public DataBlock(DataBlock block)
        {
            msName      = block.msName;
            msNName     = block.msNName;
            msTitle     = block.msTitle;
            msStrasse   = block.msStrasse;
            msHNr       = block.msHNr;
            msPLZ       = block.msPLZ;
            msOrt       = block.msOrt;
            msFaxNr     = block.msFaxNr;
            msMail      = block.msMail;
            msTelefonNr = block.msTelefonNr;
            msLand      = block.msLand;
            msZusatz    = block.msZusatz;
            msRemark    = block.msRemark;
        }

        /// <summary>
        /// Builds an independent record through the copy constructor; changing fields on the clone
        /// leaves this instance untouched.
        /// </summary>
        public DataBlock Clone()
        {
            try
            {
                return new DataBlock(this);
            }
            catch (Exception vErr)
            {
                Globals.AddError(vErr);
                return null;
            }
        }

        /// <summary>
        /// A null blockObj throws on the first read, before any assignment, so this record stays
        /// unchanged and false is returned after logging.
        /// </summary>
        public bool CopyData(DataBlock blockObj)
        {
            try
            {
                msName = blockObj.msName;
                msNName = blockObj.msNName;
                msTitle = blockObj.msTitle;
                msStrasse = blockObj.msStrasse;
                msHNr = blockObj.msHNr;
                msPLZ = blockObj.msPLZ;
                msOrt = blockObj.msOrt;
                msFaxNr = blockObj.msFaxNr;
                msMail = blockObj.msMail;
                msTelefonNr = blockObj.msTelefonNr;
                msLand = blockObj.msLand;
                msZusatz = blockObj.msZusatz;
                msRemark = blockObj.msRemark;
                return true;
            }
            catch (Exception vErr)
            {
                Globals.AddError(vErr);
                return false;
            }
        }

        /// <summary>
        /// Returns the thirteen values in a fixed order: name, nname, title, street, house number,
        /// postcode, place, phone, fax, mail, country, extra and remark. Consumers that pair them
        /// by index with a key list depend on this order.
        /// </summary>
        public stringCollection GetAttribValues()
        {
            try
            {
                stringCollection vRes = new stringCollection();
                vRes.Add(msName);
                vRes.Add(msNName);
                vRes.Add(msTitle);
                vRes.Add(msStrasse);
                vRes.Add(msHNr);
                vRes.Add(msPLZ);
                vRes.Add(msOrt);
                vRes.Add(msTelefonNr);
                vRes.Add(msFaxNr);
                vRes.Add(msMail);
                vRes.Add(msLand);
                vRes.Add(msZusatz);
                vRes.Add(msRemark);
                return vRes;
            }
            catch (Exception vErr)
            {
                Globals.AddError(vErr);
                return null;
            }
        }
    }
    /// <summary>
    /// Groups the four role records with a project date, and holds the static key strings that name
    /// each field per role.
    /// </summary>
    public class ProjectInfoData
    {
        /// <summary>
        /// The static strings below are plain key names, grouped by prefix: project, bld, flt and
        /// struct. Each role-specific list method returns one group.
        /// </summary>
        public static string mprojectdate = "projectdate";

        public static string mprojectname = "projectname";
        public static string mprojectfile = "projectfile";
        public static string mprojectstrasse = "projectstrasse";
        public static string mprojecthnr = "projecthnr";
        public static string mprojectplz = "projectplz";
        public static string mprojectort = "projectort";
        public static string mprojecttel = "projecttel";
        public static string mprojectfax = "projectfax";
        public static string mprojectmail = "projectmail";
        public static string mprojectland = "projectland";
        public static string mprojectzusatz = "projectzusatz";
        public static string mprojectremark = "projectremark";

        public static string mbldname = "bldname";
        public static string mbldnname = "bldnname";
        public static string mbldadresses = "bldadresses";
        public static string mbldstrasse = "bldstrasse";
        public static string mbldhnr = "bldhnr";
        public static string mbldplz = "bldplz";
        public static string mbldort = "bldort";
        public static string mbldtel = "bldtel";
        public static string mbldfax = "bldfax";
        public static string mbldmail = "bldmail";
        public static string mbldland = "bldland";
        public static string mbldzusatz = "bldzusatz";
        public static string mbldremark = "bldremark";

        public static string mfltname = "fltname";
        public static string mfltnname = "fltnname";
        public static string mfltadresses = "fltadresses";
        public static string mfltstrasse = "fltstrasse";
        public static string mflthnr = "flthnr";
        public static string mfltplz = "fltplz";
        public static string mfltort = "fltort";
        public static string mflttel = "flttel";
        public static string mfltfax = "fltfax";
        public static string mfltmail = "fltmail";
        public static string mfltland = "fltland";
        public static string mfltzusatz = "fltzusatz";
        public static string mfltremark = "fltremark";

        public static string mstructname = "structname";
        public static string mstructnname = "structnname";
        public static string mstructadresses = "structadresses";
        public static string mstructstrasse = "structstrasse";
        public static string mstructhnr = "structhnr";
        public static string mstructplz = "structplz";
        public static string mstructort = "structort";
        public static string mstructtel = "structtel";
        public static string mstructfax = "structfax";
        public static string mstructmail = "structmail";
        public static string mstructland = "structland";
        public static string mstructzusatz = "structzusatz";
        public static string mstructremark = "structremark";

        /// <summary>
        /// A key name for a setting; no code here reads or writes it.
        /// </summary>
        public static string mstShowDialogNextNewProject = "ShowDialogNextNewProject";

        /// <summary>
        /// The constructor creates all four records, so SetDataBlock can copy into them without
        /// null checks.
        /// </summary>
        public DataBlock mProjInfo;
        public DataBlock mBuilderInfo;
        public DataBlock mPlanerInfo;
        public DataBlock mStructurePlanerInfo;
        public string msDate = "";

        public ProjectInfoData()
        {
            mProjInfo = new DataBlock();
            mBuilderInfo = new DataBlock();
            mPlanerInfo = new DataBlock();
            mStructurePlanerInfo = new DataBlock();
            // Starts from today's date in the current culture's short format; SetDate can
            // overwrite it later.
            msDate = DateTime.Now.ToShortDateString();
        }

        /// <summary>
        /// Takes ort after mail, but passes it to DataBlock's constructor in that constructor's own
        /// order, so each value lands in the right field. It returns false only for
        /// eBlockInfo.error or an exception.
        /// </summary>
        public bool SetDataBlock(string name, string nname, string title, string strasse, string hnr, string plz, string telNr, string faxNr, string mail, string ort, string land, string zusatz, string rmrk, eBlockInfo blockInfo)
        {
            try
            {
                if (blockInfo == eBlockInfo.error)
                {
                    return false;
                }
                // Builds a temporary record and copies it into the existing one. This keeps the
                // same object, so code holding a reference to mBuilderInfo and the others sees the
                // new values.
                DataBlock dataBlock = new DataBlock(name, nname, title, strasse, hnr, plz, ort, telNr, faxNr, mail, land, zusatz, rmrk);
                switch (blockInfo)
                {
                    case eBlockInfo.builder:
                        {
                            mBuilderInfo.CopyData(dataBlock);
                            break;
                        }
                    case eBlockInfo.planer:
                        {
                            mPlanerInfo.CopyData(dataBlock);
                            break;
                        }
                    case eBlockInfo.strctPlaner:
                        {
                            mStructurePlanerInfo.CopyData(dataBlock);
                            break;
                        }
                    // eBlockInfo.proj and any unlisted enum value both write to the project
                    // record.
                    case eBlockInfo.proj:
                    default:
                        {
                            mProjInfo.CopyData(dataBlock);
                            break;
                        }
                }
                // CopyData's result is ignored, so true means a target was chosen, not that the
                // copy succeeded.
                return true;
            }
            catch (Exception vErr)
            {
                Globals.AddError(vErr);
                return false;
            }
        }

        /// <summary>
        /// Stores the string as given, with no parsing or check of its format.
        /// </summary>
        public void SetDate(string date)
        {
            msDate = date;
        }

        /// <summary>
        /// Returns twelve project keys; the date key is not among them and is kept separately in
        /// msDate.
        /// </summary>
        public static stringCollection ProjInfos()
        {
            try
            {
                stringCollection vRes = new stringCollection();
                vRes.Add(mprojectname);
                vRes.Add(mprojectfile);
                vRes.Add(mprojectstrasse);
                vRes.Add(mprojecthnr);
                vRes.Add(mprojectplz);
                vRes.Add(mprojectort);
                vRes.Add(mprojecttel);
                vRes.Add(mprojectfax);
                vRes.Add(mprojectmail);
                vRes.Add(mprojectland);
                vRes.Add(mprojectzusatz);
                vRes.Add(mprojectremark);
                return vRes;
            }
            catch (Exception vErr)
            {
                Globals.AddError(vErr);
                return null;
            }
        }

        /// <summary>
        /// Returns the thirteen builder keys, including the addresses entry, in the order listed in
        /// the fields above.
        /// </summary>
        public static stringCollection BuildesInfo()
        {
            try
            {
                stringCollection vRes = new stringCollection();
                vRes.Add(mbldname);
                vRes.Add(mbldnname);
                vRes.Add(mbldadresses);
                vRes.Add(mbldstrasse);
                vRes.Add(mbldhnr);
                vRes.Add(mbldplz);
                vRes.Add(mbldort);
                vRes.Add(mbldtel);
                vRes.Add(mbldfax);
                vRes.Add(mbldmail);
                vRes.Add(mbldland);
                vRes.Add(mbldzusatz);
                vRes.Add(mbldremark);
                return vRes;
            }
            catch (Exception vErr)
            {
                Globals.AddError(vErr);
                return null;
            }
        }

        /// <summary>
        /// Same layout as BuildesInfo, using the flt-prefixed keys.
        /// </summary>
        public static stringCollection PlanerInfos()
        {
            try
            {
                stringCollection vRes = new stringCollection();
                vRes.Add(mfltname);
                vRes.Add(mfltnname);
                vRes.Add(mfltadresses);
                vRes.Add(mfltstrasse);
                vRes.Add(mflthnr);
                vRes.Add(mfltplz);
                vRes.Add(mfltort);
                vRes.Add(mflttel);
                vRes.Add(mfltfax);
                vRes.Add(mfltmail);
                vRes.Add(mfltland);
                vRes.Add(mfltzusatz);
                vRes.Add(mfltremark);
                return vRes;
            }
            catch (Exception vErr)
            {
                Globals.AddError(vErr);
                return null;
            }
        }

        /// <summary>
        /// Same layout as BuildesInfo, using the struct-prefixed keys.
        /// </summary>
        public static stringCollection StructPlanerInfo()
        {
            try
            {
                stringCollection vRes = new stringCollection();
                vRes.Add(mstructname);
                vRes.Add(mstructnname);
                vRes.Add(mstructadresses);
                vRes.Add(mstructstrasse);
                vRes.Add(mstructhnr);
                vRes.Add(mstructplz);
                vRes.Add(mstructort);
                vRes.Add(mstructtel);
                vRes.Add(mstructfax);
                vRes.Add(mstructmail);
                vRes.Add(mstructland);
                vRes.Add(mstructzusatz);
                vRes.Add(mstructremark);
                return vRes;
            }
            catch (Exception vErr)
            {
                Globals.AddError(vErr);
                return null;
            }
        }
    }
    /// <summary>
    /// Axis-aligned rectangle in the XY plane with a separate Z range. The empty state sets min to
    /// +1E16 and max to -1E16, so the first value given to a growing setter replaces the sentinel.
    /// </summary>
    [Serializable]
    public class RectangleXY
    {
        public VecXY mPointMin;

        public VecXY mPointMax;

        /// <summary>
        /// Starts at +1E16 and mMaxZ at -1E16, so the first minZ or maxZ assignment always wins.
        /// </summary>
        private double mMinZ = 1E+16;

        private double mMaxZ = -1E+16;

        /// <summary>
        /// For the empty state, |(-1E16) - 1E16| = 2E16 exceeds 1E16 and yields 0. Abs also keeps
        /// the result non-negative when corners are swapped.
        /// </summary>
        public double Width
        {
            get
            {
                double vWidth = Math.Abs(mPointMax.X - mPointMin.X);
                if (vWidth > 1E+16)
                {
                    return 0;
                }
                else
                {
                    return vWidth;
                }
            }
        }

        public double Height
        {
            get
            {
                double vHeight = Math.Abs(mPointMax.Y - mPointMin.Y);
                if (vHeight > 1E+16)
                {
                    return 0;
                }
                else
                {
                    return vHeight;
                }
            }
        }

        /// <summary>
        /// The getter reads whichever corner is smaller, so it works on unnormalized corners. The
        /// setter only extends and never shrinks: with Left at 2, setting 5 keeps 2 and setting -1
        /// gives -1.
        /// </summary>
        public double Left
        {
            get
            {
                return Math.Min(mPointMin.X, mPointMax.X);
            }
            set
            {
                mPointMin.X = Math.Min(mPointMin.X, value);
            }
        }

        /// <summary>
        /// Extend-only, like Left: the new value replaces mPointMax.X only when it is larger.
        /// </summary>
        public double Right
        {
            get
            {
                return Math.Max(mPointMin.X, mPointMax.X);
            }
            set
            {
                mPointMax.X = Math.Max(mPointMax.X, value);
            }
        }

        public double Bottom
        {
            get
            {
                return Math.Min(mPointMin.Y, mPointMax.Y);
            }
            set
            {
                mPointMin.Y = Math.Min(mPointMin.Y, value);
            }
        }

        public double Top
        {
            get
            {
                return Math.Max(mPointMin.Y, mPointMax.Y);
            }
            set
            {
                mPointMax.Y = Math.Max(mPointMax.Y, value);
            }
        }

        /// <summary>
        /// With nothing assigned, this returns min(1E16, -1E16) = -1E16, and maxZ returns +1E16.
        /// Assignments only widen the range.
        /// </summary>
        public double minZ
        {
            get
            {
                return Math.Min(mMinZ, mMaxZ);
            }
            set
            {
                mMinZ = Math.Min(mMinZ, value);
            }
        }

        public double maxZ
        {
            get
            {
                return Math.Max(mMinZ, mMaxZ);
            }
            set
            {
                mMaxZ = Math.Max(mMaxZ, value);
            }
        }

        /// <summary>
        /// The setter moves the box and keeps its size. Because Width and Height use Abs, the
        /// result is normalized. Example: center (5,5) with width 4 and height 2 gives min (3,4)
        /// and max (7,6). An empty box has size 0 and collapses onto the point.
        /// </summary>
        public VecXY centerPt
        {
            get
            {
                return new VecXY(0.5 * (mPointMin.X + mPointMax.X), 0.5 * (mPointMin.Y + mPointMax.Y));
            }
            set
            {
                double vHalfh = 0.5 * Height;
                double vHalfw = 0.5 * Width;
                mPointMin.X = value.X - vHalfw;
                mPointMin.Y = value.Y - vHalfh;
                mPointMax.X = value.X + vHalfw;
                mPointMax.Y = value.Y + vHalfh;
            }
        }

        public RectangleXY()
        {
            mPointMin = new VecXY(1E+16, 1E+16);
            mPointMax = new VecXY(-1E+16, -1E+16);
        }

        /// <summary>
        /// Copies both points without sorting them; the Z range keeps its empty defaults.
        /// </summary>
        public RectangleXY(VecXY pointMin, VecXY pointMax)
        {
            mPointMin = new VecXY(pointMin);
            mPointMax = new VecXY(pointMax);
        }

        public RectangleXY(VecXY CenterPoint, double Width, double Height)
        {
            mPointMin = new VecXY(CenterPoint.X - (Width * 0.5), CenterPoint.Y - (Height * 0.5));
            mPointMax = new VecXY(CenterPoint.X + (Width * 0.5), CenterPoint.Y + (Height * 0.5));
        }

        /// <summary>
        /// Takes only X and Y from the 3D center; the Z range stays at its defaults and ignores the
        /// center's Z.
        /// </summary>
        public RectangleXY(VecXYZ CenterPoint, double Width, double Height)
        {
            mPointMin = new VecXY(CenterPoint.X - (Width * 0.5), CenterPoint.Y - (Height * 0.5));
            mPointMax = new VecXY(CenterPoint.X + (Width * 0.5), CenterPoint.Y + (Height * 0.5));
        }

        public RectangleXY(double MinX, double MinY, double MaxX, double MaxY)
        {
            mPointMin = new VecXY(MinX, MinY);
            mPointMax = new VecXY(MaxX, MaxY);
        }

        /// <summary>
        /// A null source gives the empty state. Otherwise corners and Z limits are copied, so the
        /// new box does not share VecXY objects with rect.
        /// </summary>
        public RectangleXY(RectangleXY rect)
        {
            if (rect == null)
            {
                mPointMin = new VecXY(1E+16, 1E+16);
                mPointMax = new VecXY(-1E+16, -1E+16);
                return;
            }
            mPointMin = new VecXY(rect.mPointMin);
            mPointMax = new VecXY(rect.mPointMax);
            mMinZ = rect.mMinZ;
            mMaxZ = rect.mMaxZ;
        }

        /// <summary>
        /// When bCheck is true the corners are sorted per axis: P1 (4,1) and P2 (2,3) give min
        /// (2,1) and max (4,3). When false they are copied as given.
        /// </summary>
        public RectangleXY(VecXY P1, VecXY P2, bool bCheck)
        {
            if (!bCheck)
            {
                mPointMin = new VecXY(P1);
                mPointMax = new VecXY(P2);
                return;
            }
            mPointMin = new VecXY(Math.Min(P1.X, P2.X), Math.Min(P1.Y, P2.Y));
            mPointMax = new VecXY(Math.Max(P1.X, P2.X), Math.Max(P1.Y, P2.Y));
        }

        /// <summary>
        /// Transforms only the two stored corners; the Z range is untouched and the corners are not
        /// renormalized afterwards. The side getters still read the correct min and max.
        /// </summary>
        public void trans(Matrix32 m)
        {
            mPointMin = m.MultPoint(mPointMin);
            mPointMax = m.MultPoint(mPointMax);
        }

        public void trans(Matrix43 m)
        {
            mPointMin = m.MultPoint2(mPointMin);
            mPointMax = m.MultPoint2(mPointMax);
        }

        /// <summary>
        /// True only when both sides are below 1E-5. A box thin in only one direction, such as 0 by
        /// 10, is not empty; the sentinel state counts as empty because Width and Height return 0.
        /// </summary>
        public bool IsEmpty()
        {
            if (Width < 0.00001 && Height < 0.00001)
            {
                return true;
            }
            return false;
        }

        public bool Inside(VecXY testPt)
        {
            return Inside(testPt.X, testPt.Y);
        }

        /// <summary>
        /// The test is inclusive on every side, so points on the border count as inside. It reads
        /// through the side getters, so corner order does not matter.
        /// </summary>
        public bool Inside(double X, double Y)
        {
            if (X > Right)
            {
                return false;
            }
            if (X < Left)
            {
                return false;
            }
            if (Y > Top)
            {
                return false;
            }
            if (Y < Bottom)
            {
                return false;
            }
            return true;
        }

        public bool Inside(VecXY testPt, double dTol)
        {
            return Inside(testPt.X, testPt.Y, dTol);
        }

        /// <summary>
        /// Grows every side by dTol before testing; a negative dTol shrinks the box.
        /// </summary>
        public bool Inside(double X, double Y, double dTol)
        {
            if (X > Right + dTol)
            {
                return false;
            }
            if (X < Left - dTol)
            {
                return false;
            }
            if (Y > Top + dTol)
            {
                return false;
            }
            if (Y < Bottom - dTol)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Swaps coordinates per axis so that mPointMin holds the lower X and Y. Clipp and
        /// ClippLine build edges from the raw corners and rely on this order.
        /// </summary>
        public void Normalize()
        {
            double minx = Math.Min(mPointMin.X, mPointMax.X);
            double miny = Math.Min(mPointMin.Y, mPointMax.Y);
            double maxx = Math.Max(mPointMin.X, mPointMax.X);
            double maxy = Math.Max(mPointMin.Y, mPointMax.Y);
            mPointMin.X = minx;
            mPointMin.Y = miny;
            mPointMax.X = maxx;
            mPointMax.Y = maxy;
        }

        /// <summary>
        /// First rejects points outside the box grown by Tol, then accepts those within Tol of any
        /// side. With a box 0..10 and Tol 0.5, (9.7,5) is true, (5,5) is false because it is too
        /// deep inside, and (11,5) is false.
        /// </summary>
        public bool PointOnBorder(VecXY testPoint, double Tol)
        {
            if (testPoint.X > Right + Tol)
            {
                return false;
            }
            if (testPoint.X < Left - Tol)
            {
                return false;
            }
            if (testPoint.Y > Top + Tol)
            {
                return false;
            }
            if (testPoint.Y < Bottom - Tol)
            {
                return false;
            }
            if (testPoint.X > Right - Tol)
            {
                return true;
            }
            if (testPoint.X < Left + Tol)
            {
                return true;
            }
            if (testPoint.Y > Top - Tol)
            {
                return true;
            }
            if (testPoint.Y < Bottom + Tol)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the extend-only side setters, so the box becomes the union in XY; the Z range is
        /// not merged. Example: (0,0)-(2,2) plus (1,1)-(5,3) gives (0,0)-(5,3). An empty box simply
        /// takes rect's sides.
        /// </summary>
        public void Add(RectangleXY rect)
        {
            if (rect == null)
            {
                return;
            }
            Top = rect.Top;
            Left = rect.Left;
            Bottom = rect.Bottom;
            Right = rect.Right;
            Normalize();
        }

        /// <summary>
        /// Returns the point from VecXY.IntersectionPoint only when it also lies on both segments
        /// within 0.001; otherwise it returns null.
        /// </summary>
        private VecXY ClippLine(VecXY p1, VecXY p2, VecXY p3, VecXY p4)
        {
            if (VecXY.IntersectionPoint(p1, p2, p3, p4, out var res) && VecXY.IsPointOnLine(res, p1, p2, 0.001) && VecXY.IsPointOnLine(res, p3, p4, 0.001))
            {
                return res;
            }
            return null;
        }
        /// <summary>
        /// When the segment crosses the edge, the endpoint inside the box (within 1E-4) is kept and
        /// the other is moved to the crossing. p1 is tested first. Returns true only when an
        /// endpoint was moved.
        /// </summary>
        private bool ClippLine12(ref VecXY p1, ref VecXY p2, VecXY p3, VecXY p4)
        {
            VecXY res;
            if (VecXY.IntersectionPoint(p1, p2, p3, p4, out res) && VecXY.IsPointOnLine(res, p1, p2, 0.0001) && VecXY.IsPointOnLine(res, p3, p4, 0.0001))
            {
                if (Inside(p1, 0.0001))
                {
                    p2 = new VecXY(res);
                    return true;
                }
                if (Inside(p2, 0.0001))
                {
                    p1 = new VecXY(res);
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Takes the first branch when an endpoint is inside. It trims the segment against the four
        /// edges (bottom, right, top, left) built from the raw corners, so the box must be
        /// normalized. It succeeds only when both ends end up inside within 1E-4.
        /// </summary>
        public bool Clipp(ref VecXY p1, ref VecXY p2)
        {
            if (Inside(p1) || Inside(p2))
            {
                ClippLine12(ref p1, ref p2, mPointMin, new VecXY(mPointMax.X, mPointMin.Y));
                ClippLine12(ref p1, ref p2, new VecXY(mPointMax.X, mPointMin.Y), mPointMax);
                ClippLine12(ref p1, ref p2, mPointMax, new VecXY(mPointMin.X, mPointMax.Y));
                ClippLine12(ref p1, ref p2, new VecXY(mPointMin.X, mPointMax.Y), mPointMin);
                if (!(Inside(p1, 0.0001) && Inside(p2, 0.0001)))
                {
                    return false;
                }
                return true;
            }
            // Both endpoints are outside here. t1 and t2 keep the original segment for all four
            // edge tests, even after p1 or p2 are overwritten.
            int edgecount = 0;
            VecXY pItx;
            VecXY t1 = new VecXY(p1);
            VecXY t2 = new VecXY(p2);
            // Edges are tried in the order bottom, right, top, left. The first crossing goes to p1
            // and the second to p2, so the result can run in the opposite direction from the
            // input.
            pItx = ClippLine(t1, t2, new VecXY(Left, Bottom), new VecXY(Right, Bottom));
            if (pItx != null)
            {
                if (edgecount == 0)
                {
                    p1 = new VecXY(pItx);
                }
                edgecount++;
            }
            pItx = ClippLine(t1, t2, new VecXY(Right, Bottom), new VecXY(Right, Top));
            if (pItx != null)
            {
                if (edgecount == 0)
                {
                    p1 = new VecXY(pItx);
                }
                else
                {
                    p2 = new VecXY(pItx);
                }
                edgecount++;
            }
            // Returns as soon as two crossings are found; the remaining edges are not tested.
            if (edgecount == 2)
            {
                return true;
            }
            pItx = ClippLine(t1, t2, new VecXY(Right, Top), new VecXY(Left, Top));
            if (pItx != null)
            {
                if (edgecount == 0)
                {
                    p1 = new VecXY(pItx);
                }
                else
                {
                    p2 = new VecXY(pItx);
                }
                edgecount++;
            }
            if (edgecount == 2)
            {
                return true;
            }
            pItx = ClippLine(t1, t2, new VecXY(Left, Top), new VecXY(Left, Bottom));
            if (pItx != null)
            {
                if (edgecount == 0)
                {
                    p1 = new VecXY(pItx);
                }
                else
                {
                    p2 = new VecXY(pItx);
                }
                edgecount++;
            }
            if (edgecount == 2)
            {
                return true;
            }
            // Fewer than two crossings reports failure, but with one crossing p1 has already been
            // replaced through the ref parameter.
            return false;
        }

        /// <summary>
        /// Returns a closed ring of five points with the first corner repeated at the end, so
        /// poly[i] to poly[i+1] for i from 0 to 3 gives the four edges. IsPointInside and the
        /// static ClippLine rely on this layout.
        /// </summary>
        public static VecXY[] GetPoly(float minX, float minY, float maxX, float maxY)
        {
            VecXY[] vRes = new VecXY[5]
            {
            new VecXY(minX, minY),
            new VecXY(maxX, minY),
            new VecXY(maxX, maxY),
            new VecXY(minX, maxY),
            new VecXY(minX, minY)
            };
            return vRes;
        }

        /// <summary>
        /// Reads poly[0] as the min corner, poly[1].X as max X and poly[2].Y as max Y, which
        /// matches GetPoly. Comparisons are strict, so points on the border are outside.
        /// </summary>
        public static bool IsPointInside(VecXY[] poly, VecXY point)
        {
            if (point.X > poly[0].X && point.X < poly[1].X && point.Y > poly[0].Y && point.Y < poly[2].Y)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// If both ends are inside, the line is left unchanged and true is returned. Otherwise
        /// crossings with the four edges are collected; a second crossing counts only if it lies
        /// more than 2.0 units from the first. That keeps a corner hit, which shows up on two
        /// adjacent edges, from counting twice.
        /// </summary>
        public static bool ClippLine(VecXY[] poly, ref VecXY lineP1, ref VecXY lineP2)
        {
            if (IsPointInside(poly, lineP1) && IsPointInside(poly, lineP2))
            {
                return true;
            }
            int nItx = 0;
            VecXY[] pItx = new VecXY[2];
            VecXY res = new VecXY();
            for (int i = 0; i < 4; i++)
            {
                if (VecXY.IntersectionPoint(poly[i], poly[i + 1], lineP1, lineP2, out res) && VecXY.IsPointOnLine(res, lineP1, lineP2, 0.001) && VecXY.IsPointOnLine(res, poly[i], poly[i + 1], 0.001))
                {
                    if (nItx == 0)
                    {
                        pItx[0] = new VecXY(res);
                        nItx = 1;
                        continue;
                    }
                    if (pItx[0].GetDistanceTo(res) > 2.0)
                    {
                        pItx[1] = new VecXY(res);
                        nItx = 2;
                        break;
                    }
                }
            }
            // Two crossings replace both ends, in edge order rather than the input direction.
            if (nItx == 2)
            {
                lineP1 = new VecXY(pItx[0]);
                lineP2 = new VecXY(pItx[1]);
                return true;
            }
            // One crossing keeps the strictly inside endpoint and moves the other to the crossing.
            // If neither end is strictly inside, it falls through to false and leaves both ends
            // unchanged.
            if (nItx == 1)
            {
                if (IsPointInside(poly, lineP1))
                {
                    lineP2 = new VecXY(pItx[0]);
                    return true;
                }
                if (IsPointInside(poly, lineP2))
                {
                    lineP1 = new VecXY(pItx[0]);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the clipped start and writes the clipped end through lP2. The edges are built
        /// from mPointMin plus Width and Height, so corners must be normalized. A crossing is
        /// accepted when it falls within the edge's extent; its position along the segment is not
        /// checked.
        /// </summary>
        public VecXY ClippLine(VecXY lP1, ref VecXY lP2)
        {
            VecXY bvp = mPointMin;
            VecXY bvdxp = new VecXY(mPointMin.X + Width, mPointMin.Y);
            VecXY evp = mPointMax;
            VecXY bvdyp = new VecXY(mPointMin.X, mPointMin.Y + Height);
            bool bClp = false;
            // Bottom edge: a crossing becomes the new start. Later tests use this moved start,
            // which lies on the same line, so the line direction does not change.
            if (VecXY.IntersectionPoint(lP1, lP2, bvp, bvdxp, out var ip) && ip.X >= bvp.X && ip.X <= bvdxp.X)
            {
                lP1 = new VecXY(ip);
                bClp = true;
            }
            // Top edge: if the bottom already matched, this crossing becomes the end and the
            // method returns right away.
            if (VecXY.IntersectionPoint(lP1, lP2, bvdyp, evp, out ip) && ip.X >= bvdyp.X && ip.X <= evp.X)
            {
                if (bClp)
                {
                    lP2 = ip;
                    return lP1;
                }
                lP1 = new VecXY(ip);
                bClp = true;
            }
            // Left edge: this follows the same first-or-second pattern, but it does not set bClp,
            // so a right-edge hit below still overwrites lP2.
            if (VecXY.IntersectionPoint(lP1, lP2, bvp, bvdyp, out ip) && ip.Y >= bvp.Y && ip.Y <= bvdyp.Y)
            {
                if (bClp)
                {
                    lP2 = ip;
                    return lP1;
                }
                lP1 = new VecXY(ip);
            }
            // Right edge: a crossing always becomes the end point.
            if (VecXY.IntersectionPoint(lP1, lP2, bvdxp, evp, out ip) && ip.Y >= bvdxp.Y && ip.Y <= evp.Y)
            {
                lP2 = ip;
            }
            return lP1;
        }

        /// <summary>
        /// True only when this box lies strictly inside the box from a (min) to b (max); touching
        /// sides gives false.
        /// </summary>
        public bool IsInsideRectangle(VecXY a, VecXY b)
        {
            if (mPointMin.X > a.X && mPointMax.X < b.X && mPointMin.Y > a.Y && mPointMax.Y < b.Y)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Strict test against the box shrunk by tol on every side. With a box 0..10 and tol 1,
        /// (0.5,5) is false and (2,5) is true.
        /// </summary>
        public bool IsPointInside(VecXY P, double tol)
        {
            if (P.X - tol > mPointMin.X && P.X + tol < mPointMax.X && P.Y - tol > mPointMin.Y && P.Y + tol < mPointMax.Y)
            {
                return true;
            }
            return false;
        }
    }
}
