using System;
using VelveRix.IRoof;
using MCppRoof;

namespace Beaver.Intern.Plugin.Roof
{
    /// <summary>
    /// Es werden die Eigenschaften der Pfetten zurückgegeben
    /// 
    /// Firstpfette, Fußpfette, Zwischenpfetten, links, rechts
    /// Anlegen durch Angabe der eigenen Berechnungswerten
    /// </summary>
    public class PurlinTemplate : VelveRix.IRoof.IPurlinTemplate
    {
        /// <summary>
        /// Wrapper over the host object: every setter writes straight through to mPur, with no
        /// validation or copy.
        /// </summary>
        private RoofPurlinW mPur;

        /// <summary>
        /// Anlegen eines neuen Objektes
        /// </summary>
        public PurlinTemplate(RoofPurlinW pur)
        {
            mPur = pur;
        }

        #region "Eigenschaften"
        /// <summary>
        /// Die Holzgröße (Stammware)
        /// </summary>
        public double basicSize
        {
            get { return mPur.BasicSize; }
            set { mPur.BasicSize = value; }
        }
        /// <summary>
        /// Die Haupt-Positionshöhe der Pfette abzüglich Hobelmaß
        /// </summary>
        public double positionHeigth
        {
            get { return mPur.PositionHeight; }
            set { mPur.PositionHeight = value; }
        }

        /// <summary>
        /// Die Pfettenhöhe (Nicht die Holzgröße)
        /// </summary>
        public double crossSectionHeight
        {
            get { return mPur.Height; }
            set { mPur.Height = value; }
        }
        /// <summary>
        /// Die Pfettenbreite (Nicht die Holzgröße)
        /// </summary>
        public double crossSectionWidth
        {
            get { return mPur.Width; }
            set { mPur.Width = value; }
        }

        /// <summary>
        /// Der Pfettenanschluss
        /// </summary>
        public double flangesupport
        {
            get { return mPur.UpWood; }
            set { mPur.UpWood = value; }
        }

        /// <summary>
        /// Der Pfettenwinkel in Bezug auf die Sparrenlage
        /// </summary>
        public double purlinAngle
        {
            get { return mPur.Angle; }
            set { mPur.Angle = value; }
        }

        /// <summary>
        /// Hier kann die gewählte Pfette, zum anlegen in Beaver gewählt werden.
        /// </summary>
        public bool toCreate
        {
            get { return mPur.PurlinCreate; }
            set { mPur.PurlinCreate = value; }
        }
        /// <summary>
        /// Wenn das Dach einen Dachüberstand besitzt, wird die Pfette rechts/links des Giebels im Überstand angelegt
        /// Pfette = 0
        /// Wechselstelle Längsrichtung/Querrichtung manuell = 1
        /// Wechselstelle Längsrichtung/Querrichtung exakt = 2 
        /// </summary>
        public ePurlinAlongCut AlongCutIndex
        {
            get 
            {
                // Stored codes: 0 Purlin, 1 ManEnd, 2 Mittellineal. Any other stored code reads
                // back as Purlin.
                switch (mPur.AlongCut)
                {
                    case 0: return ePurlinAlongCut.ePurlinAlongCut_Purlin;
                    case 1: return ePurlinAlongCut.ePurlinAlongCut_ManEnd;
                    case 2: return ePurlinAlongCut.ePurlinAlongCut_Mittellineal;
                }
                return ePurlinAlongCut.ePurlinAlongCut_Purlin;
            }

            set 
            {
                // Unknown enum values are written as 0, so they read back as Purlin.
                switch (value)
                {
                    case ePurlinAlongCut.ePurlinAlongCut_Purlin:
                    default:
                        mPur.AlongCut = 0;
                        break;
                    case ePurlinAlongCut.ePurlinAlongCut_ManEnd:
                        mPur.AlongCut = 1;
                        break;
                    case ePurlinAlongCut.ePurlinAlongCut_Mittellineal:
                        mPur.AlongCut = 2;
                        break;
                }
            }
        }
        /// <summary>
        /// 0 = innenliegender Pfetten
        /// 1 = Firstpfetten
        /// 2 = Fußpfetten
        /// </summary>
        public ePurlinPositionTyp PurlinPositionTyp
        {
            get 
            {
                // Stored codes: 0 Pur, 1 Ridge, 2 Low. Other codes read back as Pur.
                switch (mPur.Art)
                {
                    case 0:
                        return ePurlinPositionTyp.ePurlinPositionTyp_Pur;
                    case 1:
                        return ePurlinPositionTyp.ePurlinPositionTyp_Ridge;
                    case 2:
                        return ePurlinPositionTyp.ePurlinPositionTyp_Low;
                }
                return ePurlinPositionTyp.ePurlinPositionTyp_Pur;
            }

            set 
            {
                // Unknown enum values are stored as 0 (Pur).
                switch (value)
                {
                    case ePurlinPositionTyp.ePurlinPositionTyp_Pur:
                    default:
                        mPur.Art = 0;
                        break;
                    case ePurlinPositionTyp.ePurlinPositionTyp_Ridge:
                        mPur.Art = 1;
                        break;
                    case ePurlinPositionTyp.ePurlinPositionTyp_Low:
                        mPur.Art = 2;
                        break;
                }
            }
        }
        /// <summary>
        /// Der Name für die Pfette
        /// Aus der Suchmaske kann keine andere Bezeichnung als die Pfetten-Nr gewählt werden.
        /// </summary>
        public string purlinName
        {
            get { return mPur.Name; }
            set { mPur.Name = value; }
        }

