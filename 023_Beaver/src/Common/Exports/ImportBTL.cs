/*
 * Reads a timber-part text file line by line and turns it into building parts and machining units
 * in a new build section of the NC tree. Each line is split into words, and its first word selects
 * a case in Import that stores dimensions, transformation matrices, outline and aperture polygons,
 * processing keys, parameters, quality and recess in instance fields. When a PROCESSKEY, a [PART]
 * line or the end of the file follows collected matrices, CreateComponent creates one part per
 * matrix. Each pending processing is then placed by PlaceMachineUnit, which remaps the reference
 * side and hands off to one Place method per process group. Those methods read the shared fields,
 * select a named machine unit, set its parameters and place it with a shift on every ID in
 * mPartIDs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Beaver.Forms.Generell;
using BeaverDll.Common;

namespace Beaver.Common.Exports
{
    public class ImportBTL
    {
        /// <summary>
        /// Tree taken from the MDI parent in Import; every node, plate and CNC call in this class
        /// goes through it.
        /// </summary>
        private MCppLink.NCTreeStructW mTree;
        /// <summary>
        /// A non-null mPolyOUT marks the current part as a plate, which CreateComponent and
        /// PlaceMachineUnit both test. mPolyIN is the aperture ring being collected; it is added to
        /// mPolyOUT.Rungs3D when a new ring starts or the part is flushed.
        /// </summary>
        private MCppLink.PolygonW mPolyOUT, mPolyIN;

        /// <summary>
        /// Set by SCALEUNIT: mdScalGR = 10^-exp scales angles, and mdScalCM is a tenth of that and
        /// scales lengths. With exp 2, GR is 0.01 and CM is 0.001. Both stay 0 until SCALEUNIT is
        /// read, so any length or angle line before it yields 0.
        /// </summary>
        private double mdScalCM, mdScalGR;

        /// <summary>
        /// Name and material of the current part. They are not reset per part, so a part without
        /// its own DESIGNATION or MATERIAL line inherits the previous values.
        /// </summary>
        private string msName, msMat = "";
        /// <summary>
        /// Part dimensions, already multiplied by mdScalCM.
        /// </summary>
        private double mdLength, mdHeight, mdWidth;
        private Matrix43 mMatrix;
        /// <summary>
        /// Every TRANSFORMATION of the current part is collected here, and one component is created
        /// for each matrix. Several matrices therefore yield several placed copies of the same
        /// part.
        /// </summary>
        private List<Matrix43> mMatrices = new List<Matrix43>();

        /// <summary>
        /// Raw key of the processing waiting to be placed, or null if there is none.
        /// PlaceMachineUnit splits it at '-': the first field is parsed as iRL, the second selects
        /// the Place method and the third is the reference side.
        /// </summary>
        private string mPrcKey;
        /// <summary>
        /// miRS is the unmapped side of the last placed processing, and GetRefSideWidth/Height read
        /// it. miRS2 is the side read from the first OUTLINE line; it drives the plate side
        /// remapping and GetOutlineMatrix.
        /// </summary>
        private byte miRS, miRS2;
        /// <summary>
        /// mPrcParams holds the numbers of the current processing and is cleared at each
        /// PROCESSKEY. mPartIDs holds the components of the current part, and each processing is
        /// placed on every one of them.
        /// </summary>
        private List<double> mPrcParams = new List<double>();
        private List<int> mPartIDs = new List<int>();

        private string msBeam, msPlate;

        /// <summary>
        /// -1 means unset; 1 means VISIBLE or AUTOMATIC, and 0 means any other word. Gen values
        /// come before the first part, Part values come after its creation but before a processing,
        /// and Cur values belong to the current processing.
        /// </summary>
        private short mQualityGen = -1, mRecessGen = -1;
        private short mQualityPart = -1, mRecessPart = -1;
        private short mQualityCur = -1, mRecessCur = -1;

        /// <summary>
        /// Creates a new build section, parses the whole file into parts and machinings, then
        /// computes the solids and adds them to the 3D view. Parsing depends on line order, because
        /// each flush uses the state collected by the lines before it.
        /// </summary>
        public void Import(MDIParent Mdi, string path)
        {
            ProgressBarDlg ProBDlg = null;
            try
            {
                // The section ID is compared before and after NewBuildingSections_Click. Only a
                // changed ID continues with the new section; otherwise the method returns, and
                // finally runs with ProBDlg still null.
                int iBID = Mdi.mProject.CurrentBuildSectionID; //aktuelle BID merken
                Mdi.NewBuildingSections_Click(null, null);
                if (iBID != Mdi.mProject.CurrentBuildSectionID)
                    iBID = Mdi.mProject.CurrentBuildSectionID; //wenn neue Bauteilgruppe -> BID ist neu
                else return; //sonst abbrechen

                ProBDlg = new ProgressBarDlg();
                // Marquee mode shows activity only, because the number of lines processed is not
                // reported.
                ProBDlg.progBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
                ProBDlg.SetLabelText(Mdi.StrMan.FindStringByKey("Ber-Anz"));
                ProBDlg.Show(Mdi.ActiveChild);
                ProBDlg.Refresh();

                mTree = Mdi.NcTree;
                mTree.NODE_SelectComponent("BEAM_BTL");

                msBeam = Mdi.StrMan.FindStringByKey("Balken");
                msPlate = Mdi.StrMan.FindStringByKey("Holzmassiv");
                // The whole file is read at once; read errors end up in the catch below.
                string[] lines = File.ReadAllLines(path);
                // Quotes, colons and spaces all split a line, so a line such as `LENGTH: "1200"`
                // becomes ["LENGTH", "1200"]. Values containing spaces fall apart into several
                // words, which is why DESIGNATION and MATERIAL join them again.
                string[] separators = { "\"", ":", " " };

                // Character index in words[14] that APERTURE tests to detect a new ring. It is 7
                // by default, set to 11 by RANGE EXTENDED and reduced by the SCALEUNIT exponent:
                // exp 2 gives 5, or 9 if extended. A RANGE line after SCALEUNIT overwrites the
                // reduction.
                int iRL_Mine = 7;
                foreach (string line in lines)
                {
                    var words = line.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0) continue;
                    switch (words[0])
                    {
                        case "DESIGNATION":
                            msName = "";
                            // Words 1 onward are joined with single spaces and the trailing space
                            // is removed. For example, `DESIGNATION: "Top  beam"` gives "Top
                            // beam", with repeated spaces collapsed. A line without a value leaves
                            // an empty name.
                            for (int i = 1; i != words.Length; i++)
                                msName += words[i] + " ";
                            if (msName.Length != 0)
                                msName = msName.Remove(msName.Length - 1);
                            break;
                        case "MATERIAL":
                            msMat = "";
                            for (int i = 1; i != words.Length; i++)
                                msMat += words[i] + " ";
                            if (msMat.Length != 0)
                                msMat = msMat.Remove(msMat.Length - 1);
                            break;
                        case "LENGTH":
                            mdLength = double.Parse(words[1]) * mdScalCM;
                            break;
                        case "HEIGHT":
                            mdHeight = double.Parse(words[1]) * mdScalCM;
                            break;
                        case "WIDTH":
                            mdWidth = double.Parse(words[1]) * mdScalCM;
                            break;
                        case "TRANSFORMATION":
                            mMatrix = new Matrix43();
                            // Nine values are read from the even word positions 2 to 18, skipping
                            // the labels between them. iM starts at 9 and wraps to 0 at 12, so
                            // words 2, 4 and 6 fill slots 9–11; words 8, 10 and 12 fill slots 0–2;
                            // and words 14, 16 and 18 fill slots 3–5.
                            for (int iM = 9, iW = 2; iW != 20; iW += 2, iM++)
                            {
                                if (iM == 12)
                                    iM = 0;
                                // Text before the first dash is dropped, so a value glued to a
                                // prefix still parses, as a negative number.
                                int iDash = words[iW].IndexOf("-");
                                if (iDash < 0)
                                    mMatrix[iM] = double.Parse(words[iW]) * mdScalCM;
                                else mMatrix[iM] = double.Parse(words[iW].Substring(iDash)) * mdScalCM;
                            }
                            // Slots 6–8 are computed from the first two axes with VecXYZ's *
                            // operator, then the matrix is normalized.
                            VecXYZ V = new VecXYZ(mMatrix[0], mMatrix[1], mMatrix[2]) * new VecXYZ(mMatrix[3], mMatrix[4], mMatrix[5]);
                            mMatrix[6] = V.X;
                            mMatrix[7] = V.Y;
                            mMatrix[8] = V.Z;
                            mMatrix.Normalize();
                            mMatrices.Add(mMatrix);
                            break;
                        case "OUTLINE":
                            // The first OUTLINE line of a part only creates the polygon and reads
                            // the reference side from words[2]; it adds no point. Each later line
                            // adds the point (words[6], words[8]) scaled to length, with z = 0.
                            if (mPolyOUT == null)
                            {
                                mPolyOUT = new MCppLink.PolygonW();
                                mPolyOUT.Rungs3D = new MCppLink.PolygonArrayW();
                                miRS2 = byte.Parse(words[2]);
                            }
                            else mPolyOUT.Add(new MCppLink.PolyPointW(double.Parse(words[6]) * mdScalCM, double.Parse(words[8]) * mdScalCM, 0));
                            break;
                        case "APERTURE":
                            // As with OUTLINE, the first APERTURE line only creates a ring.
                            // OUTLINE must come first, because finished rings are added to
                            // mPolyOUT.Rungs3D.
                            if (mPolyIN == null)
                                mPolyIN = new MCppLink.PolygonW();
                            else
                            {
                                // A '0' at index iRL_Mine closes the current ring and starts an
                                // empty one; the point on that line is not added.
                                if (words[14][iRL_Mine] == '0') //wenn neuer Ring
                                {
                                    mPolyOUT.Rungs3D.Add(mPolyIN); //alten Ring in die Hülle einfügen
                                    mPolyIN = new MCppLink.PolygonW(); //neuen Ring festlegen
                                }
                                else //sonst aktuellen Ring fortsetzen
                                    mPolyIN.Add(new MCppLink.PolyPointW(double.Parse(words[6]) * mdScalCM, double.Parse(words[8]) * mdScalCM, 0));
                            }
                            break;
                        case "PROCESSKEY":
                            // Flushes the part before the first processing, so that mPartIDs holds
                            // the part IDs when the processing is later placed. The open aperture
                            // ring is added to the outline first so that the plate gets all its
                            // holes.
                            if (mMatrices.Count != 0) //wenn es ein Volumenkörper war, kein Bearbeitungswerkzeug zu plazieren...
                            {
                                if (mPolyIN != null) //offenes Polygon hinzufügen
                                    mPolyOUT.Rungs3D.Add(mPolyIN);

                                foreach (Matrix43 Mi in mMatrices) //Volumenkörper mit Matrizen erzeugen
                                {
                                    // CreateComponent makes the new part the current node, so the
                                    // build section is made current again before each part is
                                    // created under it.
                                    mTree.NODE_SetCurrent(iBID);
                                    mPartIDs.Add(CreateComponent(Mi)); //und in Liste merken
                                }
                                mMatrices.Clear();
                            }
                            // The previous processing is placed only now, because its
                            // PROCESSPARAMETERS and quality/recess lines follow its key line. It
                            // uses mPrcParams before they are cleared below.
                            if (mPrcKey != null)
                            {
                                SetProcessingQualityAndRecess();
                                PlaceMachineUnit(mPrcKey.Split(new string[] { "-" }, StringSplitOptions.None));
                            }
                            mPrcKey = words[1];
                            mPrcParams.Clear();
                            // The Cur values are reset to -1 so that SetProcessingQualityAndRecess
                            // can fall back to the part or general values unless this processing
                            // sets its own.
                            mQualityCur = -1;
                            mRecessCur = -1;
                            break;
                        case "PROCESSPARAMETERS":
                            int iWC = words.Length;
                            // Values sit at the even positions 2, 4, ... after their labels. A
                            // word that fails TryParse is skipped, which shifts the indices of all
                            // later values. Several parameter lines under one key append to the
                            // same list.
                            for (int i = 2; i < iWC; i += 2)
                            {
                                int iDash = words[i].IndexOf("-");
                                double dValue;
                                if (iDash < 0)
                                {
                                    if (double.TryParse(words[i], out dValue))
                                        mPrcParams.Add(dValue);
                                }
                                else if (double.TryParse(words[i].Substring(iDash), out dValue))
                                    mPrcParams.Add(dValue);
                            }
                            break;
                        case "PROCESSINGQUALITY":
                            // The level is chosen by position in the file: with no part created
                            // yet the value is general, after part creation but before any key it
                            // is the part value, and otherwise it belongs to the current
                            // processing.
                            if (mPartIDs.Count == 0) //vor dem ersten Bauteil -> allg.
                            {
                                if (words[1] == "VISIBLE")
                                    mQualityGen = 1;
                                else mQualityGen = 0;
                            }
                            else if (mPrcKey == null) //anschließend ohne Bearbeitung -> Bauteil
                            {
                                if (words[1] == "VISIBLE")
                                    mQualityPart = 1;
                                else mQualityPart = 0;
                            }
                            else //Bearbeitung
                            {
                                if (words[1] == "VISIBLE")
                                    mQualityCur = 1;
                                else mQualityCur = 0;
                            }
                            break;
                        case "RECESS":
                            if (mPartIDs.Count == 0) //vor dem ersten Bauteil -> allg.
                            {
                                if (words[1] == "AUTOMATIC")
                                    mRecessGen = 1;
                                else mRecessGen = 0;
                            }
                            else if (mPrcKey == null) //anschließend ohne Bearbeitung -> Bauteil
                            {
                                if (words[1] == "AUTOMATIC")
                                    mRecessPart = 1;
                                else mRecessPart = 0;
                            }
                            else //Bearbeitung
                            {
                                if (words[1] == "AUTOMATIC")
                                    mRecessCur = 1;
                                else mRecessCur = 0;
                            }
                            break;
                        // Closes the previous part. With a pending key its components already
                        // exist from the PROCESSKEY flush, so only the processing is placed;
                        // otherwise the collected matrices become components here.
                        case "[PART]":
                            if (mPrcKey != null)
                            {
                                SetProcessingQualityAndRecess();
                                PlaceMachineUnit(mPrcKey.Split(new string[] { "-" }, StringSplitOptions.None));
                            }
                            else if (mMatrices.Count != 0) //wenn es ein Volumenkörper war, kein Bearbeitungswerkzeug zu plazieren...
                            {
                                if (mPolyIN != null) //offenes Polygon hinzufügen
                                    mPolyOUT.Rungs3D.Add(mPolyIN);

                                foreach (Matrix43 Mi in mMatrices) //Volumenkörper mit Matrizen erzeugen
                                {
                                    mTree.NODE_SetCurrent(iBID);
                                    mPartIDs.Add(CreateComponent(Mi)); //und in Liste merken
                                }
                                mMatrices.Clear();
                            }
                            // Part-level quality/recess are not reset here, so they carry into the
                            // next part; the Cur values are reset at each PROCESSKEY.
                            mPartIDs.Clear();
                            mPrcKey = null;
                            mPolyOUT = null;
                            mPolyIN = null;
                            break;
                        case "RANGE":
                            // Only EXTENDED changes the index; any other value leaves it as it is.
                            if (words[1] == "EXTENDED")
                                iRL_Mine = 11;
                            break;
                        case "SCALEUNIT":
                            // byte.Parse limits the exponent to 0–255. Example: exp 3 gives
                            // mdScalGR 0.001 and mdScalCM 0.0001, and iRL_Mine drops from 7 to 4.
                            int iExp = byte.Parse(words[1]);
                            mdScalGR = Math.Pow(10.0, -iExp);
                            mdScalCM = mdScalGR * 0.1;
                            iRL_Mine -= iExp;
                            break;
                    }
                }

                // End of file performs the same flush as [PART], so the last part and its last
                // processing are not lost.
                if (mPrcKey != null)
                {
                    SetProcessingQualityAndRecess();
                    PlaceMachineUnit(mPrcKey.Split(new string[] { "-" }, StringSplitOptions.None));
                }
                else if (mMatrices.Count != 0)
                {
                    if (mPolyIN != null) //offenes Polygon hinzufügen
                         mPolyOUT.Rungs3D.Add(mPolyIN);

                    foreach (Matrix43 Mi in mMatrices) //Volumenkörper mit Matrizen erzeugen
                    {
                        mTree.NODE_SetCurrent(iBID);
                        mPartIDs.Add(CreateComponent(Mi)); //und in Liste merken
                    }
                }

                // The solids are computed after all placements so that the machining units show in
                // the models collected next.
                mTree.SOLID_Compute(iBID); //zum Anzeigen der Bearbeitungswerkzeuge

                //Bearbeitete Bauteile im Grafik-Fenster anzeigen:
                int iColl = mTree.SOLID_CollectionCreate(iBID);
                // Each solid of the collection, indexed from 0 to the returned count, is converted
                // and added to the view before a single refresh.
                for (int i = 0; i != iColl; i++)
                    Mdi.view.AddTesselObj(BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(mTree, i));
                Mdi.view.RefreshSolidModel(false);
            }
            catch (Exception ex)
            {
                // Any exception while parsing or placing goes to Globals.AddError, and the rest of
                // the file is skipped.
                Globals.AddError(ex);
            }
            finally
            {
                // The dialog is null when the section was not created, so it is only closed when
                // it was shown.
                if (ProBDlg != null)
                {
                    ProBDlg.Close();
                    ProBDlg.Dispose();
                }
            }
        }

        /// <summary>
        /// Resolves missing operation values in the order operation, part, general, with 0 as
        /// default; only negative values are replaced, and each PROCESSKEY resets
        /// mQualityCur/mRecessCur to -1.
        /// </summary>
        private void SetProcessingQualityAndRecess()
        {
            // Example: Cur -1, Part -1 and Gen 1 give Cur 1; with all three at -1, Cur becomes 0.
            if (mQualityCur < 0)
            {
                if (mQualityPart != -1)
                    mQualityCur = mQualityPart;
                else if (mQualityGen != -1)
                    mQualityCur = mQualityGen;
                else mQualityCur = 0;
            }
            if (mRecessCur < 0)
            {
                if (mRecessPart != -1)
                    mRecessCur = mRecessPart;
                else if (mRecessGen != -1)
                    mRecessCur = mRecessGen;
                else mRecessCur = 0;
            }
        }

        /// <summary>
        /// Uses miRS from the last PlaceMachineUnit call, so it is only meaningful during
        /// placement. Sides 1 and 3 return mdWidth and every other side returns mdHeight; for
        /// example, miRS 2 gives mdHeight.
        /// </summary>
        private double GetRefSideWidth()
        {
            if (miRS == 1 || miRS == 3)
                return mdWidth;
            else return mdHeight;
        }

        /// <summary>
        /// The counterpart of GetRefSideWidth: sides 1 and 3 give mdHeight and all other sides give
        /// mdWidth.
        /// </summary>
        private double GetRefSideHeight()
        {
            if (miRS == 1 || miRS == 3)
                return mdHeight;
            else return mdWidth;
        }

        /// <summary>
        /// miRS keeps the side as written in the key, while iRS is remapped for the tree's
        /// reference page.
        /// </summary>
        private void PlaceMachineUnit(string[] Keys)
        {
            int iRL = int.Parse(Keys[0]);
            int iRS = miRS = byte.Parse(Keys[2]);
            // For a beam, sides 1 and 3 are swapped and sides 2 and 4 stay unchanged.
            if (mPolyOUT == null) //Balken?
            {
                if (iRS == 1)
                    iRS = 3;
                else if (iRS == 3)
                    iRS = 1;
            }
            else //Platte?
            {
                // For a plate, the side is shifted relative to the outline side miRS2, with one
                // wrap into 1–4. Example: iRS 2 and miRS2 1 give an odd sum, so 2 - 1 + 2 = 3. iRS
                // 4 and miRS2 2 give 6, which wraps to 2. iRS 1 and miRS2 4 give -1, which wraps
                // to 3.
                if ((iRS + miRS2) % 2 == 0)
                    iRS = iRS - miRS2 + 4;
                else iRS = iRS - miRS2 + 2;
                if (iRS < 0) iRS += 4;
                if (iRS > 4) iRS -= 4;
            }
            // A group code not listed here places nothing.
            switch (Keys[1])
            {
                case "010":
                    PlaceCut(iRL, iRS);
                    break;
                case "011":
                    PlaceDoubleCut(iRL, iRS);
                    break;
                case "012":
                    PlaceRidgeOrValleyCut(iRL, iRS);
                    break;
                case "020":
                    PlaceBirdsMouth(iRL, iRS);
                    break;
                case "040":
                    PlaceDrilling(iRL, iRS);
                    break;
                case "060":
                    PlaceMarking(iRL, iRS);
                    break;
                case "032":
                    PlaceNotchRabbet(iRL, iRS);
                    break;
                case "030":
                    PlaceLapJoint(iRL, iRS);
                    break;
                case "017":
                    PlaceFrontSlot(iRL, iRS);
                    break;
            }
        }

        private void PlaceCut(int iRL, int iRS)
        {
            // An iRL of 1 or 2 gives a saw cut. 0 or anything above 2 goes to the longitudinal
            // cut, which itself returns at once for 0.
            if (iRL == 0 || iRL > 2) //sonst Schnittart 6
                PlaceLongitudinalCut(iRL, iRS);
            else
            {
                if (mPrcParams.Count < 5)
                    return;
                double Deg2Rad = Math.PI / 180.0;

                // Param 2 is scaled as a length, while params 3 and 4 are angles converted to
                // radians.
                double dLgt = mPrcParams[0] * mdScalCM;
                double dHgt = mPrcParams[1] * mdScalCM;
                double dRot = mPrcParams[2] * mdScalCM;
                double dA = mPrcParams[3] * mdScalGR * Deg2Rad;
                double dI = mPrcParams[4] * mdScalGR * Deg2Rad;

                mTree.CNC_SelectMachineUnit("CNC_Saegeschnitt_0");
                double dRad2Deg = 180.0 / Math.PI;
                if (iRS == 1)
                {
                    mTree.CNC_UnitSetParameter("Win", dA * dRad2Deg);
                    mTree.CNC_UnitSetParameter("Nei", 180.0 - dI * dRad2Deg);
                }
                else if (iRS == 2)
                {
                    // On sides 2 and 4 the angle pair is converted: I' = atan(sin A · tan I), then
                    // A' = atan(tan A / sin I'), with quadrant fixes for negative results.
                    // Example: A = 45° and I = 45° give I' ≈ 35.26° and A' = 60°, so Win ≈ 144.74
                    // and Nei = 120.
                    dI = Math.Atan(Math.Sin(dA) * Math.Tan(dI));
                    dA = Math.Atan(Math.Tan(dA) / Math.Sin(dI));
                    if (dA < 0.0)
                    {
                        if (dI < 0.0)
                            dA = -dA;
                        else dA += Math.PI;
                    }
                    if (dI < 0.0)
                        dI += Math.PI;
                    mTree.CNC_UnitSetParameter("Win", 180.0 - dI * dRad2Deg);
                    mTree.CNC_UnitSetParameter("Nei", 180.0 - dA * dRad2Deg);
                    mTree.CNC_UnitSetParameter("Qm1", GetRefSideHeight() - dRot);
                    mTree.CNC_UnitSetParameter("Qm2", GetRefSideWidth() - mPrcParams[1] * mdScalCM);
                }
                else if (iRS == 3)
                {
                    mTree.CNC_UnitSetParameter("Win", 180.0 - dA * dRad2Deg);
                    mTree.CNC_UnitSetParameter("Nei", dI * dRad2Deg);
                    mTree.CNC_UnitSetParameter("Qm1", GetRefSideWidth() - dHgt);
                }
                else
                {
                    dI = Math.Atan(Math.Sin(dA) * Math.Tan(dI));
                    dA = Math.Atan(Math.Tan(dA) / Math.Sin(dI));
                    if (dA < 0.0)
                    {
                        if (dI < 0.0)
                            dA = -dA;
                        else dA += Math.PI;
                    }
                    // Unlike side 2, side 4 also mirrors A when I' was negative.
                    if (dI < 0.0)
                    {
                        dI += Math.PI;
                        dA = Math.PI - dA;
                    }
                    mTree.CNC_UnitSetParameter("Win", dI * dRad2Deg);
                    mTree.CNC_UnitSetParameter("Nei", dA * dRad2Deg);
                    mTree.CNC_UnitSetParameter("Qm1", dRot);
                    mTree.CNC_UnitSetParameter("Qm2", dHgt);
                }
                mTree.CNC_UnitSetParameter("RL", iRL - 1);
                mTree.CNC_SetReferencePage(5);
                MCppLink.XYZW Shift = new MCppLink.XYZW(dLgt, 0, 0); //muss verschoben werden, sonst wird es verdreht!

                foreach (int iID in mPartIDs)
                    mTree.CNC_PlaceMachineUnit(iID, Shift);
            }
        }

        /// <summary>
        /// Needs at least eight parameters and an iRL other than 0. Unlike in PlaceCut, dRot here
        /// is an angle in degrees, scaled by mdScalGR and not converted to radians.
        /// </summary>
        private void PlaceLongitudinalCut(int iRL, int iRS)
        {
            if (mPrcParams.Count < 8 || iRL == 0)
                return;

            double dLgt = mPrcParams[0] * mdScalCM;
            double dHgt = mPrcParams[1] * mdScalCM;
            double dRot = mPrcParams[3] * mdScalGR;
            double dT = mPrcParams[5] * mdScalCM;

            MCppLink.XYZW Shift;
            mTree.CNC_SelectMachineUnit("CNC_Abgratung");
            if (iRL == 3)
                mTree.CNC_SetReferencePage(iRS + 1);
            else mTree.CNC_SetReferencePage(iRS - 1);

            // A negative angle sets Wi2 = 90 + dRot and starts at y = 0. Zero or a positive angle
            // sets Wi1 = 90 - dRot and starts at y = reference height.
            if (dRot < 0.0)
            {
                Shift = new MCppLink.XYZW(dLgt, 0, 0);
                mTree.CNC_UnitSetParameter("Wi2", 90.0 + dRot);
            }
            else
            {
                Shift = new MCppLink.XYZW(dLgt, GetRefSideHeight(), 0);
                mTree.CNC_UnitSetParameter("Wi1", 90.0 - dRot);
            }

            // Hoe = width·(iRL-3) + hgt·(7-2·iRL), plus height·|tan(90-dRot)| when iRL +
            // sign(dRot) is 2 or 5. Example: iRL 4, width 0.2, hgt 0.05 and dRot 45 give rL2 5 and
            // Hoe = 0.15 + height.
            int rL2 = iRL + Math.Sign(dRot);
            if (rL2 == 2 || rL2 == 5)
                mTree.CNC_UnitSetParameter("Hoe", GetRefSideWidth() * (iRL - 3)
                    + dHgt * (7 - 2 * iRL) + GetRefSideHeight() * Math.Abs(Math.Tan((90.0 - dRot) * Math.PI / 180.0)));
            else mTree.CNC_UnitSetParameter("Hoe", GetRefSideWidth() * (iRL - 3) + dHgt * (7 - 2 * iRL));

            // A nonzero dT moves the start along the length by dT. Ber becomes -1 for a start
            // below 0.1 and 1 otherwise; dT = 0 gives Ber 0.
            if (dT == 0)
                mTree.CNC_UnitSetParameter("Ber", 0);
            else
            {
                Shift = new MCppLink.XYZW(dLgt + dT, Shift.GetY(), 0);
                if (dLgt < 0.1)
                    mTree.CNC_UnitSetParameter("Ber", -1); //Bearbeitungsweg im Minus (vl. wenn Laenge null ist)
                else mTree.CNC_UnitSetParameter("Ber", 1);
            }
            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        /// <summary>
        /// Needs six parameters: position, right rotation and inclination, then left rotation and
        /// inclination, with the angles in radians.
        /// </summary>
        private void PlaceDoubleCut(int iRL, int iRS)
        {
            if (mPrcParams.Count < 6)
                return;
            double Deg2Rad = Math.PI / 180.0;

            double dLgt = mPrcParams[0] * mdScalCM;
            double dHgtR = mPrcParams[1] * mdScalCM;
            double dRotR = mPrcParams[2] * mdScalGR * Deg2Rad;
            double dInlR = mPrcParams[3] * mdScalGR * Deg2Rad;
            double dRotL = mPrcParams[4] * mdScalGR * Deg2Rad;
            double dInlL = mPrcParams[5] * mdScalGR * Deg2Rad;

            // Both sides use the conversion of PlaceCut: Inl' = atan(sin R · tan I), then R' =
            // atan(tan R / sin Inl').
            dInlR = Math.Atan(Math.Sin(dRotR) * Math.Tan(dInlR));
            dRotR = Math.Atan(Math.Tan(dRotR) / Math.Sin(dInlR));
            dInlL = Math.Atan(Math.Sin(dRotL) * Math.Tan(dInlL));
            dRotL = Math.Atan(Math.Tan(dRotL) / Math.Sin(dInlL));

            double dRad2Deg = 180.0 / Math.PI;
            // Right rotation stays as is, while left rotation and both inclinations become 180°
            // complements. Example: R = I = 45° gives NR 60, WR ≈ 144.74 and NL 120.
            dRotR *= dRad2Deg;
            dInlR = 180.0 - dInlR * dRad2Deg;
            dRotL = 180.0 - dRotL * dRad2Deg;
            dInlL = 180.0 - dInlL * dRad2Deg;

            // An inclination above 180 is reduced by 180, and the matching rotation changes sign.
            if (dInlR > 180.0)
            {
                dInlR -= 180.0;
                dRotR = -dRotR;
            }
            if (dInlL > 180.0)
            {
                dInlL -= 180.0;
                dRotL = -dRotL;
            }
            // Rotations are raised by 180 while negative and lowered by 180 once if they exceed
            // it.
            while (dRotR < 0)
                dRotR += 180.0;
            while (dRotL < 0)
                dRotL += 180.0;
            if (dRotR > 180.0)
                dRotR -= 180.0;
            if (dRotL > 180.0)
                dRotL -= 180.0;

            mTree.CNC_SelectMachineUnit("CNC_Hexenschnitt");
            mTree.CNC_UnitSetParameter("NR", dRotR);
            mTree.CNC_UnitSetParameter("WR", dInlR);
            mTree.CNC_UnitSetParameter("NL", dRotL);
            mTree.CNC_UnitSetParameter("WL", dInlL);
            mTree.CNC_UnitSetParameter("Hoe", GetRefSideHeight());
            mTree.CNC_UnitSetParameter("RL", iRL - 1);
            mTree.CNC_SetReferencePage(iRS);
            // The y offset is measured from the far side: reference width minus the right height.
            MCppLink.XYZW Shift = new MCppLink.XYZW(dLgt, GetRefSideWidth() - dHgtR, 0);

            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        /// <summary>
        /// Needs seven parameters. A negative param 3 selects the Auskehlung unit and passes the
        /// current recess. Otherwise the Abgratung unit is used, the same one as the longitudinal
        /// cut.
        /// </summary>
        private void PlaceRidgeOrValleyCut(int iRL, int iRS)
        {
            if (mPrcParams.Count < 7)
                return;

            double dLgt = mPrcParams[0] * mdScalCM;
            double dHgt = mPrcParams[1] * mdScalCM;
            double dARot = mPrcParams[3] * mdScalGR;
            double dIRot = mPrcParams[4] * mdScalGR;
            double dRot = mPrcParams[5] * mdScalCM;
            double dT = mPrcParams[6] * mdScalCM;

            if (dARot < 0)
            {
                mTree.CNC_SelectMachineUnit("CNC_Auskehlung");
                mTree.CNC_UnitSetParameter("Frei", mRecessCur);
            }
            else mTree.CNC_SelectMachineUnit("CNC_Abgratung");

            // Only the magnitudes of both angles are passed; the sign of param 3 is already
            // expressed by the unit choice.
            mTree.CNC_UnitSetParameter("Wi1", Math.Abs(dIRot));
            mTree.CNC_UnitSetParameter("Wi2", Math.Abs(dARot));
            mTree.CNC_UnitSetParameter("Hoe", GetRefSideHeight() - dRot);
            // Ber follows the longitudinal cut rule: 0 without dT, -1 for a start below 0.1 and 1
            // otherwise.
            if (dT == 0)
                mTree.CNC_UnitSetParameter("Ber", 0);
            else if (dLgt < 0.1)
                mTree.CNC_UnitSetParameter("Ber", -1); //Bearbeitungsweg im Minus (vl. wenn Laenge null ist)
            else mTree.CNC_UnitSetParameter("Ber", 1);
            mTree.CNC_SetReferencePage(iRS);
            MCppLink.XYZW Shift = new MCppLink.XYZW(dLgt, dHgt, 0);

            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        /// <summary>
        /// Needs 13 parameters. Three unit families are chosen by dInl: exactly 90 gives the
        /// straight variants, and other values are decided by param 6 and the relative height.
        /// </summary>
        private void PlaceBirdsMouth(int iRL, int iRS)
        {
            if (mPrcParams.Count < 13)
                return;

            double dLgtAbsol = mPrcParams[0] * mdScalCM;
            double dHgtAbsol = mPrcParams[1] * mdScalCM;
            double dRot = mPrcParams[2] * mdScalGR;
            double dInl = mPrcParams[3] * mdScalGR;
            double dInc = mPrcParams[4] * mdScalGR;
            double dLgtRel = mPrcParams[8] * mdScalCM;
            double dHgtRel = mPrcParams[10] * mdScalCM;
            double dT = mPrcParams[12] * mdScalCM;

            MCppLink.XYZW Shift;
            if (dInl == 90.0)
            {
                // A relative height smaller than the reference width selects the hidden variant;
                // otherwise the plain variant is used.
                if (dHgtRel < GetRefSideWidth())
                {
                    mTree.CNC_SelectMachineUnit("CNC_Kerve_verdeckt");
                    // Without an absolute height, Rs is measured from the far side (width minus
                    // relative height) with Lg 0. With one, Rs takes it with Lg 1, and the shift y
                    // is zeroed so that the offset is not applied twice.
                    if (dHgtAbsol == 0)
                    {
                        mTree.CNC_UnitSetParameter("Lg", 0);
                        mTree.CNC_UnitSetParameter("Rs", GetRefSideWidth() - dHgtRel);
                    }
                    else
                    {
                        mTree.CNC_UnitSetParameter("Lg", 1);
                        mTree.CNC_UnitSetParameter("Rs", dHgtAbsol);
                        dHgtAbsol = 0;
                    }
                }
                else mTree.CNC_SelectMachineUnit("CNC_Kerve");
                mTree.CNC_UnitSetParameter("Nei", dInc);
                mTree.CNC_UnitSetParameter("Tie", dLgtRel);
                mTree.CNC_UnitSetParameter("Pfb", dT);
                mTree.CNC_UnitSetParameter("Boh", dRot);
                mTree.CNC_UnitSetParameter("ARF", mQualityCur);
            }
            else
            {
                double dIPFS = mPrcParams[6] * mdScalGR;
                double dTPos = mPrcParams[9] * mdScalCM;
                double dInlRad = dInl * Math.PI / 180.0;

                // A nonzero param 6 selects the pointed variant. Inclination and rotation are
                // recomputed from the groove position, and the start moves along the length by the
                // projected offsets.
                if (dIPFS != 0)
                {
                    dInc = Math.Abs(Math.Atan((dTPos - dLgtRel) / dHgtRel * Math.Tan(dInlRad)));
                    dInl = Math.Atan(Math.Tan(dInlRad) * Math.Cos(dInc));
                    dLgtRel = (GetRefSideHeight() - dTPos) / Math.Cos(dInc);
                    dLgtAbsol = dLgtAbsol - (dHgtRel + dHgtAbsol) / Math.Tan(dInlRad) + (GetRefSideHeight() - dTPos) * Math.Tan(dInc);
                    dHgtAbsol = GetRefSideWidth() - dHgtRel - dHgtAbsol;
                    mTree.CNC_SelectMachineUnit("CNC_Herzkerve_spitz");
                    mTree.CNC_UnitSetParameter("Nei", dInc * 180.0 / Math.PI);
                    mTree.CNC_UnitSetParameter("Grw", Math.Abs(dInl) * 180.0 / Math.PI);
                    mTree.CNC_UnitSetParameter("PfWi", dIPFS);
                    mTree.CNC_UnitSetParameter("Obh", dLgtRel);
                    mTree.CNC_UnitSetParameter("HGl", GetRefSideHeight());
                    mTree.CNC_UnitSetParameter("PfB", dT);
                    // Lage is taken from the sign of the recomputed angle.
                    mTree.CNC_UnitSetParameter("Lage", DefaultValues.BoolToInt(dInl < 0));
                    mTree.CNC_UnitSetParameter("ARF", mQualityCur);
                    mTree.CNC_UnitSetParameter("Frei", mRecessCur);
                }
                else if (dHgtRel != 0)
                {
                    dInc = Math.Abs(Math.Atan((dTPos - dLgtRel) / dHgtRel * Math.Tan(dInlRad)));
                    dInl = Math.Atan(Math.Tan(dInlRad) * Math.Cos(dInc));
                    if (dInl < 0) //Schnittkopf nach links schwenken
                    {
                        dLgtRel = GetRefSideHeight() - dLgtRel;
                        dHgtRel = GetRefSideWidth();
                        dLgtAbsol += dLgtRel * Math.Tan(dInc);
                    }
                    else
                    {
                        dLgtRel = GetRefSideHeight() - dTPos;
                        dLgtAbsol = dLgtAbsol - (GetRefSideWidth() - dHgtRel) / Math.Tan(dInlRad) + dLgtRel * Math.Tan(dInc);
                        dHgtRel = 0;
                    }
                    mTree.CNC_SelectMachineUnit("CNC_Gratschleifkerve");
                    mTree.CNC_UnitSetParameter("Nei", dInc * 180.0 / Math.PI);
                    mTree.CNC_UnitSetParameter("GWi", Math.Abs(dInl) * 180.0 / Math.PI);
                    mTree.CNC_UnitSetParameter("LOb", dLgtRel / Math.Cos(dInc));
                    mTree.CNC_UnitSetParameter("HGl", GetRefSideHeight());
                    mTree.CNC_UnitSetParameter("PfB", dT);
                    mTree.CNC_UnitSetParameter("Lage", DefaultValues.BoolToInt(dInl < 0));
                    mTree.CNC_UnitSetParameter("ARF", mQualityCur);
                }
                else
                {
                    dInc = Math.Atan(Math.Tan(dInc * Math.PI / 180.0) / Math.Sin(dInlRad));
                    dInl = 180.0 + Math.Atan(Math.Tan(dInlRad) / Math.Cos(dInc)) * 180.0 / Math.PI;
                    dLgtRel = GetRefSideHeight() - dLgtRel;
                    dHgtRel = GetRefSideWidth() - dHgtRel;
                    if (iRL == 3)
                        dLgtAbsol -= dLgtRel * Math.Tan(dInc);
                    else dLgtAbsol += dLgtRel * Math.Tan(dInc);
                    if (dInl > 180)
                        dInl -= 180.0;
                    mTree.CNC_SelectMachineUnit("CNC_Kerve_steigend");
                    mTree.CNC_UnitSetParameter("Btn", dInc * 180.0 / Math.PI);
                    mTree.CNC_UnitSetParameter("Grw", Math.Abs(dInl));
                    mTree.CNC_UnitSetParameter("Obh", dLgtRel / Math.Cos(dInc));
                    mTree.CNC_UnitSetParameter("PfB", dT);
                    mTree.CNC_UnitSetParameter("Boh", dRot);
                }
            }
            mTree.CNC_UnitSetParameter("RL", Math.Abs(iRL - 4));
            mTree.CNC_SetReferencePage(iRS);
            Shift = new MCppLink.XYZW(dLgtAbsol, dHgtAbsol, 0);
            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        /// <summary>
        /// Needs seven parameters. Param 2 is scaled as a length: 0 means a drilling from the side
        /// face, and any other value is used as the z of the shift for a front drilling.
        /// </summary>
        private void PlaceDrilling(int iRL, int iRS)
        {
            if (mPrcParams.Count < 7)
                return;

            double dLgt = mPrcParams[0] * mdScalCM;
            double dHgt = mPrcParams[1] * mdScalCM;
            double dRot = mPrcParams[2] * mdScalCM;
            double dInl = mPrcParams[3] * mdScalGR;
            double dInc = mPrcParams[4] * mdScalGR;
            double dT = mPrcParams[5] * mdScalCM;
            double dD = mPrcParams[6] * mdScalCM;

            MCppLink.XYZW Shift;
            if (dRot == 0) //Längsbohrung
            {
                if (dInc == 90) //liegend
                {
                    mTree.CNC_SelectMachineUnit("CNC_Bohrung");
                    mTree.CNC_UnitSetParameter("Boh", dD);
                    mTree.CNC_UnitSetParameter("LT", dT);
                    mTree.CNC_UnitSetParameter("ARF", mQualityCur);
                }
                else //geneigt
                {
                    if (iRL == 3) //rechts
                        dInl = 180.0 - dInl;
                    double iInl = dInl * Math.PI / 180.0;
                    double iInc = dInc * Math.PI / 180.0;
                    dInl = Math.Atan(Math.Cos(iInl) / Math.Tan(iInc));
                    dInc = -Math.Atan(Math.Cos(dInl) * Math.Sin(iInl) / Math.Tan(iInc));

                    // Depth is measured along the tilted axis as dT / sin(inc). A depth equal to
                    // the reference height is passed as 0.
                    if (dT != GetRefSideHeight())
                        dT /= Math.Sin(iInc);
                    else dT = 0;

                    mTree.CNC_SelectMachineUnit("CNC_Bohrung_geneigt");
                    mTree.CNC_UnitSetParameter("Boh", dD);
                    mTree.CNC_UnitSetParameter("LT", dT);
                    mTree.CNC_UnitSetParameter("Wi", dInl * 180.0 / Math.PI);
                    mTree.CNC_UnitSetParameter("Nei", dInc * 180.0 / Math.PI);
                }
            }
            else //Stirnbohrung
            {
                // Only multiples of 90° are placed. 0, 180 and 360 also need inc 90 and give Wi
                // 90; 90 gives 180 - inc; any other multiple gives inc. Example: inl 90 and inc 60
                // give Wi 120.
                if (dInl % 90 != 0)
                    return;
                if ((dInl == 0) || (dInl == 180) || (dInl == 360))
                {
                    if (dInc != 90)
                        return;
                    dInl = 90.0;
                }
                else if (dInl == 90)
                    dInl = 180.0 - dInc;
                else dInl = dInc;

                mTree.CNC_SelectMachineUnit("CNC_Bohrung_stirnseitig");
                mTree.CNC_UnitSetParameter("Boh", dD);
                mTree.CNC_UnitSetParameter("LT", dT);
                mTree.CNC_UnitSetParameter("Wi", dInl);
                mTree.CNC_UnitSetParameter("RL", Math.Abs(iRL - 3));
            }
            mTree.CNC_SetReferencePage(iRS);
            // y is measured from the far side: reference width minus the height.
            Shift = new MCppLink.XYZW(dLgt, GetRefSideWidth() - dHgt, dRot);

            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        /// <summary>
        /// Needs six parameters. Param 2 only decides whether the marking is placed, which happens
        /// only for a multiple of 2; dRot is then reused as half the reference width, which becomes
        /// the y position.
        /// </summary>
        private void PlaceMarking(int iRL, int iRS)
        {
            if (mPrcParams.Count < 6)
                return;

            double dLgt = mPrcParams[0] * mdScalCM;
            double dHgt = mPrcParams[1] * mdScalCM;
            double dRot = mPrcParams[2] * mdScalGR;
            double dInl = mPrcParams[3] * mdScalGR;
            double dD = mPrcParams[5] * mdScalCM;

            if (dRot % 2 != 0)
                return;

            double dInlRad = dInl * Math.PI / 180.0;
            dRot = GetRefSideWidth() * 0.5;

            mTree.CNC_SelectMachineUnit("CNC_Markierung");
            mTree.CNC_UnitSetParameter("D", dD * Math.Sin(dInlRad));
            mTree.CNC_UnitSetParameter("Wi", dInl - 90);
            mTree.CNC_UnitSetParameter("RL", iRL - 3);
            mTree.CNC_SetReferencePage(iRS);
            MCppLink.XYZW Shift;
            if (iRL == 4)
                Shift = new MCppLink.XYZW(dLgt + (dHgt - dRot) / Math.Tan(dInlRad), dRot, 0);
            else Shift = new MCppLink.XYZW(dLgt + (dRot - dHgt) / Math.Tan(dInlRad), dRot, 0);

            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        /// <summary>
        /// Reads parameters 0 to 5 without a count check, so it expects at least six. Its y offset
        /// uses mdWidth directly, not the reference-side width.
        /// </summary>
        private void PlaceNotchRabbet(int iRL, int iRS)
        {
            mTree.CNC_SelectMachineUnit("CNC_Nuten");
            mTree.CNC_UnitSetParameter("T", mPrcParams[3] * mdScalCM);
            mTree.CNC_UnitSetParameter("B", mPrcParams[5] * mdScalCM);
            mTree.CNC_UnitSetParameter("L", mPrcParams[4] * mdScalCM);
            mTree.CNC_UnitSetParameter("RL", iRL - 3);
            mTree.CNC_SetReferencePage(iRS);
            MCppLink.XYZW Shift = new MCppLink.XYZW(mPrcParams[0] * mdScalCM, mdWidth - mPrcParams[1] * mdScalCM, 0);

            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        private void PlaceFrontSlot(int iRL, int iRS)
        {
            // Needs ten parameters, and params 4, 5 and 6 must each scale to 90° within 0.001;
            // with exp 2, for example, a raw 9000 becomes 90. Otherwise nothing is placed.
            if (mPrcParams.Count < 10)
                return;
            if ((Math.Abs(mPrcParams[4] * mdScalGR - 90.0) > 0.001) || (Math.Abs(mPrcParams[5] * mdScalGR - 90.0) > 0.001) ||
                (Math.Abs(mPrcParams[6] * mdScalGR - 90.0) > 0.001))
                return;

            mTree.CNC_SelectMachineUnit("CNC_Blatt_stirnseitig");
            mTree.CNC_UnitSetParameter("T", mPrcParams[7] * mdScalCM);
            mTree.CNC_UnitSetParameter("B", mPrcParams[8] * mdScalCM);
            mTree.CNC_UnitSetParameter("L", mPrcParams[9] * mdScalCM);
            mTree.CNC_UnitSetParameter("Qm2", mPrcParams[2] * mdScalCM);
            mTree.CNC_UnitSetParameter("RL", iRL - 3);
            mTree.CNC_UnitSetParameter("ARF", mQualityCur);
            mTree.CNC_UnitSetParameter("Frei", mRecessCur);
            mTree.CNC_SetReferencePage(iRS);
            MCppLink.XYZW Shift = new MCppLink.XYZW(mPrcParams[0] * mdScalCM, mPrcParams[1] * mdScalCM, 0);

            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        /// <summary>
        /// Needs 13 parameters, with params 4 and 5 at 90° and params 6, 7, 8 and 11 at zero; any
        /// other combination places nothing.
        /// </summary>
        private void PlaceLapJoint(int iRL, int iRS)
        {
            if (mPrcParams.Count < 13)
                return;
            if ((Math.Abs(mPrcParams[4] * mdScalGR - 90.0) > 0.001) || (Math.Abs(mPrcParams[5] * mdScalGR - 90.0) > 0.001) ||
                (mPrcParams[6] != 0) || (mPrcParams[7] != 0) || (mPrcParams[8] != 0) || (mPrcParams[11] != 0))
                return;

            mTree.CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt");
            // Depth is the sum of params 9 and 2. The y of the shift is mdWidth minus (param 1
            // plus half of param 12), which is the centre of a band whose width is param 12.
            mTree.CNC_UnitSetParameter("T", (mPrcParams[9] + mPrcParams[2]) * mdScalCM);
            mTree.CNC_UnitSetParameter("L", mPrcParams[10] * mdScalCM);
            mTree.CNC_UnitSetParameter("B", mPrcParams[12] * mdScalCM);
            mTree.CNC_UnitSetParameter("RL", iRL - 3);
            mTree.CNC_UnitSetParameter("ARF", mQualityCur);
            mTree.CNC_SetReferencePage(iRS);

            MCppLink.XYZW Shift = new MCppLink.XYZW(mPrcParams[0] * mdScalCM,
                mdWidth - (mPrcParams[1] + mPrcParams[12] * 0.5) * mdScalCM, 0);

            foreach (int iID in mPartIDs)
                mTree.CNC_PlaceMachineUnit(iID, Shift);
        }

        /// <summary>
        /// Returns the new node ID, or -1 when the node cannot be made current. On success the new
        /// part stays current, so the material attribute below is set on it.
        /// </summary>
        private int CreateComponent(Matrix43 M)
        {
            int iID;

            if (mPolyOUT == null) //Balken?
            {
                // A default name is written back to msName, so later parts without their own
                // DESIGNATION also receive it.
                if (string.IsNullOrEmpty(msName))
                    msName = msBeam;
                // A beam starts at the origin slots 9–11 and ends one length along the first axis
                // (slots 0–2), with the height and width passed as the cross-section.
                iID = mTree.NODE_PlaceComponent(msName, new MCppLink.XYZW(M[9], M[10], M[11]),
                    new MCppLink.XYZW(M[9] + M[0] * mdLength, M[10] + M[1] * mdLength, M[11] + M[2] * mdLength),
                    M.ComputeAxisRotation(), mdHeight, mdWidth);
                if (!mTree.NODE_SetCurrent(iID))
                    return -1;
            }
            else //Platte
            {
                double dT;
                // The part matrix is premultiplied by a fixed matrix chosen from the outline side,
                // and dT receives the plate thickness: height for sides 1 and 3, width for sides 2
                // and 4.
                M = GetOutlineMatrix(out dT) * M; //Richtung der Außenkontur (im Uhrzeigersinn) muss mit dem lokal/global-Wechsel im BTL-File übereinstimmen! (eingestellt)

                if (string.IsNullOrEmpty(msName))
                    msName = msPlate;
                iID = mTree.PLATE_Create(msName, mPolyOUT, 10502, dT, BeaverDll.Common.Matrix43.Convert(M));
                if (!mTree.NODE_SetCurrent(iID))
                    return -1;

                if (mPolyOUT.Rungs3D.Count != 0)
                {
                    mTree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                    // Each ring is moved by minus half of the node's parameter 1 and reversed
                    // while it is placed, then both steps are undone. This leaves mPolyOUT
                    // unchanged for further copies of the same plate.
                    dT = mTree.NODE_ParameterGet(-1, 1) * -0.5; //Nullpunkt im Schwerpunkt!
                    for (int i = 0; i != mPolyOUT.Rungs3D.Count; i++)
                    {
                        MCppLink.PolygonW Rung = mPolyOUT.Rungs3D.Item(i);
                        Rung.Translate(0, dT);
                        Rung.ChangeSenseOfRotation(); //weil CNC-Programm im Rechtssystem abgespeichert wird!
                        mTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(), Rung);
                        Rung.ChangeSenseOfRotation();
                        Rung.Translate(0, -dT);
                    }
                }
            }
            // The material comes from the file; without a MATERIAL line, "NH II" is set instead.
            if (msMat.Length != 0) //und Material zuweisen
                mTree.NODE_AttribSet("Material", msMat, true);
            else mTree.NODE_AttribSet("Material", "NH II", true); //oder Standard-Nadelholz festlegen

            return iID;
        }

        private Matrix43 GetOutlineMatrix(out double dT)
        {
            // Returns a fixed matrix per outline side, built from ±1 entries and half the height
            // or width, with the matching thickness. Any side other than 1–4 returns null and a
            // thickness of 0.
            switch (miRS2) //Reference side
            {
                case 1:
                    dT = mdHeight;
                    return new Matrix43(1, 0, 0, 0, 0, 1, 0, -1, 0, 0, mdHeight * 0.5, 0);
                case 3:
                    dT = mdHeight;
                    return new Matrix43(1, 0, 0, 0, 0, -1, 0, 1, 0, 0, mdHeight * 0.5, mdWidth);
                case 2:
                    dT = mdWidth;
                    return new Matrix43(1, 0, 0, 0, -1, 0, 0, 0, -1, 0, mdHeight, mdWidth * 0.5);
                case 4:
                    dT = mdWidth;
                    return new Matrix43(1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, mdWidth * 0.5);
                default:
                    dT = 0;
                    return null;
            }
        }
    }
}
