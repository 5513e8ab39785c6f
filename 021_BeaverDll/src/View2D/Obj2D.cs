/*
 * Turns nodes of an NC tree into 2D drawing objects and defines the base class they share. Read
 * makes the requested node current, builds the inverse of its parent's matrix and picks a builder
 * by node name; each builder combines the node's matrix with that inverse, so positions end up
 * relative to the parent. Primitives take their colours, pen and hatch from SetDrawFormat, and
 * macros reuse the same builders for each node in their bough. Read and ReadImageObj catch any
 * exception, report it to Globals.AddError and return null. Obj2D holds the style, layer and tree
 * data and virtual draw, pick, grip and transform hooks; its defaults return null or false or do
 * nothing.
 */
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.View3D.XModel;

namespace BeaverDll.View2D;

[Serializable]
public class Obj2D
{
	/// <summary>
	/// Fields marked NonSerialized are skipped by binary serialization and come back as 0 or null,
	/// not as their initializers (for example -1 for the layer numbers).
	/// </summary>
	[NonSerialized]
	public short mMaterialItem;
	[NonSerialized]
	public eBoxTypes mBoxTyp;
	[NonSerialized]
	public D2DPartialGraphics mPartialRef;
	[NonSerialized]
	public object mTag;
	/// <summary>
	/// Serialized, unlike mPartialRef, so only this index into the parent's partial list survives
	/// serialization.
	/// </summary>
	public byte mPartialItem;
	public byte mPenIndex;
	public byte mPenStyle;
	public string mHatchName;
	[NonSerialized]
	protected short mWallLayerNumber = -1;
	[NonSerialized]
	protected short mLayerNumber = -1;

	public int mTreeID = -1;

	public int mFilterNumber = -1;

	public short mHatchStyle = -1;

	public Color mFillColor = Color.White;

	public Color mEdgeColor = Color.Black;

	public bool mbShow = true;

	public virtual eObj2DTypes typ => eObj2DTypes.nothing;

	public int treeID
	{
		get
		{
			return mTreeID;
		}
		set
		{
			mTreeID = value;
		}
	}

	public int filterNumber
	{
		get
		{
			return mFilterNumber;
		}
		set
		{
			mFilterNumber = value;
		}
	}

	public short wallLayerNumber
	{
		get
		{
			return mWallLayerNumber;
		}
		set
		{
			mWallLayerNumber = value;
		}
	}

	public short layerNumber
	{
		get
		{
			return mLayerNumber;
		}
		set
		{
			mLayerNumber = value;
		}
	}

	public eBoxTypes boxTyp
	{
		get
		{
			return mBoxTyp;
		}
		set
		{
			mBoxTyp = value;
		}
	}

	/// <summary>
	/// Setting a partial also records its position in its parent's mPartials list in mPartialItem;
	/// PartialGraphicsEx sets the reference alone and leaves the index as it was.
	/// </summary>
	public D2DPartialGraphics partialGraphics
	{
		get
		{
			return mPartialRef;
		}
		set
		{
			mPartialRef = value;
			if (mPartialRef != null)
			{
				mPartialItem = (byte)mPartialRef.parent.mPartials.IndexOf(mPartialRef);
			}
		}
	}

	public virtual string toolTipMask => "{0} {1}/{2}";

	/// <summary>
	/// The base gives both maxZ and minZ the same large value.
	/// </summary>
	public virtual double maxZ => 1E+16;

	public virtual double minZ => 1E+16;

	public virtual bool Visible => mbShow;

	public virtual D2DPartialGraphics PartialGraphicsEx
	{
		set
		{
			mPartialRef = value;
		}
	}

	/// <summary>
	/// Packs the current colours as ARGB ints, with pen and hatch settings, into a new format
	/// object; OverrideDrawFormat(Object2DDrawFormat) reads the same fields back.
	/// </summary>
	public virtual Object2DDrawFormat DrawFormat => new Object2DDrawFormat(mEdgeColor.ToArgb(), mFillColor.ToArgb(), mPenStyle, mPenIndex, mHatchStyle, mHatchName, 0);