        /// <summary>
        /// Pfette in einem Mansardbereich anlegen (Puffer für spätere Stabilitätsberechnungen)
        /// </summary>
        public bool IsMansard
        {
            get { return mPur.IsMansard; }
            set { mPur.IsMansard = value; }
        }
        #endregion
    }

    /// <summary>
    /// Pfetten-Liste 
    /// </summary>
    public class PurlinTemplateArray : IPurlinTemplateArray
    {
        /// <summary>
        /// May be null; Count then logs the exception and reports 0.
        /// </summary>
        private RoofPurlinW[] mPurlins;
        /// <summary>
        /// Anlegen der Pfetten Liste anhand des aktuellen Projektes
        /// </summary>
        /// <param name="purlins">Alle aktuell im Projekt angelegte Pfetten</param>
        public PurlinTemplateArray(RoofPurlinW[] purlins)
        {
            mPurlins = purlins;
        }

        /// <summary>
        /// Gibt die Anzahl der Pfetten-Einträge in der Pfetten-Liste zurück
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    return mPurlins.Length;
                }
                catch (Exception ex)
                {
                    BeaverDll.Common.Globals.AddError(ex);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gibt ein Pfetten-Element aus der Pfetten-Liste zurück
        /// </summary>
        /// <param name="index">0 = erstes Element, [Count] -1 letztes Element</param>
        /// <returns>Liefert null bei Fehler zurück</returns>
        public IPurlinTemplate Item(int index)
        {
            try
            {
                // An out-of-range index or a null array is logged and returns null instead of
                // throwing. Each call wraps the same element again, so edits through any wrapper
                // reach the shared array entry.
                return new PurlinTemplate(mPurlins[index]);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return null;
            }
        }
    }

    /// <summary>
    /// Es werden die Eigenschaften der Ratschen/Firstknoten zurückgegeben
    /// </summary>
    public class RidgeStrapsTemplate : IRidgeStrapsTemplate
    {
        /// <summary>
        /// Setters write straight through to the host object without validation.
        /// </summary>
        private RoofRidgeStrapsW mStraps;

        /// <summary>
        /// Anlegen eines neuen Objektes
        /// </summary>
        public RidgeStrapsTemplate(RoofRidgeStrapsW straps)
        {
            mStraps = straps;
        }

        #region Eigenschaften
        /// <summary>
        /// Die Ratschen-/Firststrebenbreite
        /// </summary>
        public double Width
        {
            get { return mStraps.Width; }
            set { mStraps.Width = value; }

        }

        /// <summary>
        /// Die Ratschenhöhe
        /// </summary>
        public double Height
        {
            get { return mStraps.Height; }
            set { mStraps.Height = value; }
        }

        /// <summary>
        /// Die Schnittlänge an der Ratschenhinterkante, gemessen von der Sparrenhinterkante am Trauf
        /// Maß A:
        /// 
        /// Zeichung:
        /// A--------|
        ///           \ 
        ///            \ 
        ///  _          \ 
        /// /           /
        /// -----------/
        /// </summary>
        public double BackCut
        {
            get { return mStraps.BackCut; }
            set { mStraps.BackCut = value; }
        }

