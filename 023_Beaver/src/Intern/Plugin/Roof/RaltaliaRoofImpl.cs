using System;
using System.Text;
using System.Windows.Forms;
using VelveRix.IRoof;
using VelveRix;
using MCppRoof;
using MCppLink;
using BeaverDll.Common;


namespace Beaver.Intern.Plugin.Roof
{   
    /// <summary>
    /// Implementierung des Interfaces zum Dachstuhl.
    /// </summary>
    public class Section : ISection
    {
        private RoofSectionW mSec;
        private MDIParent mMDI;
        private Forms.Roof.Defaults.DormersBaseParamCollection mDorValues;

        public Section(RoofSectionW sec, MDIParent parent)
        {
            mSec = sec;
            mMDI = parent;

            // Holds the dormer values that SetDormerValues appends one at a time; this collection
            // is what the GetDormer... getters read.
            mDorValues = new Beaver.Forms.Roof.Defaults.DormersBaseParamCollection();
        }

        public long GetSectionTreeID()
        {
            try
            {
                // Returns -1 when reading the node ID throws.
                return mSec.lNcTreeNodeID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Anzahl der Sparren 
        /// </summary>
        public int cntCreases { get {  return mSec.CntCreases(); } }

        /// <summary>
        /// Liefert die Sparren
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ICrease GetCrease(int index)
        {
            try
            {
                RoofCreaseW c = mSec.GetCrease(index); 
                // Returns null both when the index gives no crease and when the call throws.
                if (c != null) return new Crease(c, mMDI);
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

      /// <summary>
	  /// Erzeugt einen neuen Sparren.
	  /// </summary>
	  /// <returns>ICrease</returns>
	  public ICrease CreateCrease()
      {
          try
          {
              RoofCreaseW c = mSec.NewCrease();
              if (c != null) return new Crease(c, mMDI);
              return null;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }
      }

      /// <summary>
      /// Erzeugt einen Satteldachgaupe
      /// </summary>
      /// <returns>IDormerGable</returns>
      public IDormerGable NewDormerGable(double dWidth)
      {
          try
          {
              IDormerGable newDorm = new DormerGable(dWidth, mMDI);
              // The null check never fires after new; only an exception gives null.
              if (newDorm != null) return newDorm;
              return null;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }

      }
      /// <summary>
      /// Erzeugt eine Schleppgaupe
      /// </summary>
      /// <returns>IDormerShed</returns>
      public IDormerShed NewDormerShed(double dWidth)
      {
          try
          {
              IDormerShed newDorm = new DormerShed(dWidth, mMDI);
              if (newDorm != null) return newDorm;
              return null;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }

      }
      /// <summary>
      /// Erzeugt eine Walmgaupe
      /// </summary>
      /// <returns>IDormerHip</returns>
      public IDormerHip NewDormerHip(double dWidth)
      {
          try
          {
              IDormerHip newDorm = new DormerHip(dWidth,mMDI);
              if (newDorm != null) return newDorm;
              return null;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }
      }
      /// <summary>
      /// Erzeugt eine Rundgaupe
      /// </summary>
      /// <returns>IDormerArc</returns>
      public IDormerArc NewDormerArc(double dWidth)
      {
          try
          {
              // Arc and triangle dormers are built without the MDI parent.
              IDormerArc newDorm = new DormerArc(dWidth);
              if (newDorm != null) return newDorm;
              return null;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }
      }
      /// <summary>
      /// Erzeugt eine Dreiecksgaupe
      /// </summary>
      /// <returns>IDormerTriangle</returns>
      public IDormerTriangle NewDormerTriangle(double dWidth)
      {
          try
          {
              IDormerTriangle newDorm = new DormerTriangle(dWidth);
              if (newDorm != null) return newDorm;
              return null;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }
      }
      /// <summary>
      /// Erzeugt eine Trapezgaupe
      /// </summary>
      /// <returns>IDormerTrapezoid</returns>
      public IDormerTrapezoid NewDormerTrapezoid(double dWidth)
      {
          try
          {
              IDormerTrapezoid newDorm = new DormerTrapezoid(dWidth, mMDI);
              if (newDorm != null) return newDorm;
              return null;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }
      }
      /// <summary>
      /// Erzeugt eine Fledermausgaupe
      /// </summary>
      /// <returns>IDormerBat</returns>
      public IDormerBat NewDormerBat(double dWidth)
      {
          try
          {
              IDormerBat newDorm = new DormerBat(dWidth, mMDI);
              if (newDorm != null) return newDorm;
              return null;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }
      }

      /// <summary>
      /// Fügt eine Dachgaupe hinzu
      /// Dieser Aufruf sollte vermieden werden!
      /// </summary>
      /// <returns>true bei Erfolg</returns>
      public bool AddDormer(double moveX, double moveY, IDormer dormer)
      {
          try
          {
              // Only the concrete Style and Dormer classes of this layer can be added; other
              // implementations of the interfaces make the call return false.
              Style style = dormer.RoofStyle as Style;
              if (style == null) return false;
              Dormer d = dormer as Dormer;
              if (d == null) return false;

              double x = moveX;
              // An unknown position value leaves x at moveX, the same as Left.
              switch (d.ePositionPoint)
              {
                  case eDormerPosition.Left:
                      x = moveX;
                      break;
                  case eDormerPosition.Center:
                      // Center placement: shift left by half the dormer width, e.g. moveX 3000
                      // with width 1200 gives x 2400.
                      x = moveX - d.mDormerParam.mdWidth * 0.5;
                      break;
                  case eDormerPosition.Right:
                      // Right placement: shift by the full width, so moveX marks the right edge of
                      // the dormer.
                      x = moveX - d.mDormerParam.mdWidth;
                      break;
                  default:
                      break;
              }

              // The stored length measure keeps the caller's moveX, not the shifted x passed to
              // the section below.
              d.mDormerParam.mdLenghtMeasure = moveX;
              d.mDormerParam.mdGroundMeasure = moveY;

              //Werte in Style übernehmen:
              Beaver.Forms.Roof.Defaults.DormersBaseParam param = d.mDormerParam;
              if (param != null)
              {
                  // Parameters must be copied into the style before the section adds the dormer;
                  // if the copy fails, nothing is added.
                  if (!param.TransToRoofStyle(style.mStyle)) return false;
              }

              RoofStyleW addStyle = mSec.AddDormer(x, moveY, style.mStyle);                            
              if(addStyle != null)
              {
                  // The section returns the style it actually placed, and the wrapper switches to
                  // it so later calls on this IStyle act on the placed dormer.
                  style.mStyle = addStyle;
                  return true;
              }
              return false;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return false;
          }
      }
      
      /// <summary>
      /// Holt die Bezugslinie in der Section.
      /// </summary>
      /// <returns>IReferenceLine</returns>
      public IReferenceLine RefLine
      {
          get 
          {
              // Not wrapped in try/catch, so exceptions reach the plug-in.
              return new ReferenceLine(mSec.GetRefline());
          }
      }

      /// <summary>
      /// Holt die Frontbezugslinie eines Dachstils.
      /// </summary>
      /// <param name="style"> Dachstil der Gaupe</param>
      /// <returns>IRay</returns>
      public IRay GetDormerFrontRefline(IStyle style)
      {
          try
          {
              if (style == null) return null;
              // A style without partials has no section, so there is no front reference line.
              if (style.CntPartials() < 1) return null;
                            
              // Only the first partial's left section supplies the line.
              IPartial p = style.GetPartial(0);

              if (p == null) return null;
              ISection s = p.sectionLeft;
              if (s == null) return null;
              // The return value is not used.
              s.GetSectionTreeID();

              ReferenceLine refline = (ReferenceLine)s.RefLine;
              // The ray is copied component by component into a new EqRay, so the returned Ray
              // does not share the reference line's Org and Dir objects.
              EqRay ray = new EqRay(refline.Ray.Org.X, refline.Ray.Org.Y, refline.Ray.Org.Z, refline.Ray.Dir.X, refline.Ray.Dir.Y, refline.Ray.Dir.Z);
              XYZ org = new XYZ(ray.Org);
              XYZ dir = new XYZ(ray.Dir);
              
              return new Ray(org, dir);      
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }
      }

      /// <summary>
      /// Die Anzahl der Gaupen im Dachstuhl
      /// </summary>
      /// <returns>int</returns>
      public int CntDormers()
      {
          try
          {
              RoofStyleArrayW arr = mSec.GetDormers();
              if (arr == null) return -1;
              int i = arr.Count;
              // An empty dormer array gives -1, the same as a missing array, so callers cannot get
              // a count of 0.
              if (i < 1) return -1;
              
              return i;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return -1;
          }
      }

      /// <summary>
      /// Holt den Dachstil einer Gaupe in einem Dachstuhl anhand des Index im Array.
      /// </summary>
      /// <param name="iItem"> int Index im Array</param>
      /// <returns>RoofStyleW</returns>
      private RoofStyleW GetDormerStyle(int iItem)
      {
          try
          {
              RoofStyleArrayW arr = mSec.GetDormers();
              if (arr == null) return null;
              RoofStyleW style = arr.Item(iItem);
              if (style == null) return null;
              // The style is computed before it is returned, so the caller gets current geometry.
              style.Compute();

              return style;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }

      }

      /// <summary>
      /// Holt den Dachstil einer Gaupe in einem Dachstuhl anhand des Index im Array.
      /// </summary>
      /// <param name="iItem"> int Index im Array</param>
      /// <returns>IStyle</returns>
      public IStyle GetDormerRoofStyle(int iItem)
      {
          try
          {
              RoofStyleW style = GetDormerStyle(iItem);
              if (style == null) return null;

              return new Style(style,mMDI);
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return null;
          }
      }

      /// <summary>
      /// Setzt die Klassenvariable mDorValues mit den Werten der Gaupen in einem bestimmten Dachstuhleintrag im Baum.
      /// </summary>
      /// <param name="iSecID"> Identnummer des Dachstils.</param>
      public void SetDormerValues(int iSecID, int iItem)
      {
          try
          {   
              // The tree lookup takes the roof section ID, and iItem picks one entry of the style
              // ID array found under it.
              longArrayW array = mMDI.NcTree.BOUGH_GetTreeIDArray(iSecID, Beaver.ProjectData.RoofStylesArray());
              if (array == null || array.Count < 1) return;

              //Hole die Dachgaupenwerte aus dem NcTree
              
              Beaver.Forms.Roof.Defaults.DormersBaseParam param = new Beaver.Forms.Roof.Defaults.DormersBaseParam();
              // Each successful read appends to mDorValues, so the indexes of the GetDormer...
              // getters follow call order, not iItem. Calling this twice for the same item adds a
              // duplicate.
              if (param.GetValuesFromTree(mMDI.NcTree, array.ItemVal(iItem)))
              {
                  mDorValues.Add(param);
              }              
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
          }
      }

      /// <summary>
      /// Holt den Dachgaupentyp als int aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>int - Index des Dachgaupentyps lt. Interface IRoof</returns>
      public int GetDormerTyp(int iItem)
      {
          try
          {
              /*  Dachgaupentypen im IRoof Interface
                * Shed = 1,
                * Gable = 2,
                * Triangle = 3,
                * Trapezoid = 4,
                * Hip = 5,
                * Arc = 6,
                * Bat = 7,
               */
              switch (mDorValues[iItem].mDormerTyp)
              {
                  case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerSaddel:
                      return 2;
                  case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerHip:
                      return 5;
                  case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed:
                      return 1;
                  case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle:
                      return 3;
                  case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTrapezoid:
                      return 4;
                  case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerArc:
                      return 6;
                  case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerBat:
                      return 7;
                  default:
                      return -1;
              }
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return -1;
          }
      }
      /// <summary>
      /// Liefert die Dachgaupenneigung als double; die Neigung wird nur im Dachstil gespeichert.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerPitch(int iItem)
      {
          try
          {
              // Always 0.0, because the pitch is kept only in the roof style and not in
              // mDorValues.
              return 0.0;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }

      /// <summary>
      /// Liefert die Dachgaupenbreite als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerWidth(int iItem)
      {
          try
          {
              // The getters below all index mDorValues, which only SetDormerValues fills. Before
              // that call every index throws, and the getter logs the error and returns its
              // fallback.
              return mDorValues[iItem].mdWidth;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Liefert das Bodenmaß als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerGroundMeasure(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdGroundMeasure;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }        
      }
      /// <summary>
      /// Liefert das Längenmaß als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerLengthMeasure(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdLenghtMeasure;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      
      /// <summary>
      /// Liefert die Wandbreite als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerWallWidth(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdWallWidth;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
          
      }
      /// <summary>
      /// Liefert die Wandhöhe als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerWallHeight(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdWallHeight;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }        
      }
      /// <summary>
      /// Liefert die Indikation als bool ob bei Wänden die Innenputzstärke benötigt wird aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>bool</returns>
      public bool GetDormerWallInfPur(int iItem)
      {
          try
          {
              return mDorValues[iItem].mbWallInfPur;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return false;
          }
      }

      /// <summary>
      /// Liefert den seitlichen Sparrenabstand in der Holzkonstruktion als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerRafterSideDistance(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdSideDistance;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Liefert die Breite der Fledermausgaupe als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerBatWingWidth(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdBatWingWidth;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Liefert die Segmente auf der Fledermausgaupe als int aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>int</returns>
      public int GetDormerBatWingSegment(int iItem)
      {
          try
          {
              return mDorValues[iItem].miBatWingsSeg;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              // The fallback here is 5 segments rather than 0.
              return 5;
          }
      }
      /// <summary>
      /// Liefert die Sparrenhöhe als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>(double</returns>
      public double GetDormerRafterHeight(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdHipRafterHeight;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Liefert die Sparrenbreite als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerRafterWidth(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdHipRafterWidth;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Liefert das Trapezwinkel als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerTrapezoidWingsPitch(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdTrapezoidWingsPitch;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }

      /// <summary>
      /// Liefert die Parapethöhe als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <returns>double</returns>
      public double GetDormerParapetHeight(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdParapetHeight;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }

      /// <summary>
      /// Liefert die Höhe der Rundgaupenfußfette als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <param name="iItem"> index im Array</param>
      /// <returns>double</returns>
      public double GetDormerArcEavesHeight(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdArcEavesHeight;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Liefert den Überstand der Rundgaupenfußfette als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <param name="iItem"> index im Array</param>
      /// <returns>double</returns>
      public double GetDormerArcEavesOverhang(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdArcEavesOverhang;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Liefert die Höhe des Rundgauper-Versatz als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <param name="iItem"> index im Array</param>
      /// <returns>double</returns>
      public double GetDormerArcPrick(int iItem)
      {
          try
          {
              return mDorValues[iItem].mdArcPrick;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Liefert die Breite des Walmgaupe-Pultdachs als double aus der Collections-Klasse mDorValues.
      /// </summary>
      /// <param name="iItem"> index im Array</param>
      /// <returns>double</returns>
      public double GetDormerPenthouseRidgeWidth(int iItem)
      {
          try
          {
              /*
               * Ohne abweichende Breite wird die Gaupenbreite geliefert,
               * sonst die Breite des Pultdachs.
               */
               double val = mDorValues[iItem].mdWidth;
               // Without a differing width the dormer width is returned; otherwise the width of
               // the penthouse ridge.
               if (mDorValues[iItem].mbPenthouseCreateDiffWidth)
               {
                   val =  mDorValues[iItem].mdPenthouseRidgeWidth;
               }
               return val;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return 0.0;
          }
      }
      /// <summary>
      /// Prüft wenn der Dachstil eine Traufbruch besitzt (für Liegendezange) als bool
      /// </summary>
      /// <returns>bool</returns>
      // needed for Ringanker
      public bool IsDormerWithEavesBreak(int iItem)
      {
          try
          {
              // these are always Liegende gables
              return true;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return false;
          }
      }

      /// <summary>
      /// Liefert die Id des Dachstil des Arcon als int aus der Collections-Klasse mDorValues
      /// </summary>
      /// <returns>int or -1</returns>
      public int GetDormerArconID(int iItem)
      {
          try
          {
              return mDorValues[iItem].mArconID;
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
              return -1;
          }
      }
      
	}

    /// <summary>
    /// Interface für ein Dachteil innerhalb einer Dachstuhlkomponente.
    /// </summary>
    public class Partial : IPartial
    {
        private RoofPartialBaseW mPart;
        private MDIParent mMDI;
        /// <summary>
        /// -1 means no data set index. The constructor without an index leaves it at -1.
        /// </summary>
        int iDS = -1;

        public Partial(RoofPartialBaseW part, MDIParent parent)
        {
            mPart = part;
            mMDI = parent;
        }

        public Partial(RoofPartialBaseW part, int i, MDIParent parent)
        {
            mPart = part;
            iDS = i;
            mMDI = parent;
        }
       
        /// <summary>
        /// Holt den linken Dachstuhl eines Dachteil 
        /// </summary>
        /// <returns></returns>
        public ISection sectionLeft
        {
            get
            {
                // Each access creates a new Section, with its own empty dormer value collection.
                return new Section(mPart.GetRoofSectionLeft(),mMDI);
            }
        }
        /// <summary>
        /// Holt den rechten Dachstuhl eines Dachteils
        /// </summary>
        /// <returns></returns>
        public ISection sectionRight
        {
            get
            {
                return new Section(mPart.GetRoofSectionRight(), mMDI);
            }
        }
        /// <summary>
        /// Liefert den Schlüssel des Dachteils
        /// </summary>
        /// <returns></returns>
        public int PartialID
        {

            get
            {
                return mPart.TreeID;
            }
        }
        /// <summary>
        /// Liefert den Schlüssel zum Dachstil, das Dachteil gehört
        /// </summary>
        public int ParentStyleID
        {
            get
            {
                return mPart.StyleTreeID;
            }
        }

        /// <summary>
        /// Liefert den Pitch des Wings in einem Partial einer Gaupe
        /// </summary>
        public double GetDormerTriangleWingPitch()
        {
            // Only the left wing pitch is returned.
            return mPart.WingParam.PitchLeft;
        }
    }

    public class PartialArray : IPartialArray
    {
        private RoofStyleW mStyle;
        private MDIParent mMDI;

        /// <summary>
        /// Filled from outside the class; PartialsCount counts these IDs, not the style's partials.
        /// </summary>
        public intCollection mIDs = new intCollection();

        public PartialArray(RoofStyleW style, MDIParent parent)
        {
            mStyle = style;
            mMDI = parent;
        }

        public int PartialsCount
        {
          get
            {
                return mIDs.Count;
            }
        }

        public IPartial PartialItem(int i)
        {
            try
            {
                return new Partial(mStyle.GetPartialRoof(i), mIDs[i].mVal,mMDI);
            }
            catch
            {
                // When mIDs has no entry for i, the partial is still made with index -1. If
                // GetPartialRoof itself throws, the exception reaches the caller.
                return new Partial(mStyle.GetPartialRoof(i),-1,mMDI);
            }
        }

    }

    public class Style : IStyle
    {
        public RoofStyleW mStyle;
        private MDIParent mMDI;

        /*
         * temporäre Variablen für berechnung von Gaupen
         */
        private bool mComputeRafterAutomatic = false;
        /// <summary>
        /// Default values, in mm, used only while dormers are being computed. This class stores
        /// them but does not pass them on to mStyle.
        /// </summary>
        private double mRafterDistance = 75;//mm
        private double mAngleRafterHeight = 18;//mm
        private double mAngleRafterWidth = 8;//mm

        public Style(MDIParent parent)
        {
            mStyle = new RoofStyleW();
            mMDI = parent;
        }

        public Style(RoofStyleW s, MDIParent parent)
        {
            mStyle = s;
            mMDI = parent;
        }

        public long CntPartials()
        {
            try
            {
                return mStyle.CntPartials();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }
        
        public IPartial GetPartial(int iItem)
        {
            try
            {
                return new Partial(mStyle.GetPartialRoof(iItem), mMDI);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }

        }

        public IPartial CreatePartialMain(IRay RefLine1, IRay RefLine2)
        {
            try
            {
                Ray ray1 = RefLine1 as Ray;
                Ray ray2 = RefLine2 as Ray;
                if (ray1 == null || ray2 == null) return null;

                EqRayW l1 = BeaverDll.Common.EqRay.Convert(ray1.mRay);
                EqRayW l2 = BeaverDll.Common.EqRay.Convert(ray2.mRay);

                RoofPartialBaseW pa = mStyle.NewPartialRoofMain(l1, l2);
                // Each new main partial gets one crease on both sections; a hip partial gets one
                // only on the left section.
                pa.GetRoofSectionLeft().NewCrease();
                pa.GetRoofSectionRight().NewCrease();

                return new Partial(pa, mMDI);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        public IPartial CreatePartialEx(IRay RefLine1, IRay RefLine2)
        {
            try
            {
                Ray ray1 = RefLine1 as Ray;
                Ray ray2 = RefLine2 as Ray;
                if (ray1 == null || ray2 == null) return null;

                EqRayW l1 = BeaverDll.Common.EqRay.Convert(ray1.mRay);
                EqRayW l2 = BeaverDll.Common.EqRay.Convert(ray2.mRay);

                RoofPartialBaseW pa = mStyle.NewPartialRoofEx(l1, l2);
                pa.GetRoofSectionLeft().NewCrease();
                pa.GetRoofSectionRight().NewCrease();

                return new Partial(pa, mMDI);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        public IPartial CreatePartialHip(IRay RefLine1)
        {
            try
            {
                Ray ray1 = RefLine1 as Ray;
                if (ray1 == null) return null;

                EqRayW l1 = BeaverDll.Common.EqRay.Convert(ray1.mRay);
                

                RoofPartialBaseW pa = mStyle.NewPartialRoofHip(l1);
                pa.GetRoofSectionLeft().NewCrease();

                return new Partial(pa, mMDI);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }            

        }
        public IPartial CreatePartialVerge(IRay RefLine1, double overhang, double overhang2)
        {
            try
            {
                Ray ray1 = RefLine1 as Ray;
                if (ray1 == null) return null;

                EqRayW l1 = BeaverDll.Common.EqRay.Convert(ray1.mRay);
                
                // A verge partial gets no creases.
                return new Partial(mStyle.NewPartialRoofVerge(l1, overhang,overhang2,-1), mMDI);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }            
        }

        /// <summary>
        /// Ob das Dachteil einen Traufbruch hat (Für Liegendezange)
        /// </summary>
        public bool WithEavesBreak
        {
            get
            {                 
                return mStyle.WithEavesBreak;
            }
        }

        /// <summary>
        /// Bestimmt ob der seitlichen Sparrenabstand benutzerdefiniert oder aurtomatisch berechnet wird.
        ///     false = benutzerdefiniert
        ///     true = automatisch berechnet
        /// </summary>
        public bool ComputeRafterAutomatic
        {
            get { return mComputeRafterAutomatic; }
            set { mComputeRafterAutomatic = value; }
        }

        /// <summary>
        /// Seitlicher Sparrenabstand
        /// </summary>
        public double RafterAxisDistance
        {
            get { return mRafterDistance; }
            set { mRafterDistance = value; }
        }

        public double AngleRafterHeight
        {
            get { return mAngleRafterHeight; }
            set { mAngleRafterHeight = value; }
        }

        public double AngleRafterWidth
        {
            get { return mAngleRafterWidth; }
            set { mAngleRafterWidth = value; }
        }

        /// <summary>
        /// berechnet den DachStil
        /// </summary>
        /// <returns>bool erfolgreich</returns>
        public bool RoofStyleCompute()
        {
            try
            {
                /*
                 * .Compute() wird 2 mal ausgeführt da Computen bei Gaupen
                 * oft einen Traufbruch nicht richtig berechnet wird
                 * somit fließt der in die weitere Computierung mit ein
                 * und es kann bei einem weiteren Durchlauf mit Anfügung
                 * weiterer Parameter den Teil richtig Berechnen
                 */
                return mStyle.Compute() && mStyle.Compute();
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }
    }

    public class Battens
    {

        private RoofBattensW mBatten;
        private RoofCreaseW mCrease;
        private MDIParent mMdi;

        public Battens(RoofCreaseW crease, MDIParent mdi)
        {
            mMdi = mdi;
            mCrease = crease;
            // The battens are read once at construction and are not refreshed.
            mBatten = mCrease.GetBattens();
        }

        public Battens(RoofCreaseW crease, RoofBattensW batten, MDIParent mdi)
        {
            mMdi = mdi;
            mCrease = crease;
            mBatten = batten;
        }

        /// <summary>
        /// This constructor leaves mCrease null.
        /// </summary>
        public Battens(RoofBattensW batten, MDIParent mdi)
        {
            mMdi = mdi;
            mBatten = batten;
        }

        public double RoofDistance
        {
            get {return mBatten.RoofDistance;}
        }
    }

}