	public Obj2D()
	{
	}

	/// <summary>
	/// Copies the shared style, layer and tree data; mTag and mPartialRef are copied as references,
	/// so the copy and the source share those objects.
	/// </summary>
	public virtual void CopyBaseData(Obj2D baseObj)
	{
		mTreeID = baseObj.mTreeID;
		mFilterNumber = baseObj.mFilterNumber;
		mWallLayerNumber = baseObj.mWallLayerNumber;
		mLayerNumber = baseObj.mLayerNumber;
		mBoxTyp = baseObj.mBoxTyp;
		mTag = baseObj.mTag;
		mFillColor = baseObj.mFillColor;
		mEdgeColor = baseObj.mEdgeColor;
		mPartialRef = baseObj.mPartialRef;
		mPartialItem = baseObj.mPartialItem;
		mPenIndex = baseObj.mPenIndex;
		mPenStyle = baseObj.mPenStyle;
		mHatchStyle = baseObj.mHatchStyle;
		mHatchName = baseObj.mHatchName;
		mbShow = baseObj.mbShow;
	}

	/// <summary>
	/// Takes only the tree, filter, layer and box-type data from a model object; colours, pen and
	/// hatch keep their current values.
	/// </summary>
	public virtual void CopyBaseData(MBaseObj xModelObj)
	{
		mTreeID = xModelObj.mTreeID;
		mFilterNumber = xModelObj.mFilterNumber;
		mWallLayerNumber = xModelObj.mWallLayerNumber;
		mLayerNumber = xModelObj.mLayerNumber;
		mBoxTyp = xModelObj.mBoxTyp;
	}

	public virtual Obj2D Clone()
	{
		return null;
	}

	public virtual void OverrideTextFormat(CaptionSettings s)
	{
	}

	public virtual void OverrideDrawFormat(Object2DDrawFormat drF)
	{
		mEdgeColor = Color.FromArgb(drF.mLineColor);
		mFillColor = Color.FromArgb(drF.mFillColor);
		mPenIndex = drF.miPenWidth;
		mPenStyle = drF.miPenStyle;
		mHatchStyle = drF.miHatch;
		mHatchName = drF.msHatch;
	}

	public virtual void OverrideDrawFormat(Object2DDrawFormat drF, bool showUnit, bool showNullDecimals)
	{
	}

	public virtual void DistChanger(double distTrans)
	{
	}

	public virtual Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
	{
		return null;
	}

	public virtual RectangleXY GetBox()
	{
		return null;
	}

	public virtual void Draw(Device2D dev)
	{
	}

	/// <summary>
	/// DrawInactive, DrawBox and DrawWireframe fall back to the normal Draw unless a subclass gives
	/// them their own look.
	/// </summary>
	public virtual void DrawInactive(Device2D dev)
	{
		Draw(dev);
	}

	public virtual void DrawBox(Device2D dev)
	{
		Draw(dev);
	}

	public virtual void DrawWireframe(Device2D dev)
	{
		Draw(dev);
	}

	public virtual void DrawReversible(Device2D dev)
	{
	}

	public virtual bool Pick(VecXYZ rayOrig, VecXYZ rayDir, ref double dDistance, ref VecXYZ interPoint)
	{
		return false;
	}

	public virtual List<LineXY> GetDrawingLines()
	{
		return null;
	}

	public virtual void Move(VecXY newPlacePoint)
	{
	}

	public virtual void MoveOnDir(VecXY moveVector)
	{
	}

	public virtual void MoveOnDirWithOriginPoint(VecXY moveVector)
	{
	}

	public virtual void ResetDrawing()
	{
	}

	public virtual Obj2DList CreateGrips()
	{
		return null;
	}

	public virtual bool HasRegionIntersection(double x1, double x2, double y1, double y2)
	{
		return false;
	}

	/// <summary>
	/// Both overloads ignore the transform at this level and return an untransformed Clone, which
	/// is null unless a subclass overrides Clone.
	/// </summary>
	public virtual Obj2D GetTransformedClone(VecXY u)
	{
		return Clone();
	}

