/*
 * Declares the wall model passed between host and plug-ins: three delegate types for first
 * positioning of aperture sections, then, inside the nested IHrbWall namespace, a layer-type enum
 * and interfaces. ICreateManager creates IHrbWall objects and places them into or reads them from
 * NCTreeStructW trees, whose nodes are addressed by int IDs. An IHrbWall holds windows and doors
 * as IApertureCollection and its layers as ILayerParamObjCollection; each ILayerParamObj carries
 * door and window IApertureEnlargement values, ITimber sills and a LogcabinApertureParamW. Because
 * the namespace and the wall interface share the name IHrbWall, outside code writes
 * IHrbWall.IHrbWall or IHrbWall.ICreateManager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MCppLink;
using BeaverDll.Common;
using DoubleEdit;

namespace VelveRix
{
    /// <summary>
    /// Erstpositionierungshandler
    /// </summary>
    public delegate void PlaceApertureSectionHandler(NCTreeStructW tree, int apertureID, int logcabinID, bool isNewAperAdmin, LogcabinApertureParamW para,
        double left, double right, double bottom, double top);
    /// <summary>
    /// Erstpositionierungshandler, wenn die gesamte Apertur zu einem Blockhausblockhaustakt gehören
    /// </summary>
    public delegate void PlaceApertureSectionsHandler(NCTreeStructW tree, int layerID, bool isNewAperAdmin, LogcabinApertureParamW para);
    /// <summary>
    /// Erstpositionierungshandler, wenn die Apertur in Wandebene quer liegt
    /// </summary>
    public delegate void PlaceApertureSlidewaysHandler(NCTreeStructW tree, int apertureID, int layerID, bool isNewAperAdmin, LogcabinApertureParamW para,
        double left, double right, double bottom, double top);

    namespace IHrbWall
    {
        /// <summary>
        /// Values run stud=0, board=1, logCabin=2, cladding=3 and on in declaration order up to
        /// ILTConstr; every name after ILTConstr is an alias of an earlier member, e.g.
        /// ILT_STANDARD, eBoard and board all equal 1. Converting such a value back to text yields
        /// one of the equal names, so compare values, not strings.
        /// </summary>
        [Serializable]
        public enum eILayerTypes { stud, board, logCabin, cladding, univers, battens, woodPlate, nothing, Balken, ilt_RigidInfill, HI_LAYER_CLEAR, real_finish, MatLayer, WALL, ElementCreation, LogCabinCreation, NailingCreation, Z_None, Z_Point, Z_Line, Z_Wall, Z_Opening, Z_Layer, Z_Reference, Z_Snap, Standard, HRBWALLLAYTYP_MATERIAL, Blockbohlen, cILTCoating, ILayerStucco, TVIS_MAIN_BEARING_LAYER, ILTConstr, eStud = stud, eBoard = board, eLogCabin = logCabin, eCladding = cladding, eUnivers = univers, eBattens = battens, eWoodPlate = woodPlate, logcabin = logCabin, ILT_PLATE = woodPlate, ILT_AISULATIONPLATE = cladding, ILT_STANDARD = board, ILT_PILLAR = stud, ILT_LOGCABIN = logCabin, ILT_PLANKINSULATION = univers, ILT_BATTENINSULATION = battens };

        public interface ICreateManager
        {
            IHrbWall NewWall();
            IHrbWall NewWall(string wallName, bool fromXML);
            IHrbWall NewWall(string wallName, string layerName);
            IHrbWall NewWall(IHrbWall w);
            List<String> GetWallNameListFromXML();
            IAperture GetAperture(NCTreeStructW tree, int aperID);
            /// <summary>
            /// The batch overload takes a list of walls, a puffer tree and flags for corners and
            /// partition; the single-wall overloads differ in how geometry is given: none, a
            /// polygon, or an axis with start and end points.
            /// </summary>
            void SetWallsIntoRaltalia(List<IHrbWall> wallCol, NCTreeStructW puffer, bool withCorners, bool withPartition);
            void SetWallIntoRaltalia(IHrbWall wall);
            /// <summary>
            /// These two overloads return an int, unlike the void ones, and both take the target
            /// tree and a parentID.
            /// </summary>
            int SetWallIntoRaltalia(IHrbWall wall, NCTreeStructW tree, Int32 parentID, List<VecXYZ> wallPoly);
            int SetWallIntoRaltalia(IHrbWall wall, NCTreeStructW tree, Int32 parentID,
                VecXYZ axisWall, VecXYZ axisStart, VecXYZ axisEnd, bool cornerWall1, bool withPartition);
            IHrbWall CallWallDefinitionDlg();
            /// <summary>
            /// Takes the wall's node ID, a cutting EqPlane, an intersection point and a distance,
            /// and returns an NCTreeStructW.
            /// </summary>
            NCTreeStructW TrimHrbWall(NCTreeStructW tree, int wallID, EqPlane cutPlane, VecXYZ interPt, double distance);
            void InitCmdEditWallDefinitionFromWall(List<int> pickedWalls);
            IHrbWall GetWallFromXML(string wallName);
            /// <summary>
            /// surPolys pairs each PolygonW with a list of PolygonW; toRoof and withoutRoof are
            /// independent flags, so all four combinations are possible.
            /// </summary>
            void AdjustWallToRoof(PolygonArrayW groundPolys, List<KeyValue<PolygonW, List<PolygonW>>> surPolys,
                int wallID, NCTreeStructW tree, int cntRaehm, double borderAbove, double roofDisplace, bool toRoof, bool withoutRoof);
            void ConvertWalls();
            /// <summary>
            /// withApertures defaults to true; C# copies that default into each calling assembly at
            /// compile time, so changing it here only affects callers once they are recompiled.
            /// </summary>
            IHrbWall GetWallFromTree(int wallID, bool withApertures = true);
            void CreatePartitionForWall(NCTreeStructW tree, int wallID, IHrbWall wall, bool halfLog);
            void AdjustWallToDormer(int dormerRoofID, int wallID, NCTreeStructW tree, bool cutOnParentRoof, bool cutToDormer);
            void StartEditPlugSocket(int plugID);
        }
        /// <summary>
        /// StartCoordinate, EndCoordinate, WallAngle and WallLength have no setters here;
        /// NewStartAndEndPoint takes start x, y, z and then end x, y, z, and both Compute methods
        /// return void.
        /// </summary>
        public interface IHrbWall
        {
            VecXYZ StartCoordinate { get; }
            VecXYZ EndCoordinate { get; }
            Double WallHight { get; set; }
            Double WallWidth { get; set; }
            String WallName { get; set; }
            double WallAngle { get; }
            double WallLength { get; }
            bool ApertureToCreate { get; set; }
            bool OutsideWall { get; set; }
            bool FixWallWidth { get; set; }
            int WallNumber { get; set; }
            String MatName { get; set; }
            /// <summary>
            /// Windows and doors sit in two separate collections of the same type;
            /// IAperture.IsWindow tells the kinds apart on a single item.
            /// </summary>
            IApertureCollection windows { get; }
            IApertureCollection doors { get; }
            /// <summary>
            /// Each inner list is one polygon of points; unlike surface, this property has no
            /// setter.
            /// </summary>
            List<List<VecXYZ>> opens { get; }
            List<VecXYZ> surface { get; set; }
            ILayerParamObjCollection layers { get; }
            /// <summary>
            /// The New methods give callers instances of the layer, window, door and collection
            /// interfaces without naming a concrete class.
            /// </summary>
            ILayerParamObj NewLayerParam();
            ILayerParamObj NewLayerParam(ILayerParamObj lpo);
            ILayerParamObjCollection NewLayerCollection();
            IAperture NewWindow();
            IApertureCollection NewWindowCollection();
            IAperture NewDoor();
            IApertureCollection NewDoorCollection();
            void NewStartAndEndPoint(double startX, double startY, double startZ, double endX, double endY, double endZ);
            void ComputeWallAngle();
            void ComputeWallLenght();
            IHrbWall Clone();
        }
        /// <summary>
        /// Side offsets plus an int ARF. The order here is Left, Right, Bottom, Top, as in
        /// SetWindowEnlargement and the placement delegates, but IGetApertureEnlargementHandler
        /// passes left, right, top, bottom, so map arguments by name, not position.
        /// </summary>
        public interface IApertureEnlargement
        {
            double Left { get; set; }
            double Right { get; set; }
            double Bottom { get; set; }
            double Top { get; set; }
            int ARF { get; set; }
            void SetMembers(String[] members);
            void AppendToStringBuilder(StringBuilder builder);
            string GetMemberString();
        }
        /// <summary>
        /// One opening: size, Parapet, PositionInWall, frame options and enlargements;
        /// AddEnlargement takes left, right, bottom, top in that order.
        /// </summary>
        public interface IAperture
        {
            double Width { get; set; }
            double Height { get; set; }
            double Parapet { get; set; }
            double PositionInWall { get; set; }
            bool WithFrame { get; set; }
            String Name { get; set; }
            bool CreateBoard { get; set; }
            bool CreateBorder { get; set; }
            bool CreateBorderFront { get; set; }
            double FrameWidth { get; set; }
            double FrameHeight { get; set; }
            void AddEnlargement(double left, double right, double bottom, double top);
            void ClearEnlargements();
            bool IsWindow();
            /// <summary>
            /// Both parameters are optional: withPoly defaults to false and polyPnts to null, so
            /// AddWingRow() passes no polygon.
            /// </summary>
            void AddWingRow(bool withPoly = false, List<VecXYZ> polyPnts = null);
            void AddWing(bool clearWingRows, int placard, int cntVertBars, int cntHoriBars);
            /// <summary>
            /// Returns untyped List&lt;List&lt;object&gt;&gt;, so callers must cast each element.
            /// </summary>
            List<List<object>> GetPolygons(bool viewInside);
            List<double> GetListBorderLength();
        }
        public interface IApertureCollection
        {
            int AddAperture(IAperture aper);
            IAperture GetItem(int i);
            int GetCount();
        }
        public interface ILayerParamObjCollection
        {
            /// <summary>
            /// Unlike IApertureCollection, this also replaces an item with SetItem and deletes one
            /// with Remove by index.
            /// </summary>
            int AddLpObj(ILayerParamObj lpObj);
            ILayerParamObj GetItem(int i);
            void SetItem(int i, ILayerParamObj lpo);
            int GetCount();
            void Remove(int index);
        }
        /// <summary>
        /// Parameters of one wall layer: geometry, partition, a main timber and a second Summer
        /// timber each with height, width, quill, chamber, dim type and name, sills, log settings,
        /// and door and window enlargements.
        /// </summary>
        public interface ILayerParamObj
        {
            string LayerName { get; set; }
            eILayerTypes LayerTyp { get; set; }
            int LayerNum { get; set; }
            double LayerThick { get; set; }
            double LayerOffset { get; set; }
            double LayerHight { get; set; }
            double LayerStartZ { get; set; }

            double PartitionStart { get; set; }
            double ThePartition { get; set; }
            eIPartition PartitionType { get; set; }
            String MatName { get; set; }

            double TimberHeight { get; set; }
            double TimberWidth { get; set; }
            double TimberQuill { get; set; }
            double TimberChamber { get; set; }
            eComponentDimType TimberType { get; set; }
            string TimberName { get; set; }
            /// <summary>
            /// TimberTypeName and SummerTypeName are read-only, while TimberName and SummerName can
            /// be set.
            /// </summary>
            string TimberTypeName { get; }
            string RhombusType { get; set; }
            double SummerHight { get; set; }
            double SummerWidth { get; set; }
            double AmntSummer { get; set; }
            double SummerQuill { get; set; }
            double SummerChamber { get; set; }
            eComponentDimType SummerType { get; set; }
            string SummerName { get; set; }
            string SummerTypeName { get; }
            List<ITimber> Sills { get; set; }
            double MaxLength { get; set; }
            bool bVarPartition { get; set; }
            bool RefForPartitionLayer { get; set; }
            string LogType { get; set; }
            double QuillHeight { get; set; }
            double ChamfWidth { get; set; }

            /// <summary>
            /// Enlargements come as get/set pairs per opening kind; each setter has an overload
            /// taking an IApertureEnlargement and one taking left, right, bottom, top.
            /// </summary>
            IApertureEnlargement GetDoorEnlargement();
            void SetDoorEnlargement(IApertureEnlargement value);
            IApertureEnlargement GetWindowEnlargement();
            void SetWindowEnlargement(IApertureEnlargement value);
            void SetWindowEnlargement(double left, double right, double bottom, double top);
            void SetDoorEnlargement(double left, double right, double bottom, double top);
            LogcabinApertureParamW GetLogcabinParam();
            void SetLogcabinParam(LogcabinApertureParamW logParam);
        }
        /// <summary>
        /// Timber with the size fields of the timber block in ILayerParamObj plus Material and
        /// Move; TypeName is read-only.
        /// </summary>
        public interface ITimber
        {
            double Height { get; set; }
            double Width { get; set; }
            double Quill { get; set; }
            double Chamber { get; set; }
            eComponentDimType Type { get; set; }
            string Name { get; set; }
            string TypeName { get; }
            string Material { get; set; }
            double Move { get; set; }
            string GetString();
        }
    }
}
