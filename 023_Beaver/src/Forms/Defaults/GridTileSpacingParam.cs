using System.Xml.Serialization;
using BeaverDll.Common;
using BeaverDll;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// Übnergaberecord für Latten-, Ziegellattenverteilung
    /// </summary>
    public class GridTileSpacingParam
    {
        ////----------------------------------EAVES BATTENS--------------------------------
        public bool mbCreateHalfTile = false;//latatlatte mancinin o tarafinda yarim latta ziegel oluturulacak mi
        //-------------------------------------------------------------Aufteilungsart:	/ fix / 40/50% / man
        public int miSpacingTyp = 0;//1: fix 0:40/50% 2:manuel
        //--------------------------------------------------------------Traufenlatte:	innere/irgendeine
        public int miStartPosition = 0;//0:innere 1:irgendeine Ziegellatte wird exakt in X=0 plaziert. Über die Tempnäherung wird dann noch horizontal am Hauptsparem mittig ausgerichtet.
        //--------------------------------------------------------------Überstand:		ganz/halb	
        public int miOverhangTyp = 0;// latalatte bosluklari ayarlanrken overhang, kac yarim latta biteceinin kontrolu
        //--------------------------------------------------------------Traufenlattenfix:	/ _________________ /
        public double mdFixSpacingLeft = 33;
        //--------------------------------------------------------------Ortganglattenfix:	/ _________________ /
        public double mdFixSpacingRight = 33;
        //--------------------------------------------------------------Mindest:		/ _________________ /
        public double mdTileDistanceMin = 29.8;
        //--------------------------------------------------------------Ziel:			/ _________________ /
        public double mdTileSpacingDistance = 30;
        //--------------------------------------------------------------Maximal:		/ _________________ /
        public double mdTileDistanceMax = 30.2;

        /// <summary>
        /// Static copy that reads every field of o; a null o throws. The nine fields copied are all
        /// of them, so the copy is complete.
        /// </summary>
        public static GridTileSpacingParam Clone(GridTileSpacingParam o)
        {
            GridTileSpacingParam n = new GridTileSpacingParam();
            n.mbCreateHalfTile = o.mbCreateHalfTile;
            n.mdFixSpacingLeft = o.mdFixSpacingLeft;
            n.mdFixSpacingRight = o.mdFixSpacingRight;
            n.miSpacingTyp = o.miSpacingTyp;
            n.miStartPosition = o.miStartPosition;
            n.miOverhangTyp = o.miOverhangTyp;
            n.mdTileDistanceMax = o.mdTileDistanceMax;
            n.mdTileDistanceMin = o.mdTileDistanceMin;
            n.mdTileSpacingDistance = o.mdTileSpacingDistance;
            return n;
        }
    }
}