	public virtual Obj2D GetTransformedClone(Matrix32 M)
	{
		return Clone();
	}

	public virtual Obj2D GetGripReference(GripPoint grip)
	{
		return null;
	}

	public virtual void TransformGripReference(GripPoint grip, VecXY Pos)
	{
	}

	public virtual bool CheckGripReference(GripPoint grip)
	{
		return false;
	}

	public virtual bool GetMaxPoint(VecXY R, ref VecXY P, ref double dis)
	{
		return false;
	}

	public virtual Obj2DList Clip(VecXY a, VecXY b)
	{
		return null;
	}

	public virtual LayerObjects CreateLineList(Matrix43 M, D2DPartialGraphics G)
	{
		return null;
	}

	/// <summary>
	/// Fails with null when treeID cannot be made current or when any step throws. Name cases other
	/// than those listed also return null, because obj stays unset.
	/// </summary>
	public static Obj2D Read(NCTreeStructW tree, int treeID, D2DPartialGraphics partial, bool drawPC)
	{
		try
		{
			if (!tree.NODE_SetAsCurrent(treeID))
			{
				return null;
			}
			int treeID_Parent = tree.NODE_GetParentID();
			// Multiplying each node matrix by this inverse takes out the parent's transform, so
			// the built geometry lies in the parent's frame.
			Matrix43 parentMatrixInv = Matrix43.Invert(tree.NODE_GetMatrix(treeID_Parent));
			Obj2D obj = null;
			int machineNumber = tree.NODE_GetMachineNumber();
			switch (tree.NODE_GetName())
			{
			case "PosMark":
			{
				Matrix43 nodeMatrix = new Matrix43(tree.NODE_GetCurrentMatrix()) * parentMatrixInv;
				double lenX = NcTreeUtils.GetAttibuteDouble(tree, "LenX");
				string markText = NcTreeUtils.GetAttibuteString(tree, "Text");
				string markExtraText = NcTreeUtils.GetAttibuteString(tree, "ExtraText");
				int markTreeID = NcTreeUtils.GetAttibuteLong(tree, "TreeID");
				byte markTextInd = (byte)NcTreeUtils.GetAttibuteLong(tree, "TextInd");
				VecXYZ placePoint = nodeMatrix.MultPointX(0.0);
				VecXYZ movedPointVec = null;
				// The moved point is set only for a real offset along X; a LenX of 1E-06 or less
				// leaves movedPoint at its default.
				if (lenX > 1E-06)
				{
					movedPointVec = new VecXYZ(nodeMatrix.MultPointX(lenX));
				}
				Obj2DPosMark obj2DPosMark = new Obj2DPosMark(new VecXY(placePoint), machineNumber)
				{
					text = markText,
					mTreeID = markTreeID,
					mTextInd = markTextInd
				};
				// Only a non-empty extra text replaces the mark's default.
				if (markExtraText.Length != 0)
				{
					obj2DPosMark.extraText = markExtraText;
				}
				obj2DPosMark.mEdgeColor = Color.FromArgb(NcTreeUtils.GetAttibuteLong(tree, "ARGB"));
				if (movedPointVec != null)
				{
					obj2DPosMark.movedPoint = new VecXY(movedPointVec);
				}
				obj = obj2DPosMark;
				break;
			}
			case "HeightQuota":
			{
				Matrix43 nodeMatrix = new Matrix43(tree.NODE_GetCurrentMatrix()) * parentMatrixInv;
				double lenX = NcTreeUtils.GetAttibuteDouble(tree, "LenX");
				VecXYZ startPoint = nodeMatrix.MultPointX(0.0);
				VecXYZ endPoint = nodeMatrix.MultPointX(lenX);
				double height = NcTreeUtils.GetAttibuteDouble(tree, "Height");
				// Flags are stored as strings, and only the exact text "1" counts as true.
				bool switchVertical = NcTreeUtils.GetAttibuteString(tree, "SwitchVertical") == "1";
				bool fillTriangle = NcTreeUtils.GetAttibuteString(tree, "FillTriangle") == "1";
				byte textInd = (byte)NcTreeUtils.GetAttibuteLong(tree, "TextInd");
				byte penIndex = (byte)NcTreeUtils.GetAttibuteLong(tree, "PenInd");
				MeasureFormatPara measureFormatPara = new MeasureFormatPara();
				measureFormatPara.ReadParameterFromTree(tree);
				obj = new Obj2DHeightQuota(new VecXY(startPoint), new VecXY(endPoint), height, switchVertical, fillTriangle, measureFormatPara)
				{
					textInd = textInd,
					mPenIndex = penIndex
				};
				break;
			}
			case "MeasureArc":
			{
				Matrix43 nodeMatrix = new Matrix43(tree.NODE_GetCurrentMatrix()) * parentMatrixInv;
				double lenX = NcTreeUtils.GetAttibuteDouble(tree, "LenX");
				double p3X = NcTreeUtils.GetAttibuteDouble(tree, "P3X");
				double p3Y = NcTreeUtils.GetAttibuteDouble(tree, "P3Y");
				double p4X = NcTreeUtils.GetAttibuteDouble(tree, "P4X");
				double p4Y = NcTreeUtils.GetAttibuteDouble(tree, "P4Y");
				int textInd = Convert.ToInt32(NcTreeUtils.GetAttibuteDouble(tree, "TextInd"));
				// Only the first two points go through nodeMatrix. P3 and P4 are taken as stored.
				obj = new Obj2DMeasureAngle(nodeMatrix.MultPoint2(0.0, 0.0), nodeMatrix.MultPoint2(lenX, 0.0), new VecXY(p3X, p3Y), new VecXY(p4X, p4Y), drawPC)
				{
					mTextInd = (byte)textInd,
					mShowLineToAnglePoint = tree.NODE_AttribGet("L") == null
				};
				break;
			}
			case "Measure":
			{
				Matrix43 nodeMatrix = new Matrix43(tree.NODE_GetCurrentMatrix()) * parentMatrixInv;
				// Inverse of the node's own matrix, used below to bring each client's position
				// into the measurement's frame.
				Matrix43 parentMatrix = Matrix43.Invert0(nodeMatrix);
				double lenX = NcTreeUtils.GetAttibuteDouble(tree, "LenX");
				double placeDist = NcTreeUtils.GetAttibuteDouble(tree, "PlaceDist");
				bool dottedLine = NcTreeUtils.GetAttibuteString(tree, "DottedLine") == "1";
				double distToNullExt = NcTreeUtils.GetAttibuteDouble(tree, "DistToNullExt");
				byte penIndex = (byte)NcTreeUtils.GetAttibuteLong(tree, "PenInd");
				MeasureFormatPara measureFormatPara = new MeasureFormatPara();
				measureFormatPara.ReadParameterFromTree(tree);
				VecXYZ startPoint = nodeMatrix.MultPointX(0.0);
				VecXYZ endPoint = nodeMatrix.MultPointX(lenX);
				Obj2DMeasurementChain obj2DMeasurementChain = new Obj2DMeasurementChain(partial, new VecXY(startPoint), new VecXY(endPoint), placeDist, measureFormatPara, machineNumber, dottedLine);
				obj2DMeasurementChain.mDistToNullExt = distToNullExt;
				obj2DMeasurementChain.mPenIndex = penIndex;
				int textInd = NcTreeUtils.GetAttibuteLong(tree, "TextInd");
				AttributeW attributeW = tree.NODE_AttribGet("Co");
				if (attributeW != null)
				{
					obj2DMeasurementChain.mEdgeColor = Color.FromArgb(int.Parse(attributeW.cVal));
				}
				// The loop reads each client from this same node again, because selecting a client
				// changes the current node and the attributes read after it come from the client.
				tree.NODE_SetAsCurrent(treeID);
				int clientCount = tree.NODE_ClientGetCnt();
				for (int j = 0; j < clientCount; j++)
				{
					if (!tree.NODE_SetAsCurrent(treeID))
					{
						continue;
					}
					tree.NODE_ClientSetAsCurrent(j);
					int clientMachineNumber = tree.NODE_GetMachineNumber();
					Matrix43 clientMatrix = new Matrix43(tree.NODE_GetCurrentMatrix()) * parentMatrixInv;
					bool isPointNullExt = NcTreeUtils.GetAttibuteString(tree, "IsPointNullExt") == "1";
					bool showDottedLineIfOuterPoint = NcTreeUtils.GetAttibuteString(tree, "ShowDottedLineIfOuterPoint") == "1";
					VecXYZ pointPos = (clientMatrix * parentMatrix).MultPointX(0.0);
					// A client without a machine number is classed by its own LenX. For example
					// LenX 12.5 gives 81007, a chaining point with that length, while LenX 0 gives
					// 81008, a vertical point.
					if (clientMachineNumber < 0)
					{
						if (NcTreeUtils.GetAttibuteDouble(tree, "LenX") > 0.0)
						{
							clientMachineNumber = 81007;
						}
						else
						{
							clientMachineNumber = 81008;
						}
					}
					MeasurePointBase measurePointBase = null;
					switch (clientMachineNumber)
					{
					case 81007:
					{
						double pointLenX = NcTreeUtils.GetAttibuteDouble(tree, "LenX");
						measurePointBase = new MeasurePointChaining(obj2DMeasurementChain, new VecXY(pointPos), pointLenX);
						if (tree.NODE_AttribGet("x") != null)
						{
							((MeasurePointChaining)measurePointBase).mTextPos = new VecXY(NcTreeUtils.GetAttibuteDouble(tree, "x"), NcTreeUtils.GetAttibuteDouble(tree, "y"));
						}
						break;
					}
					case 81008:
					{
						measurePointBase = new MeasurePointVertical(obj2DMeasurementChain, new VecXY(pointPos));
						measurePointBase.mIsPointNullExt = isPointNullExt;
						attributeW = tree.NODE_AttribGet("C");
						if (attributeW != null)
						{
							((MeasurePointVertical)measurePointBase).mTextBrush = Color.FromArgb(int.Parse(attributeW.cVal));
						}
						break;
					}
					}
					// Clients whose machine number matches neither case are skipped, so the chain
					// can end up with fewer points than clients.
					if (measurePointBase != null)
					{
						measurePointBase.mShowDottedLineIfOuterPoint = showDottedLineIfOuterPoint;
						obj2DMeasurementChain.AddMeasurePoint(measurePointBase);
					}
				}
				// When the long read gives a negative value, the raw "TextInd" text is parsed as a
				// byte instead. If that attribute is missing, the access throws and the outer
				// catch returns null.
				if (textInd < 0)
				{
					obj2DMeasurementChain.mTextIndex = byte.Parse(tree.NODE_AttribGet("TextInd").cVal);
				}
				else
				{
					obj2DMeasurementChain.mTextIndex = (byte)textInd;
				}
				// Runs once, after every point has been added, so the arrangement sees the whole
				// chain.
				obj2DMeasurementChain.ArrangeMeasurePoints();
				obj = obj2DMeasurementChain;
				break;
			}
			case "Caption":
				return ReadCaptionObj(tree, parentMatrixInv, machineNumber);
			case "Line":
				return ReadLineObj(tree, parentMatrixInv);
			case "Rect":
				return ReadRectangleObj(tree, parentMatrixInv);
			case "Circle":
				return ReadCircleObj(tree, parentMatrixInv);
			case "Arc":
				return ReadArcObj(tree, parentMatrixInv);
			case "Polygon":
				return ReadPolygonObj(tree, bClosed: true);
			case "Polyline":
				return ReadPolygonObj(tree, bClosed: false);
			case "Macro":
				return ReadMacroObj(tree, parentMatrixInv, treeID);
			case "Image":
				return ReadImageObj(tree, parentMatrixInv);
			case "Text":
				obj = ReadTextObj(tree, parentMatrixInv);
				// The text's filter number comes from the node's machine number.
				obj.mFilterNumber = machineNumber;
				break;
			}
			return obj;
		}
		catch (Exception ex)
		{
			Globals.AddError(ex);
		}
		return null;
	}

