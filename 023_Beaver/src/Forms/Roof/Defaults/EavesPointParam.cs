using System;

using MCppLink;
using MCppRoof;

using BeaverDll.Common;
using Beaver.Common;

namespace Beaver.Forms.Roof.Defaults
{
    /// <summary>
    /// Klasse zum speichern und wiederherstellen der Traufpunkte in der Defaultdatei
    /// </summary>
    public class EavesPointParam
    {
        public double mdOverhang = 0;   // Aktueller Überstand, der gesetzt wurde (im NCRoof)
        public double mdDistanceX = 0;   // Aktueller Abstand vom Konstreukionspunkt zum Traufpunkt
        public double mdAngle = 0;   // Aktueller Winkel, gemessen von der X - Achse nach oben 
        public bool mbCirca = true;  // Überstand bezieht sich auf den Kreisghen Teil : default true,

        public bool mbComputeAboutCountTile = false;     // Anzahl der Pfannen  "about"
        public long mlTileCount = -1;    // Anzahl der Pfannen (Traufpunkt) - default(-1)
        public double mdPawning = 0;         // Versatz der Erstlattung (Traufpunkt)
        public double mdBattenFirstDis = 0;       // Erste Lattung (Traufpunkt)
        public double mdBattenDistance = 0;     // Lattung, Abstand (Traufpunkt)
        public bool mbIsBatten = true;
        public double mdCreaseBattenFirstDis = 0;     // Erste Lattung (Kehlpunkt)
        public bool mbCreaseBattenCirca = false;      // Anschluß  der parallelen Kreuzlattung  kreisrund  
        public double mdCreaseBattenRoofDis = 0;       // konstukt. Relativ zu Dach
        public double mdCreaseBattenHeight = 0;      // konstukt. Höhe
        public double mdCreaseBattenWidth = 0;      // konstukt. Breite
        public long mlCreaseBattenFirst = -1;      // Erste Lattung parallel, Kehlpunkt
        public double mdCreaseBattenPawning = 0;   // Versatz der Parallelen Latten (Kehlpunkt)
        public double mdCreaseBattenDistance = 0;   // Abstand der parallelen Lattung (Kehlpunkt)
        public long mlCreaseEavesTyp = -1;
        public double mdCreasePitch = 0;   // Tiefe des Kehl - Traufpunktes
        public double mdCreaseOverhang = 0;  // Überstand am Kehlpunkt
        public double mdCreaseHeight = 0;  // Höhe am Kehlpunkt
        public double mdCreaseReferenzDistance = 0;   // Kehlstumpf, Referenzpunkt bzw konstruktiver Punkt
        public bool mbIsEavesBoard = false;    // Windbrett anzeigen bzw. darstellen
        public double mdEavesBoardRoofDis = 0;  // konstruktiv Relativ zu Dach
        public double mdEavesBoardHeight = 0; // konstruktive Höhe
        public double mdEavesBoardWidth = 0; // konstruktive Breite
        public bool mbDisXWithoutVergeLeft = false;  // Abstand zum Kontruktionspunkt ohne lks Ortganz gerechnet
        public bool mbDisXWithVergeRight = false;   // Abstand zum Kontruktionspunkt mit re Ortganz gerechnet
        public double mdVergeTileLeft = 0;     // Ortganz lks logisch
        public double mdVergeTileRight = 0;    // Ortganz rs logisch
        public bool mbComputeOberhangAboutTile = true;  // Überhang bezieht sich auf Pfanne
        public bool mbCreateBattens = true;          // Lattung erzeugen
        public bool mbTakeOverSpaceing = true;    // Ob Mindestachsabständ übernommen werden sollte?

        public EavesPointParam()
        {
        }