        /// <summary>
        /// Der Abstand zwischen Ratschenhinterkante und Pfettenhinterkante im First
        /// Abstand zum First:
        /// Maß A:
        /// 
        /// Zeichnug: 
        /// A|
        ///  |\ 
        ///  | \ 
        ///   \ \ 
        ///    \ \
        /// 
        /// 
        /// </summary>
        public double RidgeOffset
        {
            get { return mStraps.RidgeBack; }
            set { mStraps.RidgeBack = value; }
        }
        /// <summary>
        /// Das obere Ratschenauflager-Maß
        /// Maß A:
        /// 
        /// Zeichnung:
        ///          _
        /// -----------/
        /// A|        / 
        ///  \       /
        ///   \     /
        ///    \   /
        /// </summary>
        public double Groove
        {
            get { return mStraps.Groove; }
            set { mStraps.Groove = value; }
        }
        /// <summary>
        /// Ratsche/Firstknoten anlegen
        /// </summary>
        public bool IsCreate
        {
            get { return mStraps.IsCreate; }
            set { mStraps.IsCreate = value; }
        }

        /// <summary>
        /// Der Ratschen-/Firstknotentyp
        /// 0 = Ratsche
        /// 1 = Firstknoten
        /// </summary>
        public eCollarbeamTyp RidgeStrapsTyp
        {
            get 
            {
                // Codes: 0 Mri, 1 Rri. Other stored codes read back as Mri.
                switch (mStraps.Typ)
                {
                    case 0:
                        return eCollarbeamTyp.eCollarbeamTyp_Mri;
                    case 1:
                        return eCollarbeamTyp.eCollarbeamTyp_Rri;
                }
                return eCollarbeamTyp.eCollarbeamTyp_Mri;
            }
            set 
            {
                // Unknown enum values are stored as 0 (Mri).
                switch (value)
                {
                    case eCollarbeamTyp.eCollarbeamTyp_Mri:
                    default:
                        mStraps.Typ = 0;
                        break;
                    case eCollarbeamTyp.eCollarbeamTyp_Rri:
                        mStraps.Typ = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Der Ratschen-/Firstknoten-Maßbezug
        /// 0 = Außen, Innen
        /// 1 = Außen, Außen
        /// 2 = Innen, Innen
        /// 3 = Innen, Außen
        /// </summary>
        public VelveRix.IRoof.eCollarbeamDirection RidgeStrapsDirection
        {
            get 
            {
                // Codes: 0 IO, 1 OO, 2 II, 3 OI. Out-of-range codes read back as IO.
                switch (mStraps.Art)
                {
                    case 0:
                        return eCollarbeamDirection.eCollarbeamDirection_IO;
                    case 1:
                        return eCollarbeamDirection.eCollarbeamDirection_OO;
                    case 2:
                        return eCollarbeamDirection.eCollarbeamDirection_II;
                    case 3:
                        return eCollarbeamDirection.eCollarbeamDirection_OI;
                }
                return eCollarbeamDirection.eCollarbeamDirection_IO;
            }
            set 
            {
                // Unknown enum values are stored as 0 (IO), keeping the round trip within 0..3.
                switch (value)
                {
                    case eCollarbeamDirection.eCollarbeamDirection_IO:
                    default:
                        mStraps.Art = 0;
                        break;
                    case eCollarbeamDirection.eCollarbeamDirection_OO:
                        mStraps.Art = 1;
                        break;
                    case eCollarbeamDirection.eCollarbeamDirection_II:
                        mStraps.Art = 2;
                        break;
                    case eCollarbeamDirection.eCollarbeamDirection_OI:
                        mStraps.Art = 3;
                        break;
                }
            }
        }
        /// <summary>
        /// Die Ratschen-/Firstknoten-Position
        /// 0 = Links
        /// 1 = Rechts
        /// </summary>
        public VelveRix.IRoof.eCollarbeamPosition RidgeStrapsPosition
        {
            get 
            {
                // Only 0 Left and 1 Right are mapped here. Other stored codes read back as Left.
                switch (mStraps.Position)
                {
                    case 0:
                        return eCollarbeamPosition.eCollarbeamPosition_Left;
                    case 1:
                        return eCollarbeamPosition.eCollarbeamPosition_Right;
                }
                return eCollarbeamPosition.eCollarbeamPosition_Left;
            }
            set 
            {
                // The Both positions are not handled here and fall to default, so they are stored
                // as 0 (Left).
                switch (value)
                {
                    case eCollarbeamPosition.eCollarbeamPosition_Left:
                    default:
                        mStraps.Position = 0;
                        break;
                    case eCollarbeamPosition.eCollarbeamPosition_Right:
                        mStraps.Position = 1;
                        break;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Es werden die Eigenschaften der Ratschen/Streben zurückgegeben
    /// </summary>
    public class CollarbeamTemplate : ICollarbeamTemplate
    {
        /// <summary>
        /// Setters write straight through to the host object without validation.
        /// </summary>
        private RoofCollarBeamW mCollar;

        /// <summary>
        /// Anlegen eines neuen Objektes
        /// </summary>
        public CollarbeamTemplate(RoofCollarBeamW collar)
        {
            mCollar = collar;
        }
        #region Eigenschaften
        /// <summary>
        /// Die Ratschen-/Firststrebenbreite
        /// </summary>
        public double Width
        {
            get { return mCollar.Width; }
            set { mCollar.Width = value; }
        }

        /// <summary>
        /// Die Ratschenhöhe
        /// </summary>
        public double Height
        {
            get { return mCollar.Height; }
            set { mCollar.Height = value; }
        }

        /// <summary>
        /// Das obere Ratschenauflager-/Strebe-Maß
        /// 
        /// Maß A:
        /// 
        /// Zeichnung
        /// ___________
        /// A|        / 
        ///  \       /
        ///   \     /
        ///    \   /
        ///     \ /
        /// </summary>
        public double Groove
        {
            get { return mCollar.Groove; }
            set { mCollar.Groove = value; }
        }

        /// <summary>
        /// Die Schnittlänge an der Ratschenhinterkante, gemessen von der Sparrenhinterkante am Trauf
        /// 
        /// Maß A:
        /// A--------|
        ///           \ 
        ///            \ 
        ///  _          \ 
        /// /           /
        /// -----------/
        /// </summary>
        public double BackCut
        {
            get { return mCollar.BackCut; }
            set { mCollar.BackCut = value; }
        }

        /// <summary>
        /// Die Ratsche/Strebe an der Sparrenlage oben ausklinken. Steht in der Regel an einer Mittelpfette
        /// </summary>
        public double PositionHeight
        {
            // Exposed as PositionHeight but backed by UpHeight.
            get { return mCollar.UpHeight; }
            set { mCollar.UpHeight = value; }
        }

        /// <summary>
        /// Ratsche/Firstknoten anlegen
        /// </summary>
        public bool IsCreate
        {
            get { return mCollar.IsCreate; }
            set { mCollar.IsCreate = value; }
        }

        /// <summary>
        /// Die zur Ratsche/ Firstknoten zugehörigen Pfettennummer
        /// </summary>
        public int PurlinNumber
        {
            get { return mCollar.PurlinNumber; }
            // No check that the number matches an existing purlin.
            set { mCollar.PurlinNumber = value; }
        }

        /// <summary>
        /// Der Ratschenknotentyp
        /// 0 = Ratsche
        /// 1 = Strebe
        /// </summary>
        public eCollarbeamTyp CollarbeamTyp
        {
            get 
            {
                // Codes: 0 Mri, 1 Rri. Other stored codes read back as Mri.
                switch (mCollar.Typ)
                {
                    case 0:
                        return eCollarbeamTyp.eCollarbeamTyp_Mri;
                    case 1:
                        return eCollarbeamTyp.eCollarbeamTyp_Rri;
                }
                return eCollarbeamTyp.eCollarbeamTyp_Mri;
            }

            set 
            {
                switch (value)
                {
                    case eCollarbeamTyp.eCollarbeamTyp_Mri:
                    default:
                        mCollar.Typ = 0;
                        break;
                    case eCollarbeamTyp.eCollarbeamTyp_Rri:
                        mCollar.Typ = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Der Ratschen-Maßbezug
        /// 0 = Außen, Innen
        /// 1 = Außen, Außen
        /// 2 = Innen, Innen
        /// 3 = Innen, Außen
        /// </summary>
        public eCollarbeamDirection CollarbeamDirection
        {
            get 
            {
                // Same 0..3 code mapping as RidgeStrapsDirection; out-of-range codes read back as
                // IO.
                switch (mCollar.Art)
                {
                    case 0:
                        return eCollarbeamDirection.eCollarbeamDirection_IO;
                    case 1:
                        return eCollarbeamDirection.eCollarbeamDirection_OO;
                    case 2:
                        return eCollarbeamDirection.eCollarbeamDirection_II;
                    case 3:
                        return eCollarbeamDirection.eCollarbeamDirection_OI;
                }
                return eCollarbeamDirection.eCollarbeamDirection_IO;
            }

            set 
            {
                switch (value)
                {
                    case eCollarbeamDirection.eCollarbeamDirection_IO:
                    default:
                        mCollar.Art = 0;
                        break;
                    case eCollarbeamDirection.eCollarbeamDirection_OO:
                        mCollar.Art = 1;
                        break;
                    case eCollarbeamDirection.eCollarbeamDirection_II:
                        mCollar.Art = 2;
                        break;
                    case eCollarbeamDirection.eCollarbeamDirection_OI:
                        mCollar.Art = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// Die Ratschenposition
        /// 
        /// 0 = Links
        /// 1 = Rechts
        /// 2 = Beidseitig
        /// 3 = Beidseitig standard Ratschen-Anordnung
        /// </summary>
        public VelveRix.IRoof.eCollarbeamPosition CollarbeamPosition
        {
            get 
            {
                // Codes 0..3 map to Left, Right, Both1 and Both2. Other codes read back as Left.
                switch (mCollar.Position)
                {
                    case 0:
                        return eCollarbeamPosition.eCollarbeamPosition_Left;
                    case 1:
                        return eCollarbeamPosition.eCollarbeamPosition_Right;
                    case 2:
                        return eCollarbeamPosition.eCollarbeamPosition_Both1;
                    case 3:
                        return eCollarbeamPosition.eCollarbeamPosition_Both2;
                }
                return eCollarbeamPosition.eCollarbeamPosition_Left;
            }
            set 
            {
                // Unknown enum values are stored as 0 (Left).
                switch (value)
                {
                    case eCollarbeamPosition.eCollarbeamPosition_Left:
                    default:
                        mCollar.Position = 0;
                        break;
                    case eCollarbeamPosition.eCollarbeamPosition_Right:
                        mCollar.Position = 1;
                        break;
                    case eCollarbeamPosition.eCollarbeamPosition_Both1:
                        mCollar.Position = 2;
                        break;
                    case eCollarbeamPosition.eCollarbeamPosition_Both2:
                        mCollar.Position = 3;
                        break;
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// Ratschen-Liste 
    /// </summary>
    public class CollarbeamTemplateArray : ICollarbeamTemplateArray
    {
        private RoofCollarBeamW[] mCollarbeams;
        /// <summary>
        /// Anlegen der Ratschen Liste anhand des aktuellen Projektes
        /// </summary>
        /// <param name="Collarbeams">Alle aktuell im Projekt angelegte Ratschen</param>
        public CollarbeamTemplateArray(RoofCollarBeamW[] Collarbeams)
        {
            mCollarbeams = Collarbeams;
        }

        /// <summary>
        /// Gibt die Anzahl der Ratschen-Einträge in der Ratschen-Liste zurück
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    // A null array is logged and reported as 0 entries.
                    return mCollarbeams.Length;
                }
                catch (Exception ex)
                {
                    BeaverDll.Common.Globals.AddError(ex);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gibt ein Ratschen-Element aus der Ratschen-Liste zurück
        /// </summary>
        /// <param name="index">0 = erstes Element, [Count] -1 letztes Element</param>
        /// <returns>Liefert null bei Fehler zurück</returns>
        public ICollarbeamTemplate Item(int index)
        {
            try
            {
                // An out-of-range index or a null array is logged and returns null. The wrapper
                // edits the shared array element in place.
                return new CollarbeamTemplate(mCollarbeams[index]);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return null;
            }
        }
    }
}