	public static Obj2D ReadLineObj(NCTreeStructW tree, Matrix43 M)
	{
		// The node matrix is applied on top of the matrix passed in, so a line inside a macro
		// keeps the macro's frame.
		M = new Matrix43(tree.NODE_GetCurrentMatrix()) * M;
		double length = NcTreeUtils.GetAttibuteDouble(tree, "L");
		// The end point lies length units along the matrix's X axis from its origin. For example,
		// with length 10, X axis (0,1) and origin (5,5), it is (5,15).
		Line2D line2D = new Line2D((D2DPartialGraphics)null, (Object2DDrawFormat)null, M.GetOrigin(), new VecXY(length * M.M11 + M.M41, length * M.M12 + M.M42));
		SetDrawFormat(tree, line2D);
		return line2D;
	}

	public static Obj2D ReadRectangleObj(NCTreeStructW tree, Matrix43 M)
	{
		M = new Matrix43(tree.NODE_GetCurrentMatrix()) * M;
		Rect2D rect2D = new Rect2D(M.GetOrigin(), NcTreeUtils.GetAttibuteDouble(tree, "W"), NcTreeUtils.GetAttibuteDouble(tree, "H"));
		SetDrawFormat(tree, rect2D);
		return rect2D;
	}

	public static Obj2D ReadCircleObj(NCTreeStructW tree, Matrix43 M)
	{
		M = new Matrix43(tree.NODE_GetCurrentMatrix()) * M;
		Circle2D circle2D = new Circle2D((D2DPartialGraphics)null, (Object2DDrawFormat)null, M.GetOrigin(), NcTreeUtils.GetAttibuteDouble(tree, "R"));
		SetDrawFormat(tree, circle2D);
		return circle2D;
	}