        /// <summary>
        /// Copies every field except mdVergeTileLeft and mdVergeTileRight, which stay 0 in the
        /// copy.
        /// </summary>
        public EavesPointParam Clone()
        {
            EavesPointParam obj = new EavesPointParam();

            obj.mdOverhang = this.mdOverhang;   // Aktueller Überstand, der gesetzt wurde (im NCRoof)
            obj.mdDistanceX = this.mdDistanceX;   // Aktueller Abstand vom Konstreukionspunkt zum Traufpunkt
            obj.mdAngle = this.mdAngle;   // Aktueller Winkel, gemessen von der X - Achse nach oben 
            obj.mbCirca = this.mbCirca;  // Überstand bezieht sich auf den Kreisghen Teil : default true,
            obj.mbComputeAboutCountTile = this.mbComputeAboutCountTile;     // Anzahl der Pfannen  "about"
            obj.mlTileCount = this.mlTileCount;  // Anzahl der Pfannen (Traufpunkt) - default
            obj.mdPawning = this.mdPawning;       // Versatz der Erstlattung (Traufpunkt)
            obj.mdBattenFirstDis = this.mdBattenFirstDis;  // Erste Lattung (Traufpunkt)
            obj.mdBattenDistance = this.mdBattenDistance;  // Lattung, Abstand (Traufpunkt)
            obj.mbIsBatten = this.mbIsBatten;
            obj.mdCreaseBattenFirstDis = this.mdCreaseBattenFirstDis;  // Erste Lattung (Kehlpunkt)
            obj.mbCreaseBattenCirca = this.mbCreaseBattenCirca;   // Anschluß  der parallelen Kreuzlattung  kreisrund  
            obj.mdCreaseBattenRoofDis = this.mdCreaseBattenRoofDis;    // konstukt. Relativ zu Dach
            obj.mdCreaseBattenHeight = this.mdCreaseBattenHeight;    // konstukt. Höhe
            obj.mdCreaseBattenWidth = this.mdCreaseBattenWidth;    // konstukt. Breite
            obj.mlCreaseBattenFirst = this.mlCreaseBattenFirst;  // Erste Lattung parallel, Kehlpunkt
            obj.mdCreaseBattenPawning = this.mdCreaseBattenPawning;       // Versatz der Parallelen Latten (Kehlpunkt)
            obj.mdCreaseBattenDistance = this.mdCreaseBattenDistance;    // Abstand der parallelen Lattung (Kehlpunkt)
            obj.mlCreaseEavesTyp = this.mlCreaseEavesTyp;
            obj.mdCreasePitch = this.mdCreasePitch;   // Tiefe des Kehl - Traufpunktes
            obj.mdCreaseOverhang = this.mdCreaseOverhang;  // Überstand am Kehlpunkt
            obj.mdCreaseHeight = this.mdCreaseHeight;  // Höhe am Kehlpunkt
            obj.mdCreaseReferenzDistance = this.mdCreaseReferenzDistance;    // Kehlstumpf, Referenzpunkt bzw konstruktiver Punkt
            obj.mbIsEavesBoard = this.mbIsEavesBoard;    // Windbrett anzeigen bzw. darstellen
            obj.mdEavesBoardRoofDis = this.mdEavesBoardRoofDis;  // konstruktiv Relativ zu Dach
            obj.mdEavesBoardHeight = this.mdEavesBoardHeight; // konstruktive Höhe
            obj.mdEavesBoardWidth = this.mdEavesBoardWidth; // konstruktive Breite
            obj.mbDisXWithoutVergeLeft = this.mbDisXWithoutVergeLeft; // Abstand zum Kontruktionspunkt ohne lks Ortganz gerechnet
            obj.mbDisXWithVergeRight = this.mbDisXWithVergeRight;   // Abstand zum Kontruktionspunkt mit re Ortganz gerechnet
            obj.mbComputeOberhangAboutTile = this.mbComputeOberhangAboutTile;  // Überhang bezieht sich auf Pfanne
            obj.mbCreateBattens = this.mbCreateBattens;
            obj.mbTakeOverSpaceing = this.mbTakeOverSpaceing;

            return obj;
        }

