/*
 * Resizes the cross section of a node in a temporary buffer tree and then swaps that subtree back
 * into mTree with BOUGH_Replace. Machine number 41010 takes the wall path, which rebuilds the
 * construction and its plate. Any other number has its WY, HZ and sometimes LX parameters changed
 * and is shifted by a reference-edge matrix. TransferMachineUnits is a separate entry point that
 * trims a component in a caller-supplied buffer for one CNC node. The helpers share mTBuffer,
 * mBufferNodeID and mAxis, so these must be set before any Change_* helper runs. Exceptions are
 * passed to Globals.AddError and the method returns false or null.
 */
using System;
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Common
{
  public class TreeCNC_CrossSection : TreeCNC
  {
    public TreeCNC_CrossSection(NCTreeStructW tree)
      : base(tree)
    {
    }

    /// <summary>
    /// Working copy that is edited before it replaces the matching subtree in mTree; it is
    /// reassigned on each resize or transfer.
    /// </summary>
    private NCTreeStructW mTBuffer;

    private intCollection mDelIds;
    private intCollection mNewIds;
    
    /// <summary>
    /// ID of the component inside mTBuffer that the trim helpers act on; it is -1 until a public
    /// method sets it.
    /// </summary>
    private int mBufferNodeID = -1;

    /// <summary>
    /// Axis whose two end points give the trim plane position; ChangeCrossSection computes it and
    /// TransferMachineUnits sets it.
    /// </summary>
    private EqRay mAxis;
    
    /// <summary>
    /// Trims the buffer component with a plane at one end of mAxis, using face 1 of the CNC solid
    /// as the second plane and an empty third plane. It returns true only if TrimComponent reports
    /// a positive count.
    /// </summary>
    private bool Change_CNC_SAEGESCHNITT_0(int cncID)
    {
      EqPlane pl = new EqPlane();
      EqPlane hl = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 1));
      EqPlane vl = new EqPlane();

      // The node must be current because GetParameter reads RL from the current node.
      mTree.NODE_SetAsCurrent(cncID);

      // If RL rounds to 0 the plane sits at NewP2, otherwise at NewP1; for example, RL 0.4 gives
      // NewP2 and RL 0.6 gives NewP1.
      if (Math.Round(GetParameter(mTree, "RL")) == 0) pl.P = mAxis.NewP2;
      else pl.P = mAxis.NewP1;
      TreeCNC cnc = new TreeCNC(mTBuffer);
      cnc.TrimComponent(mBufferNodeID, pl, hl, vl, true, 0.0, out int num);

      if (num > 0) return true;
      return false;
    }

    /// <summary>
    /// Works like the plain cut above but takes faces 6 and 2 of the CNC solid as the second and
    /// third planes.
    /// </summary>
    private bool Change_CNC_HEXENSCHNITT(int cncID)
    {
      EqPlane pl = new EqPlane();
      EqPlane hl = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 6));
      EqPlane vl = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 2));
      mTree.NODE_SetAsCurrent(cncID);

      if (Math.Round(GetParameter(mTree, "RL")) == 0) pl.P = mAxis.NewP2;
      else pl.P = mAxis.NewP1;
      TreeCNC cnc = new TreeCNC(mTBuffer);
      cnc.TrimComponent(mBufferNodeID, pl, hl, vl, true, 0.0, out int num);
      if (num > 0) return true;
      return false;
    }

    ////Fußpunkt Eck-Radius Sonderfall 
    private bool Change_SOLID_CNC_ABGRATUNG(int cncID)
    {
      // The reference page is read from the CNC node, so it must be current first.
      mTree.NODE_SetAsCurrent(cncID);
      int refPage = mTree.NODE_CNC_GetReferencePage();

      FormularCut fc = new FormularCut(mTBuffer, mBufferNodeID, FormularCut.Page(refPage));
      EqRay axis = fc.GetVertialRay();

      // The trim plane passes through the point (10, half of sizeY, 0), which fc.matrix maps into
      // world space, and its normal is the direction of the vertical ray.
      VecXYZ vecP = new VecXYZ(10.0, fc.sizeY * 0.5, 0);
      EqPlane trimplane = new EqPlane(fc.matrix.MultPoint(vecP), axis.Dir);

      EqPlane pl = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 6));
      EqPlane hl = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 2));

      TreeCNC cnc = new TreeCNC(mTBuffer);

      if (cnc.CutAlongComponent(mBufferNodeID, trimplane, pl, hl, out int num))
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Rebuilds a wall. It places a new construction along the shifted axis, creates a plate of
    /// height Hz, reapplies material and attributes, copies selected child nodes, and replaces root
    /// in mTree.
    /// </summary>
    private bool ChangeCrossSectionWall(int nodeID, double Wy, double Hz, eReferenceEdge refEdge, int machine)
    {
      try
      {
        int root = nodeID;                                              // keep the wall ID

        // find existing one wall construction
        longArrayW gruppenVektor = mTree.BOUGH_GetTreeIDArray(root, 40000, 40009);
        // Exactly one node in the range 40000 to 40009 must exist under the wall; zero or several
        // matches abort the change.
        if ((gruppenVektor == null) || (gruppenVektor.Count != 1)) return false;

        nodeID = gruppenVektor.ItemVal(0);                // now, the construction

        // Common Work Parameters and preparations
        int im = mTree.NODE_GetParentID(root, 1);                       // get carrier
        Matrix43W crMat = mTree.NODE_GetMatrix(im);         // matrix of orientation system
        FormularCut form = new FormularCut(mTree, root, ((ePageTypes)0));
        double dLengthY = form.sizeY;
        double WyOff = 0;
        switch (refEdge)
        {
          case eReferenceEdge.TopLeft:
          case eReferenceEdge.MiddleLeft:
          case eReferenceEdge.BottomLeft:
            // The offset moves the axis across the old depth sizeY. With sizeY 300 and Wy 200, a
            // left edge gives 100 and a middle edge gives 50. Any edge not listed, including the
            // right-hand ones, keeps 0.
            WyOff = dLengthY - Wy;
            break;
          case eReferenceEdge.TopMiddle:
          case eReferenceEdge.MiddleMiddle:
          case eReferenceEdge.BottomMiddle:
            WyOff = (dLengthY - Wy) * 0.5;
            break;
          case eReferenceEdge.BottomRight:
            break;
        }

        EqRay axis = form.GetAxis(WyOff, 0);

        mTBuffer = new NCTreeStructW(root);
        mBufferNodeID = root;

        if (!mTBuffer.NODE_SelectComponent("HrbWall"))
          return false;

        // The axis ends are mapped into the carrier's local system by the inverse of its matrix
        // before the component is placed.
        Matrix43 iMat = (new Matrix43(crMat)).Invert();
        VecXYZ start = iMat.MultPoint(axis.Org);
        VecXYZ end = iMat.MultPoint(axis.NewP2);

        // Making root current supplies the name that NODE_GetName passes to the new construction.
        mTree.NODE_SetAsCurrent(root);
        // creaat the construction with same name as the wall, but with the correct parameters : (length, width, heigth) 
        mTBuffer.NODE_PlaceComponent(mTree.NODE_GetName(), start.convertW(), end.convertW(), 0.0, Wy, Hz);

        mTBuffer.NODE_SetAsCurrent(root);                               // copy the attributes of the wall to the new contructions
        int iAttC = mTree.NODE_AttribCnt();
        for(int i=0; i<iAttC; i++)
        {
          AttributeW attrib = mTree.NODE_AttribGet(i);
          mTBuffer.NODE_AttribSet(attrib.cName, attrib.cVal, attrib.bForCompare);
        }


        // create plate in the construction
        mTree.NODE_SetAsCurrent(gruppenVektor.ItemVal(0));

        AttributeW attribMyMat = mTree.NODE_AttribGet("Material");             // access to the plate in order to take their attributes.
        AttributeW attribMyVisuMat = mTree.NODE_AttribGet("VisuMat");          // Attributs also like "VisuMaterial"

        // The rectangle is axis length long and Hz high, with its first point at (0, Hz).
        PolygonW QPoly = new PolygonW();                                     // Plate on standard position, 90 to the construction
        QPoly.Flag = 1;  //  polygon
        QPoly.Add(new PolyPointW(0.0, Hz, 0.0));
        QPoly.Add(new PolyPointW(0.0, 0.0, 0.0));
        QPoly.Add(new PolyPointW(axis.Dir.Length(), 0.0, 0.0));
        QPoly.Add(new PolyPointW(axis.Dir.Length(), Hz, 0.0));

        int iStd = mTBuffer.PLATE_Create(mTBuffer.NODE_GetName(), QPoly, 40007, Wy, new Matrix43W());


        mTBuffer.NODE_SetAsCurrent(iStd);                           // Set the new plate of the same material and material presentation
        mTBuffer.NODE_SetWallLayerNumber(1);

        // The new plate is moved under the construction ID found above.
        mTBuffer.MoveIDs(iStd, gruppenVektor.ItemVal(0));

        SolidObjMaterialW mdMa = mTBuffer.StandardMaterialCreateFrom(attribMyMat.cVal, attribMyVisuMat.cVal);    //  Material-Object with parameter


        mTBuffer.NODE_SetAsCurrent(root);                         //  Insert the attributs of the construction to the Element of the wall
        mTBuffer.NODE_ClientSetAsCurrent(0);
        mTBuffer.NODE_SetMaterial(mdMa);

        // mTree's current node is now the construction, so this loop copies the construction's
        // attributes, not the wall's, onto root in the buffer.
        iAttC = mTree.NODE_AttribCnt();
        for (int i = 0; i < iAttC; i++)
        {
          AttributeW attrib = mTree.NODE_AttribGet(i);
          mTBuffer.NODE_AttribSet(attrib.cName, attrib.cVal, attrib.bForCompare);
        }

        mTree.NODE_SetCurrent(root);
        int c = mTree.NODE_ClientGetCnt();
        // Only the first child of root with machine number 80230 is copied, because the loop
        // breaks after it.
        for (int i = 0; i != c; i++)
        {
          nodeID = mTree.NODE_ClientGetID(i);
          if (mTree.NODE_GetMachineNumber(nodeID) == 80230)
          {
            mTBuffer.BOUGH_InsertNode(root, mTree, nodeID);
            break;
          }
        }
        mTree.NODE_SetCurrent(gruppenVektor.ItemVal(0));
        c = mTree.NODE_ClientGetCnt();
        for (int i = 0; i != c; i++)
        {
          nodeID = mTree.NODE_ClientGetID(i);
          // Every child of the construction with machine number 100 is copied and shifted. The y
          // shift is half the width change minus WyOff, and the z shift is half the height change.
          // For example, Wy 200, sizeY 300 and WyOff 50 give a y shift of -100.
          if (mTree.NODE_GetMachineNumber(nodeID) == 100)
          {
            nodeID = mTBuffer.BOUGH_InsertNode(gruppenVektor.ItemVal(0), mTree, nodeID);
            mTBuffer.NODE_MovementSet(nodeID, false, true, 0.0, (0.5 * (Wy - form.sizeY)) - WyOff, 0.5 * (Hz - form.sizeZ));
          }
        }

        mTree.BOUGH_Replace(root, mTBuffer, root);
        return true;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }

      return false;
    }

    /// <summary>
    /// Returns true after a successful replacement. It returns false on any exception or when the
    /// wall path fails.
    /// </summary>
    public bool ChangeCrossSection(int nodeID, double Lx, double Wy, double Hz, eReferenceEdge refEdge)
    {
      try
      {
        int machine = mTree.NODE_GetMachineNumber(nodeID);
        if (machine == 41010)
        {
          return ChangeCrossSectionWall(nodeID, Wy, Hz, refEdge, machine);
        }
        else
        {
          mTBuffer = new NCTreeStructW(true);

          mBufferNodeID = nodeID;

          // The node is copied under a new logical client that carries the matrix of its parent
          // carrier, so it keeps its position in the buffer.
          mTBuffer.BOUGH_InsertNode(mTBuffer.NODE_CreateLogicalClient(0, "", mTree.NODE_GetMatrix(mTree.NODE_GetParentID(nodeID, 1))), true, mTree, nodeID);

          mTBuffer.NODE_SetAsCurrent(nodeID);
          XYZW pos = mTBuffer.SOLID_MovementGet(-1);
          if (pos == null)
          {
            // A missing movement is treated as (0, 0, 0), so later no sign correction is applied.
            pos = new XYZW(0, 0, 0);
          }

          // LX is written only for machine 10501 and only when Lx is above 0.1.
          if (machine == 10501 && Lx > 0.1)
          {
            mTBuffer.NODE_ParameterSet("LX", Lx);
          }

          double WyOff = 0;
          // Machine 10502 keeps its WY, so WyOff stays 0.
          if (machine != 10502)
          {
            // The old value is read before the new one is written; with an old WY of 80 and a new
            // one of 100, WyOff is 20.
            WyOff = Wy - mTBuffer.NODE_ParameterGet(1).dVal;
            mTBuffer.NODE_ParameterSet("WY", Wy);
          }

          double HzOff = Hz - mTBuffer.NODE_ParameterGet(2).dVal;
          mTBuffer.NODE_ParameterSet("HZ", Hz);

          Matrix43W transMat = ComputeRefEdgeTransformMatrix(new Matrix43(mTBuffer.NODE_GetCurrentMatrix()), refEdge, WyOff, HzOff, pos.GetY(), pos.GetZ());
          // The solid is recomputed after the shift so that the axis points read next reflect the
          // new size.
          mTBuffer.BOUGH_TranslationCoordinates(nodeID, transMat);

          mTBuffer.SOLID_Compute(nodeID);

          XYZW pt1 = new XYZW();
          XYZW pt2 = new XYZW();

          mTBuffer.NODE_GetAxisPoints(pt1, pt2);
          // Later trims use this axis through mAxis.
          mAxis = new EqRay(true, pt1.GetX(), pt1.GetY(), pt1.GetZ(), pt2.GetX(), pt2.GetY(), pt2.GetZ());

          mTree.BOUGH_Replace(nodeID, mTBuffer, nodeID);
        }
        return true;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
        return false;
      }
    }

    /// <summary>
    /// Takes the buffer, axis and component ID from the caller, then picks the trim helper from the
    /// CNC node's machine number. Any other machine number does nothing, and the helpers' results
    /// are discarded.
    /// </summary>
    public void TransferMachineUnits(NCTreeStructW tree, EqRay axis, int comID, int cncID)
    {
      try
      {
        // Achse       -> Neue Achse
        // ComponentID -> BufferID

        mTBuffer = tree;
        mBufferNodeID = comID;
        mAxis = axis;

        switch (mTree.NODE_GetMachineNumber(cncID))
        {
          case 100:                       ////Fußpunkt Senkrechter Schnit
            Change_CNC_SAEGESCHNITT_0(cncID);
            break;
          case 103:                             ////Fußpunkt Hexen Schnitt
            Change_CNC_HEXENSCHNITT(cncID);
            break;
          case 101:                            ////Fußpunkt Eck-Radius Sonderfall
          case 102:                                ////Fußpunkt Eck-Radius Sonderfall
            Change_SOLID_CNC_ABGRATUNG(cncID);
            break;
        }
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }

    /// <summary>
    /// Builds a translation (0, vy, vz) and puts it between the inverse of C and C. Half of each
    /// size change goes toward or away from the chosen edge, and a non-zero existing offset y or z
    /// takes away another half step against its sign.
    /// </summary>
    public Matrix43W ComputeRefEdgeTransformMatrix(Matrix43 C, eReferenceEdge refEdge, double dy, double dz, double y, double z)
    {
      try
      {
        double vy = 0;
        double vz = 0;
        Matrix43 iC = Matrix43.Invert(C);

        switch (refEdge)
        {

          case eReferenceEdge.BottomLeft:
            // Example: with dy 20, dz 10 and y = z = 0, BottomLeft gives vy = -10 and vz = 5. With
            // y > 0, vy becomes -20.
            vy = -dy * 0.5;
            vz = dz * 0.5;
            break;
          case eReferenceEdge.BottomMiddle:
            vz = dz * 0.5;
            break;
          case eReferenceEdge.BottomRight:
            vy = dy * 0.5;
            vz = dz * 0.5;
            break;
          case eReferenceEdge.TopLeft:
            vy = -dy * 0.5;
            vz = -dz * 0.5;
            break;
          case eReferenceEdge.TopMiddle:
            vz = -dz * 0.5;
            break;
          case eReferenceEdge.TopRight:
            vy = dy * 0.5;
            vz = -dz * 0.5;
            break;
          case eReferenceEdge.MiddleLeft:
            vy = -dy * 0.5;
            break;
          case eReferenceEdge.MiddleRight:
            vy = dy * 0.5;
            break;
        }

        // Math.Sign gives -1 or 1 here, so the correction is always exactly half of dy or dz.
        if (y != 0)
        {
          vy -= dy * 0.5 * Math.Sign(y);
        }

        if (z != 0)
        {
          vz -= dz * 0.5 * Math.Sign(z);
        }

        return ((iC *
            new Matrix43((double)1, (double)0, (double)0,
                         (double)0, (double)1, (double)0,
                         (double)0, (double)0, (double)1, (double)0, vy, vz)
            ) * C).ConvertW();
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
      // Reached only after an exception; callers get null instead of a matrix.
      return null;
    }
  }
}