	public static Obj2D ReadArcObj(NCTreeStructW tree, Matrix43 M)
	{
		M = new Matrix43(tree.NODE_GetCurrentMatrix()) * M;
		Arc2D arc2D = new Arc2D(null, null, M.GetOrigin(), NcTreeUtils.GetAttibuteDouble(tree, "R"), NcTreeUtils.GetAttibuteDouble(tree, "a1"), NcTreeUtils.GetAttibuteDouble(tree, "a2"));
		SetDrawFormat(tree, arc2D);
		return arc2D;
	}

	/// <summary>
	/// Reads coordinates as attribute pairs: X at an even index and Y at the next one, starting at
	/// index 0. Reading stops at the first attribute whose name does not start with "X". For
	/// example X0,Y0,X1,Y1,HT gives two points.
	/// </summary>
	public static Obj2D ReadPolygonObj(NCTreeStructW tree, bool bClosed)
	{
		List<VecXY> list = new List<VecXY>();
		int attribCount = tree.NODE_AttribCnt();
		for (int i = 0; i != attribCount; i += 2)
		{
			AttributeW attributeW = tree.NODE_AttribGet(i);
			if (attributeW == null || !attributeW.cName.StartsWith("X"))
			{
				break;
			}
			list.Add(new VecXY(double.Parse(attributeW.cVal), double.Parse(tree.NODE_AttribGet(i + 1).cVal)));
		}
		VecXY[] array = new VecXY[list.Count];
		list.CopyTo(array);
		Polygon2D obj2DPolygon;
		if (bClosed)
		{
			obj2DPolygon = new Polygon2D((D2DPartialGraphics)null, (Object2DDrawFormat)null, array);
		}
		else
		{
			Polyline2D polyline2D = new Polyline2D(null, null, array);
			obj2DPolygon = polyline2D;
		}
		SetDrawFormat(tree, obj2DPolygon);
		return obj2DPolygon;
	}