        /// <summary>
        /// Writes the settings as attributes of the tree's current node, so the caller must select
        /// the eaves point node first.
        /// </summary>
        public bool SetParamInNcTree(NCTreeStructW tree)
        {
            try
            {
                // The stored X distance is corrected by the verge tiles. Example: mdDistanceX 100,
                // mdVergeTileLeft 12 with mbDisXWithoutVergeLeft set gives 88.
                double dDistance = this.mdDistanceX;
                if (this.mbDisXWithoutVergeLeft == true)
                {
                    dDistance = this.mdDistanceX - this.mdVergeTileLeft;
                }
                // When both flags are set, the right rule overwrites the left one and the result
                // is mdDistanceX + mdVergeTileRight alone.
                if (this.mbDisXWithVergeRight == true)
                {
                    dDistance = this.mdDistanceX + this.mdVergeTileRight;
                }

                tree.NODE_AttribSet(RoofEavesPointW.SX(), dDistance.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SOverHang(), this.mdOverhang.ToString(), false);
                // The circular overhang attribute receives the same value as the plain overhang.
                tree.NODE_AttribSet(RoofEavesPointW.SOverHangCirca(), this.mdOverhang.ToString(), false);
                // The overhang type is stored as 1 for mbCirca and 0 otherwise; ReadFromNcTree
                // treats only 1 as true.
                int iTyp = 0;
                if (this.mbCirca == true)
                {
                    iTyp = 1;
                }
                tree.NODE_AttribSet(RoofEavesPointW.SOverHangTyp(), iTyp.ToString(), false);
                // -1 is the field default for the tile count and is written unchanged.
                tree.NODE_AttribSet(RoofEavesPointW.SCountTile(), this.mlTileCount.ToString(), false);
                // Bools and doubles go through ToString, so their text follows the current
                // culture.
                tree.NODE_AttribSet(RoofEavesPointW.SComputeAboutTileCount(), this.mbComputeAboutCountTile.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SVergeTileLeft(), this.mdVergeTileLeft.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SVergeTileRight(), this.mdVergeTileRight.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SDisXWithoutVergeLeft(), this.mbDisXWithoutVergeLeft.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SDisXWithVergeRight(), this.mbDisXWithVergeRight.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SBatDis(), this.mdBattenDistance.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SFirstBatDis(), this.mdBattenFirstDis.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SDisplacement(), this.mdPawning.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.STakeOverSpaceing(), this.mbTakeOverSpaceing.ToString(), false);
                tree.NODE_AttribSet(RoofEavesPointW.SCreateBattens(), this.mbCreateBattens.ToString(), false);
                // True only after all attributes are set; any exception is logged and gives false,
                // possibly after some attributes were already written.
                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        /// <summary>
        /// Loads the settings from the node iEavesOintID and makes it the current node.
        /// </summary>
        public bool ReadFromNcTree(NCTreeStructW tree, int iEavesOintID)
        {
            try
            {
                // An ID the tree cannot select still returns true and leaves every field
                // unchanged, so callers cannot tell it from a successful read.
                if (tree.NODE_SetAsCurrent(iEavesOintID) == false)
                {
                    return true;
                }

                this.mdOverhang = TreeCNC.GetAttibuteDouble(tree, RoofEavesPointW.SOverHang());

                // Any overhang type other than 1 reads as not circular.
                if (TreeCNC.GetAttibuteLong(tree, RoofEavesPointW.SOverHangTyp()) == 1)
                {
                    this.mbCirca = true;
                }
                else
                {
                    this.mbCirca = false;
                }

                this.mlTileCount = TreeCNC.GetAttibuteLong(tree, RoofEavesPointW.SCountTile());

                this.mbComputeAboutCountTile = TreeCNC.GetAttributeBool(tree, RoofEavesPointW.SComputeAboutTileCount());
                this.mbDisXWithoutVergeLeft = TreeCNC.GetAttributeBool(tree, RoofEavesPointW.SDisXWithoutVergeLeft());
                this.mbDisXWithVergeRight = TreeCNC.GetAttributeBool(tree, RoofEavesPointW.SDisXWithVergeRight());
                this.mdVergeTileLeft = TreeCNC.GetAttibuteDouble(tree, RoofEavesPointW.SVergeTileLeft());
                this.mdVergeTileRight = TreeCNC.GetAttibuteDouble(tree, RoofEavesPointW.SVergeTileRight());
                // mbComputeOberhangAboutTile is read from the tile count attribute, so after a
                // read it always equals mbComputeAboutCountTile.
                this.mbComputeOberhangAboutTile = TreeCNC.GetAttributeBool(tree, RoofEavesPointW.SComputeAboutTileCount());
                this.mbCreateBattens = TreeCNC.GetAttributeBool(tree, RoofEavesPointW.SCreateBattens());
                this.mbTakeOverSpaceing = TreeCNC.GetAttributeBool(tree, RoofEavesPointW.STakeOverSpaceing());

                // The crease, eaves board and mbIsBatten fields are neither written nor read here
                // and keep their current values.
                this.mdBattenDistance = TreeCNC.GetAttibuteDouble(tree, RoofEavesPointW.SBatDis());
                this.mdBattenFirstDis = TreeCNC.GetAttibuteDouble(tree, RoofEavesPointW.SFirstBatDis());
                this.mdPawning = TreeCNC.GetAttibuteDouble(tree, RoofEavesPointW.SDisplacement());

                // Undoes the correction from SetParamInNcTree. Example: stored 88 with the left
                // flag and mdVergeTileLeft 12 gives back 100.
                double dDistance = TreeCNC.GetAttibuteDouble(tree, RoofEavesPointW.SX());

                if (this.mbDisXWithoutVergeLeft == true && this.mbDisXWithVergeRight == false)
                {
                    dDistance = dDistance + this.mdVergeTileLeft;
                }
                // With both flags set, only the right correction applies here, as in the write.
                if (this.mbDisXWithVergeRight == true)
                {
                    dDistance = dDistance - this.mdVergeTileRight;
                }
                this.mdDistanceX = dDistance;
                return true;
            }
            catch (Exception exc)
            {
                // A failing read may leave the object partly updated; the error is logged and
                // false returned.
                Globals.AddError(exc);
                return false;
            }
        }
    }
}
