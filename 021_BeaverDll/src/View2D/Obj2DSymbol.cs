using System;

using BeaverDll.Common;

namespace BeaverDll.View2D
{
  /// <summary>
  /// Group whose pick can move the snap point.
  /// </summary>
  public class Obj2DSymbol : Obj2DGroup
  {
    public Obj2DSymbol() : base() { }

    ///<summary>
    ///Erzeugt eine neue Symbol mit transformierten Koordinaten.
    ///Die KoordinatenMatrix des jedem Linienelement wird mit der der übergebenen Matrix multipliziert 
    ///und das neue Objekt Obj2DSymbolnklon mit transformierten Koordinaten zurückgegeben.
    ///</summary>
    override public Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
    {
      // Errors are logged and null is returned instead of a symbol.
      try
      {
        Obj2DSymbol sym = new Obj2DSymbol();
        sym.CopyBaseData(this);

        foreach (Obj2D line in mLineList)
        {
          sym.mLineList.Add(line.TransCoordinates(matrix, partial));
        }

        if (partial != null) sym.partialGraphics = partial;

        return sym;
      }
      catch (System.Exception e)
      {
        Globals.AddError(e);
        return null;
      }
    }

    override public Obj2D GetTransformedClone(VecXY u)
    {
      Obj2DSymbol o = new Obj2DSymbol();
      o.CopyBaseData(this);

      foreach (Obj2D line in mLineList)
      {
        o.mLineList.Add(line.GetTransformedClone(u));
      }

      return o;
    }

    /// <summary>
    /// Findet die schnitte eines Sichtstrals mit einer 3D Linien Listen
    /// </summary>
    /// <param name="viewRay">Sichtstral</param>
    /// <param name="maxDist">maximale SuchTiefe auf dem Sichtstral</param>
    /// <param name="edge">ergebnis Kante des Rechenbereichs</param>
    override public ePickResults PickEdge(EqRay viewRay, double maxDist, // Raycast zugewiesen auf das 2D Dokument 
                                          ref EqRay edge, ref VecXYZ SP, ref EqPlane IP, ref double dist)
    {
      try
      {
        ePickResults hit;

        // The first child in list order that hits wins, not the nearest one.
        foreach (Obj2D line in mLineList)
        {
          hit = line.PickEdge(viewRay, maxDist, ref edge, ref SP, ref IP, ref dist);
          if (hit != ePickResults.nothing)
          {
            // For filter number 70022 the snap point is moved to edge.Org plus half of edge.Dir,
            // and the plane is moved to pass through it.
            if (mFilterNumber == 70022)
            {
              SP = edge.Org + edge.Dir * 0.5;
              IP.P = SP;
            }
            return hit;
          }
        }

        return ePickResults.nothing;
      }
      catch (System.Exception e)
      {
        Globals.AddError(e);
        return ePickResults.nothing;
      }
    }

    public override Obj2D Clone()
    {
      Obj2DSymbol o = new Obj2DSymbol();
      o.CopyBaseData(this);

      return o;
    }
  }
}