	/// <summary>
	/// Returns null when the text count attribute is missing; texts are then read as T0 to T(n-1),
	/// and a missing one throws.
	/// </summary>
	public static Obj2D ReadCaptionObj(NCTreeStructW tree, Matrix43 M, int machine)
	{
		AttributeW attributeW = tree.NODE_AttribGet("mTexte.Count");
		if (attributeW == null)
		{
			return null;
		}
		stringCollection stringCollection = new stringCollection();
		int textCount = int.Parse(attributeW.cVal);
		for (int i = 0; i != textCount; i++)
		{
			stringCollection.Add(tree.NODE_AttribGet("T" + i).cVal);
		}
		M = new Matrix43(tree.NODE_GetCurrentMatrix()) * M;
		Obj2DCaption obj2DCaption = new Obj2DCaption(M.MultPoint2(0.0, 0.0), M.MultPoint2(double.Parse(tree.NODE_AttribGet("LenX").cVal), 0.0), stringCollection, machine);
		attributeW = tree.NODE_AttribGet("FN");
		if (attributeW == null)
		{
			// The text index is read only when no "FN" attribute is present.
			obj2DCaption.mTextInd = byte.Parse(tree.NODE_AttribGet("TextInd").cVal);
		}
		obj2DCaption.mPenIndex = byte.Parse(tree.NODE_AttribGet("PenInd").cVal);
		obj2DCaption.mEdgeColor = Color.FromArgb(int.Parse(tree.NODE_AttribGet("Co").cVal));
		// The angle is stored in radians and kept in degrees here; for example 1.5708 becomes
		// about 90.
		obj2DCaption.mTextAng = double.Parse(tree.NODE_AttribGet("An").cVal) * 180.0 / Math.PI;
		obj2DCaption.showConnectionLine = tree.NODE_AttribGet("ShowConnectionLine").cVal == "1";
		return obj2DCaption;
	}

