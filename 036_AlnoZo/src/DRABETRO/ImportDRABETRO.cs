/*
 * Builds roofs, walls, dormers, roof lights and chimneys in the Raltalia host model from an import
 * file, or hands .sxml files to ImportSxml. For other files, LoadImport asks for defaults through
 * a dialog and deserializes the file into a root. It then walks each element's sections and their
 * creases, creating partials, creases, purlins, roof lights, optional walls and dormers in the
 * current roof style. When rafters are requested it computes the style and adds rafters and valley
 * rafters, then registers the style, adds chimneys and rebuilds the building section once. The
 * dialog defaults and the middle-purlin values are held in fields that the purlin, rafter, wall
 * and chimney code read later, so they must be set before the import loop runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using AlnoZo;
using VelveRix;
using VelveRix.IRoof;
using BeaverDll.Common;

namespace DRABETRO
{
    /// <summary>
    /// Holds one import run: the host objects, the roof style being built and the default
    /// dimensions that all helper methods read.
    /// </summary>
    public class ImportDRABETRO
    {
        /// <summary>
        /// Plugin handed in by the caller; passed on unchanged to ImportSxml for the .sxml path.
        /// </summary>
        private Plugin mPlug;
        /// <summary>
        /// Replaced with a fresh style for every element in LoadImport; every dormer, rafter and
        /// purlin helper works on whichever style is current.
        /// </summary>
        private IStyle mRoofStyle;
        /// <summary>
        /// Host factory used for every IRay and IXYZ this class creates.
        /// </summary>
        IPluginHost mRaltalia;
        /// <summary>
        /// Building section read once in the constructor; roof styles, walls, chimneys and the
        /// final Rebuild all go to this same section.
        /// </summary>
        IBulidSection mBuildSec;

        //Defaultwerte von Dialog DRABETRODefaultsDlg
        private double mInfPurlinHeight;   //Pfettenhoehe
        private double mInfPurlinWidth;    //Pfettenbreite
        private double mGroundMeasure;   //Mass vom Auflageraumpunkt bis Sparrenkante

        /// <summary>
        /// Set per element from atfloorlevel * 100 and added to the ray origin Z, the main crease
        /// eaves levels and the middle purlin position.
        /// </summary>
        private double mFloorHeight;   //Unterkante Sparren ueber DG FBKt
        private double mHeightMPfette;  //Hoehe Mittelpfette
        private double mWidthMPfette;    //Breite Mittelpfette
        /// <summary>
        /// Offset added to mFloorHeight to place the middle purlin when it is to be created.
        /// </summary>
        private double mPadHeightMPfette;   //Hoehe des Klotzes des MPfette

        private double mRafterHeight;    //hoehe Dachsparren
        private double mRafterWidth; //Breite Dachsparren
        /// <summary>
        /// Target spacing between rafter axes; SetRafters rounds it down so a whole number of equal
        /// gaps fills the measured length.
        /// </summary>
        private double mRafterAxisDimesion;  //Achsmass Dachsparren
        /// <summary>
        /// Gates both RoofStyleCompute and the two rafter passes in LoadImport.
        /// </summary>
        private bool mCreateRafter;
        private bool mMakeWalls; //es sollen auch die Waende im Raltalia erstellt werden

        CultureInfo mCi = new CultureInfo("de-DE");

        /// <summary>
        /// Stores the plugin and captures the host and its current building section once; later
        /// imports on this object keep using that section.
        /// </summary>
        public ImportDRABETRO( Plugin plug)
        {
            mPlug = plug;
            mRaltalia = mPlug.Raltalia;
            mBuildSec = plug.Raltalia.getCurrentBulidSection;
        }

        //********************************************************
        /**
         *  @brief Einlesen und Aufbereiten der Daten 
         */
        //********************************************************
        public void LoadImport(String fileName)
        {
            try
            {
                // A missing or empty path falls back to a file dialog; a path that exists skips
                // the dialog entirely.
                if (fileName == string.Empty || !File.Exists(fileName))
                {
                    //Filedialog fuer das Import-File;
                    OpenFileDialog aktDlg = new OpenFileDialog();
                    aktDlg.ShowHelp = true;
                    // The dialog offers both supported extensions under one filter entry.
                    aktDlg.Filter = "Alle Dateien|*.cadv;*.sxml";
                    // Cancelling the dialog ends the import before anything is created.
                    if (aktDlg.ShowDialog() != DialogResult.OK) return;

                    fileName = aktDlg.FileName;
                }

                //ermitteln, ob die Datei eine XML-Datei ist
                if (Path.GetExtension(fileName) == ".sxml")
                {
                    // The extension check is case-sensitive, so only ".sxml" takes this branch;
                    // the defaults dialog and the rest of this method are skipped for it.
                    sxmlImport(fileName);
                    return;
                }
                //***************************************************/
                //* *Datei deserialisieren
                //***************************************************/
                DRABETRODefaultsDlg Dlg = new DRABETRODefaultsDlg(this);

                //Defaultwerte eingeben
                if (Dlg.ShowDialog() != DialogResult.OK) return;

                //Cursor auf Wait setzen
                Cursor.Current = Cursors.WaitCursor;

                // Deserialization happens only after the defaults dialog was confirmed, so a
                // cancelled dialog never reads the file.
                root r = root.DeserializeObjekt(fileName);

                //Basisdaten lesen
                //Anzahl der Gebaeude
                for (int i = 0; i < r.elem.Count; i++)
                {
                    //elem ist die Beschreibung des Gebäudes
                    Element aktElem = r.elem[i];

                    //Neuen RoofStyle in Raltalia erstellen
                    mRoofStyle = mBuildSec.NewRoofStyle();
                    // Floor level scaled by 100, e.g. 2.5 gives 250; this value feeds the ray Z
                    // and every main crease eaves level of this element.
                    mFloorHeight = aktElem.atfloorlevel * 100;

                    //Pro Element
                    //die Anzahl der DRABETRO_Sections in der HPartial; *.cadv-Struktur
                    for (int s = 1; s < aktElem.sections.Count; s++)
                    {
                        //Section ist Abschnittsfunktion, die anzugebende Dachhoehe muss konstant sein, Neigungen duerfen unterschiedlich

                        Section aktSection = aktElem.sections[s];

                        //    Den RefRay in ein Viskonray koennen
                        IRay Ray = mRaltalia.newRay(mRaltalia.newXYZ(aktSection.x2 * 100, aktSection.y2 * 100, mFloorHeight),
                                                        mRaltalia.newXYZ((aktSection.x - aktSection.x2) * 100, (aktSection.y - aktSection.y2) * 100, 0));

                        // vSection stays null until the first non-vertical crease of this section
                        // creates a partial. The ray above starts at (x2, y2) and points to (x,
                        // y), both scaled by 100: with (x2, y2) = (2, 1) and (x, y) = (6, 1) it
                        // has origin (200, 100, floor) and direction (400, 0, 0).
                        ISection vSection = null;

                        // Creases are processed in file order; order matters because the first
                        // non-vertical crease builds the section and its purlins, and later ones
                        // become further creases on it.
                        for (int cr = 0; cr < aktSection.SectionCrease.Count; cr++)
                        {
                            // Crease pitch, height and overhang come straight from the file;
                            // heights and overhangs are scaled by 100 below.
                            Crease aktCrease = aktSection.SectionCrease[cr];

                            // Declared per crease so it stays null for a vertical crease; the wall
                            // code at the end of the loop relies on that.
                            ICrease vCrease = null;

                            // A pitch within 0.01 of 90 degrees counts as vertical and becomes a
                            // verge instead of a sloped crease.
                            if (Math.Abs(aktCrease.pitch - 90) < 0.01) 
                            {
                                // The verge uses the section ray and the scaled overhang; no
                                // section, purlin or roof light is created for such a crease.
                                mRoofStyle.CreatePartialVerge(Ray, aktCrease.overhang * 100, 0);
                            }
                            else
                            {

                                //wenn die Section noch nicht erzeugt wurde, dann erzeugen wir sie
                                bool bNewSection = vSection == null;
                                // The check is repeated from bNewSection so that only the first
                                // sloped crease of a section creates the partial.
                                if (vSection == null)
                                {
                                    // Only the left section of the new hip partial is used; its
                                    // crease 0 carries this first crease's data.
                                    vSection = mRoofStyle.CreatePartialHip(Ray).sectionLeft;
                                }

                            // Crease 0 already exists on a new section, so it is fetched; creases
                            // beyond the first non-vertical one have to be created.
                            if (bNewSection)
                            {
                                vCrease = vSection.GetCrease(0);
                            }
                            else
                            {
                                vCrease = vSection.CreateCrease();
                            }
                            // Crease height is relative to the floor: height 0.4 with floor 250
                            // gives an eaves level of 290.
                            vCrease.EavesNiveau = aktCrease.height * 100 + mFloorHeight;
                            vCrease.Pitch = aktCrease.pitch;
                            vCrease.EavesProjection = aktCrease.overhang * 100;
                            // Rafters are flagged on every sloped main crease, independent of
                            // mCreateRafter, which only controls the explicit rafter passes later.
                            vCrease.WithRafter = true;
                            vCrease.IsEavesNiveauFix = true;
                            vCrease.IsEavesProjectionCirca = false;

                            // Only the first sloped crease of a section gets the inferior purlin
                            // and the middle purlin; later creases adjust purlin 0 of crease 0
                            // instead.
                            if (bNewSection)
                            {

                                //  Untersparren
                                IPurlinTemplate vInfPurlin = SetInfPurlin(vCrease);

                                //  Mittelpfette
                                IPurlinTemplate vPurlin = vCrease.Purlins.Item(0);
                                // A value of -1 in width or height switches the middle purlin off;
                                // both must differ from -1 for it to be created.
                                if (mWidthMPfette != -1 && mHeightMPfette != -1)
                                {
                                    vPurlin.crossSectionWidth = mWidthMPfette;
                                    vPurlin.crossSectionHeight = mHeightMPfette;
                                    vPurlin.toCreate = true;
                                    // The middle purlin sits at floor plus pad height, e.g. 250 +
                                    // 30 = 280, independent of the crease eaves level.
                                    vPurlin.positionHeigth = mFloorHeight + mPadHeightMPfette;
                                }
                                else 
                                {
                                    //  Die Pfette wird aus dem Import-Daten nicht generiert
                                    vPurlin.toCreate = false;
                                    // The not-created middle purlin is still placed 100 above the
                                    // inferior purlin, e.g. 333.96 becomes 433.96, or 100 above
                                    // the eaves when SetInfPurlin returned null.
                                    if (vInfPurlin != null) 
                                    {                                        
                                        vPurlin.positionHeigth = vInfPurlin.positionHeigth + 100;
                                    }
                                    else 
                                    {
                                        vPurlin.positionHeigth = vCrease.EavesNiveau + 100;
                                    }                                    
                                }
                            }
                            else
                            {
                                // Purlin 0 of crease 0 is reused for every later crease, so with
                                // several later creases the last one's geometry decides its
                                // position.
                                IPurlinTemplate vPurlin = vSection.GetCrease(0).Purlins.Item(0);
                                SetPurlin(vCrease, vPurlin);
                                // Marks that purlin as a mansard purlin once the section has more
                                // than one sloped crease.
                                vPurlin.IsMansard = true;
                            }

                            //Die Dachfenster bauen
                            for (int rl = 0; rl < aktCrease.RoofLights.Count; rl++)
                            {
                                // Roof lights are only read for sloped creases, because this loop
                                // is inside the sloped branch; vertical creases ignore their
                                // roof-light list.
                                SetRoofLight(vCrease, aktCrease.RoofLights[rl], vSection);
                            }
                        }
                            
                            //falls noetig, erstellen der Waende mit InfPurlinhoehe
                            if (mMakeWalls && cr == 0)
                            {
                                // Walls are built only for crease 0; when crease 0 was vertical
                                // vCrease is null and the wall height falls back to the floor
                                // level.
                                if (vCrease == null)
                                {
                                    // The wall runs from the ray origin to origin plus direction,
                                    // i.e. along the whole section edge, with the fixed value 35
                                    // passed for every wall.
                                    mBuildSec.CreateWall(Ray.Org.X, Ray.Org.Y, Ray.Dir.X + Ray.Org.X, Ray.Dir.Y + Ray.Org.Y, 35, mFloorHeight);
                                }
                                else
                                {
                                    // EavesNiveau already contains mFloorHeight.
                                    mBuildSec.CreateWall(Ray.Org.X, Ray.Org.Y, Ray.Dir.X + Ray.Org.X, Ray.Dir.Y + Ray.Org.Y, 35, vCrease.EavesNiveau);
                                }
                            }
                        }       //ende crease-Schleife, Iteration ueber alle crease

                        //erst nach Abarbeiten aller Creases koennen die Gauben gesetzt werden, ihre Section ist
                        //erst dann vorhanden
                        
                        //ist s=0, dann ist der Index des vorhandenen DRABETRO_Sections = count-1, ansonsten s-1
                        int AktIndex = s - 1;
                        // AktIndex is the position of this section in processing order: with three
                        // sections s runs 1, 2, 0, giving AktIndex 0, 1, 2; it is used as the
                        // partial index for dormers.
                        if (s == 0) AktIndex = aktElem.sections.Count - 1;

                        // Dormers are placed only after all creases of the section exist, since
                        // they are attached to that partial's left section.
                        SetDormers(aktSection, AktIndex, Ray);

                        // Section 0 is handled last and ends the loop. After the last section, s
                        // is set to -1 so the loop increment brings it to 0; with fewer than two
                        // sections the loop body never runs.
                        if (s == 0) break;

                        //wenn die letzte DRABETRO_Section abgearbeitet ist, dann s = -1, damit zum Schluss die erste DRABETRO_Section
                        //zur Berechnung der Sparren hinzugefuegt wird
                        if (s + 1 == aktElem.sections.Count) s = -1;
                    }     //ende der Section-Schleife

                    //erstellen der Pfetten ohne Doppelpfetten, da diese in DRABETRO nicht vorhanden sind
                    //Berechnung des Styles
                    if (mCreateRafter && mRoofStyle.RoofStyleCompute()) 
                    {
                        
                        // RoofStyleCompute is reached only when mCreateRafter is true, because the
                        // condition short-circuits; a failed compute skips both rafter passes but
                        // the style is still registered below.
                        SetRafters();
                        SetValleyRafters();

                    }

                    // Each element's style is registered separately, after its dormers and
                    // optional rafters have been added.
                    mBuildSec.CreateRoofStyle(mRoofStyle);

                }     //ende aller Elemente-Schleife

                //abschliesend noch die Kamine erstellen
                for (int i = 0; i < r.chimneys.Count; i++) 
                {
                    // Chimneys are created after all elements and go straight to the building
                    // section, not to any roof style.
                    setChimney(r.chimneys[i]);
                }

                // A single rebuild covers all elements and chimneys of this import.
                mBuildSec.Rebuild();

                //Cursor auf default setzen
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any exception ends the whole import at that point and is only logged; objects
                // created before it stay in the model, and the rebuild and cursor reset are
                // skipped.
                Globals.AddError(ex);
            }
        }

        /**
         *  Import einer SXML-Datei in den Vi2000 ----------------------------------------------------------
         */
        public void sxmlImport(String fileName)
        {
          // The .sxml import gets the same plugin and runs on its own; nothing from this class's
          // defaults is passed to it.
          ImportSxml aktImSxml = new ImportSxml(this.mPlug);
          aktImSxml.StartImportXML(fileName);
        }


        /**
         *  @verbose: Errichten der Dachsparren ---------------------------------
         */ 
        private void SetRafters()
        {

                // Every partial of the current style is visited, including those created by
                // dormers.
                for (int i = 0; i < mRoofStyle.CntPartials(); i++)
                {
                    IPartial vPartial = mRoofStyle.GetPartial(i);

                    for (int j = 0; j < 2; j++)
                    {
                        ISection vSection = vPartial.sectionLeft;
                        // j = 0 handles the left and j = 1 the right section of the partial; a
                        // missing section is filtered out below.
                        if (j == 1) vSection = vPartial.sectionRight;

                        // Sections without a reference ray or without creases get no rafters.
                        if(vSection != null && vSection.RefLine != null && vSection.RefLine.Ray != null && vSection.cntCreases != 0)
                        {
                            //  Die Sparren werden nur bei den konvexen Geschossen gesetzt
                            //  Falls das Geschoss eine Neigung von 90 Grad hat, dann nicht setzen

                            if (Math.Abs(vSection.GetCrease(0).Pitch - 90) < 0.01) 
                            {
                                // A vertical first crease means a verge section, which gets no
                                // rafters.
                                continue;
                            } 

                            IReferenceLine vLine = vSection.RefLine;
                            if (vLine != null && vLine.Ray != null)
                            {
                                //Bestimmen der Rasterabstände der Sparren
                                //Den Strahl mit den beiden Punkten um den Strahl erstrecken lassen und ausrichten
                                EqRay vEqRay = GetEqRay(vLine.Ray, true);

                                // Both ends start at the mapped ray endpoints, so the measured
                                // range always covers at least the reference line itself.
                                VecXYZ vP1 = null;
                                VecXYZ vP2 = null;

                                // A frame is built from the two ray points and inverted; world
                                // points mapped by vExtNeg are compared only by their X, which is
                                // used as the position along that frame.
                                Matrix43 vExtend = Matrix43.FromTwoPoints(vEqRay.NewP1, vEqRay.NewP2);
                                Matrix43 vExtNeg = vExtend.Invert();

                                // The ray endpoints mapped into that frame give the initial
                                // minimum and maximum.
                                vP1 = vExtNeg.MultPoint(vEqRay.NewP1);
                                vP2 = vExtNeg.MultPoint(vEqRay.NewP2);
                                        

                                //Die Länge der Geschosse und den X-Wert sichten
                                for (int k = 0; k < vSection.cntCreases; k++)
                                {

                                    // The range is widened over all creases of the section, so
                                    // eaves overhangs and higher creases extend it.
                                    ICrease vCrease = vSection.GetCrease(k);
                                    ISurfaceArray vSurfaces = vCrease.GetSurfacesFromCrease;

                                    for (int l = 0; l < vSurfaces.Count; l++)
                                    {
                                        ISurface vSurface = vSurfaces.Item(l);
                                        // Every edge point of every surface is checked; a surface
                                        // with no edge points leaves the range unchanged.
                                        int vCnt = vSurface.GetEdgePointCountFromSurface();

                                        for (int m = 0; m < vCnt; m++)
                                        {
                                            IXYZ vEdgePoint = vSurface.GetEdgePointFromSurface(m);
                                            VecXYZ vP = new VecXYZ(vEdgePoint.X, vEdgePoint.Y, vEdgePoint.Z);
                                            // Each edge point is mapped into the same frame as vP1
                                            // and vP2 before comparing.
                                            vP = vExtNeg.MultPoint(vP);

                                            // vP1 keeps the point with the smallest X and vP2 the
                                            // one with the largest; whole points are kept, but
                                            // only X is used afterwards.
                                            if (vP1.X > vP.X)
                                            {
                                                vP1 = vP;
                                            }
                                            if (vP2.X < vP.X)
                                            {
                                                vP2 = vP;
                                            }
                                        }
                                    }
                                }

                                //  Raster bestimmen
                                double dGesLength = vP2.X - vP1.X;
                                // Rounds down and adds one so the gaps never exceed the axis
                                // dimension: length 1000 with axis 80 gives int(12.5) + 1 = 13
                                // gaps. This depends on a positive axis dimension from the dialog.
                                int iCntRafters = ((int)(dGesLength / mRafterAxisDimesion)) + 1;
                                // The actual spacing is stretched to fill the range evenly, e.g.
                                // 1000 / 13 = 76.923.
                                double dAxisDim = dGesLength / iCntRafters;

                                //  Die Richtung des Rasters muss der Richtung der Referenzline entsprechen
                                //  Dafuer den aktuellen Strahl kippen fuer 90 Grad im Uhrzeigersinn
                                IRay vRay1 = mRaltalia.newRay(mRaltalia.newXYZ(vP1.X + mRafterWidth / 2, vEqRay.Org.Y, 0), mRaltalia.newXYZ(-vEqRay.Dir.Y, vEqRay.Dir.X, 0));

                                // vRay1's origin X is vP1.X plus half a rafter width, e.g. -20 + 4
                                // = -16, and its direction is the reference direction turned by 90
                                // degrees, (1, 0) becoming (0, 1); only its origin X is read
                                // below.
                                for (int k = 0; k < vSection.cntCreases; k++)
                                {

                                    ICrease vCrease = vSection.GetCrease(k);

                                    // A beam template and an array are taken per crease, so every
                                    // crease gets the same set of rafter positions.
                                    IRafterBeam vBeam = vCrease.NewRafterBeam();
                                    IRafterBeamArray vArray = vCrease.NewRafterBeamArray();

                                    // Creases that return no beam template get no rafters.
                                    if (vBeam != null)
                                    {
                                        vBeam.dHeight = mRafterHeight;
                                        vBeam.dWidth = mRafterWidth;

                                        // The loop runs iCntRafters + 1 times, one axis per gap
                                        // boundary: 13 gaps give 14 axes from -16 up to -16 + 1000
                                        // = 984.
                                        for (int l = 0; l < iCntRafters + 1; l++)
                                        {
                                            // The axis has X = start + spacing * l, with zero Y
                                            // and Z and a fixed direction (0, 100, 0).
                                            vBeam.Axis = mRaltalia.newRay(mRaltalia.newXYZ(vRay1.Org.X + (dAxisDim * l), 0, 0), mRaltalia.newXYZ(0, 100, 0));
                                            // The same beam object is added each time with its new
                                            // axis; the array is reassigned and AddRafterBeams is
                                            // called after every single addition.
                                            vArray.Add(vBeam);
                                            vCrease.RafterBeams = vArray;
                                            vCrease.AddRafterBeams();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
        
        }


        /**
         *  @verbose: setzen der Kehlbalken ----------------------------
         */
        private void SetValleyRafters() 
        {

            // An exception from any partial ends the whole valley pass and is only logged; rafters
            // already added stay.
            try
            {
                // The partial count is read once, before any valley rafters are added.
                long cntPatials = mRoofStyle.CntPartials();

                for (int i = 0; i < cntPatials; i++)
                {
                    IPartial vPartial = mRoofStyle.GetPartial(i);

                    for (int j = 0; j < 2; j++)
                    {
                        // Both sections of each partial are visited; unlike SetRafters, the
                        // sections are not checked for null here.
                        ISection vSection = vPartial.sectionLeft;
                        if (j == 1) vSection = vPartial.sectionRight;

                        // vLine and vID are read but play no part in the rafter placement below.
                        IReferenceLine vLine = vSection.RefLine;
                        long vID = vSection.GetSectionTreeID();

                        // Valley rafters are searched per crease, on each of its surfaces.
                        for (int k = 0; k < vSection.cntCreases; k++)
                        {
                            ICrease vCrease = vSection.GetCrease(k);
                            ISurfaceArray vSurfs = vCrease.GetSurfacesFromCrease;

                            for (int l = 0; l < vSurfs.Count; l++)
                            {
                                ISurface vSurf = vSurfs.Item(l);
                                int cntPoints = vSurf.GetEdgePointCountFromSurface();

                                // The surface's edge points are copied into a list so each point
                                // can be paired with its successor.
                                List<IXYZ> vIPoints = new List<IXYZ>();

                                for (int m = 0; m < cntPoints; m++)
                                {
                                    IXYZ vPnt = vSurf.GetEdgePointFromSurface(m);
                                    vIPoints.Add(vPnt);
                                }

                                // A new template and array are taken per surface.
                                IValleyRafterBeam vRafter = vCrease.NewValleyRafterBeam();
                                IValleyRafterBeamArray vArry = vCrease.NewValleyRafterBeamArray();

                                // A surface whose crease returns no template is skipped.
                                if (vRafter != null)
                                {

                                    for (int n = 0; n < vIPoints.Count; n++)
                                    {
                                        // Point type 6 sets the beam to Valley and type 8 to
                                        // Arris; any other type is skipped, so only edges starting
                                        // at such points get a beam.
                                        if (vIPoints[n].Typ == 6)
                                        {
                                            vRafter.getEValleyOrArris = eIsValleyOrArris.Valley;
                                        }
                                        else if (vIPoints[n].Typ == 8)
                                        {
                                            vRafter.getEValleyOrArris = eIsValleyOrArris.Arris;
                                        }
                                        else continue;

                                        // The edge runs from this point to the next one in outline
                                        // order.
                                        IXYZ vP1 = vIPoints[n];
                                        IXYZ vP2 = null;

                                        // The last point pairs with point 0, closing the outline:
                                        // with four points, point 3 pairs with point 0.
                                        if ((n + 1) == vIPoints.Count)
                                        {
                                            vP2 = vIPoints[0];
                                        }
                                        else
                                        {
                                            vP2 = vIPoints[n + 1];
                                        }

                                        // Edges that run downwards are skipped, so each axis
                                        // starts at the lower point: A at Z 0 and B at Z 300 gives
                                        // an axis from A towards B, while B to A is skipped.
                                        if (vP1.Z > vP2.Z) continue;
                                        IXYZ dDir = mRaltalia.newXYZ(vP2.X - vP1.X, vP2.Y - vP1.Y, vP2.Z - vP1.Z);
                                        vRafter.dHeight = mRafterHeight;
                                        vRafter.dWidth = mRafterWidth;
                                        // The axis starts at the lower point with the full edge
                                        // vector as direction, so its length is the edge length.
                                        vRafter.Axis = mRaltalia.newRay(vP1, dDir);
                                        vArry.Add(vRafter);
                                        vCrease.ValleyRafterBeams = vArry;
                                        vCrease.AddValleyRafterBeam();
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex) 
            {
                // Errors are only logged; the caller continues with CreateRoofStyle.
                Globals.AddError(ex);
            }
        
        }

        //***************************************************************************************
        /**
         *  @brief: Iteration uber die Gauben des Abschnittes
         *  
         *  Dormer sec;     //Abschnitt der Gauben
         *  int secIndex;   //Index der Section, auf der die Gauben errichtet werden sollen;
         *  IRay ray;       //Ev. später benötigter Strahl
         *   
         */
        private void SetDormers(Section sec, int secIndex, IRay ray)
        {
            //mit ListcountOrgLeft prüfen, ob Eintäge vorhanden sind
            if (sec.ListDormerHip.Count != 0)
            {
                // Dormer kinds are placed in a fixed order, hip, shed, trapezoidal, triangle,
                // gable, each on partial secIndex.
                foreach (DormerHip aktHip in sec.ListDormerHip)
                {
                    setDormerHip(aktHip, secIndex, ray);
                }
            }

            // Shed dormers use the ray-first parameter order of setDormerShad.
            if (sec.ListDormerShed.Count != 0)
            {
                foreach (DormerShed aktShed in sec.ListDormerShed)
                {
                    setDormerShad(aktShed, ray, secIndex);
                }
            }

            // Trapezoidal dormers are always created with value 1, which turns supporting wings
            // on.
            if (sec.ListDormerTrapezoidal.Count != 0)
            {
                foreach (DormerTrapezoidal aktTrapezoidal in sec.ListDormerTrapezoidal)
                {
                    setDormerTrapezoidal(aktTrapezoidal, ray, secIndex, 1);
                }
            }

            // Each triangle dormer is handled with its own try block, so one failure does not stop
            // the others.
            if (sec.ListDormerTriangle.Count != 0)
            {
                foreach (DormerTriangle aktThri in sec.ListDormerTriangle)
                {
                    setDormerTriangle(aktThri, ray, secIndex);
                }
            }


            // Gable dormers come last; their errors are discarded inside SetDormerGable.
            if (sec.ListDormerGable.Count != 0)
            {
                foreach (DormerGable aktGable in sec.ListDormerGable)
                {
                    SetDormerGable(aktGable, ray, secIndex);
                }
            }
        }

        //  Die Defaultwerte aus dem Dialogbox setzen
        public void SetDefaultDataFromDlg(double InfPurlinHeight, double InfPurlinWidth, 
                                          double     GroundMeasure, bool MakeWalls, 
                                          bool bMakeRafter, double dRafterHeight,
                                          double dRafterWidth, double dRafterAxisDimension)
        {
            //  Untersparrendaten setzen
            mInfPurlinHeight = InfPurlinHeight;   //Pfettenhoehe
            mInfPurlinWidth = InfPurlinWidth;    //Pfettenbreite
            mGroundMeasure = GroundMeasure;   //Mass vom Auflageraumpunkt bis Sparrenkante
            mMakeWalls = MakeWalls;          //Wand setzen?

            // These values are read by SetPurlin, SetDormerInfPurlin, SetRafters, the wall code
            // and the chimney and roof-light filling wood, so they must be set before LoadImport's
            // element loop.
            mCreateRafter = bMakeRafter;
            mRafterHeight = dRafterHeight;
            mRafterWidth = dRafterWidth;
            mRafterAxisDimesion = dRafterAxisDimension;        
        }

        //  Werte fuer die Mittelpfette setzen
        public void SetDataMittelpfette(double HeightMPfette, double WidthMPfette,
                                        double PadHeightMPfette) 
        {
            // A width or height of -1 disables creating the middle purlin in LoadImport; the pad
            // height only matters when it is created.
            mHeightMPfette = HeightMPfette;  
            mWidthMPfette = WidthMPfette;    
            mPadHeightMPfette = PadHeightMPfette;
        }

        //***********************************************************************
        /**
         *  @brief: Setzen der Untersparren an den Gauben
         *  ICrease cr = GaubenSetion.Crease
         */
        private void SetDormerInfPurlin(ICrease cr)
        {
            // Errors, including a null crease, are logged here and leave the purlin unset.
            try
            {
                //Staenderposition = Vorstand + gelaendemass * Tan Pitch
                //alles langs der Neigung
                double dHeight = 3;
                // Horizontal run of eaves projection plus ground measure, times the tangent of the
                // pitch: (50 + 20) * tan 45° = 70.
                double dVorSt = (cr.EavesProjection + mGroundMeasure) * Math.Tan(cr.Pitch / 180 * Math.PI);   //   Sparrenlaenge - Vorstand
                
                // The rafter height is reduced by the fixed 3 before use, e.g. 20 - 3 = 17.
                double dSparHeight = mRafterHeight - dHeight;
                // Vertical thickness of that reduced rafter at this pitch: 17 / cos 45° = 24.04.
                double dSparLength = dSparHeight / Math.Cos(cr.Pitch / 180 * Math.PI);
                // Position = eaves + rise - vertical rafter thickness - purlin height: 300 + 70 -
                // 24.04 - 12 = 333.96.
                double dUntersparPos = cr.EavesNiveau + dVorSt - (dSparLength + mInfPurlinHeight);
                // Rounded to three decimals, the same as SetPurlin.
                dUntersparPos = Math.Round(dUntersparPos, 3);

                // Same result as SetPurlin, but always on a newly created inferior purlin and
                // without a success result for the caller.
                IPurlinTemplate vInfPurlin = cr.CreateInfPurlin;              
                vInfPurlin.positionHeigth = dUntersparPos;
                vInfPurlin.flangesupport = dSparHeight;
                vInfPurlin.crossSectionHeight = mInfPurlinHeight;
                vInfPurlin.crossSectionWidth = mInfPurlinWidth;
                vInfPurlin.toCreate = true;
                // The ground measure is also handed to the purlin as its basic size.
                vInfPurlin.basicSize = mGroundMeasure;

            }
            catch (Exception ex) 
            {
                Globals.AddError(ex);
            }
        }


        /**
         *  @brief: Setzen der Untersparren 
         *  ICrease cr = Section.Crease
         */
        private IPurlinTemplate SetInfPurlin(ICrease cr)
        {
            try
            {
                IPurlinTemplate vPurlin = cr.CreateInfPurlin;
                // The new template is returned only when SetPurlin filled it; LoadImport then
                // places the not-created middle purlin relative to it.
                if (SetPurlin(cr, vPurlin))
                {
                    return vPurlin;
                }
                return null;
             }
            catch (Exception ex) 
            {
                Globals.AddError(ex);
            }

            // Reached after an exception; LoadImport then falls back to the eaves level for the
            // middle purlin.
            return null;
        }

        /**
         *  @brief: Setzen der allgmeinen Untersparren 
         *  ICrease cr = Section.Crease
         */
        private bool SetPurlin(ICrease cr, IPurlinTemplate pur)
        {

            try
            {
                // A null crease or purlin returns false without logging.
                if (pur == null || cr == null) return false;

                //Staenderposition = Vorstand + gelaendemass * Tan Pitch
                //alles langs der Neigung
                double dHeight = 3;
                // Same rise formula as SetDormerInfPurlin: projection 50 and ground measure 20 at
                // 45 degrees give 70.
                double dVorSt = (cr.EavesProjection + mGroundMeasure) * Math.Tan(cr.Pitch / 180 * Math.PI);

                double dSparHeight = mRafterHeight - dHeight;

                double dSparLength = dSparHeight / Math.Cos(cr.Pitch / 180 * Math.PI);
                // Same result as SetDormerInfPurlin, e.g. 300 + 70 - 24.04 - 12 = 333.96; only the
                // bracketing differs.
                double dUntersparPos = cr.EavesNiveau + dVorSt - dSparLength -mInfPurlinHeight;
                dUntersparPos = Math.Round(dUntersparPos, 3);


                // All six properties are written, so calling this on an existing purlin fully
                // replaces its placement and cross-section.
                pur.positionHeigth = dUntersparPos;
                pur.flangesupport = dSparHeight;
                pur.crossSectionHeight = mInfPurlinHeight;
                pur.crossSectionWidth = mInfPurlinWidth; 
                pur.toCreate = true; 
                pur.basicSize = mGroundMeasure;

                return true;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }


        /**
         *  @brief: Setzen der Kamine
         *  
         *  
         */ 
        private void setChimney(Chimney c)
        {
            
            // Chimneys the section declines to create are skipped silently.
            IChimney aktchmny = mBuildSec.NewChimney();

            if (aktchmny != null)
            {

                //aus den X und Y-Koordinaten der DRABETRO-Daten nach IRay; x1 entart im Raltalia auf den falschen Wert
                IRay vRay = mRaltalia.newRay(mRaltalia.newXYZ(c.x2 * 100, c.y2 * 100, 0), mRaltalia.newXYZ((c.x1 * 100 - c.x2 * 100), (c.y1 * 100 - c.y2 * 100), 0));
                // The first ray runs from corner 2 to corner 1; only its direction length is used,
                // as the chimney length.
                VecXYZ aktD = GetVecXYZ(vRay.Dir);
                VecXYZ aktO = GetVecXYZ(vRay.Org);
                // Corners (1,0) and (1,0.6), scaled by 100, give a length of 60.
                double dLength = aktD.Length();

                //aus den X und Y-Koordinaten der DRABETRO-Daten nach IRay; x3 entart im Raltalia auf den falschen Wert
                vRay = mRaltalia.newRay(mRaltalia.newXYZ(c.x3 * 100, c.y3 * 100, 0), mRaltalia.newXYZ((c.x2 * 100 - c.x3 * 100), (c.y2 * 100 - c.y3 * 100), 0));
                VecXYZ aktD2 = GetVecXYZ(vRay.Dir);
                VecXYZ aktO2 = GetVecXYZ(vRay.Org);
                // The second ray from corner 3 to corner 2 gives the width the same way.
                double length = aktD2.Length();

                aktchmny.ChimneyWidth = length;
                aktchmny.ChimneyLengthens = dLength;

                // The midpoint of corners 1 and 3 gives both placement values: x1 = 1 and x3 = 1.5
                // give 125, y1 = 2 and y3 = 2.8 give 240.
                double dDisatnce = ((c.x1 + c.x3) / 2 * 100);
                double BaseDimenstion = ((c.y1 + c.y3) / 2 * 100);
                double hofWood_Width = mRafterWidth;
                double hofWood_Height = mRafterHeight;

                // Placed without a wall reference, with the distance and basic dimension taken
                // from the midpoint above.
                aktchmny.ChimneyPlacePos = eChimneyPlacePosition.nowall;
                aktchmny.DistanceToCorner = dDisatnce;
                aktchmny.BasicDimension = BaseDimenstion;
                // The height over the ridge and the filling wood and trimmer offsets are fixed
                // values, not read from the file.
                aktchmny.HeightoverRoofridge = 70;

                aktchmny.FillingWoodHeight = hofWood_Height;
                aktchmny.FillingWoodWidth = hofWood_Width;
                // Filling wood and trimmer use the rafter cross-section from the defaults dialog.
                aktchmny.FillingWoodRight = 10;
                aktchmny.mFillingWoodLeft = 10;

                aktchmny.TrimmerHeight = hofWood_Height;
                aktchmny.TrimmerWidth = hofWood_Width;
                aktchmny.TrimmerAbove = 10;
                aktchmny.TrimmerDown = 10;

                // Each chimney is created as soon as it is filled in; a failure here ends the
                // import through LoadImport's catch.
                mBuildSec.CreateChimney(aktchmny);

            }
        }


        /**
         *  @brief: Setzen der Walmgauben
         */
        private void setDormerHip(DormerHip aktHip, int sectIndex, IRay aktRay)
        {

            // Errors for this dormer are logged and the remaining dormers are still placed.
            try
            {
                //Section des Fensters und Referenzlinie erstellen
                double dSectWidth;
                // The dormer width is the length of its reference line, e.g. (3,1.5) to (5,1.5)
                // gives 200.
                IRay refRay = GetRefLine(aktHip);
                VecXYZ refD = GetVecXYZ(refRay.Dir);
                VecXYZ refO = GetVecXYZ(refRay.Org);
                dSectWidth = refD.Length();
                // Always created on the left section of partial secIndex, which must already
                // exist.
                IDormerHip aktHipViewer = mRoofStyle.GetPartial(sectIndex).sectionLeft.NewDormerHip(dSectWidth);

                //linke Seite der Gaube
                ICrease aktVCreaseL = aktHipViewer.SectionLeft.GetCrease(0);
                // Left, right and hip creases each get their own pitch, overhang and eaves level
                // from the file.
                aktVCreaseL.Pitch = aktHip.PitchL;
                aktVCreaseL.EavesProjection = aktHip.OverhangL * 100;
                // Eaves heights are scaled by 100 but, unlike the main creases, mFloorHeight is
                // not added.
                aktVCreaseL.EavesNiveau = aktHip.EavesHeightL * 100;
                aktVCreaseL.IsEavesNiveauFix = true;
                // Each of the three creases gets an inferior purlin computed from its own pitch
                // and eaves level.
                SetDormerInfPurlin(aktVCreaseL);

                //rechte Seite der Gaube
                ICrease aktVCreaseR = aktHipViewer.SectionRight.GetCrease(0);
                aktVCreaseR.Pitch = aktHip.PitchR;
                aktVCreaseR.EavesProjection = aktHip.OverhangR * 100;
                aktVCreaseR.EavesNiveau = aktHip.EavesHeighR * 100;
                aktVCreaseR.IsEavesNiveauFix = true;
                SetDormerInfPurlin(aktVCreaseR);

                //Walm der Gaube
                ICrease aktVCreaseHip = aktHipViewer.SectionHip.GetCrease(0);
                aktVCreaseHip.Pitch = aktHip.pitch;
                aktVCreaseHip.EavesProjection = aktHip.overhang * 100;
                aktVCreaseHip.EavesNiveau = aktHip.eavesHeight * 100;
                aktVCreaseHip.IsEavesNiveauFix = true;
                SetDormerInfPurlin(aktVCreaseHip);

                //Parapet
                aktHipViewer.dParapetRightAngle = 7;      //Winkel zwischen Walm und Parapet
                // The parapet angle of 7 and the other settings below are fixed, not read from the
                // file.
                aktHipViewer.eParapet = eDormerParapetProjection.normal;
                aktHipViewer.ePositionPoint = eDormerPosition.Left;

                //Sparren an Front, an der Parapet und am Walm
                aktHipViewer.bCreatePlankAttached = false;
                // Rafters are created on the front, at the parapet and on the hip, with 75 as
                // their distance value.
                aktHipViewer.bCreateRafterAttached = true;
                aktHipViewer.bCreateRafterHip = true;
                aktHipViewer.dRafterAttachedDistance = 75;
                aktHipViewer.dRafterHipDistance = 75;
                aktHipViewer.dWallWidth = dSectWidth;
                // Rafter creation is requested after the width is set.
                aktHipViewer.RaftersToCreate(true);

                //Bestimmung des Eckabstandes, Breite des Raumfensters muss beachtet werden
                EqRay aktEq = GetEqRay(aktRay);
                // The section ray origin carries the floor height as Z; both rays are flattened to
                // Z 0 so they intersect in one plane.
                aktEq.Org.Z = 0;
                // The second ray starts at the dormer line start and runs perpendicular to it,
                // (Dx, Dy) becoming (Dy, -Dx).
                EqRay refEq = new EqRay(false, refO, new VecXYZ(refD.Y, -refD.X, refD.Z));
                refEq.Org.Z = 0;
                // With the section ray from (0,0) along X and a dormer line from (300,150) along
                // X, the perpendicular meets the section ray at (300,0).
                VecXYZ p1 = EqRay.InterSectionTwoRays(aktEq, refEq);
                // Placement passes the distance along the section ray (300 in that example) and
                // the distance from the dormer line to it (150).
                mRoofStyle.GetPartial(sectIndex).sectionLeft.AddDormer(aktEq.Org.GetDistanceTo(p1), refEq.Org.GetDistanceTo(p1), aktHipViewer);
            }
            catch (Exception ex)
            {
                // Only logs; the next dormer in SetDormers is still attempted.
                Globals.AddError(ex);
            }
        }


        /**
         * @breif Setzen der Schlepp-Gauben
         */
        private void setDormerShad(DormerShed aktShed, IRay aktRay, int sectIndex)
        {

            //Section des Fensters und Referenzlinie erstellen
            double dSectWidth;
            // This method has no try block, so an exception here propagates to LoadImport's catch
            // and ends the whole import.
            IRay refRay = GetRefLine(aktShed);
            VecXYZ refD = GetVecXYZ(refRay.Dir);
            VecXYZ refO = GetVecXYZ(refRay.Org);
            // Width is the length of the reference line, as for hip dormers.
            dSectWidth = refD.Length();
            // The shed dormer is created on the left section of partial secIndex.
            IDormerShed aktShedViewer = mRoofStyle.GetPartial(sectIndex).sectionLeft.NewDormerShed(dSectWidth);

            // If the section refuses the dormer, nothing is placed.
            if (aktShedViewer != null)
            {

                // The shed's own section carries the sloped crease; its verges carry the side
                // overhangs.
                ISection aktSectDorm = aktShedViewer.SectionShed;
                if (aktSectDorm != null)
                {

                    //Section der Gaube ist die Hip der Dormer
                    ICrease aktVCreaseDorm = aktSectDorm.GetCrease(0);

                    if (aktVCreaseDorm != null)
                    {
                        aktVCreaseDorm.Pitch = aktShed.pitch;
                        aktVCreaseDorm.EavesProjection = aktShed.overhang * 100;
                        // The eaves level is set but not fixed here, unlike the hip and gable
                        // dormers.
                        aktVCreaseDorm.IsEavesNiveauFix = false;
                        aktVCreaseDorm.RafterHeight = mRafterHeight;
                        aktVCreaseDorm.EavesNiveau = aktShed.eavesHeight * 100;
                        aktVCreaseDorm.RafterWidth = mRafterWidth;
                        aktVCreaseDorm.WithRafter = true;
                    }

                    // Called even when the crease is null; SetDormerInfPurlin then logs the error
                    // itself.
                    SetDormerInfPurlin(aktVCreaseDorm);
                   
                    //Verge der Gaube
                    aktShedViewer.VergeLeft.dVergeProjection = aktShed.OverhangL * 100;
                    // Left and right verge overhangs come from the file; the second projection is
                    // always 0.
                    aktShedViewer.VergeLeft.dVergeProjection2 = 0;

                    aktShedViewer.VergeRight.dVergeProjection = aktShed.OverhangR * 100;
                    aktShedViewer.VergeRight.dVergeProjection2 = 0;
                }

                //Sparren an Front, an der Aufstandsflaeche und an den Grad
                aktShedViewer.bCreateRafterPenthouse = true;
                // Penthouse rafters take their spacing from the main roof, with 75 as the distance
                // value.
                aktShedViewer.bPenthouseTakeFromMain = true; //true = Sparrenabstaende an der Penthouse vom Parent uebernehmen
                aktShedViewer.dRafterPenthouseDistance = 75;
                aktShedViewer.dWallWidth = dSectWidth;
                // Rafter creation is requested after the width is set.
                aktShedViewer.RaftersToCreate(true);
                //ende Sparren setzen

                //Bestimmung des Eckabstandes, Breite des Raumfensters muss beachtet werden
                EqRay aktEq = GetEqRay(aktRay);
                // Same placement steps as the hip dormer: both rays flattened, then intersected
                // with the perpendicular from the dormer line start.
                aktEq.Org.Z = 0;
                EqRay refEq = new EqRay(false, refO, new VecXYZ(refD.Y, -refD.X, refD.Z));
                refEq.Org.Z = 0;
                VecXYZ p1 = EqRay.InterSectionTwoRays(aktEq, refEq);
                // The dormer is attached only when the section created it.
                mRoofStyle.GetPartial(sectIndex).sectionLeft.AddDormer(aktEq.Org.GetDistanceTo(p1), refEq.Org.GetDistanceTo(p1), aktShedViewer);

            }//ende aktShedViewer != null
        }

        /**
         *  @brief: Setzen der getrappten Gauben
         */
        private void setDormerTrapezoidal(DormerTrapezoidal aktTrapezoidal, IRay aktRay, int sectIndex, int dAufgesetzteFluegel)
        {

            //Section des Fensters und Referenzlinie erstellen
            double dSectWidth;
            // No try block here either, so an exception ends the import through LoadImport's
            // catch.
            IRay refRay = GetRefLine(aktTrapezoidal);
            VecXYZ refD = GetVecXYZ(refRay.Dir);
            VecXYZ refO = GetVecXYZ(refRay.Org);

            //stattdessen Wert der TrapezBreite oben verwenden
            dSectWidth = aktTrapezoidal.TrapWidthTop * 100;
            // The width comes from the top trapezoid width, e.g. 1.8 gives 180, not from the
            // reference line length; the reference line is used only for placement.
            IDormerTrapezoid aktTrapezViewer = mRoofStyle.GetPartial(sectIndex).sectionLeft.NewDormerTrapezoid(dSectWidth);

            // When no trapezoid dormer is created, nothing further is set.
            if (aktTrapezViewer != null)
            {

                //Handling section and creases
                ISection aktSectGauben = aktTrapezViewer.Section;
                if (aktSectGauben != null)
                {

                    //Section der Gaube ist die Hip der Dormer
                    ICrease aktVCreaseGauben = aktSectGauben.GetCrease(0);
                    if (aktVCreaseGauben != null)
                    {
                        //Ausfuehren
                        aktVCreaseGauben.Pitch = aktTrapezoidal.pitch;
                        aktVCreaseGauben.EavesProjection = aktTrapezoidal.overhang * 100;

                        aktVCreaseGauben.RafterHeight = mRafterHeight;
                        aktVCreaseGauben.EavesNiveau = aktTrapezoidal.eavesHeight * 100;
                        // The eaves level is set but not fixed, matching the shed dormer.
                        aktVCreaseGauben.IsEavesNiveauFix = false;
                    }

                    // Called even with a null crease; that case is logged inside
                    // SetDormerInfPurlin.
                    SetDormerInfPurlin(aktVCreaseGauben);   
                }

                //hier die Sachen an den Fluegel
                aktTrapezViewer.dWingsPitch = aktTrapezoidal.PitchL;
                // Wings get their pitch from PitchL and the main rafter height, but no wing
                // rafters.
                aktTrapezViewer.bWingsRafterCreate = false;
                aktTrapezViewer.bWingsSetFirstRafterParapet = true;
                aktTrapezViewer.dWingsRafterHeight = mRafterHeight;

                //Handling wings
                if (dAufgesetzteFluegel == 1)
                {
                    // SetDormers always passes 1, so this branch is the one taken.
                    aktTrapezViewer.bWingsSupporting = true;
                }
                else
                {
                    aktTrapezViewer.bWingsSupporting = false;
                }

                //hier die Sachen an den First
                aktTrapezViewer.bPenthouseCreateDiffWidth = true;
                // A separate ridge width is switched on and set from TrapWidth, while the dormer
                // width used TrapWidthTop.
                aktTrapezViewer.dPenthouseRidgeWidth = aktTrapezoidal.TrapWidth * 100;

                //hier die Sachen an den Penthaus
                aktTrapezViewer.bCreateRafterPenthouse = true;
                aktTrapezViewer.bPenthouseRafterTakeFromMain = true; // Sparrenabstände der GrundGaube übernehmen. Wenn false, bPenthouseCreatePenRafter, iPenthouseRafterWidth, dRafterPenthouseDistance werden beachtet.
                aktTrapezViewer.dRafterPenthouseDistance = 75;       //zu berücksichtigender Mindestabstand zum Eck- oder Grat-Sparren
                aktTrapezViewer.dWallWidth = dSectWidth;
                // Rafter creation is requested after the widths are set.
                aktTrapezViewer.RaftersToCreate(true);

                //Bestimmung des Eckabstandes, Breite des Raumfensters muss beachtet werden
                EqRay aktEq = GetEqRay(aktRay);
                aktEq.Org.Z = 0;
                EqRay refEq = new EqRay(false, refO, new VecXYZ(refD.Y, -refD.X, refD.Z));
                refEq.Org.Z = 0;
                VecXYZ p1 = EqRay.InterSectionTwoRays(aktEq, refEq);
                // Placement uses the same perpendicular-intersection steps as the other dormers.
                mRoofStyle.GetPartial(sectIndex).sectionLeft.AddDormer(aktEq.Org.GetDistanceTo(p1), refEq.Org.GetDistanceTo(p1), aktTrapezViewer);
            }   //ende aktTrapezViewer != null, also Zuweisung der Daten fuer die Gaube
        }

        /**
         *  @brief: Set Dormer for  Triangle
         */
        private void setDormerTriangle(DormerTriangle aktTraple, IRay aktRay, int sectIndex)
        {

            // Errors are logged per triangle dormer.
            try
            {
                //Section des Fensters und Referenzlinie erstellen
                double dSectWidth;
                IRay refRay = GetRefLine(aktTraple);
                VecXYZ refD = GetVecXYZ(refRay.Dir);
                VecXYZ refO = GetVecXYZ(refRay.Org);
                // Width is the reference line length, as for hip and shed dormers.
                dSectWidth = refD.Length();
                // Created on the left section of partial secIndex; a null result skips all
                // settings.
                IDormerTriangle aktTripleViewer = mRoofStyle.GetPartial(sectIndex).sectionLeft.NewDormerTriangle(dSectWidth);

                if (aktTripleViewer != null)
                {
                    // The triangle dormer has no creases set here; only wing pitches and the verge
                    // come from the file.
                    aktTripleViewer.dWingPitchLeft = aktTraple.PitchL;
                    aktTripleViewer.dWingPitchRight = aktTraple.PitchR;

                    IVerge aktVgTrip = aktTripleViewer.Verge;
                    if (aktVgTrip != null)
                    {
                        // The single file overhang goes to the verge; the second projection is 0.
                        aktVgTrip.dVergeProjection = aktTraple.overhang * 100;
                        aktVgTrip.dVergeProjection2 = 0;
                    }


                    aktTripleViewer.bCreateWingsRafter = true;
                    // Wing rafters and wing valley beams are both requested, with 75 as the rafter
                    // distance value.
                    aktTripleViewer.bCreateWingsValleyBeam = true;
                    aktTripleViewer.dWingsRafterDistance = 75;       //zu berücksichtigender Mindestabstand zum Eck- oder Grat-Sparren

                    aktTripleViewer.dWallWidth = dSectWidth; //weil keine Section fuer die Wall verwendent wird
                    // Rafter creation is requested after the width is set.
                    aktTripleViewer.RaftersToCreate(true);


                    //Bestimmung des Eckabstandes, Breite des Raumfensters muss beachtet werden
                    EqRay aktEq = GetEqRay(aktRay);
                    aktEq.Org.Z = 0;
                    EqRay refEq = new EqRay(false, refO, new VecXYZ(refD.Y, -refD.X, refD.Z));
                    refEq.Org.Z = 0;
                    VecXYZ p1 = EqRay.InterSectionTwoRays(aktEq, refEq);
                    // Placement follows the same steps as the hip dormer.
                    mRoofStyle.GetPartial(sectIndex).sectionLeft.AddDormer(aktEq.Org.GetDistanceTo(p1), refEq.Org.GetDistanceTo(p1), aktTripleViewer);

                }       //ende aktTripleViewer != null
            }
            catch (Exception ex) 
            {
                // Only logs; SetDormers continues with the next dormer.
                Globals.AddError(ex);
            }
        }

        //**********************************************************
        /**
         *  @brief: Setzen der Satteldachgauben 
         */
        public void SetDormerGable(DormerGable aktGable, IRay aktRay, int sectIndex)
        {

            // The empty catch below discards any exception without logging, unlike the other
            // dormer methods.
            try
            {
                double dSectWidth;
                IRay refRay = GetRefLine(aktGable);
                VecXYZ refD = GetVecXYZ(refRay.Dir);
                VecXYZ refO = GetVecXYZ(refRay.Org);

                //  Breite der Gaube
                dSectWidth = refD.Length();

                //  Referenzabschnitt der Gaube
                IDormerGable aktGableViewer = mRoofStyle.GetPartial(sectIndex).sectionLeft.NewDormerGable(dSectWidth);

                // Left and right creases are filled only when the dormer and their sections exist.
                if (aktGableViewer != null)      //es konnte eine Gaube angelegt werden
                {
                    ISection aktGsectL = aktGableViewer.SectionLeft;

                    if (aktGsectL != null)
                    {

                        ICrease aktVCreaseL = aktGsectL.GetCrease(0);

                        //Rundung der Pitch auf 3 Stellen
                        double dPitch = aktGable.PitchL;
                        // Pitches are rounded to three decimals, e.g. 35.12345 becomes 35.123.
                        dPitch = Math.Round(dPitch, 3);

                        if (aktVCreaseL != null)
                        {
                            aktVCreaseL.Pitch = dPitch;
                            aktVCreaseL.EavesProjection = aktGable.VerOverhangLeft * 100;
                            aktVCreaseL.RafterHeight = mRafterHeight;
                            aktVCreaseL.EavesNiveau = aktGable.eavesHeight * 100;
                            // Both creases share one eaves height, scaled by 100 without the floor
                            // level, and each gets its own inferior purlin.
                            aktVCreaseL.IsEavesNiveauFix = true;

                            SetDormerInfPurlin(aktVCreaseL);
                        }
                    }   //ende SectionLeft != null

                    ISection aktGsectR = aktGableViewer.SectionRight;
                    if (aktGsectR != null)
                    {
                        ICrease aktVCreaseR = aktGsectR.GetCrease(0);

                        double dPitch = aktGable.PitchR;
                        dPitch = Math.Round(dPitch, 3);

                        if (aktVCreaseR != null)
                        {
                            aktVCreaseR.Pitch = dPitch;
                            aktVCreaseR.EavesProjection = aktGable.VerOverhangRight * 100;
                            aktVCreaseR.RafterHeight = mRafterHeight;
                            aktVCreaseR.EavesNiveau = aktGable.eavesHeight * 100;
                            aktVCreaseR.IsEavesNiveauFix = true;

                            SetDormerInfPurlin(aktVCreaseR);
                        }
                    }   //ende SectionRight != null

                }   // ende  aktGableViewer != null
                // The verge and everything below run outside the null check on aktGableViewer; the
                // catch takes over when it is null.
                IVerge aktVgSect = aktGableViewer.Verge;
                if (aktVgSect != null)
                {
                    aktVgSect.dVergeProjection = aktGable.overhang * 100;
                    aktVgSect.dVergeProjection2 = 0;
                }

                //Parapet
                aktGableViewer.dParapetRightAngle = 7;      //Winkel zwischen Verge und Parapet
                aktGableViewer.eParapet = eDormerParapetProjection.normal;
                aktGableViewer.ePositionPoint = eDormerPosition.Left;
                // The parapet angle of 7, the parapet and position modes and the rafter distance
                // of 75 are fixed, not read from the file.
                aktGableViewer.dRafterAttachedDistance = 75;


                aktGableViewer.bCreatePlankAttached = false;
                aktGableViewer.bCreateRafterAttached = true; // Sparren an Front und an der Parapet

                // Rafters are attached at the front and the parapet, without planks.
                aktGableViewer.RaftersToCreate(true);


                // Placement uses the same perpendicular intersection as the other dormers.
                EqRay aktEq = GetEqRay(aktRay);
                aktEq.Org.Z = 0;

                EqRay refEq = new EqRay(false, refO, new VecXYZ(refD.Y, -refD.X, refD.Z));
                refEq.Org.Z = 0;
                VecXYZ p1 = EqRay.InterSectionTwoRays(aktEq, refEq);
                // The distances along the section ray and along the perpendicular decide where the
                // gable dormer sits.
                mRoofStyle.GetPartial(sectIndex).sectionLeft.AddDormer(aktEq.Org.GetDistanceTo(p1), refEq.Org.GetDistanceTo(p1), aktGableViewer);

            }
            catch
            {

            }
        }   //ende setDormerGable


        //*************************************************************************
        /*
         *  @brief: Erstellen der Dachfenster
         */
        public void SetRoofLight(ICrease cr, DRABETRORoofLight drabetroRL, ISection section)
        {

            // No try block, so an exception here propagates out of the crease loop to LoadImport's
            // catch.
            IRoofLight aktLight = cr.NewRoofLight();

            // A crease that returns no roof light skips this one silently.
            if (aktLight != null)
            {
                //aus den X und Y-Koordinaten der DRABETRO-Daten nach IRay; x1 entart im Raltalia auf den falschen Wert
                IRay vRay = mRaltalia.newRay(mRaltalia.newXYZ(drabetroRL.x2 * 100, drabetroRL.y2 * 100, 0), mRaltalia.newXYZ((drabetroRL.x1 * 100 - drabetroRL.x2 * 100), (drabetroRL.y1 * 100 - drabetroRL.y2 * 100), 0));
                VecXYZ aktD = GetVecXYZ(vRay.Dir);
                VecXYZ aktO = GetVecXYZ(vRay.Org);
                // Length is the distance from corner 2 to corner 1, e.g. (2,3) to (2,4.2) scaled
                // gives 120.
                double dLength = aktD.Length();

                //aus den X und Y-Koordinaten der DRABETRO-Daten nach IRay; x3 entart im Raltalia auf den falschen Wert
                vRay = mRaltalia.newRay(mRaltalia.newXYZ(drabetroRL.x3 * 100, drabetroRL.y3 * 100, 0), mRaltalia.newXYZ((drabetroRL.x2 * 100 - drabetroRL.x3 * 100), (drabetroRL.y2 * 100 - drabetroRL.y3 * 100), 0));
                VecXYZ aktD2 = GetVecXYZ(vRay.Dir);
                VecXYZ aktO2 = GetVecXYZ(vRay.Org);
                // Width is the distance from corner 3 to corner 2, computed the same way.
                double length = aktD2.Length();

                //Laengen-/Breitendaten eintragen
                aktLight.WindowLengthens = dLength;
                // Length and width are taken in the XY plane only, because both rays have Z 0.
                aktLight.WindowWidth = length;

                // All four corners keep their scaled Z, but the line they are related to is flat.
                VecXYZ vP1 = new VecXYZ(drabetroRL.x1 * 100, drabetroRL.y1 * 100, drabetroRL.z1 * 100);
                VecXYZ vP2 = new VecXYZ(drabetroRL.x2 * 100, drabetroRL.y2 * 100, drabetroRL.z2 * 100);
                VecXYZ vP3 = new VecXYZ(drabetroRL.x3 * 100, drabetroRL.y3 * 100, drabetroRL.z3 * 100);
                VecXYZ vP4 = new VecXYZ(drabetroRL.x4 * 100, drabetroRL.y4 * 100, drabetroRL.z4 * 100);

                // The section reference line is flattened to Z 0, like the dormer placement rays.
                EqRay vSectLine = new EqRay(true, section.RefLine.Ray.Org.X, section.RefLine.Ray.Org.Y, 0, section.RefLine.Ray.Dir.X, section.RefLine.Ray.Dir.Y, 0);

                double vDist1 = 0;
                VecXYZ vI1 = new VecXYZ();
                bool b1 = false;
                // For each corner, GetSounderPoint returns through ref a point vI relative to
                // vSectLine, plus a distance and a flag; only the points are used.
                EqRay.GetSounderPoint(vSectLine, vP1, 0, ref vI1, ref vDist1, ref b1);

                double vDist2 = 0;
                VecXYZ vI2 = new VecXYZ();
                bool b2 = false;
                EqRay.GetSounderPoint(vSectLine, vP2, 0, ref vI2, ref vDist2, ref b2);

                double vDist3 = 0;
                VecXYZ vI3 = new VecXYZ();
                bool b3 = false;
                EqRay.GetSounderPoint(vSectLine, vP3, 0, ref vI3, ref vDist3, ref b3);

                double vDist4 = 0;
                VecXYZ vI4 = new VecXYZ();
                bool b4 = false;
                EqRay.GetSounderPoint(vSectLine, vP4, 0, ref vI4, ref vDist4, ref b4);

                // Distances from the line origin to the four returned points.
                double dValue1 = vSectLine.Org.GetDistanceTo(vI1);
                double dValue2 = vSectLine.Org.GetDistanceTo(vI2);
                double dValue3 = vSectLine.Org.GetDistanceTo(vI3);
                double dValue4 = vSectLine.Org.GetDistanceTo(vI4);

                dValue1 = Math.Min(dValue1, dValue2);
                dValue1 = Math.Min(dValue1, dValue3);
                dValue1 = Math.Min(dValue1, dValue4);
                // The smallest of the four becomes the distance to the corner, e.g. values 310,
                // 310, 390 and 390 give 310.
                aktLight.DistanceToCorner = dValue1;

                // XY distances between each corner and its returned point; Z is ignored here.
                double dValue5 = VecXYZ.GetDistanceXY(vP1, vI1);
                double dValue6 = VecXYZ.GetDistanceXY(vP2, vI2);
                double dValue7 = VecXYZ.GetDistanceXY(vP3, vI3);
                double dValue8 = VecXYZ.GetDistanceXY(vP4, vI4);

                dValue5 = Math.Min(dValue5, dValue6);
                dValue5 = Math.Min(dValue5, dValue7);
                dValue5 = Math.Min(dValue5, dValue8);

                // The smallest of those distances becomes the basic dimension.
                aktLight.BasicDimension = dValue5;
                aktLight.FillingWoodHeight = mRafterHeight;
                aktLight.FillingWoodWidth = mRafterWidth;
                // Filling wood uses the rafter cross-section from the defaults.
                aktLight.SetDistanceToBatten = false;

                // Each roof light is added to the crease as soon as it is filled in.
                cr.AddRoofLight();
            }

        }

        //******************************************************
        /**
         *  @brief: Den Double Wert aus der Zeichenfolge 
         */ 
        private Double ToDouble(String cVal)
        {
            try
            {
                // An empty string returns 0 without logging; a null string throws at Length and
                // ends in the catch.
                if (cVal.Length < 1) return 0;
                // Parsed with de-DE, so "2,75" gives 2.75, while "2.75" is read with the dot as a
                // group separator, not as a decimal point.
                return Convert.ToDouble(cVal, mCi);
            }
            catch (Exception ex) 
            {
                // Unparsable text is logged and read as 0, so the import continues with a zero
                // value.
                Globals.AddError(ex);
                return 0;
            }
        }

        //***********************************************
        //get the Ray of a dormer reference
        private IRay GetRefLine(Dormer d)
        {
            // Start and end of the dormer line are scaled by 100 and flattened to Z 0.
            IXYZ start = mRaltalia.newXYZ(d.fLine.x1 * 100, d.fLine.y1 * 100, 0);
            // The direction is end minus start, so its length is the line length: (3,1.5) to
            // (5,1.5) gives (200, 0, 0).
            IXYZ dir = mRaltalia.newXYZ(d.fLine.x2 * 100 - start.X, d.fLine.y2 * 100 - start.Y, 0);
            return mRaltalia.newRay(start, dir);
        }

        //********************************************
        /**
         *  Konvertiert einen IXYZ in einen VecXYZ
         */
        private VecXYZ GetVecXYZ(IXYZ akt)
        {
            // Copies the three coordinates into a new VecXYZ.
            return new VecXYZ(akt.X, akt.Y, akt.Z);
        }

        //********************************************
        /**
         *  Konvertiert einen IRay in einen EpRAy
         */
        private EqRay GetEqRay(IRay r)
        {
            // Builds the EqRay with the flag set to false, as every dormer placement uses it.
            return GetEqRay(r, false);
        }

        //********************************************
        /**
         *  Konvertiert einen IRay in einen EpRAy
         *  twoPoints==true -> EqRay hat zwei Punkt 
         */
        private EqRay GetEqRay(IRay r, bool twoPoints)
        {
            // The flag is passed through unchanged; SetRafters sets it to true to get NewP1 and
            // NewP2.
            return new EqRay(twoPoints, GetVecXYZ(r.Org), GetVecXYZ(r.Dir));
        }

        //*********************************************
        /**
         *  Are tehes the Same Points 
         */
        private bool AreTheSamePoints(VecXYZ p1, VecXYZ p2, bool with_Z, double dTol)
        {
            // A null point never counts as equal, even when both are null.
            if (p1 == null || p2 == null) return false;

            // With with_Z set, all three coordinates must match within the tolerance; otherwise
            // only X and Y are compared.
            if (with_Z)
            {
                    if (IsEqual(p1.X, p2.X, dTol) && IsEqual(p1.Y, p2.Y, dTol) && IsEqual(p1.Z, p2.Z, dTol))
                    {
                        return true;
                    }
            }
            else
            {
                // Z is ignored here, so points stacked vertically count as the same.
                if (IsEqual(p1.X, p2.X, dTol) && IsEqual(p1.Y, p2.Y, dTol))
                {
                    return true;
                }
            }
            return false;
        }

        //**********************************************
        /**
         *  Zwei double sind gleich
         */
        private bool IsEqual(double a, double b, double dTol)
        {
            // The tolerance is exclusive: a difference of exactly 0.01 with tolerance 0.01 is not
            // equal.
            if (Math.Abs(a - b) < dTol) return true;
            return false;
        }
    }
}