	/// <summary>
	/// Walks every node in the macro's bough and appends a primitive for each known machine number.
	/// 81037 leaves the switch and reaches the arc reader below. 81034 to 81036 and any unlisted
	/// number are skipped.
	/// </summary>
	public static Obj2D ReadMacroObj(NCTreeStructW tree, Matrix43 M, int macID)
	{
		Macro2D macro2D = new Macro2D();
		longArrayW longArrayW = tree.BOUGH_GetTreeIDArray(macID, -1, 0);
		for (int i = 0; i < longArrayW.Count; i++)
		{
			// Each child is made current before reading, because the Read* helpers take their
			// attributes from the current node.
			tree.NODE_SetAsCurrent(longArrayW.ItemVal(i));
			switch (tree.NODE_GetMachineNumber())
			{
			default:
				continue;
			case 81034:
				continue;
			case 81035:
				continue;
			case 81036:
				continue;
			case 81030:
				macro2D.mObjList.Add(ReadLineObj(tree, M));
				continue;
			case 81031:
				macro2D.mObjList.Add(ReadRectangleObj(tree, M));
				continue;
			case 81032:
				macro2D.mObjList.Add(ReadCircleObj(tree, M));
				continue;
			case 81033:
				macro2D.mObjList.Add(ReadPolygonObj(tree, bClosed: true));
				continue;
			case 81038:
				macro2D.mObjList.Add(ReadPolygonObj(tree, bClosed: false));
				continue;
			case 81037:
				break;
			case 81011:
				macro2D.mObjList.Add(ReadCaptionObj(tree, M, 81011));
				continue;
			}
			macro2D.mObjList.Add(ReadArcObj(tree, M));
		}
		return macro2D;
	}

	public static Obj2D ReadImageObj(NCTreeStructW tree, Matrix43 M)
	{
		System.IO.MemoryStream memoryStream = null;
		try
		{
			M = new Matrix43(tree.NODE_GetCurrentMatrix()) * M;
			memoryStream = new System.IO.MemoryStream(Convert.FromBase64String(tree.NODE_AttribGet("img").cVal));
			// The binder lets only Bitmap and Metafile from a System.Drawing assembly through. Any
			// other type throws, and the catch below returns null.
			Image image = (Image)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new ImageSerializationBinder() }.Deserialize(memoryStream);
			// The stored "rotF" number is cast straight to a RotateFlipType and applied before the
			// image is placed at the matrix translation.
			image.RotateFlip((RotateFlipType)NcTreeUtils.GetAttibuteLong(tree, "rotF"));
			return new Image2D(null, image, new VecXY(M.M41, M.M42), null, NcTreeUtils.GetAttibuteDouble(tree, "scal"));
		}
		catch (Exception ex)
		{
			Globals.AddError(ex);
			return null;
		}
		finally
		{
			// The stream is closed on both the success and the failure path.
			if (memoryStream != null)
			{
				memoryStream.Close();
			}
		}
	}

	public static Obj2D ReadTextObj(NCTreeStructW tree, Matrix43 M)
	{
		M = new Matrix43(tree.NODE_GetCurrentMatrix()) * M;
		// Only the matrix translation places the text; the "A" angle is passed on as stored and
		// not combined with the matrix.
		Obj2DTextMM obj2DTextMM = new Obj2DTextMM(tree.NODE_AttribGet("T").cVal, 0, (eTextPlacePoint)int.Parse(tree.NODE_AttribGet("P").cVal), new VecXYZ(M.M41, M.M42, 0.0), double.Parse(tree.NODE_AttribGet("A").cVal), new SolidBrush(Color.FromArgb(int.Parse(tree.NODE_AttribGet("C").cVal))));
		if (tree.NODE_AttribGet("FN") == null)
		{
			obj2DTextMM.mTextInd = byte.Parse(tree.NODE_AttribGet("i").cVal);
		}
		return obj2DTextMM;
	}

	/// <summary>
	/// Hatch and fill are set before the pen data. Without "HT" the hatch is -1 and a missing "FC"
	/// leaves the fill transparent. With "HT" and no "FC", the check at the end sets a white fill.
	/// </summary>
	public static void SetDrawFormat(NCTreeStructW tree, Obj2D obj)
	{
		AttributeW attributeW = tree.NODE_AttribGet("HT");
		if (attributeW != null)
		{
			obj.mHatchStyle = short.Parse(attributeW.cVal);
			attributeW = tree.NODE_AttribGet("FC");
			if (attributeW != null)
			{
				obj.mFillColor = Color.FromArgb(int.Parse(attributeW.cVal));
			}
		}
		else
		{
			obj.mHatchStyle = -1;
			attributeW = tree.NODE_AttribGet("FC");
			if (attributeW != null)
			{
				obj.mFillColor = Color.FromArgb(int.Parse(attributeW.cVal));
			}
			else
			{
				obj.mFillColor = Color.Transparent;
			}
		}
		obj.mEdgeColor = Color.FromArgb(NcTreeUtils.GetAttibuteLong(tree, "LC"));
		obj.mPenIndex = byte.Parse(tree.NODE_AttribGet("PW").cVal);
		obj.mPenStyle = byte.Parse(tree.NODE_AttribGet("PS").cVal);
		// attributeW still holds the "FC" lookup here, so this applies only when FC is missing and
		// a hatch style was read.
		if (attributeW == null && obj.mHatchStyle != -1)
		{
			obj.mFillColor = Color.White;
		}
	}

	/// <summary>
	/// Only a title block gives an edge result here; any other type reports nothing.
	/// </summary>
	public virtual ePickResults PickEdge(EqRay viewRay, double dMaxDis, ref EqRay Edge, ref VecXYZ sounderPoint, ref EqPlane IP, ref double dDis)
	{
		if (this is Obj2DTitleBlock)
		{
			return (this as Obj2DTitleBlock).PickEdge(viewRay, dMaxDis, ref Edge, ref sounderPoint, ref IP, ref dDis);
		}
		return ePickResults.nothing;
	}

	/// <summary>
	/// Limits BinaryFormatter to the two image types: each other name or assembly throws
	/// SerializationException.
	/// </summary>
	private sealed class ImageSerializationBinder : System.Runtime.Serialization.SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			if ((typeName == "System.Drawing.Bitmap" || typeName == "System.Drawing.Imaging.Metafile") && assemblyName != null && assemblyName.StartsWith("System.Drawing"))
			{
				return Type.GetType(typeName + ", " + assemblyName);
			}
			throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
		}
	}
}
