/*
 * Builds an XML job document that describes parts and their machining operations, and saves it to
 * a file. CreateInterfaceFile walks the part IDs from mTree and writes one part element per part:
 * type and sizes, outline or offsets, one placement matrix per copy, labels, and the operations.
 * Each child operation node is made current and then passed to a writer chosen by its machine
 * number. The writers read the position, reference page and named parameters of that current node,
 * multiply lengths by 10, and append elements to the part's Operations element. Every writer in
 * that switch catches and logs its own exceptions, so one failing operation is simply left out. A
 * failure in the part-level code instead makes CreateInterfaceFile log the exception and return
 * null.
 */
using System;
using System.Xml;
using MCppLink;

namespace Beaver.Common.Exports
{
    /// <summary>
    /// Keeps three references: the main window, the tree wrapper that every writer reads through
    /// its current node, and the machine parameters used for labels. All working state lives in the
    /// tree's current node and in two fields that are refilled at the start of each export. Because
    /// the writers take no node ID, the order in which CreateInterfaceFile selects nodes and calls
    /// writers is part of how this class works.
    /// </summary>
    public class ExportBVX
    {
        /// <summary>
        /// Gives access to the project defaults, the report label from StrMan, and NcTree. NcTree
        /// is a second tree handle, used for plate parents, socket nodes and placement matrices
        /// alongside mTree.
        /// </summary>
        private MDIParent mBeaverMdi;
        /// <summary>
        /// Every operation writer reads from this wrapper's current node. A writer therefore only
        /// produces the right element when the caller has selected the operation node first.
        /// </summary>
        private NCTreeStructW mTree;
        /// <summary>
        /// Supplies mTextHeight and mTextDistance for the labels that WriteMarkierung and
        /// WriteTextOutput pass on to WriteBeschriftung.
        /// </summary>
        private NcMachineW mParams;
        //
        private bool mbLabelPosNum;
        /// <summary>
        /// This field and mbLabelPosNum above are filled at the top of CreateInterfaceFile, not in
        /// the constructor. WriteMarkierung and WriteHobeln read them, so until an export has
        /// started they hold false and null. mPlaningDepth is kept as text and copied unscaled into
        /// the PlaneFrame attributes.
        /// </summary>
        private string mPlaningDepth;
        //
        public ExportBVX(MDIParent parent, NCTreeStructW mchTree, NcMachineW mchParams)
        {
            // The constructor only stores the references. Nothing is read from the tree or the
            // project until CreateInterfaceFile runs.
            mBeaverMdi = parent;
            mTree = mchTree;
            mParams = mchParams;
        }
        //
        public BeaverDll.Common.stringCollection CreateInterfaceFile(string fileName)
        {
            // The whole document is built in memory and saved only after every part has been
            // added. A failure before Save therefore writes no file in this call. The exception is
            // logged and the caller gets null instead of the report. On success, the returned
            // collection holds one line per exported part, in the order the parts were visited.
            try
            {
                XmlDocument m_doc = new XmlDocument();
                // The declaration marks the document as UTF-8 and standalone, and Save writes it
                // ahead of the Job root.
                m_doc.AppendChild(m_doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
                //
                XmlElement m_job = m_doc.CreateElement("Job");
                m_job.SetAttribute("BvxVersion", "2.1");
                m_doc.AppendChild(m_job);
                //
                XmlElement m_ncPart;
                // Parts already belongs to m_doc, so part elements can be added to it throughout
                // the loop even though it is attached under Job only after the loop.
                XmlElement m_conns = m_doc.CreateElement("Parts");
                // These are the IDs of the parts to export. Their order decides the order of the
                // report lines and of the part elements in the file.
                longArrayW m_iiParts = mTree.BOUGH_GetTreeIDArray(0, -1, 0);
                longArrayW m_iiApertures = null;
                BeaverDll.Common.stringCollection m_report = new BeaverDll.Common.stringCollection();
                BeaverDll.Common.VecXYZ m_ptPart;
                string m_lbPartNum;
                double
                    m_dLx, dWy, dHz, dPen;
                int
                    iBytePart, m_iRepeats;
                // Mcad is created once with fixed rotation values and reused for every copy of
                // every part. Only its origin is replaced by SetOrigin in the copy loop, so the
                // rotation part never changes between parts.
                Matrix43W
                    Mgcs,
                    Mcad = new Matrix43W(1, 0, 0, 0, 0, -1, 0, 1, 0, 0, 0, 0);
                // MarkNum is read once for the whole export. Only its presence matters, not its
                // value: it decides whether WriteMarkierung also writes the position label.
                mbLabelPosNum = (mTree.NODE_AttribGet("MarkNum", 0) != null);
                // The project value is cached as text so that WriteHobeln can copy it straight
                // into its PlaneFrame attributes without formatting it for each operation.
                mPlaningDepth = mBeaverMdi.mProject.defaultValues.PlaningDepth.ToString();
                for (int iPartIdx = 0; iPartIdx != m_iiParts.Count; iPartIdx++)
                {
                    // The part must be selected first. The calls below that pass -1 or no ID read
                    // whatever node is current, and the writers rely on it too.
                    iBytePart = m_iiParts.ItemVal(iPartIdx);
                    mTree.NODE_SetAsCurrent(iBytePart);
                    // dPen is used again later as the negated x origin of every copy's placement.
                    // A part whose value exceeds 1000 is skipped completely: no report line, no
                    // part element and none of its operations.
                    dPen = mTree.CNC_DislocationClients(-1);
                    if (dPen > 1000) continue;
                    //
                    m_dLx = mTree.NODE_ParameterGet(-1, 0);
                    dHz = mTree.NODE_ParameterGet(-1, 1);
                    dWy = mTree.NODE_ParameterGet(-1, 2);
                    //
                    m_lbPartNum = mTree.NODE_AttribGet("CNC_Pos").cVal;
                    // PadLeft(5) pads the number and colon to at least five characters so the
                    // names line up. Part number 7 yields two spaces, then "7: ", then the node
                    // name.
                    m_report.Add(mBeaverMdi.StrMan.genRL.Bauteil + (m_lbPartNum + ": ").PadLeft(5) + mTree.NODE_GetName());
                    //
                    m_iiApertures = null;
                    // The part node's machine number alone picks the element: 10506 gives
                    // PolygonalPart, 10002 together with a QZ parameter gives BlockPlankPart, and
                    // every other number gives RectangularPart. Numbers are written with
                    // double.ToString() under the current culture, which decides the decimal
                    // separator in the file.
                    if (mTree.NODE_GetMachineNumber() == 10506)
                    {// polygonal part
                        m_ncPart = m_doc.CreateElement("PolygonalPart");
                        m_ncPart.SetAttribute("Version", "2.1.0");
                        // For a polygonal part the height dHz is the plate thickness. It also
                        // appears as the frame box DimensionZ, e.g. dHz 2.5 is written as 25 in
                        // both places.
                        m_ncPart.SetAttribute("Thickness", (dHz * 10).ToString());
                        m_ncPart.SetAttribute("ForceGrainDirection", "True");//maintain grain
                        string m_grain;
                        // The grain attribute is optional. When it is absent, GrainDirection is
                        // not set. "False" sets DirectionY, and any other value also leaves
                        // GrainDirection unset.
                        if ((m_grain = mTree.NODE_AttribGet("Horizontal", -1)) != null)
                        {
                            if (m_grain == "False")
                            {
                                m_ncPart.SetAttribute("GrainDirection", "DirectionY");
                            }
                        }
                        //Outline ist noch notwendig, muss nicht notwendigerweise das FrameBox sein
                        XmlElement m_frame = m_doc.CreateElement("FrameBox");
                        m_frame.SetAttribute("DimensionX", (m_dLx * 10).ToString());
                        m_frame.SetAttribute("DimensionY", (dWy * 10).ToString());
                        m_frame.SetAttribute("DimensionZ", (dHz * 10).ToString());
                        m_ncPart.AppendChild(m_frame);
                        //
                        longArrayW m_iiOps;
                        // m_grain is reused. Being non-null here means the Horizontal attribute
                        // existed, and only then is LayerValueOption read. That string needs at
                        // least three characters, because characters 0 and 2 are compared; a
                        // shorter or missing value throws and ends the export in the outer catch.
                        if (m_grain != null) {
                            m_grain = mTree.NODE_AttribGet("LayerValueOption", -1);
                            // Frames is added only when the first and third characters differ. The
                            // first character then picks the frame: "1x0" gives FrameId 1 and
                            // "0x1" gives FrameId 3.
                            if (m_grain[0] != m_grain[2]) {
                                m_frame = m_doc.CreateElement("Frames");
                                XmlElement m_option = m_doc.CreateElement("StandardFrame");
                                if (m_grain[0] != '0') {
                                    m_option.SetAttribute("FrameId", "1");
                                } else {
                                    m_option.SetAttribute("FrameId", "3");
                                }
                                m_option.SetAttribute("Attributes", "VisibleFace, ReferenceSide");
                                m_frame.AppendChild(m_option);
                                m_ncPart.AppendChild(m_frame);
                            }
                        }
                        //
                        m_frame = m_doc.CreateElement("Outline");
                        m_frame.SetAttribute("Version", "2.1.0");
                        // The outline is mirrored in Y against the width dWy and scaled.
                        // WriteOutline closes the polygon it is given.
                        WriteOutline(m_doc, m_frame, mTree.PLATE_GetPolygon(-1), dWy);
                        m_ncPart.AppendChild(m_frame);
                        //
                        m_iiOps = mTree.BOUGH_GetTreeIDArray(iBytePart, 4005, 0);
                        if (m_iiOps.Count != 0)
                        {
                            m_frame = m_doc.CreateElement("Inlines");
                            WriteInlines(m_doc, m_frame, m_iiOps, dWy);
                            m_ncPart.AppendChild(m_frame);
                            // This restores the part as mTree's current node, so the attribute
                            // reads that follow see the part again and not the last opening.
                            mTree.NODE_SetCurrent(iBytePart);
                        }
                        //
                        mBeaverMdi.NcTree.NODE_SetCurrent(
                            mBeaverMdi.NcTree.NODE_GetParentID(iBytePart, MCppLink.TreeTopology.Plane));
                        // Before this test, NcTree is pointed at the part's parent in Plane
                        // topology, so the machine number read here belongs to that parent. Only a
                        // parent numbered 41010 has its children matching 80232 collected as
                        // socket IDs.
                        if (mBeaverMdi.NcTree.NODE_GetMachineNumber() == 41010)
                        {//Ausklinkungstopologie
                            //Überprüfung auf Aussparungen für Dosen
                            m_iiApertures = mBeaverMdi.NcTree.BOUGH_GetTreeIDArray(-1, 80232, 80232);
                        }
                        else
                        {
                            // The aperture list is only set in the plate branch. It is cleared
                            // for every part, so no part keeps the sockets of a previous plate.
                            m_iiApertures = null;
                        }
                    }
                    else if (mTree.NODE_GetMachineNumber() == 10002 && mTree.NODE_ParameterGet("QZ") != null)
                    {//blockPlank_Grooved
                        // This branch is reached only when QZ exists, and QZ is written as the
                        // groove height below. The number of grooves depends on whether QW exists
                        // as well.
                        m_ncPart = m_doc.CreateElement("BlockPlankPart");
                        m_ncPart.SetAttribute("Version", "2.1.0");
                        m_ncPart.SetAttribute("DimensionY", (dWy * 10).ToString());
                        m_ncPart.SetAttribute("DimensionZ", (dHz * 10).ToString());
                        ParameterW m_Param = mTree.NODE_ParameterGet("QW");
                        // Without QW the part gets one groove, distance 0, with width QY. With QW
                        // it gets two grooves QW apart and width QYB; e.g. QW 3.5 gives
                        // GrooveDistance 35.
                        if (m_Param == null)
                        {
                            m_ncPart.SetAttribute("GrooveCount", "1");
                            m_ncPart.SetAttribute("GrooveDistance", "0");
                            m_ncPart.SetAttribute("GrooveWidth", (mTree.NODE_ParameterGet(-1, "QY") * 10).ToString());
                        }
                        else
                        {
                            m_ncPart.SetAttribute("GrooveCount", "2");
                            m_ncPart.SetAttribute("GrooveDistance", (m_Param.dVal * 10).ToString());
                            m_ncPart.SetAttribute("GrooveWidth", (mTree.NODE_ParameterGet(-1, "QYB") * 10).ToString());
                        }
                        m_ncPart.SetAttribute("GrooveHeight", (mTree.NODE_ParameterGet(-1, "QZ") * 10).ToString());
                        m_ncPart.SetAttribute("GroovePositionFrame", "2");//per default position A-E => "2"
                    }
                    else
                    {
                        // Rectangular parts get only DimensionY and DimensionZ here. m_dLx is not
                        // written for them; it is passed only to the writers that need the part
                        // length.
                        m_ncPart = m_doc.CreateElement("RectangularPart");
                        m_ncPart.SetAttribute("Version", "2.1.6");
                        m_ncPart.SetAttribute("DimensionY", (dWy * 10).ToString());
                        m_ncPart.SetAttribute("DimensionZ", (dHz * 10).ToString());
                        string m_offsets;
                        // PO is a semicolon list whose first item is written last: "a;b;c;d" gives
                        // Offset1 b, Offset2 c, Offset3 d and Offset4 a. The items are copied
                        // unscaled, as text. Fewer than four items throws, and the export ends in
                        // the outer catch.
                        if ((m_offsets = mTree.NODE_AttribGet("PO", -1)) != null)
                        {
                            string[] m_strOffset = m_offsets.Split(';');
                            m_ncPart.SetAttribute("Offset1", m_strOffset[1]);
                            m_ncPart.SetAttribute("Offset2", m_strOffset[2]);
                            m_ncPart.SetAttribute("Offset3", m_strOffset[3]);
                            m_ncPart.SetAttribute("Offset4", m_strOffset[0]);
                            m_ncPart.SetAttribute("DeltaYUsage", "Center");
                            m_ncPart.SetAttribute("DeltaZUsage", "Center");
                            m_ncPart.SetAttribute("AdjustFramebox", "True");
                        }
                    }
                    //
                    m_ncPart.SetAttribute("Name", mTree.NODE_GetName());
                    m_ncPart.SetAttribute("PartId", m_lbPartNum);
                    m_ncPart.SetAttribute("PartNo", m_lbPartNum);
                    //
                    m_ncPart.SetAttribute("ReqQuantity", mTree.NODE_AttribGet("Cnt", -1));
                    m_ncPart.SetAttribute("Unit", mTree.NODE_AttribGet("Lay", -1));
                    m_ncPart.SetAttribute("Grade", mTree.NODE_AttribGet("Material", -1));
                    m_ncPart.SetAttribute("Comments", mTree.NODE_AttribGet("Bem", -1));
                    //
                    m_conns.AppendChild(m_ncPart);
                    //
                    var m_ops = m_doc.CreateElement("Operations");
                    // Operations and CADPositionList are attached to the part before they are
                    // filled. Elements appended to them later still appear in the file, because
                    // they are the same objects.
                    m_ncPart.AppendChild(m_ops);
                    //Outlined Body Operations
                    var m_cadLocations = m_doc.CreateElement("CADPositionList");
                    m_ncPart.AppendChild(m_cadLocations);
                    // Socket drillings come first in Operations, ahead of labels and machining
                    // operations. Nothing is written when the list is null or empty.
                    if ((m_iiApertures != null) && (m_iiApertures.Count != 0))
                    {//Überprüfung auf Aussparungen für Dosen
                        // M is the inverse of the part's matrix, read from NcTree. The socket
                        // writers combine it with each socket child's own matrix to bring socket
                        // geometry into the part's coordinates.
                        WriteAussparungDosen(m_doc, m_ops, m_iiApertures, m_dLx, dWy,
                            BeaverDll.Common.Matrix43.InvertW(mBeaverMdi.NcTree.NODE_GetMatrix(iBytePart)));
                    }
                    //
                    m_iRepeats = int.Parse(m_ncPart.GetAttribute("ReqQuantity"));
                    for (int iRep = 0; iRep != m_iRepeats; iRep++)
                    {
                        // Copies are looked up by attribute names "0", "1", "2" and so on, each
                        // holding the node ID of that copy. A missing or non-numeric entry makes
                        // int.Parse throw and ends the export.
                        mBeaverMdi.NcTree.NODE_SetAsCurrent(int.Parse(mTree.NODE_AttribGet(iRep.ToString(), -1)));
                        // The movement is read through mTree, while the matrix below comes from
                        // NcTree's current node. Both therefore depend on the copy selected on the
                        // line above.
                        m_ptPart = BeaverDll.Common.VecXYZ.convert(mTree.SOLID_MovementGet(-1));
                        // y-,hoch/längs- und dickenzentral
                        Mcad.SetOrigin(-dPen, m_ptPart.Y - 0.5 * dHz, m_ptPart.Z + 0.5 * dWy);
                        // Mcad's origin was just set to (-dPen, Y - dHz/2, Z + dWy/2) of the
                        // movement. For example, dPen 0, Y 20, Z 5, dHz 10 and dWy 6 give (0, 15,
                        // 8). Its product with the copy's current matrix is the placement written
                        // below.
                        Mgcs = BeaverDll.Common.Matrix43.Multiply(Mcad, mBeaverMdi.NcTree.NODE_GetCurrentMatrix());
                        XmlElement m_cadNP = m_doc.CreateElement("CADPosition");
                        m_cadNP.SetAttribute("Version", "2.1.6");
                        m_cadNP.SetAttribute("Type", "Matrix");
                        // Only the first two axis rows are written, unscaled, as direction
                        // components. The origin row is multiplied by 10 like every other length.
                        m_cadNP.SetAttribute("V1x", Mgcs.Get11().ToString());
                        m_cadNP.SetAttribute("V1y", Mgcs.Get12().ToString());
                        m_cadNP.SetAttribute("V1z", Mgcs.Get13().ToString());
                        m_cadNP.SetAttribute("V2x", Mgcs.Get21().ToString());
                        m_cadNP.SetAttribute("V2y", Mgcs.Get22().ToString());
                        m_cadNP.SetAttribute("V2z", Mgcs.Get23().ToString());
                        m_cadNP.SetAttribute("P0x", (Mgcs.Get41() * 10).ToString());
                        m_cadNP.SetAttribute("P0y", (Mgcs.Get42() * 10).ToString());
                        m_cadNP.SetAttribute("P0z", (Mgcs.Get43() * 10).ToString());
                        m_cadLocations.AppendChild(m_cadNP);
                    }
                    // Labels are written after the socket drillings and before the machining
                    // operations. Note the argument order: dHz fills WriteTextOutput's parameter
                    // named dWy, and dWy fills its dHz.
                    WriteTextOutput(m_doc, m_ops, dHz, dWy, iBytePart);
                    //
                    m_iRepeats = mTree.NODE_ClientGetCnt();
                    for (int iOpIdx = 0; iOpIdx != m_iRepeats; iOpIdx++)
                    {
                        // Each child becomes current before its writer runs. The writers read the
                        // position and parameters of that node and get part sizes only through
                        // their arguments.
                        mTree.NODE_ClientSetCurrent(iOpIdx);
                        // Unknown machine numbers fall through to default and are skipped without
                        // any log entry. Several writers declare their size parameters in a
                        // different order than they are passed here; e.g. WriteHexenschnitt
                        // receives dHz in its dWy parameter. Inside such a writer, the names refer
                        // to the values as received.
                        switch (mTree.NODE_GetMachineNumber())
                        {
                            // Each case maps one machine number to one writer, and the comment on
                            // each case names the operation. Writers that need part sizes receive
                            // them as arguments; the others read everything from the current node.
                            case 100:
                                // Sägeschnitt
                                WriteSaegeschnitt(m_doc, m_ops);
                                break;
                            case 103:
                                // Hexenschnitt
                                WriteHexenschnitt(m_doc, m_ops, dHz, dWy);
                                break;
                            case 101:
                                // Abgratung/Auskehlung
                                WriteAbgratungAuskehlung(m_doc, m_ops, "ValleyCut");
                                break;
                            case 102:
                                // Abgratung/Auskehlung
                                WriteAbgratungAuskehlung(m_doc, m_ops, "HipRidgeCut");
                                break;
                            case 109:
                                // Sägenut
                                WriteSaegenut(m_doc, m_ops);
                                break;
                            case 200:
                                // Kerve
                                WriteKerve(m_doc, m_ops);
                                break;
                            case 210:
                                // Verdeckte Kerve
                                WriteVerdeckteKerve(m_doc, m_ops);
                                break;
                            case 201:
                                // Kehlsparren-Kerve
                                WriteKehlsparrenkerve(m_doc, m_ops);
                                break;
                            case 202:
                                // Grat-Schleifkerve
                                WriteGratschleifkerve(m_doc, m_ops);
                                break;
                            case 204:
                                // Herzkerve Spitz
                                WriteHerzkerveSpitz(m_doc, m_ops);
                                break;
                            case 205:
                                // Kerve Steigend
                                WriteKerveSteigend(m_doc, m_ops);
                                break;
                            case 206:
                                // Kehlsparren-Herzkerve
                                WriteKehlsparrenHerzkerve(m_doc, m_ops);
                                break;
                            case 300:
                                // Blatt längsgeneigt
                                WriteBlattLaengsGeneigt(m_doc, m_ops);
                                break;
                            case 301:
                                // Blatt diagonalgeneigt
                                WriteBlattDiagonalGeneigt(m_doc, m_ops);
                                break;
                            case 302:
                                // Blatt quergeneigt
                                WriteBlattQuerGeneigt(m_doc, m_ops);
                                break;
                            // This is the only lap writer that gets the part length. It uses it
                            // when the operation's own L is 0.
                            case 311:
                                // Blatt diagonalgefast
                                WriteBlattDiagonalGefast(m_doc, m_ops, m_dLx);
                                break;
                            case 305:
                                // Blatt gedreht
                                WriteBlattGedreht(m_doc, m_ops);
                                break;
                            case 306:
                                // Blatt gekippt
                                WriteBlattGekippt(m_doc, m_ops);
                                break;
                            case 308:
                                // Tasche 3D
                                WriteTasche3D(m_doc, m_ops);
                                break;
                            case 800:
                                // Schlitz
                                WriteSchlitz(m_doc, m_ops);
                                break;
                            // The call passes the length, then dHz, then dWy.
                            // WriteBlattStirnseitig names its parameters dLx, dWy, dHz, so the two
                            // cross sizes arrive swapped by name.
                            case 304:
                                // Blatt stirnseitig
                                WriteBlattStirnseitig(m_doc, m_ops, m_dLx, dHz, dWy);
                                break;
                            case 1200:
                                // Gerberstoß
                                WriteGerberstoss(m_doc, m_ops);
                                break;
                            case 1300:
                                // Hakenblatt
                                WriteHakenblatt(m_doc, m_ops);
                                break;
                            case 1100:
                                // Firstblatt
                                WriteFirstblatt(m_doc, m_ops);
                                break;
                            case 303:
                                // Traufschalung
                                WriteTraufschalung(m_doc, m_ops);
                                break;
                            case 700:
                                // Stellbrettnut
                                WriteStellbrettnut(m_doc, m_ops);
                                break;
                            case 501:
                                // Schwalbenende quer
                                WriteZapfenQuer(m_doc, m_ops);
                                break;
                            case 500:
                                // Schwalbenende längs
                                WriteZapfenLaengs(m_doc, m_ops);
                                break;
                            case 502:
                                // Schwalbenschwanzloch längs
                                WriteZapfenlochLaengs(m_doc, m_ops);
                                break;
                            case 503:
                                // Schwalbenschwanzloch quer
                                WriteZapfenlochQuer(m_doc, m_ops);
                                break;
                            case 504:
                                // Schwalbenschwanzloch Stirnseitig
                                WriteZapfenlochStirnLaengs(m_doc, m_ops, dHz, dWy);
                                break;
                            case 1701:
                                // Schwalbenschwanzzapfen quer
                                WriteSwZapfenQuer(m_doc, m_ops);
                                break;
                            case 1700:
                                // Schwalbenschwanzzapfen längs
                                WriteSwZapfenLaengs(m_doc, m_ops);
                                break;
                            case 1703:
                                // Schwalbenschwanzloch Stirnseitig
                                WriteSwZapfenlochQuer(m_doc, m_ops, dHz, dWy);
                                break;
                            case 1702:
                                // Schwalbenschwanzloch Stirnseitig
                                WriteSwZapfenlochGeneigt(m_doc, m_ops, dHz, dWy);
                                break;
                            case 1704:
                                // Schwalbenschwanzloch Stirnseitig
                                WriteSwZapfenlochStirnLaengs(m_doc, m_ops, dHz, dWy);
                                break;
                            case 1705:
                                // Schwalbenschwanzloch Stirnseitig quer
                                WriteSwZapfenlochStirnQuer(m_doc, m_ops, dHz, dWy);
                                break;
                            // Besides the Marking itself, WriteMarkierung adds a position label
                            // when MarkNum was found at the start of the export.
                            case 600:
                                // Markierung
                                WriteMarkierung(m_doc, m_ops, dHz, dWy);
                                break;
                            case 602:
                                // Ku-Abbundcodierung
                                WriteViereck(m_doc, m_ops);
                                break;
                            case 1400:
                                // Hobeln
                                WriteHobeln(m_doc, m_ops);
                                break;
                            case 900:
                                // Profil konkav
                                WriteProfilKonkav(m_doc, m_ops, m_dLx);
                                break;
                            case 901:
                                // Profil konvex
                                WriteProfilKonvex(m_doc, m_ops, m_dLx);
                                break;
                            case 902:
                                // Profil geschweift
                                WriteProfilGeschweift(m_doc, m_ops, m_dLx);
                                break;
                            case 903:
                                // Rundbogen
                                WriteRundbogen(m_doc, m_ops);
                                break;
                            case 1001:
                                // Versatz Strebe
                                WriteVersatzStrebe(m_doc, m_ops, dHz, dWy);
                                break;
                            case 1000:
                                // Versatz Untergurt
                                WriteVersatzUntergurt(m_doc, m_ops, dHz, dWy);
                                break;
                            case 400:
                                // Bohrung
                                WriteBohrung(m_doc, m_ops);
                                break;
                            case 402:
                                // Bohrung geneigt
                                WriteBohrungGeneigt(m_doc, m_ops);
                                break;
                            case 401:
                                // Bohrung stirnseitig
                                WriteBohrungStirnseitig(m_doc, m_ops, m_dLx, dHz, dWy);
                                break;
                            case 1600:
                                // Blockhaus
                                WriteBlockhaus(m_doc, m_ops);
                                break;
                            case 1699:
                                // Blockhaus Tiroler Schloss
                                WriteBlockhausTirolerSchloss(m_doc, m_ops);
                                break;
                            case 1601:
                                // Blockhaus Schwalbenschwanz
                                WriteBlockhausDovetail(m_doc, m_ops);
                                break;
                            case 506:
                                // Umfaelzung
                                WriteUmfaelzung(m_doc, m_ops);
                                break;
                            case 1500:
                                // Nut
                                WriteNut(m_doc, m_ops);
                                break;
                            case 1501:
                                // Falz
                                WriteFalz(m_doc, m_ops);
                                break;
                            case 1502:
                                // Fase
                                WriteFase(m_doc, m_ops);
                                break;
                            case 1800:
                                // Falz offen
                                WriteFalzOffen(m_doc, m_ops);
                                break;
                            case 1801:
                                // Falz begrenzt
                                WriteFalzBegrenzt(m_doc, m_ops);
                                break;
                            case 1802:
                                // Ausblattung
                                WriteAusblattung(m_doc, m_ops);
                                break;
                            case 1803:
                                // Ausblattung begrenzt
                                WriteAusblattungBegrenzt(m_doc, m_ops);
                                break;
                            case 4010:
                                // Kerve in die Brust
                                WriteKerveBrust(m_doc, m_ops);
                                break;
                            case 4030:
                                // Dreieckschnitt
                                WriteDreieckschnitt(m_doc, m_ops);
                                break;
                            case 4020:
                                // Aussparung
                                WriteAussparung(m_doc, m_ops);
                                break;
                            case 4040:
                                // Konturen fräsen
                                WriteKontur(m_doc, m_ops);
                                break;
                            // This case shares WriteAussparung with 4020, so both numbers produce
                            // the same OutlinedBody from the node's polygon.
                            case 4000:
                                // Aussparung
                                WriteAussparung(m_doc, m_ops);
                                break;
                            case 450://nicht senkrechte Bohrung
                                WriteBohrungKontur(m_doc, m_ops);
                                break;
                            // Unlisted numbers write nothing for that child, and the part's other
                            // operations are still written.
                            default:
                                break;
                        }
                    }
                }
                // Parts is attached under Job only now, after every part has been added to it.
                m_job.AppendChild(m_conns);
                // The file is written only at this point. An IO failure here also lands in the
                // catch and returns null.
                m_doc.Save(fileName);
                // Returns the collection filled in the loop. Parts skipped by the dPen test have
                // no line in it.
                return m_report;
            }
            catch (Exception e)
            {
                // Any exception from the part-level code ends the export. It is logged, and the
                // caller gets null instead of the report.
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }
        //
        private void WriteOutline(XmlDocument doc, XmlElement outline, PolygonW poly, double v)
        {
            // Writes a closed polygon as one Point followed by one Line per later vertex. Y is
            // mirrored against v and scaled: with v 20, a vertex at y 5 becomes Y 150. Each Line
            // takes its Bevel from the Z of the vertex before it, so a bevel stored on a vertex
            // ends up on the edge that starts there.
            XmlElement m_op;
            m_op = doc.CreateElement("Point");
            m_op.SetAttribute("Version", "2.1.0");
            m_op.SetAttribute("X", (poly.Item(0).X * 10).ToString());
            m_op.SetAttribute("Y", ((v - poly.Item(0).Y) * 10).ToString());
            outline.AppendChild(m_op);
            //
            poly.Add(poly.Item(0));
            for (int i = 1; i != poly.Count; i++)
            {
                m_op = doc.CreateElement("Line");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("X", (poly.Item(i).X * 10).ToString());
                m_op.SetAttribute("Y", ((v - poly.Item(i).Y) * 10).ToString());
                m_op.SetAttribute("Bevel", poly.Item(i - 1).Z.ToString());
                outline.AppendChild(m_op);
            }
        }
        //
        private void WriteInlines(XmlDocument doc, XmlElement inlines, longArrayW apertures, double v)
        {
            // Writes one Inline per opening ID. An opening with a polygon is written like the
            // outline but with Bevel 0 and no Version attributes. An opening without a polygon is
            // written as a circle from its position and its D parameter.
            XmlElement m_op;
            PolygonW m_poly;
            for (int i = 0; i != apertures.Count; i++)
            {
                m_op = doc.CreateElement("Inline");
                inlines.AppendChild(m_op);
                // A null polygon is the case that sends the opening to the circle branch below.
                // Every other opening uses its own polygon.
                m_poly = mTree.PLATE_GetPolygon(apertures.ItemVal(i));
                if (m_poly != null)
                {
                    // Closing the polygon here gives the final Line back to the first point, just
                    // as WriteOutline does.
                    m_poly.Add(m_poly.Item(0));
                    XmlElement m_pt = doc.CreateElement("Point");
                    m_pt.SetAttribute("X", (m_poly.Item(0).X * 10).ToString());
                    m_pt.SetAttribute("Y", ((v - m_poly.Item(0).Y) * 10).ToString());
                    m_op.AppendChild(m_pt);
                    //
                    for (int j = 1; j != m_poly.Count; j++)
                    {
                        m_pt = doc.CreateElement("Line");
                        m_pt.SetAttribute("X", (m_poly.Item(j).X * 10).ToString());
                        m_pt.SetAttribute("Y", ((v - m_poly.Item(j).Y) * 10).ToString());
                        m_pt.SetAttribute("Bevel", "0");
                        m_op.AppendChild(m_pt);
                    }
                }
                else
                {
                    // This changes mTree's current node to the opening. CreateInterfaceFile
                    // selects the part again after this method returns.
                    mTree.NODE_SetCurrent(apertures.ItemVal(i));
                    // The position is scaled by 10 during conversion. d is the radius already
                    // multiplied by 10: D times 5 equals half of D times 10.
                    BeaverDll.Common.VecXYZ m_pos = BeaverDll.Common.VecXYZ.convert(mTree.NODE_CNC_GetPosToParent(), 10);
                    double d = mTree.NODE_ParameterGet(-1, "D") * 5;
                    // The circle is made of two clockwise half arcs, from the left point X - d to
                    // the right point X + d and back. With D 3 and centre (100, 40), d is 15, so
                    // the path runs from (85, 40) to (115, 40) and back. Unlike the polygon
                    // branch, Y is not mirrored against v here.
                    XmlElement m_pt = doc.CreateElement("Point");
                    m_pt.SetAttribute("X", (m_pos.X - d).ToString());
                    m_pt.SetAttribute("Y", m_pos.Y.ToString());
                    m_op.AppendChild(m_pt);
                    //
                    m_pt = doc.CreateElement("Arc");
                    m_pt.SetAttribute("X", (m_pos.X + d).ToString());
                    m_pt.SetAttribute("Y", m_pos.Y.ToString());
                    m_pt.SetAttribute("Direction", "CW");
                    m_pt.SetAttribute("LargeArc", "False");
                    m_pt.SetAttribute("Radius", d.ToString());
                    m_pt.SetAttribute("Bevel", "0");
                    m_op.AppendChild(m_pt);
                    //
                    m_pt = doc.CreateElement("Arc");
                    m_pt.SetAttribute("X", (m_pos.X - d).ToString());
                    m_pt.SetAttribute("Y", m_pos.Y.ToString());
                    m_pt.SetAttribute("Direction", "CW");
                    m_pt.SetAttribute("LargeArc", "False");
                    m_pt.SetAttribute("Radius", d.ToString());
                    m_pt.SetAttribute("Bevel", "0");
                    m_op.AppendChild(m_pt);
                }
            }
        }
        //
        private void WriteAussparungDosen(XmlDocument doc, XmlElement ops, longArrayW sockIDs, double Lx, double Hz, Matrix43W M)
        {
            // Turns socket nodes into round drillings or outlined bodies. Each socket's Plug
            // attribute is a semicolon list read by position: item 3 becomes the drill diameter,
            // item 4 the depth, item 8 the face and item 9 the shape switch, so it needs at least
            // ten items. Hz receives the part's dWy from the caller.
            string[] m_str;
            int jj;
            for (int ii = 0; ii != sockIDs.Count; ii++)
            {
                mBeaverMdi.NcTree.NODE_SetCurrent(sockIDs.ItemVal(ii));
                m_str = mBeaverMdi.NcTree.NODE_AttribGet("Plug", -1).Split(';');
                jj = 0;
                // Walks the socket's children until ClientSetCurrent returns -1 or a child whose
                // machine number is not 12000 is reached. Each accepted child writes one element.
                // All children share the same Plug values, while each child's own polygon and
                // matrix give its position.
                while (mBeaverMdi.NcTree.NODE_ClientSetCurrent(jj++) != -1)
                {
                    if (mBeaverMdi.NcTree.NODE_GetMachineNumber() != 12000)
                    {
                        break;
                    }
                    // Item 9 equal to "0" selects a round drilling; any other value selects an
                    // outlined body. Item 8 picks the face through 2n + 1: 0 gives FrameId 1 and 1
                    // gives FrameId 3.
                    if (m_str[9] == "0")
                    {
                        WriteRunddose(doc, ops, Lx, Hz,
                            double.Parse(m_str[3]) * 10, double.Parse(m_str[4]) * 10,
                            int.Parse(m_str[8]) * 2 + 1, M);
                    }
                    else
                    {
                        // Here Lx and Hz are passed multiplied by 10, because WriteKonturDose
                        // compares them with its converted polygon. WriteRunddose receives them
                        // unscaled.
                        WriteKonturDose(doc, ops, Lx * 10, Hz * 10,
                            double.Parse(m_str[4]) * 10,
                            int.Parse(m_str[8]) * 2 + 1, M);
                    }
                }
            }
        }
        //
        private void WriteRunddose(XmlDocument doc, XmlElement ops, double Lx, double Hz, double d, double t, int fId, Matrix43W M)
        {
            // Takes the first polygon point of the current socket child, moves it by the child's
            // matrix and then by M to place it on the part. A socket whose X lies outside 0 to Lx
            // is skipped without output.
            var pos = M.MultPoint(mBeaverMdi.NcTree.NODE_GetMatrix(-1).MultPoint(mBeaverMdi.NcTree.PLATE_GetPolygon(-1).Item(0)));
            if ((pos.X < 0) || (pos.X > Lx)) return;
            //
            XmlElement m_drill = doc.CreateElement("Drilling");
            m_drill.SetAttribute("Version", "2.1.2");
            m_drill.SetAttribute("FrameId", fId.ToString());
            m_drill.SetAttribute("X", (pos.X * 10).ToString());
            // Which side Y is measured from depends on the face. On FrameId 1, Y is pos.Z times 10
            // minus half the diameter. On the other face it is measured from Hz and half the
            // diameter is added. With pos.Z 5, d 60 and FrameId 1, Y is 50 - 30 = 20.
            if (fId == 1)
            {
                m_drill.SetAttribute("Y", (pos.Z * 10 - 0.5 * d).ToString());
            }
            else
            {
                m_drill.SetAttribute("Y", ((Hz - pos.Z) * 10 + 0.5 * d).ToString());
            }
            m_drill.SetAttribute("Z", "0");
            m_drill.SetAttribute("RotationX", "0");
            m_drill.SetAttribute("RotationY", "0");
            m_drill.SetAttribute("RotationZ", "0");
            m_drill.SetAttribute("DrillDiam", d.ToString());
            m_drill.SetAttribute("CountersinkDepth", "0");
            //
            m_drill.SetAttribute("DepthUsing", "Value");
            m_drill.SetAttribute("HoleDepth", t.ToString());
            m_drill.SetAttribute("PilotHoleCreation", "phcNever");
            ops.AppendChild(m_drill);
        }
        //
        private void WriteKonturDose(XmlDocument doc, XmlElement ops, double Lx, double Hz, double t, int fId, Matrix43W M)
        {
            // Builds an OutlinedBody from the current socket child's polygon. The polygon is
            // transformed by the child's matrix and M together, with 10 as the second argument.
            // The body is skipped if its first point's X lies outside 0 to Lx, and Lx arrives
            // already multiplied by 10.
            PolygonW poly = mBeaverMdi.NcTree.PLATE_GetPolygon(-1);
            poly.Transform(BeaverDll.Common.Matrix43.Multiply(mBeaverMdi.NcTree.NODE_GetMatrix(-1), M), 10);
            //
            if ((poly.Item(0).X < 0) || (poly.Item(0).X > Lx)) return;
            poly.Rearrange(0);
            //
            XmlElement m_outBody = doc.CreateElement("OutlinedBody");
            m_outBody.SetAttribute("Version", "2.1.0");
            m_outBody.SetAttribute("FrameId", fId.ToString());
            m_outBody.SetAttribute("X", "0");
            m_outBody.SetAttribute("Y", "0");
            m_outBody.SetAttribute("Z", "0");
            m_outBody.SetAttribute("RotationX", "0");
            m_outBody.SetAttribute("RotationY", "0");
            m_outBody.SetAttribute("RotationZ", "0");
            m_outBody.SetAttribute("Depth", t.ToString());
            m_outBody.SetAttribute("DepthUsing", "Value");
            //
            XmlElement m_pt = doc.CreateElement("Point");
            m_pt.SetAttribute("Version", "2.1.0");
            // The polygon's Z supplies the output Y, as in WriteRunddose: directly on FrameId 1,
            // and measured back from Hz on the other face.
            m_pt.SetAttribute("X", poly.Item(0).X.ToString());
            if (fId == 1)
            {
                m_pt.SetAttribute("Y", poly.Item(0).Z.ToString());
            }
            else
            {
                m_pt.SetAttribute("Y", (Hz - poly.Item(0).Z).ToString());
            }
            m_outBody.AppendChild(m_pt);
            //
            int m_in;
            PolyPointW point;
            // Walks the outline in segments. m_in marks the index before a segment, and the inner
            // loop skips points whose iTyp is 0. The point that stops it ends the segment: a Line
            // if its iTyp is int.MaxValue, otherwise an Arc whose signed Typ gives radius and
            // direction.
            for (int i = 1, j = poly.Count + 1; i != j; i++)
            {
                m_in = i - 1;
                //last valid position before simple line using angular distance
                for (; poly.Item(i).iTyp == 0; i++) ;
                //
                point = poly.Item(i);
                if (point.iTyp == int.MaxValue)
                {
                    m_pt = doc.CreateElement("Line");
                    m_pt.SetAttribute("Version", "2.1.0");
                }
                else
                {
                    m_pt = doc.CreateElement("Arc");
                    m_pt.SetAttribute("Version", "2.1.0");
                    m_pt.SetAttribute("Radius", Math.Abs(point.Typ * 10).ToString());
                    // LargeArc compares the distance from the arc end to a point halfway through
                    // the skipped run, at index (i + m_in) / 2, with √2 times the radius. An arc's
                    // middle point is exactly √2·r from its end on a half circle and further away
                    // on anything larger. For example, m_in 3 and i 7 use point 5.
                    m_pt.SetAttribute("LargeArc", (BeaverDll.Common.VecXYZ.GetDistanceXY(point.X, point.Z, poly.Item((i + m_in) / 2).X, poly.Item((i + m_in) / 2).Z) > Math.Sqrt(2d) * Math.Abs(point.Typ) * 10).ToString());
                    // A negative Typ means clockwise and a positive one counter-clockwise. The
                    // radius itself is always written as a positive value.
                    if (point.Typ < 0)
                    {
                        m_pt.SetAttribute("Direction", "CW");
                    }
                    else
                    {
                        m_pt.SetAttribute("Direction", "CCW");
                    }
                }
                m_pt.SetAttribute("X", point.X.ToString());
                if (fId == 1)
                {
                    m_pt.SetAttribute("Y", point.Z.ToString());
                }
                else
                {
                    m_pt.SetAttribute("Y", (Hz - point.Z).ToString());
                }
                m_outBody.AppendChild(m_pt);
            }
            //
            ops.AppendChild(m_outBody);
        }
        //
        private void WriteSaegeschnitt(XmlDocument doc, XmlElement ops)
        {
            // Writes a SawCut on FrameId 3, whatever the node's reference page is. X comes from
            // the position, Y from Qm1 and Z from Qm2, all times 10. RotationY is 180 minus Nei.
            try
            {
                XmlElement m_cut = doc.CreateElement("SawCut");
                m_cut.SetAttribute("Version", "2.1.2");
                m_cut.SetAttribute("FrameId", "3");
                m_cut.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                m_cut.SetAttribute("Y", (mTree.NODE_ParameterGet("Qm1").dVal * 10).ToString());
                m_cut.SetAttribute("Z", (mTree.NODE_ParameterGet("Qm2").dVal * 10).ToString());
                m_cut.SetAttribute("RotationX", "0");
                m_cut.SetAttribute("RotationY", (180 - mTree.NODE_ParameterGet("Nei").dVal).ToString());
                // RL equal to 1 turns Win into Win - 90; any other RL gives 270 - Win. Win 60
                // therefore gives -30 or 210.
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_cut.SetAttribute("RotationZ", (mTree.NODE_ParameterGet("Win").dVal - 90).ToString());
                }
                else
                {
                    m_cut.SetAttribute("RotationZ", (270 - mTree.NODE_ParameterGet("Win").dVal).ToString());
                }
                ops.AppendChild(m_cut);
            }
            catch (Exception e)
            {
                // As in every writer in the operation switch, an exception is logged and the
                // element, which is only appended at the end, is left out. A named parameter that
                // is missing shows up here when its null result is dereferenced.
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteHexenschnitt(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                // The reference page is shifted down by one, and 0 wraps to 4. Pages 1, 2, 3, 4
                // therefore become FrameId 4, 1, 2, 3.
                int iiRef = mTree.NODE_CNC_GetReferencePage() - 1;
                if (iiRef == 0) iiRef = 4;
                //
                XmlElement m_cut = doc.CreateElement("ValleyRafterVCut");
                m_cut.SetAttribute("Version", "2.1.0");
                m_cut.SetAttribute("FrameId", iiRef.ToString());
                m_cut.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                // On FrameId 1 and 3, Y is measured down from dHz by Hoe and Z back from dWy by
                // the position's Y. On 2 and 4 the two sizes swap roles. The names are this
                // method's parameters, which receive the part's dHz as dWy and dWy as dHz.
                if ((iiRef == 1) || (iiRef == 3))
                {
                    m_cut.SetAttribute("Y", ((dHz - mTree.NODE_ParameterGet("Hoe").dVal) * 10).ToString());
                    m_cut.SetAttribute("Z", ((dWy - ptOrigin.GetY()) * 10).ToString());
                }
                else
                {
                    m_cut.SetAttribute("Y", ((dWy - mTree.NODE_ParameterGet("Hoe").dVal) * 10).ToString());
                    m_cut.SetAttribute("Z", ((dHz - ptOrigin.GetY()) * 10).ToString());
                }
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_cut.SetAttribute("Position", "Start");
                }
                else
                {
                    m_cut.SetAttribute("Position", "End");
                }
                // The side angles are written as 180 minus WR and WL. The bevels NR and NL are
                // copied unchanged as text.
                m_cut.SetAttribute("AngleSide", (180 - mTree.NODE_ParameterGet("WR").dVal).ToString());
                m_cut.SetAttribute("BevelSide", mTree.NODE_ParameterGet("NR").cVal);
                m_cut.SetAttribute("AngleOpp", (180 - mTree.NODE_ParameterGet("WL").dVal).ToString());
                m_cut.SetAttribute("BevelOpp", mTree.NODE_ParameterGet("NL").cVal);
                ops.AppendChild(m_cut);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteAbgratungAuskehlung(XmlDocument doc, XmlElement ops, string name)
        {
            try
            {
                // Shared by cases 101 and 102, which differ only in the element name passed in.
                // FrameId is the node's reference page as is.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                // Ber is truncated to an int, and its sign picks the area: 0 gives All, a negative
                // value UpToLength and a positive one FromLength. A value such as 0.4 truncates to
                // 0 and gives All.
                int iOptA = (int)mTree.NODE_ParameterGet("Ber").dVal;
                //
                XmlElement m_cut = doc.CreateElement(name);
                m_cut.SetAttribute("Version", "2.1.0");
                m_cut.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_cut.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_cut.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                if (iOptA == 0)
                {
                    m_cut.SetAttribute("Area", "All");
                }
                else if (iOptA < 0)
                {
                    m_cut.SetAttribute("Area", "UpToLength");
                }
                else
                {
                    m_cut.SetAttribute("Area", "FromLength");
                }
                m_cut.SetAttribute("Height", (mTree.NODE_ParameterGet("Hoe").dVal * 10).ToString());
                m_cut.SetAttribute("Angle1", mTree.NODE_ParameterGet("Wi1").cVal);
                m_cut.SetAttribute("Angle2", mTree.NODE_ParameterGet("Wi2").cVal);
                ops.AppendChild(m_cut);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteSaegenut(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Start and end of the groove come from LaeA/QmA and LaeE/QmE, already times 10.
                // The line between them gives the Slit length and, through ComputeLineAngle
                // converted from radians to degrees, its RotationZ. From (0, 0) to (30, 40) the
                // length is 50.
                double Qx1 = mTree.NODE_ParameterGet(-1, "LaeA") * 10;
                double Qx2 = mTree.NODE_ParameterGet(-1, "LaeE") * 10;
                double Qy1 = mTree.NODE_ParameterGet(-1, "QmA") * 10;
                double Qy2 = mTree.NODE_ParameterGet(-1, "QmE") * 10;
                double L = mTree.NODE_ParameterGet(-1, "Lage");
                double Wi = BeaverDll.Common.VecXY.ComputeLineAngle(new BeaverDll.Common.VecXY(
                    Qx2 - Qx1, Qy2 - Qy1), false);
                //
                XmlElement m_cut = doc.CreateElement("Slit");
                m_cut.SetAttribute("Version", "2.1.9");
                m_cut.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_cut.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                m_cut.SetAttribute("Y", Qy1.ToString());
                m_cut.SetAttribute("Z", "0");
                m_cut.SetAttribute("RotationX", mTree.NODE_ParameterGet(-1, "Nei").ToString());// InclinationAngle 
                m_cut.SetAttribute("RotationY", "0");
                m_cut.SetAttribute("RotationZ", (Wi * 180 / Math.PI).ToString());
                m_cut.SetAttribute("DimensionX", Math.Sqrt(Math.Pow(Qx2 - Qx1, 2) + Math.Pow(Qy2 - Qy1, 2)).ToString());
                // The slit width is fixed at 6. The depth comes from Tie times 10, while the tilt
                // Nei above is copied in degrees.
                m_cut.SetAttribute("DimensionY", "6");
                m_cut.SetAttribute("AlignDimensionX", "Left");
                // Lage 0 aligns the width Left, 1 aligns it Right, and any other value Center.
                if (L == 0)
                {
                    m_cut.SetAttribute("AlignDimensionY", "Left");
                }
                else if (L == 1)
                {
                    m_cut.SetAttribute("AlignDimensionY", "Right");
                }
                else
                {
                    m_cut.SetAttribute("AlignDimensionY", "Center");
                }
                m_cut.SetAttribute("Infinite", "False");
                m_cut.SetAttribute("Depth", (mTree.NODE_ParameterGet(-1, "Tie") * 10).ToString());
                //
                if (mTree.NODE_ParameterGet(-1, "Bem") == 0)
                {
                    // PlungeType DirectionX is written only when the Bem parameter is exactly 0;
                    // every other value gives None.
                    m_cut.SetAttribute("PlungeType", "DirectionX");
                }
                else
                {
                    m_cut.SetAttribute("PlungeType", "None");
                }
                ops.AppendChild(m_cut);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteKerve(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Without a Tie parameter no BirdsMouth is written at all. Tie is the depth,
                // multiplied by 10 below.
                ParameterW parm = mTree.NODE_ParameterGet("Tie");
                if (parm == null)
                {
                    return;
                }
                //
                double dX = mTree.NODE_CNC_GetPosToParent().GetX() * 10;
                // A purlin width Pfb of 0 is written as PurlinWidthInfinite True, and PurlinWidth
                // still goes out as 0.
                double dW = mTree.NODE_ParameterGet(-1, "Pfb") * 10;
                //
                XmlElement m_op = doc.CreateElement("BirdsMouth");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
				//
                m_op.SetAttribute("X", dX.ToString());
                // Y is fixed at 0 and BaseAngleRight at 90 in this variant. The pitch comes from
                // Nei as text.
                m_op.SetAttribute("Y", "0");
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                //
                m_op.SetAttribute("RoofPitch", mTree.NODE_ParameterGet("Nei").cVal);
                m_op.SetAttribute("BaseAngleRight", "90");
                m_op.SetAttribute("BirdsMouthDepthType", "Depth");
                m_op.SetAttribute("BirdsMouthDepthValue", (parm.dVal * 10).ToString());
                //
                m_op.SetAttribute("PurlinWidthInfinite", (dW == 0).ToString());
                m_op.SetAttribute("PurlinWidth", dW.ToString());
                //
                if (mTree.NODE_ParameterGet(-1, "Boh") != 1)
                {
                    // When Boh is not 1, the drilling count is forced to 0 through manual input.
                    // When Boh is 1, no drilling attributes are written at all.
                    m_op.SetAttribute("DrillingParameterUse", "ManualInput");
                    m_op.SetAttribute("DrillingCount", "0");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteVerdeckteKerve(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes the same BirdsMouth data as WriteKerve but as BlindBirdsMouth. It adds an
                // offset from Rs and a Location chosen by Lg: 0 gives Left, anything else Right.
                double dX = mTree.NODE_CNC_GetPosToParent().GetX() * 10;
                double dW = mTree.NODE_ParameterGet(-1, "Pfb") * 10;
                //
                XmlElement m_op = doc.CreateElement("BlindBirdsMouth");
                m_op.SetAttribute("Version", "2.1.9");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
				//
                m_op.SetAttribute("X", dX.ToString());
                // Start requires RL to be exactly 1; any other value gives End, as in most writers
                // here.
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                //
                m_op.SetAttribute("RoofPitch", mTree.NODE_ParameterGet("Nei").cVal);
                m_op.SetAttribute("BaseAngleRight", "90");
                m_op.SetAttribute("BirdsMouthDepthType", "Depth");
                m_op.SetAttribute("BirdsMouthDepthValue", (mTree.NODE_ParameterGet("Tie").dVal * 10).ToString());
                m_op.SetAttribute("BirdsMouthOffsetValue", (mTree.NODE_ParameterGet("Rs").dVal * 10).ToString());
                //
                m_op.SetAttribute("PurlinWidthInfinite", (dW == 0).ToString());
                m_op.SetAttribute("PurlinWidth", dW.ToString());
                //
                if (mTree.NODE_ParameterGet("Lg").dVal == 0)
                {
                    m_op.SetAttribute("Location", "Left");
                }
                else
                {
                    m_op.SetAttribute("Location", "Right");
                }
                //
                if (mTree.NODE_ParameterGet(-1, "Boh") != 1)
                {
                    m_op.SetAttribute("DrillingParameterUse", "ManualInput");
                    m_op.SetAttribute("DrillingCount", "0");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteKehlsparrenkerve(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes a SlopingBirdsMouth whose Direction comes from the position itself: a Y
                // of exactly 0 gives Right and any other Y gives Left.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dW = mTree.NODE_ParameterGet(-1, "Pfb") * 10;
                //
                XmlElement m_op = doc.CreateElement("SlopingBirdsMouth");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
				//
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                if (ptOrigin.GetY() == 0)
                {
                    m_op.SetAttribute("Direction", "Right");
                }
                else
                {
                    m_op.SetAttribute("Direction", "Left");
                }
                //
                m_op.SetAttribute("RoofPitch", mTree.NODE_ParameterGet("Nei").cVal);
                // The angle comes from Grw and the hip height from HKl. The plumb depth comes from
                // LOb. HKl and LOb are multiplied by 10; the angles are copied as text.
                m_op.SetAttribute("Angle", mTree.NODE_ParameterGet("Grw").cVal);
                m_op.SetAttribute("HipHeight", (mTree.NODE_ParameterGet("HKl").dVal * 10).ToString());
                m_op.SetAttribute("BirdsMouthDepthType", "PlumbFromTopSide");
                m_op.SetAttribute("BirdsMouthDepthValue", (mTree.NODE_ParameterGet("LOb").dVal * 10).ToString());
                m_op.SetAttribute("PurlinWidthInfinite", (dW == 0).ToString());
                m_op.SetAttribute("PurlinWidth", dW.ToString());
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }

        }
        //
        private void WriteKehlsparrenHerzkerve(XmlDocument doc, XmlElement ops)
        {
            try
            {
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                // W1 is the right angle and W2 the total, so the left angle is W2 - W1. W1 40 and
                // W2 100 give left 60 and right 40.
                double A = mTree.NODE_ParameterGet(-1, "W1");
                double B = mTree.NODE_ParameterGet(-1, "W2");
                double C = mTree.NODE_ParameterGet(-1, "B1");
                //
                XmlElement m_op = doc.CreateElement("ValleyRafterBirdsMouth");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                // Here any non-zero RL gives Start, unlike the writers that test for exactly 1.
                if (mTree.NODE_ParameterGet(-1, "RL") != 0)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                //
                m_op.SetAttribute("Bevel", mTree.NODE_ParameterGet("N").cVal);
                m_op.SetAttribute("AngleLeft", (B - A).ToString());
                m_op.SetAttribute("AngleRight", A.ToString());
                m_op.SetAttribute("HipHeight", (mTree.NODE_ParameterGet(-1, "H") * 10).ToString());
                m_op.SetAttribute("BirdsMouthDepthType", "PlumbFromTopSide");
                m_op.SetAttribute("BirdsMouthDepthValue", (mTree.NODE_ParameterGet(-1, "Ob") * 10).ToString());
                // B1 of 0 makes both purlin widths infinite. Otherwise B1 is the right width and
                // B2 the left, both times 10.
                if (C == 0)
                {
                    m_op.SetAttribute("PurlinWidthLeftInfinite", "True");
                    m_op.SetAttribute("PurlinWidthRightInfinite", "True");
                }
                else
                {
                    m_op.SetAttribute("PurlinWidthLeftInfinite", "False");
                    m_op.SetAttribute("PurlinWidthRightInfinite", "False");
                    m_op.SetAttribute("PurlinWidthRight", (C * 10).ToString());
                    m_op.SetAttribute("PurlinWidthLeft", (mTree.NODE_ParameterGet(-1, "B2") * 10).ToString());
                }
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        //Gratschleifkerve
        private void WriteGratschleifkerve(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes the same SlopingBirdsMouth element as WriteKehlsparrenkerve, but
                // Direction comes from Lage (1 gives Right, else Left). The angle and height come
                // from GWi and HGl.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dW = mTree.NODE_ParameterGet(-1, "Pfb") * 10;
                //
                XmlElement m_op = doc.CreateElement("SlopingBirdsMouth");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
				//
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                if (mTree.NODE_ParameterGet("Lage").dVal == 1)
                {
                    m_op.SetAttribute("Direction", "Right");
                }
                else
                {
                    m_op.SetAttribute("Direction", "Left");
                }
                //
                m_op.SetAttribute("RoofPitch", mTree.NODE_ParameterGet("Nei").cVal);
                m_op.SetAttribute("Angle", mTree.NODE_ParameterGet("GWi").cVal);
                m_op.SetAttribute("HipHeight", (mTree.NODE_ParameterGet("HGl").dVal * 10).ToString());
                m_op.SetAttribute("BirdsMouthDepthType", "PlumbFromTopSide");
                m_op.SetAttribute("BirdsMouthDepthValue", (mTree.NODE_ParameterGet("LOb").dVal * 10).ToString());
                m_op.SetAttribute("PurlinWidthInfinite", (dW == 0).ToString());
                m_op.SetAttribute("PurlinWidth", dW.ToString());
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }

        }
        //
        //Herzkerve Spitz
        private void WriteHerzkerveSpitz(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Splits the angle PfWi into Grw on one side and the rest on the other; Lage 1
                // puts the rest on the left. With PfWi 90 and Grw 30, Lage 1 writes left 60 and
                // right 30, and other Lage values write left 30 and right 60.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dW = mTree.NODE_ParameterGet(-1, "Pfb") * 10;
                double dAlpha = mTree.NODE_ParameterGet(-1, "Grw");
                //
                XmlElement m_op = doc.CreateElement("HipRafterBirdsMouth");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
				//
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                if (mTree.NODE_ParameterGet(-1, "Lage") == 1)
                {
                    m_op.SetAttribute("AngleLeft", (mTree.NODE_ParameterGet(-1, "PfWi") - dAlpha).ToString());
                    m_op.SetAttribute("AngleRight", dAlpha.ToString());
                }
                else
                {
                    m_op.SetAttribute("AngleLeft", dAlpha.ToString());
                    m_op.SetAttribute("AngleRight", (mTree.NODE_ParameterGet(-1, "PfWi") - dAlpha).ToString());
                }
                m_op.SetAttribute("Bevel", mTree.NODE_ParameterGet("Nei").cVal);
                m_op.SetAttribute("HipHeight", (mTree.NODE_ParameterGet("HGl").dVal * 10).ToString());
                m_op.SetAttribute("BirdsMouthDepthType", "PlumbFromTopSide");
                m_op.SetAttribute("BirdsMouthDepthValue", (mTree.NODE_ParameterGet("Obh").dVal * 10).ToString());
                // PurlinWidthInfinite depends only on Pfb. Pfb2 is written as the left width
                // whatever its value.
                m_op.SetAttribute("PurlinWidthInfinite", (dW == 0).ToString());
                m_op.SetAttribute("PurlinWidthLeft", (mTree.NODE_ParameterGet(-1, "Pfb2") * 10).ToString());
                m_op.SetAttribute("PurlinWidthRight", dW.ToString());
                // Frei drives two attributes. 0 gives no free cut and any other value an outside
                // cut. Only 1 also sets SplinterFree, so Frei 2 gives Outside without
                // SplinterFree.
                if (mTree.NODE_ParameterGet("Frei").dVal == 0)
                {
                    m_op.SetAttribute("FreeCutType", "None");
                }
                else
                {
                    m_op.SetAttribute("FreeCutType", "Outside");
                }
                m_op.SetAttribute("SplinterFree", (mTree.NODE_ParameterGet("Frei").dVal == 1).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteKerveSteigend(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes a BirdsMouth like WriteKerve, but the pitch comes from Btn and the base
                // angle from Grw. The plumb depth comes from Obh and Y from the position. There is
                // no early return for a missing depth.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dW = mTree.NODE_ParameterGet(-1, "Pfb") * 10;
                //
                XmlElement m_op = doc.CreateElement("BirdsMouth");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                //
                m_op.SetAttribute("RoofPitch", mTree.NODE_ParameterGet("Btn").cVal);
                m_op.SetAttribute("BaseAngleRight", mTree.NODE_ParameterGet("Grw").cVal);
                m_op.SetAttribute("BirdsMouthDepthType", "PlumbFromTopSide");
                m_op.SetAttribute("BirdsMouthDepthValue", (mTree.NODE_ParameterGet("Obh").dVal * 10).ToString());
                m_op.SetAttribute("PurlinWidthInfinite", (dW == 0).ToString());
                m_op.SetAttribute("PurlinWidth", dW.ToString());
                if (mTree.NODE_ParameterGet(-1, "Boh") != 1)
                {
                    m_op.SetAttribute("DrillingParameterUse", "ManualInput");
                    m_op.SetAttribute("DrillingCount", "0");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlattLaengsGeneigt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                XmlElement m_op;
                // L, B and T1 are read times 10, and Nei stays in degrees. RL 0 is changed to -1
                // below, so iiDir gives the sign of the shift along the member.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dLx = mTree.NODE_ParameterGet(-1, "L") * 10;
                double dWy = mTree.NODE_ParameterGet(-1, "B") * 10;
                double dHz = mTree.NODE_ParameterGet(-1, "T1") * 10;
                double dAlpha = mTree.NODE_ParameterGet(-1, "Nei");
                double Q, dAngle = dAlpha * Math.PI / 180;
                int iiDir = (int)mTree.NODE_ParameterGet("RL").dVal;
                //
                if (iiDir == 0) iiDir = -1;
                //
                if (dWy == 0)
                {
                    // B equal to 0 writes a Slot. A non-zero B writes a DiagonalLapChamfered of
                    // that width, using the same X, rotation and depth formulas.
                    m_op = doc.CreateElement("Slot");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                    //
                    Q = ptOrigin.GetX() * 10 + iiDir * (dHz * Math.Tan(dAngle) + dLx * 0.5 / Math.Cos(dAngle));
                    m_op.SetAttribute("X", Q.ToString());
                    m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                    m_op.SetAttribute("Z", "0");
                    //
                    m_op.SetAttribute("RotationX", "0");
                    // RotationY tilts by Nei against the direction: RL 1 gives -Nei and RL 0 gives
                    // +Nei.
                    m_op.SetAttribute("RotationY", (-dAlpha * iiDir).ToString());
                    m_op.SetAttribute("RotationZ", "0");
                    // The depth written further down is (T1 + L/2·sin α) / cos α. For α 0 it
                    // equals T1 times 10. For α 30, T1 5 and L 20 it is (50 + 50) / 0.866, about
                    // 115.5.
                    m_op.SetAttribute("DimensionX", dLx.ToString());
                    m_op.SetAttribute("AlignX", "Center");
                    m_op.SetAttribute("Infinite", "False");
                    //
                    m_op.SetAttribute("Depth", ((dHz + dLx * 0.5 * Math.Sin(dAngle)) / Math.Cos(dAngle)).ToString());
                }
                else
                {
                    m_op = doc.CreateElement("DiagonalLapChamfered");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                    //
                    Q = ptOrigin.GetX() * 10 + iiDir * (dHz * Math.Tan(dAngle) + dLx * 0.5 / Math.Cos(dAngle));
                    m_op.SetAttribute("X", Q.ToString());
                    m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                    //
                    m_op.SetAttribute("RotationX", "0");
                    m_op.SetAttribute("RotationY", (-dAlpha * iiDir).ToString());
                    m_op.SetAttribute("RotationZ", "0");
                    m_op.SetAttribute("Length", dLx.ToString());
                    m_op.SetAttribute("WidthInfinite", "False");
                    m_op.SetAttribute("Width", dWy.ToString());
                    //
                    m_op.SetAttribute("Depth", ((dHz + dLx * 0.5 * Math.Sin(dAngle)) / Math.Cos(dAngle)).ToString());
                    m_op.SetAttribute("Angle", "90");
                    m_op.SetAttribute("ChamferAngle", "0");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlattDiagonalGeneigt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A node that carries the cnc attribute returns without output and without a log
                // entry.
                if (mTree.NODE_AttribGet("cnc", -1) != null)
                {//sollte nicht vorkommen
                    return;
                }
                //
                XmlElement m_op;
                BeaverDll.Common.VecXYZ ptOrigin, vAngles;
                // The position is converted with factor 10, like L, B and T. Nei and Wi stay in
                // degrees until the chosen branch converts them.
                BeaverDll.Common.VecXYZ ptPos = BeaverDll.Common.VecXYZ.convert(mTree.NODE_CNC_GetPosToParent(), 10);
                double dLx = mTree.NODE_ParameterGet(-1, "L") * 10;
                double dWy = mTree.NODE_ParameterGet(-1, "B") * 10;
                double dHz = mTree.NODE_ParameterGet(-1, "T") * 10;
                double dAngle = mTree.NODE_ParameterGet(-1, "Nei");
                double dAzimuth = mTree.NODE_ParameterGet(-1, "Wi");
                int iiDir = (int)mTree.NODE_ParameterGet("RL").dVal;
                //
                if (iiDir == 0) iiDir = -1;
                //
                if (dWy == 0)
                {//standard blatt
                    // In the case without a width, the point is raised to depth T. Both angles
                    // become radians whose sign follows the direction, and Wi is measured from 90
                    // degrees.
                    ptPos.Z = dHz;
                    dAngle *= iiDir * Math.PI / 180;
                    dAzimuth = (dAzimuth - 90) * iiDir * Math.PI / 180;
                    //
                    BeaverDll.Common.Matrix43 m1 = BeaverDll.Common.Matrix43.RotationZ(Math.Cos(dAzimuth), Math.Sin(dAzimuth)) * BeaverDll.Common.Matrix43.RotationY(Math.Cos(dAngle), Math.Sin(dAngle));
                    // m1 combines a rotation about Z by the azimuth with one about Y by the pitch.
                    // ptOrigin moves half of L along m1's first row, signed by M11 and the
                    // direction, giving the lap's centre at depth T.
                    ptOrigin = ptPos + m1.MultVec(dLx * 0.5 * Math.Sign(m1.M11) * iiDir, 0, 0);
                    // A ray from that centre along m1's third row is intersected with the plane z
                    // = 0 through the position. The hit point becomes the Slot's X and Y, and its
                    // distance from the centre becomes the depth.
                    ptPos = new BeaverDll.Common.EqRay(ptOrigin.X, ptOrigin.Y, ptOrigin.Z, m1.M31, m1.M32, m1.M33).
                        InterSection(new BeaverDll.Common.EqPlane(ptPos.X, ptPos.Y, 0, 0, 0, 1));
                    //
                    vAngles = BeaverDll.Common.VecXYZ.ComputeRotations(new BeaverDll.Common.VecXYZ(),
                        new BeaverDll.Common.VecXYZ(m1.M11, m1.M12, m1.M13), new BeaverDll.Common.VecXYZ(m1.M21, m1.M22, m1.M23));
                    //
                    dHz = (ptPos - ptOrigin).Length();
                    dAzimuth = 90;
                    // When the centre ends up below z = 0, the slot is shortened. X moves by
                    // (depth + 1) / sin(pitch), L shrinks by twice (depth + 1) / tan(pitch), and
                    // the depth becomes 1.
                    if (ptOrigin.Z < 0)
                    {
                        ptPos.X += (dHz + 1) / Math.Sin(dAngle);
                        dLx -= Math.Abs(2 * (dHz + 1) / Math.Tan(dAngle));
                        dHz = 1;
                    }
                    //
                    m_op = doc.CreateElement("Slot");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                    //
                    m_op.SetAttribute("X", ptPos.X.ToString());
                    m_op.SetAttribute("Y", ptPos.Y.ToString());
                    m_op.SetAttribute("Z", "0");
                    m_op.SetAttribute("RotationX", "0");
                    // ComputeRotations returns radians, derived from m1's first two rows. They are
                    // written negated and converted to degrees.
                    m_op.SetAttribute("RotationY", (-vAngles.Y / Math.PI * 180).ToString());
                    m_op.SetAttribute("RotationZ", (-vAngles.Z / Math.PI * 180).ToString());
                    m_op.SetAttribute("DimensionX", dLx.ToString());
                    m_op.SetAttribute("AlignX", "Center");
                    m_op.SetAttribute("Infinite", "False");
                    //
                    m_op.SetAttribute("Depth", dHz.ToString());
                }
                else
                {//diagonal geneigt
                    // In the case with a width, azimuths above 180 are reduced by 180. X moves by
                    // half of L divided by sin(azimuth) in the direction, and the angle is
                    // mirrored to 180 - azimuth for RL 0. With Wi 60, L 20 and RL 0, X moves by
                    // -100 / 0.866 (about -115.5) and Angle is 120.
                    if (dAzimuth > 180) dAzimuth -= 180;
                    ptPos.X += iiDir * dLx * 0.5 / Math.Sin(dAzimuth * Math.PI / 180);
                    // vAngles is a zero vector here, so no tilt comes from it in this branch. Only
                    // Angle carries the azimuth.
                    vAngles = new BeaverDll.Common.VecXYZ();
                    if (iiDir < 0) dAzimuth = 180 - dAzimuth;
                    //
                    m_op = doc.CreateElement("DiagonalLapChamfered");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                    //
                    m_op.SetAttribute("X", ptPos.X.ToString());
                    m_op.SetAttribute("Y", ptPos.Y.ToString());
                    m_op.SetAttribute("RotationX", "0");
                    m_op.SetAttribute("RotationY", (-vAngles.Y / Math.PI * 180).ToString());
                    m_op.SetAttribute("RotationZ", (-vAngles.Z / Math.PI * 180).ToString());
                    m_op.SetAttribute("Length", dLx.ToString());
                    m_op.SetAttribute("WidthInfinite", "False");
                    m_op.SetAttribute("Width", dWy.ToString());
                    //
                    m_op.SetAttribute("Depth", dHz.ToString());
                    m_op.SetAttribute("Angle", dAzimuth.ToString());
                    m_op.SetAttribute("ChamferAngle", "0");
                }
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlattQuerGeneigt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes a Slot tilted about X by W, whose depth is T·cos W. T 4 and W 60 give 40
                // × 0.5, about 20. L gives the length, aligned Left for any non-zero RL and Right
                // for 0.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dHz = mTree.NODE_ParameterGet(-1, "T") * 10;
                double dAngle = mTree.NODE_ParameterGet(-1, "W");
                double Q;
                //
                XmlElement m_op = doc.CreateElement("Slot");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", dAngle.ToString());
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", "0");
                m_op.SetAttribute("DimensionX", (mTree.NODE_ParameterGet(-1, "L") * 10).ToString());
                if (mTree.NODE_ParameterGet(-1, "RL") != 0)
                {
                    m_op.SetAttribute("AlignX", "Left");
                }
                else
                {
                    m_op.SetAttribute("AlignX", "Right");
                }
                m_op.SetAttribute("Infinite", "False");
                Q = Math.Cos(dAngle * Math.PI / 180) * dHz;
                m_op.SetAttribute("Depth", Q.ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlattDiagonalGefast(XmlDocument doc, XmlElement ops, double dLx)
        {
            try
            {
                // RL is used here directly as 0 or 1 and is not remapped to -1, so the formulas
                // below use both 2·RL - 1 and 1 - RL.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                int iiDir = (int)mTree.NODE_ParameterGet(-1, "RL");
                double dLn;
                //
                dLn = mTree.NODE_ParameterGet(-1, "L");
                // Without L the lap runs to the end on the RL side: RL 1 gives part length minus
                // X, RL 0 gives X itself. X then moves half of that length toward the lap, because
                // (2·RL - 1)·5·dLn is half of dLn times 10. With part length 500, X 100 and RL 1:
                // dLn is 400, X is 1000 + 2000 = 3000, and Length is 4000.
                if (dLn == 0) dLn = dLx * iiDir + ptOrigin.GetX() * (1 - 2 * iiDir);
                //
                XmlElement m_op = doc.CreateElement("DiagonalLapChamfered");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10 + (2 * iiDir - 1) * 5 * dLn).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                // RotationZ is 0 for RL 1 and 180 for RL 0.
                m_op.SetAttribute("RotationZ", (180 * (1 - iiDir)).ToString());
                m_op.SetAttribute("Length", (dLn * 10).ToString());
                // The width is infinite and written as 0. The chamfer angle W is copied as text.
                m_op.SetAttribute("WidthInfinite", "True");
                m_op.SetAttribute("Width", "0");
                //
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                m_op.SetAttribute("Angle", "90");
                m_op.SetAttribute("ChamferAngle", mTree.NODE_ParameterGet("W").cVal);
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlattGedreht(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Rotates by -W about Z. Depending on option E, the position moves by (±B/2, ±H/2)
                // turned by that rotation: 1 (+,+), 2 (-,+), 3 (-,-) and 4 (+,-). Any other E
                // leaves it unchanged.
                BeaverDll.Common.VecXYZ ptX = BeaverDll.Common.VecXYZ.convert(mTree.NODE_CNC_GetPosToParent(), 10);
                double dWy = mTree.NODE_ParameterGet(-1, "B") * 10;
                double dHz = mTree.NODE_ParameterGet(-1, "H") * 10;
                double dDepth = mTree.NODE_ParameterGet(-1, "T") * 10;
                double dAlpha = mTree.NODE_ParameterGet(-1, "W");
                int iiOpt = (int)mTree.NODE_ParameterGet(-1, "E");
                //
                double d = -dAlpha * Math.PI / 180;
                BeaverDll.Common.Matrix43 m1 = BeaverDll.Common.Matrix43.RotationZ(Math.Cos(d), Math.Sin(d));
                switch (iiOpt)
                {
                    case 1:
                        ptX += m1.MultVec(dWy * 0.5, dHz * 0.5, 0);
                        break;
                    case 2:
                        ptX += m1.MultVec(-dWy * 0.5, dHz * 0.5, 0);
                        break;
                    case 3:
                        ptX += m1.MultVec(-dWy * 0.5, -dHz * 0.5, 0);
                        break;
                    case 4:
                        ptX += m1.MultVec(dWy * 0.5, -dHz * 0.5, 0);
                        break;
                }
                //
                XmlElement m_op = doc.CreateElement("DiagonalLapChamfered");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", ptX.X.ToString());
                m_op.SetAttribute("Y", ptX.Y.ToString());
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                // RotationZ is written as +W, while the offset above used -W. H of 0 marks the
                // width as infinite.
                m_op.SetAttribute("RotationZ", dAlpha.ToString());
                m_op.SetAttribute("Length", dWy.ToString());
                m_op.SetAttribute("WidthInfinite", (dHz == 0).ToString());
                m_op.SetAttribute("Width", dHz.ToString());
                //
                m_op.SetAttribute("Depth", dDepth.ToString());
                m_op.SetAttribute("Angle", "90");
                m_op.SetAttribute("ChamferAngle", "0");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlattGekippt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                BeaverDll.Common.VecXYZ ptPos, ptTop, vAngles;
                // Follows the same centre, ray and plane steps as the branch without width in
                // WriteBlattDiagonalGeneigt, plus a tilt from KippWi. Qm2 gives the height of the
                // centre and L the slot length, both times 10.
                BeaverDll.Common.VecXYZ ptOrigin = BeaverDll.Common.VecXYZ.convert(mTree.NODE_CNC_GetPosToParent(), 10);
                double Dx = mTree.NODE_ParameterGet(-1, "L") * 10;
                double Hz = mTree.NODE_ParameterGet(-1, "Qm2") * 10;
                double dY = mTree.NODE_ParameterGet(-1, "KippWi");
                double dAngle = mTree.NODE_ParameterGet(-1, "Nei");
                double dAzimuth = mTree.NODE_ParameterGet(-1, "Wi");
                //
                int iiDir = (int)mTree.NODE_ParameterGet(-1, "RL");
                if (iiDir == 0) iiDir = -1;
                //
                ptOrigin.Z = Hz;
                // KippWi and Wi change sign with the direction, while Nei is negated regardless of
                // direction. Wi is measured from 90 degrees.
                dY = dY * iiDir * Math.PI / 180;
                dAngle = -dAngle * Math.PI / 180;
                dAzimuth = (dAzimuth - 90) * iiDir * Math.PI / 180;
                //
                BeaverDll.Common.Matrix43 mtx = BeaverDll.Common.Matrix43.RotationY(Math.Cos(dY), Math.Sin(dY)) * BeaverDll.Common.Matrix43.RotationX(Math.Cos(dAngle), Math.Sin(dAngle)) *
                    BeaverDll.Common.Matrix43.RotationZ(Math.Cos(dAzimuth), Math.Sin(dAzimuth));
                // The product Ry·Rx·Rz is turned into three rotations from its first two rows, and
                // its third row gives the ray direction below.
                vAngles = BeaverDll.Common.VecXYZ.ComputeRotations(new BeaverDll.Common.VecXYZ(),
                    new BeaverDll.Common.VecXYZ(mtx.M11, mtx.M12, mtx.M13), new BeaverDll.Common.VecXYZ(mtx.M21, mtx.M22, mtx.M23));
                //
                ptTop = ptOrigin + mtx.MultVec(Dx * 0.5 * Math.Sign(mtx.M11) * iiDir, 0, 0);
                // The depth is the distance from the centre along the ray down to z = 0. Unlike
                // WriteBlattDiagonalGeneigt, no shortening is applied when the centre lies below
                // that plane.
                ptPos = new BeaverDll.Common.EqRay(ptTop.X, ptTop.Y, ptTop.Z, mtx.M31, mtx.M32, mtx.M33).
                    InterSection(new BeaverDll.Common.EqPlane(ptOrigin.X, ptOrigin.Y, 0, 0, 0, 1));
                //
                Hz = (ptPos - ptTop).Length();
                //
                XmlElement m_op = doc.CreateElement("Slot");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", ptPos.X.ToString());
                m_op.SetAttribute("Y", ptPos.Y.ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", (-vAngles.X / Math.PI * 180).ToString());
                m_op.SetAttribute("RotationY", (-vAngles.Y / Math.PI * 180).ToString());
                m_op.SetAttribute("RotationZ", (-vAngles.Z / Math.PI * 180).ToString());
                m_op.SetAttribute("DimensionX", Dx.ToString());
                m_op.SetAttribute("AlignX", "Center");
                m_op.SetAttribute("Infinite", "False");
                //
                m_op.SetAttribute("Depth", Hz.ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteTasche3D(XmlDocument doc, XmlElement ops)
        {
            try
            {
                //
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                // DWi, Nei and Wi build the rotation Rz(-DWi)·Rx(-Nei)·Rz(Wi - 90), which is
                // converted back into the three Pocket rotations. Depth is written as 0, and Z
                // comes from the position.
                double dRotX = mTree.NODE_ParameterGet("DWi").dVal;
                double dRotY = mTree.NODE_ParameterGet("Nei").dVal;
                double dRotZ = mTree.NODE_ParameterGet("Wi").dVal;
                //
                dRotX = -dRotX * Math.PI / 180;
                dRotY = -dRotY * Math.PI / 180;
                dRotZ = (dRotZ - 90) * Math.PI / 180;
                //
                BeaverDll.Common.Matrix43 mtx = BeaverDll.Common.Matrix43.RotationZ(Math.Cos(dRotX), Math.Sin(dRotX)) * BeaverDll.Common.Matrix43.RotationX(Math.Cos(dRotY), Math.Sin(dRotY)) *
                    BeaverDll.Common.Matrix43.RotationZ(Math.Cos(dRotZ), Math.Sin(dRotZ));
                BeaverDll.Common.VecXYZ vAngles = BeaverDll.Common.VecXYZ.ComputeRotations(new BeaverDll.Common.VecXYZ(),
                    new BeaverDll.Common.VecXYZ(mtx.M11, mtx.M12, mtx.M13), new BeaverDll.Common.VecXYZ(mtx.M21, mtx.M22, mtx.M23));
                //
                XmlElement m_op = doc.CreateElement("Pocket");
                m_op.SetAttribute("Version", "2.1.9");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", (ptOrigin.GetZ() * 10).ToString());
                m_op.SetAttribute("RotationX", (-vAngles.X / Math.PI * 180).ToString());
                m_op.SetAttribute("RotationY", (-vAngles.Y / Math.PI * 180).ToString());
                m_op.SetAttribute("RotationZ", (-vAngles.Z / Math.PI * 180).ToString());
                m_op.SetAttribute("DimensionX", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("DimensionY", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("AlignX", "Center");
                m_op.SetAttribute("AlignY", "Center");
                m_op.SetAttribute("Infinite", "False");
                //
                m_op.SetAttribute("Depth", "0");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteSchlitz(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes a Slit with length L and width B. A non-zero RL aligns the length Left
                // and 0 aligns it Right; the width is always centred.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                //
                XmlElement m_op = doc.CreateElement("Slit");
                m_op.SetAttribute("Version", "2.1.9");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", "0");
                m_op.SetAttribute("DimensionX", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("DimensionY", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                if ((int)mTree.NODE_ParameterGet("RL").dVal != 0)
                {
                    m_op.SetAttribute("AlignDimensionX", "Left");
                }
                else
                {
                    m_op.SetAttribute("AlignDimensionX", "Right");
                }
                m_op.SetAttribute("AlignDimensionY", "Center");
                double dT = mTree.NODE_ParameterGet("T").dVal * 10;
                // T of 0 makes the slit infinite, and Depth is still written as 0.
                if (dT == 0)
                {
                    m_op.SetAttribute("Infinite", "True");
                }
                else
                {
                    m_op.SetAttribute("Infinite", "False");
                }
                m_op.SetAttribute("Depth", dT.ToString());
                //
                if (mTree.NODE_ParameterGet("ARF").dVal == 0)
                {
                    // ARF 0 gives no splinter protection; any other value gives sfToolPath.
                    m_op.SetAttribute("SplinterFree", "sfNone");
                }
                else
                {
                    m_op.SetAttribute("SplinterFree", "sfToolPath");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlattStirnseitig(XmlDocument doc, XmlElement ops, double dLx, double dWy, double dHz)
        {
            try
            {
                // Writes an end-face Pocket. The parameters dWy and dHz hold the part's dHz and
                // dWy, swapped by name as passed by the caller, and all sizes here are multiplied
                // by 10 only when written.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                int iiDir = (int)mTree.NODE_ParameterGet("RL").dVal;
                int iiSide = mTree.NODE_CNC_GetReferencePage();
                //
                XmlElement m_op = doc.CreateElement("Pocket");
                m_op.SetAttribute("Version", "2.1.9");
                // FrameId uses RL before it is remapped: RL 1 gives 5 and RL 0 gives 6. The
                // remapping to -1 happens only afterwards.
                m_op.SetAttribute("FrameId", (6 - iiDir).ToString());
                if (iiDir == 0) iiDir = -1;
                //
                double X = 0, Y = 0, RotX = 0, RotY = 0;
                // The reference page decides which value becomes X and which Y, and whether it is
                // mirrored against dHz or dWy. Pages 1 and 3 tilt through RotationY, pages 2 and 4
                // (the default) through RotationX, each from 90 - Wi or its negative.
                switch (iiSide)
                {
                    case 1:
                        X = dHz - ptOrigin.GetY();
                        RotY = 90 - mTree.NODE_ParameterGet("Wi").dVal;
                        if (iiDir < 0)
                        {
                            Y = mTree.NODE_ParameterGet("Qm2").dVal;
                        }
                        else
                        {
                            Y = dWy - mTree.NODE_ParameterGet("Qm2").dVal;
                        }
                        break;
                    case 2:
                        X = dHz - mTree.NODE_ParameterGet("Qm2").dVal;
                        RotX = (90 - mTree.NODE_ParameterGet("Wi").dVal) * iiDir;
                        if (iiDir < 0)
                        {
                            Y = dWy - ptOrigin.GetY();
                        }
                        else
                        {
                            Y = ptOrigin.GetY();
                        }
                        break;
                    case 3:
                        X = ptOrigin.GetY();
                        RotY = mTree.NODE_ParameterGet("Wi").dVal - 90;
                        if (iiDir < 0)
                        {
                            Y = dWy - mTree.NODE_ParameterGet("Qm2").dVal;
                        }
                        else
                        {
                            Y = mTree.NODE_ParameterGet("Qm2").dVal;
                        }
                        break;
                    default:
                        X = mTree.NODE_ParameterGet("Qm2").dVal;
                        RotX = (mTree.NODE_ParameterGet("Wi").dVal - 90) * iiDir;
                        if (iiDir < 0)
                        {
                            Y = ptOrigin.GetY();
                        }
                        else
                        {
                            Y = dWy - ptOrigin.GetY();
                        }
                        break;
                }
                m_op.SetAttribute("X", (X * 10).ToString());
                m_op.SetAttribute("Y", (Y * 10).ToString());
                // Z is the position's X times 10, signed by the direction, so RL 0 gives a
                // negative Z.
                m_op.SetAttribute("Z", (ptOrigin.GetX() * 10 * iiDir).ToString());
                m_op.SetAttribute("RotationX", RotX.ToString());
                m_op.SetAttribute("RotationY", RotY.ToString());
                m_op.SetAttribute("RotationZ", "0");
                //
                dWy = mTree.NODE_ParameterGet(-1, "L") * 10;
                // dWy and dHz are reused for the pocket size only after the position is done. An L
                // or B of 0 becomes 5000.
                if (dWy == 0) dWy = 5000;
                dHz = mTree.NODE_ParameterGet(-1, "B") * 10;
                if (dHz == 0) dHz = 5000;
                m_op.SetAttribute("AlignX", "Center");
                m_op.SetAttribute("AlignY", "Center");
                m_op.SetAttribute("Infinite", "False");
                //
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet(-1, "T") * 10).ToString());
                // Pages 1 and 3 write L as DimensionX and B as DimensionY; the other pages swap
                // the two.
                if ((iiSide == 1) || (iiSide == 3))
                {
                    m_op.SetAttribute("DimensionX", Math.Abs(dWy).ToString());
                    m_op.SetAttribute("DimensionY", (dHz).ToString());
                }
                else
                {
                    m_op.SetAttribute("DimensionX", Math.Abs(dHz).ToString());
                    m_op.SetAttribute("DimensionY", (dWy).ToString());
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteGerberstoss(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes a SimpleScarf at the position's X with depths T1 and T2 and length L, all
                // times 10. The drilling count Anz is copied as a number without scaling, and the
                // diameter Boh is multiplied by 10.
                XmlElement m_op = doc.CreateElement("SimpleScarf");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                //
                m_op.SetAttribute("Depth1", (mTree.NODE_ParameterGet("T1").dVal * 10).ToString());
                m_op.SetAttribute("Depth2", (mTree.NODE_ParameterGet("T2").dVal * 10).ToString());
                m_op.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("DrillingCount", mTree.NODE_ParameterGet(-1, "Anz").ToString());
                m_op.SetAttribute("DrillingDiameter", (mTree.NODE_ParameterGet(-1, "Boh") * 10).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteHakenblatt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes a ScarfJoint. Drillings are switched on only when Anz is exactly 2, while
                // Boh is written as the diameter either way.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                //
                XmlElement m_op = doc.CreateElement("ScarfJoint");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                //
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                m_op.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("UseDrillings", (mTree.NODE_ParameterGet(-1, "Anz") == 2).ToString());
                m_op.SetAttribute("DrillingDiameter", (mTree.NODE_ParameterGet(-1, "Boh") * 10).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        // 
        private void WriteFirstblatt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes a RidgeLap. Lage 0 puts the housing Left, anything else Right. Boh both
                // switches drillings on when non-zero and gives the diameter times 10. Nei and NGs
                // are copied as text.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                //
                XmlElement m_op = doc.CreateElement("RidgeLap");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                }
                if (mTree.NODE_ParameterGet("Lage").dVal == 0)
                {
                    m_op.SetAttribute("HousingOrientation", "Left");
                }
                else
                {
                    m_op.SetAttribute("HousingOrientation", "Right");
                }
                m_op.SetAttribute("HeightOppositeSide", (mTree.NODE_ParameterGet("HGs").dVal * 10).ToString());
                m_op.SetAttribute("Bevel", mTree.NODE_ParameterGet("Nei").cVal);
                m_op.SetAttribute("BevelOppositeSide", mTree.NODE_ParameterGet("NGs").cVal);
                m_op.SetAttribute("BackCut", (mTree.NODE_ParameterGet("RS").dVal * 10).ToString());
                m_op.SetAttribute("UseDrillings", (!(mTree.NODE_ParameterGet("Boh").dVal == 0)).ToString());
                m_op.SetAttribute("DrillingDiameter", (mTree.NODE_ParameterGet("Boh").dVal * 10).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteTraufschalung(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // The cut starts L away from the position: RL 1 adds L and any other RL subtracts
                // it. X 100 and L 30 give 1300 or 700, and the length is always infinite.
                double start = mTree.NODE_CNC_GetPosToParent().GetX() * 10;
                double dLx = mTree.NODE_ParameterGet(-1, "L") * 10;
                XmlElement m_op = doc.CreateElement("SeathingCut");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                if (mTree.NODE_ParameterGet(-1, "RL") == 1)
                {
                    m_op.SetAttribute("X", (start + dLx).ToString());
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("X", (start - dLx).ToString());
                    m_op.SetAttribute("Position", "End");
                }
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet(-1, "T") * 10).ToString());
                m_op.SetAttribute("LengthInfinite", "True");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteStellbrettnut(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // GrooveSide and GrooveOpp are true only when NBs or NGs equals 1. RL 1 aligns the
                // width Left and anything else Right.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                //
                XmlElement m_op = doc.CreateElement("BlockingGroove");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                //
                m_op.SetAttribute("GrooveSide", (mTree.NODE_ParameterGet("NBs").dVal == 1).ToString());
                m_op.SetAttribute("GrooveOpp", (mTree.NODE_ParameterGet("NGs").dVal == 1).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("WidthOrientation", "Left");
                }
                else
                {
                    m_op.SetAttribute("WidthOrientation", "Right");
                }
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                m_op.SetAttribute("Angle", mTree.NODE_ParameterGet("Wi").cVal);
                m_op.SetAttribute("Bevel", mTree.NODE_ParameterGet("Nei").cVal);
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteZapfenQuer(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A Tenon across the member: RotationX is 90 minus Wi. RL 1 writes RotationY 90
                // with a positive Abs offset aligned Left. Any other RL writes 270 with the offset
                // negated and aligned Right.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dEdge = mTree.NODE_ParameterGet("Eck").dVal;
                //
                XmlElement m_tnn = doc.CreateElement("Tenon");
                m_tnn.SetAttribute("Version", "2.1.0");
                m_tnn.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_tnn.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_tnn.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_tnn.SetAttribute("Z", "0");
                m_tnn.SetAttribute("RotationX", (90 - mTree.NODE_ParameterGet("Wi").dVal).ToString());
                m_tnn.SetAttribute("RotationZ", "0");
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_tnn.SetAttribute("RotationY", "90");
                    m_tnn.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * 10).ToString());
                    m_tnn.SetAttribute("AlignLength", "Left");
                }
                else
                {
                    m_tnn.SetAttribute("RotationY", "270");
                    m_tnn.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * -10).ToString());
                    m_tnn.SetAttribute("AlignLength", "Right");
                }
                m_tnn.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_tnn.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_tnn.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                m_tnn.SetAttribute("RotationAngle", "0");
                // Eck picks the shape. A negative value is a corner radius, e.g. -1.5 gives Radius
                // with CornerRadius 15. Exactly 1 gives Square. Everything else, including 0,
                // gives Round.
                if (dEdge < 0)
                {
                    m_tnn.SetAttribute("Shape", "Radius");
                    m_tnn.SetAttribute("CornerRadius", (-dEdge * 10).ToString());
                }
                else if (dEdge == 1)
                {
                    m_tnn.SetAttribute("Shape", "Square");
                }
                else
                {
                    m_tnn.SetAttribute("Shape", "Round");
                }
                ops.AppendChild(m_tnn);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteZapfenLaengs(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Uses the same shape rule as WriteZapfenQuer, but the tenon tilts by -Nei about X
                // and its RotationY is 180 minus or plus Wi. Dreh is negated for RL 1 and copied
                // as text for any other RL.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dEdge = mTree.NODE_ParameterGet("Eck").dVal;
                //
                XmlElement m_op = doc.CreateElement("Tenon");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", (-mTree.NODE_ParameterGet("Nei").dVal).ToString());
                m_op.SetAttribute("RotationZ", "0");
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("RotationY", (180 - mTree.NODE_ParameterGet("Wi").dVal).ToString());
                    m_op.SetAttribute("RotationAngle", (-mTree.NODE_ParameterGet("Dreh").dVal).ToString());
                    m_op.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * 10).ToString());
                    m_op.SetAttribute("AlignLength", "Left");
                }
                else
                {
                    m_op.SetAttribute("RotationY", (180 + mTree.NODE_ParameterGet("Wi").dVal).ToString());
                    m_op.SetAttribute("RotationAngle", mTree.NODE_ParameterGet("Dreh").cVal);
                    m_op.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * -10).ToString());
                    m_op.SetAttribute("AlignLength", "Right");
                }
                m_op.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                if (dEdge < 0)
                {
                    m_op.SetAttribute("Shape", "Radius");
                    m_op.SetAttribute("CornerRadius", (-dEdge * 10).ToString());
                }
                else if (dEdge == 1)
                {
                    m_op.SetAttribute("Shape", "Square");
                }
                else
                {
                    m_op.SetAttribute("Shape", "Round");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteZapfenlochLaengs(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // L is kept unscaled so it can centre the mortise: X moves by half of L in the
                // direction before scaling. X 50, L 8 and RL 0 give (50 - 4)·10 = 460.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dEdge = mTree.NODE_ParameterGet("Eck").dVal;
                double dLx = mTree.NODE_ParameterGet("L").dVal;
                int iiDir = (int)mTree.NODE_ParameterGet("RL").dVal;
                //
                if (iiDir == 0) iiDir = -1;
                //
                XmlElement m_op = doc.CreateElement("Mortise");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", ((ptOrigin.GetX() + iiDir * 0.5 * dLx) * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", "0");
                m_op.SetAttribute("Length", (dLx * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                m_op.SetAttribute("AlignWidth", "Center");
                m_op.SetAttribute("DepthInfinite", "False");
                m_op.SetAttribute("Offset", "0");
                //
                if (dEdge < 0)
                {
                    m_op.SetAttribute("Shape", "Radius");
                    m_op.SetAttribute("CornerRadius", (-dEdge * 10).ToString());
                }
                else if (dEdge == 1)
                {
                    m_op.SetAttribute("Shape", "Square");
                }
                else
                {
                    m_op.SetAttribute("Shape", "Round");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteZapfenlochQuer(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A Mortise at the position, turned about Z by Wi - 90. Unlike
                // WriteZapfenlochLaengs, the position is not shifted by half the length.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dEdge = mTree.NODE_ParameterGet("Eck").dVal;
                //
                XmlElement m_op = doc.CreateElement("Mortise");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", (mTree.NODE_ParameterGet("Wi").dVal - 90).ToString());
                m_op.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                m_op.SetAttribute("AlignWidth", "Center");
                m_op.SetAttribute("DepthInfinite", "False");
                m_op.SetAttribute("Offset", "0");
                //
                if (dEdge < 0)
                {
                    m_op.SetAttribute("Shape", "Radius");
                    m_op.SetAttribute("CornerRadius", (-dEdge * 10).ToString());
                }
                else if (dEdge == 1)
                {
                    m_op.SetAttribute("Shape", "Square");
                }
                else
                {
                    m_op.SetAttribute("Shape", "Round");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteZapfenlochStirnLaengs(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                // An end-face mortise placed like WriteBlattStirnseitig, receiving the part's dHz
                // as dWy and dWy as dHz. L and Abs stay unscaled until the final multiplication by
                // 10.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dLx = mTree.NODE_ParameterGet("L").dVal;
                double dOts = mTree.NODE_ParameterGet("Abs").dVal;
                int iiDir = (int)mTree.NODE_ParameterGet("RL").dVal;
                int iiSide = mTree.NODE_CNC_GetReferencePage();
                //
                XmlElement m_op = doc.CreateElement("Mortise");
                m_op.SetAttribute("Version", "2.1.0");
                // FrameId is 6 - RL. RL is not remapped here, and the branches below test for
                // exactly 1, so RL 0 takes the other side.
                m_op.SetAttribute("FrameId", (6 - iiDir).ToString());
                //
                double X = 0, Y = 0, RotZ = 0;
                // Abs plus half of L gives the centre across the face, measured from the far side
                // where page and direction require it. Page 1, RL 1, dWy 20, Abs 2 and L 6 give Y
                // = 20 - 2 - 3 = 15, written as 150.
                switch (iiSide)
                {
                    case 1:
                        X = dHz - ptOrigin.GetY();
                        RotZ = 90;
                        if (iiDir == 1)
                        {
                            Y = dWy - dOts - 0.5 * dLx;
                        }
                        else
                        {
                            Y = dOts + 0.5 * dLx;
                        }
                        break;
                    case 2:
                        X = dHz - dOts - 0.5 * dLx;
                        if (iiDir == 1)
                        {
                            Y = ptOrigin.GetY();
                        }
                        else
                        {
                            Y = dWy - ptOrigin.GetY();
                        }
                        break;
                    case 3:
                        X = ptOrigin.GetY();
                        RotZ = 90;
                        if (iiDir == 1)
                        {
                            Y = dOts + 0.5 * dLx;
                        }
                        else
                        {
                            Y = dWy - dOts - 0.5 * dLx;
                        }
                        break;
                    default:
                        X = dOts + 0.5 * dLx;
                        if (iiDir == 1)
                        {
                            Y = dWy - ptOrigin.GetY();
                        }
                        else
                        {
                            Y = ptOrigin.GetY();
                        }
                        break;
                }
                m_op.SetAttribute("X", (X * 10).ToString());
                m_op.SetAttribute("Y", (Y * 10).ToString());
                // Z is the position's X times 10, negated for any RL other than 1.
                if (iiDir == 1)
                {
                    m_op.SetAttribute("Z", (ptOrigin.GetX() * 10).ToString());
                }
                else
                {
                    m_op.SetAttribute("Z", (-ptOrigin.GetX() * 10).ToString());
                }
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", RotZ.ToString());
                m_op.SetAttribute("Length", (dLx * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                m_op.SetAttribute("AlignWidth", "Center");
                m_op.SetAttribute("DepthInfinite", "False");
                //
                m_op.SetAttribute("Offset", "0");
                m_op.SetAttribute("Shape", "Round");//dEdge = 0
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteSwZapfenQuer(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A dovetail tenon across the member. ZL of 0 marks the length infinite, the depth
                // is Tie minus RS, and the flank angle is fixed at 15. A positive Abs both sets
                // the offset and turns on RoundEnd.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dLx = mTree.NODE_ParameterGet("ZL").dVal;
                double dOts = mTree.NODE_ParameterGet("Abs").dVal;
                //
                XmlElement m_op = doc.CreateElement("DovetailTenon");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", (90 - mTree.NODE_ParameterGet("Wi").dVal).ToString());
                m_op.SetAttribute("RotationZ", "0");
                // RL 1 writes RotationY 90 with no extra turn and a positive offset. Any other RL
                // writes 270, turned by 180, with the offset negated.
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("RotationY", "90");
                    m_op.SetAttribute("RotationAngle", "0");
                    m_op.SetAttribute("Offset", (dOts * 10).ToString());
                }
                else
                {
                    m_op.SetAttribute("RotationY", "270");
                    m_op.SetAttribute("RotationAngle", "180");
                    m_op.SetAttribute("Offset", (dOts * -10).ToString());
                }
                m_op.SetAttribute("TenonLengthInfinite", (dLx == 0).ToString());
                m_op.SetAttribute("Length", (dLx * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", ((mTree.NODE_ParameterGet("Tie").dVal - mTree.NODE_ParameterGet("RS").dVal) * 10).ToString());
                m_op.SetAttribute("MiddlePlane", "0");
                m_op.SetAttribute("FlankAngle", "15");
                m_op.SetAttribute("Cone", mTree.NODE_ParameterGet("Kon").cVal);
                m_op.SetAttribute("RoundEnd", (dOts > 0).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteSwZapfenLaengs(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // The lengthwise variant tilts by -Nei about X, writes RotationY as 180 minus or
                // plus Wi, and always sets RoundEnd True, whatever Abs is.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dLx = mTree.NODE_ParameterGet("ZL").dVal;
                //
                XmlElement m_op = doc.CreateElement("DovetailTenon");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", (-mTree.NODE_ParameterGet("Nei").dVal).ToString());
                m_op.SetAttribute("RotationZ", "0");
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("RotationY", (180 - mTree.NODE_ParameterGet("Wi").dVal).ToString());
                    m_op.SetAttribute("RotationAngle", "0");
                    m_op.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * 10).ToString());
                }
                else
                {
                    m_op.SetAttribute("RotationY", (180 + mTree.NODE_ParameterGet("Wi").dVal).ToString());
                    m_op.SetAttribute("RotationAngle", "180");
                    m_op.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * -10).ToString());
                }
                m_op.SetAttribute("TenonLengthInfinite", (dLx == 0).ToString());
                m_op.SetAttribute("Length", (dLx * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", ((mTree.NODE_ParameterGet("Tie").dVal - mTree.NODE_ParameterGet("RS").dVal) * 10).ToString());
                m_op.SetAttribute("MiddlePlane", "0");
                m_op.SetAttribute("FlankAngle", "15");
                m_op.SetAttribute("Cone", mTree.NODE_ParameterGet("Kon").cVal);
                m_op.SetAttribute("RoundEnd", "True");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteSwZapfenlochQuer(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                // A dovetail mortise that uses the reference page itself as FrameId. Z comes from
                // Ver, and the tenon length is written as infinite with Length 1.
                double dOts = mTree.NODE_ParameterGet("Abs").dVal;
                int iiSide = mTree.NODE_CNC_GetReferencePage();
                //
                XmlElement m_op = doc.CreateElement("DovetailMortise");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", iiSide.ToString());
                //
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                m_op.SetAttribute("Z", (mTree.NODE_ParameterGet("Ver").dVal * 10).ToString());
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                // Lage 0 takes Y from Abs and turns 90. Other Lage values measure from the far
                // edge, using dHz on pages 1 and 3 and dWy elsewhere, and turn 270. These two
                // names hold the part's sizes swapped, as passed by the caller.
                if (mTree.NODE_ParameterGet("Lage").dVal == 0)
                {
                    m_op.SetAttribute("Y", (dOts * 10).ToString());
                    m_op.SetAttribute("RotationZ", "90");
                }
                else
                {
                    if ((iiSide == 1) || (iiSide == 3))
                    {
                        m_op.SetAttribute("Y", ((dHz - dOts) * 10).ToString());
                    }
                    else
                    {
                        m_op.SetAttribute("Y", ((dWy - dOts) * 10).ToString());
                    }
                    m_op.SetAttribute("RotationZ", "270");
                }
                m_op.SetAttribute("TenonLengthInfinite", "True");
                m_op.SetAttribute("Length", "1");
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("Tie").dVal * 10).ToString());
                m_op.SetAttribute("MiddlePlane", "0");
                m_op.SetAttribute("FlankAngle", "15");
                m_op.SetAttribute("Cone", mTree.NODE_ParameterGet("Kon").cVal);
                m_op.SetAttribute("Offset", "0");
                m_op.SetAttribute("RotationAngle", "0");
                m_op.SetAttribute("RoundEnd", (dOts > 0).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteSwZapfenlochGeneigt(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                // Like WriteSwZapfenlochQuer, but QM gives the offset and L a real length, which
                // is infinite when Art is 0. The rotation Wi is copied as text, and RoundEnd is
                // always True.
                int iiSide = mTree.NODE_CNC_GetReferencePage();
                //
                XmlElement m_op = doc.CreateElement("DovetailMortise");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", iiSide.ToString());
                //
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                m_op.SetAttribute("Z", (mTree.NODE_ParameterGet("Ver").dVal * 10).ToString());
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                if (mTree.NODE_ParameterGet("Lage").dVal == 0)
                {
                    m_op.SetAttribute("Y", (mTree.NODE_ParameterGet("QM").dVal * 10).ToString());
                    m_op.SetAttribute("RotationZ", "90");
                }
                else
                {
                    if ((iiSide == 1) || (iiSide == 3))
                    {
                        m_op.SetAttribute("Y", ((dHz - mTree.NODE_ParameterGet("QM").dVal) * 10).ToString());
                    }
                    else
                    {
                        m_op.SetAttribute("Y", ((dWy - mTree.NODE_ParameterGet("QM").dVal) * 10).ToString());
                    }
                    m_op.SetAttribute("RotationZ", "270");
                }
                m_op.SetAttribute("MortiseLengthInfinite", (mTree.NODE_ParameterGet("Art").dVal == 0).ToString());
                m_op.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("Tie").dVal * 10).ToString());
                m_op.SetAttribute("MiddlePlane", "0");
                m_op.SetAttribute("FlankAngle", "15");
                m_op.SetAttribute("Cone", mTree.NODE_ParameterGet("Kon").cVal);
                m_op.SetAttribute("Offset", "0");
                m_op.SetAttribute("RotationAngle", mTree.NODE_ParameterGet("Wi").cVal);
                m_op.SetAttribute("RoundEnd", "True");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteSwZapfenlochStirnLaengs(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                // dOts is fixed at 0, so the offsets below reduce to 0 or the full size. The Abs
                // value goes into Offset and RoundEnd instead.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dOts = 0;
                double dAzi = mTree.NODE_ParameterGet("Wi").dVal - 90;
                int iiDir = (int)mTree.NODE_ParameterGet("RL").dVal;
                int iiSide = mTree.NODE_CNC_GetReferencePage();
                //
                XmlElement m_op = doc.CreateElement("DovetailMortise");
                m_op.SetAttribute("Version", "2.1.0");
                // FrameId is 6 - RL, as in the other end-face writers. Only RL of exactly 1 counts
                // as the first direction below.
                m_op.SetAttribute("FrameId", (6 - iiDir).ToString());
                //
                double X = 0, Y = 0, RotZ = 0;
                // Page and direction fix RotZ in steps of 90. Page 1 turns -90 for RL 1 and 90
                // otherwise, page 3 the other way round, page 2 always 180, and other pages 0.
                switch (iiSide)
                {
                    case 1:
                        X = dHz - ptOrigin.GetY();
                        if (iiDir == 1)
                        {
                            Y = dWy - dOts;
                            RotZ = -90;
                        }
                        else
                        {
                            Y = dOts;
                            RotZ = 90;
                        }
                        break;
                    case 2:
                        X = dHz - dOts;
                        RotZ = 180;
                        if (iiDir == 1)
                        {
                            Y = ptOrigin.GetY();
                        }
                        else
                        {
                            Y = dWy - ptOrigin.GetY();
                        }
                        break;
                    case 3:
                        X = ptOrigin.GetY();
                        if (iiDir == 1)
                        {
                            Y = dOts;
                            RotZ = 90;
                        }
                        else
                        {
                            Y = dWy - dOts;
                            RotZ = -90;
                        }
                        break;
                    default:
                        X = dOts;
                        if (iiDir == 1)
                        {
                            Y = dWy - ptOrigin.GetY();
                        }
                        else
                        {
                            Y = ptOrigin.GetY();
                        }
                        break;
                }
                m_op.SetAttribute("X", (X * 10).ToString());
                m_op.SetAttribute("Y", (Y * 10).ToString());
                if (iiDir == 1)
                {
                    m_op.SetAttribute("Z", (ptOrigin.GetX() * 10).ToString());
                }
                else
                {
                    m_op.SetAttribute("Z", (-ptOrigin.GetX() * 10).ToString());
                }
                m_op.SetAttribute("RotationX", "0");
                // The tilt is written as RotationY, Wi - 90, regardless of page or direction.
                m_op.SetAttribute("RotationY", dAzi.ToString());
                m_op.SetAttribute("RotationZ", RotZ.ToString());
                m_op.SetAttribute("TenonLengthInfinite", "True");
                m_op.SetAttribute("Length", "1");
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("Tie").dVal * 10).ToString());
                m_op.SetAttribute("MiddlePlane", "0");
                m_op.SetAttribute("FlankAngle", "15");
                m_op.SetAttribute("Cone", mTree.NODE_ParameterGet("Kon").cVal);
                m_op.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * 10).ToString());
                m_op.SetAttribute("RotationAngle", "0");
                m_op.SetAttribute("RoundEnd", (mTree.NODE_ParameterGet("Abs").dVal > 0).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteSwZapfenlochStirnQuer(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                // Placed the same way as WriteSwZapfenlochStirnLaengs. The tilt from Wi goes into
                // RotationX instead: 90 - Wi for RL 1 and Wi - 90 otherwise, with RotationY 0.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dOts = 0;
                int iiDir = (int)mTree.NODE_ParameterGet("RL").dVal;
                int iiSide = mTree.NODE_CNC_GetReferencePage();
                //
                XmlElement m_op = doc.CreateElement("DovetailMortise");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", (6 - iiDir).ToString());
                //
                double X = 0, Y = 0, RotZ = 0;
                switch (iiSide)
                {
                    case 1:
                        X = dHz - ptOrigin.GetY();
                        if (iiDir == 1)
                        {
                            Y = dWy - dOts;
                            RotZ = -90;
                        }
                        else
                        {
                            Y = dOts;
                            RotZ = 90;
                        }
                        break;
                    case 2:
                        X = dHz - dOts;
                        RotZ = 180;
                        if (iiDir == 1)
                        {
                            Y = ptOrigin.GetY();
                        }
                        else
                        {
                            Y = dWy - ptOrigin.GetY();
                        }
                        break;
                    case 3:
                        X = ptOrigin.GetY();
                        if (iiDir == 1)
                        {
                            Y = dOts;
                            RotZ = 90;
                        }
                        else
                        {
                            Y = dWy - dOts;
                            RotZ = -90;
                        }
                        break;
                    default:
                        X = dOts;
                        if (iiDir == 1)
                        {
                            Y = dWy - ptOrigin.GetY();
                        }
                        else
                        {
                            Y = ptOrigin.GetY();
                        }
                        break;
                }
                m_op.SetAttribute("X", (X * 10).ToString());
                m_op.SetAttribute("Y", (Y * 10).ToString());
                if (iiDir == 1)
                {
                    m_op.SetAttribute("Z", (ptOrigin.GetX() * 10).ToString());
                    m_op.SetAttribute("RotationX", (90 - mTree.NODE_ParameterGet("Wi").dVal).ToString());
                }
                else
                {
                    m_op.SetAttribute("Z", (-ptOrigin.GetX() * 10).ToString());
                    m_op.SetAttribute("RotationX", (mTree.NODE_ParameterGet("Wi").dVal - 90).ToString());
                }
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", RotZ.ToString());
                m_op.SetAttribute("TenonLengthInfinite", "True");
                m_op.SetAttribute("Length", "1");
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("Tie").dVal * 10).ToString());
                m_op.SetAttribute("MiddlePlane", "0");
                m_op.SetAttribute("FlankAngle", "15");
                m_op.SetAttribute("Cone", mTree.NODE_ParameterGet("Kon").cVal);
                m_op.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * 10).ToString());
                m_op.SetAttribute("RotationAngle", "0");
                m_op.SetAttribute("RoundEnd", (mTree.NODE_ParameterGet("Abs").dVal > 0).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteMarkierung(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                // Writes a double Marking with its DoubleMarkingDistance from D times 10 and the
                // angle -Wi. The part's dHz arrives as dWy and dWy as dHz, and both are passed on
                // unchanged to WriteBeschriftung.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dOts = mTree.NODE_ParameterGet("D").dVal;
                //
                XmlElement m_op = doc.CreateElement("Marking");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Position", "End");
                m_op.SetAttribute("Angle", (-mTree.NODE_ParameterGet("Wi").dVal).ToString());
                m_op.SetAttribute("DoubleMarking", "True");
                m_op.SetAttribute("DoubleMarkingDistance", (dOts * 10).ToString());
                ops.AppendChild(m_op);

                //Beschriftung der laufenden Positionsnummer im Ausklinkungswerkzeug integriert
                if (mbLabelPosNum)
                {
                    // The label uses the Pos attribute as text and sits at X minus half of D,
                    // centred horizontally. The Pos parameter, cast to int, chooses the vertical
                    // placement, and the reference page chooses the side.
                    WriteBeschriftung(doc, ops, dWy, dHz,
                        mTree.NODE_AttribGet("Pos").cVal, mParams.mTextHeight,
                        ptOrigin.GetX() - dOts * 0.5, 1, (int)mTree.NODE_ParameterGet("Pos").dVal,
                        mTree.NODE_CNC_GetReferencePage());
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteViereck(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A RectangleMarking of width B. RL 0 aligns it Left with angle W and inner angle
                // N. Other RL values align it Right with -W and 180 - N, so N 70 becomes 110.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                //
                XmlElement m_op = doc.CreateElement("RectangleMarking");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet(-1, "B") * 10).ToString());
                if (mTree.NODE_ParameterGet(-1, "RL") == 0)
                {
                    m_op.SetAttribute("AlignWidth", "Left");
                    m_op.SetAttribute("Angle", mTree.NODE_ParameterGet(-1, "W").ToString());
                    m_op.SetAttribute("InnerAngle", mTree.NODE_ParameterGet(-1, "N").ToString());
                }
                else
                {
                    m_op.SetAttribute("AlignWidth", "Right");
                    m_op.SetAttribute("Angle", (-mTree.NODE_ParameterGet(-1, "W")).ToString());
                    m_op.SetAttribute("InnerAngle", (180 - mTree.NODE_ParameterGet(-1, "N")).ToString());
                }
                double dHrz = mTree.NODE_ParameterGet(-1, "H");
                // A negative H switches to the U-shaped style and takes the height from the node's
                // parameter 0 instead. H of 0 or more is used directly, times 10.
                if (dHrz < 0)
                {// U-Stanze
                    m_op.SetAttribute("Style", "U-Shaped");
                    m_op.SetAttribute("Height", (mTree.NODE_ParameterGet(-1, 0) * 10).ToString());
                }
                else
                {//rechteckiges Viereck
                    m_op.SetAttribute("Style", "Rectangle");
                    m_op.SetAttribute("Height", (dHrz * 10).ToString());
                }
                m_op.SetAttribute("AlignHeight", "Bottom");
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteHobeln(XmlDocument doc, XmlElement ops)
        {//(500; 0/3010; 100/620; 0/2910; 0/0/0/0/0/0/1); 
            try
            {
                // Sei lists the planed faces as digits. Each of 1 to 4 sets the matching
                // PlaneFrame to the project planing depth, and other characters are ignored. Sei
                // "13" planes faces 1 and 3 and leaves 2 and 4 at 0. A missing Sei throws and is
                // logged.
                string opts = mTree.NODE_ParameterGet("Sei").cVal;
                // L of 0 planes the full length. Otherwise RL 1 writes X as L with UpToLength, and
                // any other RL writes X as the position minus L with FromLength, all times 10.
                double ptStart = mTree.NODE_ParameterGet("L").dVal * 10;
                //
                XmlElement m_op = doc.CreateElement("Plane");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                if (ptStart == 0)//whole width is planed
                {
                    m_op.SetAttribute("Area", "All");
                }
                else if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {//Planking starts at [left]
                    m_op.SetAttribute("X", ptStart.ToString());
                    m_op.SetAttribute("Area", "UpToLength");
                }
                else
                {//Planking ends at [right]
                    m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10 - ptStart).ToString());
                    m_op.SetAttribute("Area", "FromLength");
                }
                m_op.SetAttribute("Length", ptStart.ToString());
                m_op.SetAttribute("PlaneFrame1", "0");
                m_op.SetAttribute("PlaneFrame2", "0");
                m_op.SetAttribute("PlaneFrame3", "0");
                m_op.SetAttribute("PlaneFrame4", "0");
                for (int i = 0; i != opts.Length; i++)
                {//Planking sides: 1=[top], 2=[left], 3=[bottom], 4=[right]
                    switch (opts[i].ToString())
                    {
                        case "1":
                            m_op.SetAttribute("PlaneFrame1", mPlaningDepth);
                            break;
                        case "2":
                            m_op.SetAttribute("PlaneFrame2", mPlaningDepth);
                            break;
                        case "3":
                            m_op.SetAttribute("PlaneFrame3", mPlaningDepth);
                            break;
                        case "4":
                            m_op.SetAttribute("PlaneFrame4", mPlaningDepth);
                            break;
                    }
                }
                // TimberSizing is true only when Di equals 1.
                m_op.SetAttribute("TimberSizing", (mTree.NODE_ParameterGet("Di").dVal == 1).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteProfilKonkav(XmlDocument doc, XmlElement ops, double dLx)
        {
            try
            {
                // Abs is used twice. First it is written as Depth1 and Distance2; after that it is
                // increased by the distance from the chosen end to give Distance1. With Abs 2, X
                // 10, part length 500 and RL 0, Distance1 is 20 + 4900 = 4920.
                double dDepth = mTree.NODE_ParameterGet("Tie").dVal * 10;
                double dOffset = mTree.NODE_ParameterGet("Abs").dVal * 10;
                //
                XmlElement m_op = doc.CreateElement("ProfileConcave");
                m_op.SetAttribute("Version", "2.1.6");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("Depth1", dOffset.ToString());
                m_op.SetAttribute("Depth2", dDepth.ToString());
                m_op.SetAttribute("Distance2", dOffset.ToString());
                // RL 1 measures from the start, with TranslationX 0. Any other RL measures from
                // the end, with TranslationX equal to the part length times 10.
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("TranslationX", "0");
                    m_op.SetAttribute("Position", "Start");
                    //
                    dOffset += mTree.NODE_CNC_GetPosToParent().GetX() * 10;
                }
                else
                {
                    m_op.SetAttribute("TranslationX", (dLx * 10).ToString());
                    m_op.SetAttribute("Position", "End");
                    //
                    dOffset += (dLx - mTree.NODE_CNC_GetPosToParent().GetX()) * 10;
                }
                m_op.SetAttribute("Distance1", dOffset.ToString());
                m_op.SetAttribute("Mode", "UseRadius");
                m_op.SetAttribute("Radius", (mTree.NODE_ParameterGet("R").dVal * 10).ToString());
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteProfilKonvex(XmlDocument doc, XmlElement ops, double dLx)
        {
            try
            {
                // Abs stays unscaled here. The distance to the chosen end is added before the
                // single multiplication by 10: Abs 2, X 10 and RL 1 give Distance 120.
                double dOffset = mTree.NODE_ParameterGet("Abs").dVal;
                //
                XmlElement m_op = doc.CreateElement("ProfileConvex");
                m_op.SetAttribute("Version", "2.1.6");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("X", "0");
                    m_op.SetAttribute("Position", "Start");
                    //
                    dOffset += mTree.NODE_CNC_GetPosToParent().GetX();
                }
                else
                {
                    m_op.SetAttribute("X", (dLx * 10).ToString());
                    m_op.SetAttribute("Position", "End");
                    //
                    dOffset += dLx - mTree.NODE_CNC_GetPosToParent().GetX();
                }
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("Tie").dVal * 10).ToString());
                m_op.SetAttribute("Distance", (dOffset * 10).ToString());
                m_op.SetAttribute("Mode", "UseRadius");
                m_op.SetAttribute("Radius", (mTree.NODE_ParameterGet("R").dVal * 10).ToString());
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteProfilGeschweift(XmlDocument doc, XmlElement ops, double dLx)
        {
            try
            {
                // A ProfileComplex measured from the start for RL 1 or from the end otherwise. The
                // offset is taken from that end, and the four depths T1, Tmax, Tmin and T2 are
                // multiplied by 10. The offcut angle is fixed at 90, with no chamfer.
                XmlElement m_op = doc.CreateElement("ProfileComplex");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("X", "0");
                    m_op.SetAttribute("Offset", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                    m_op.SetAttribute("Position", "Start");
                }
                else
                {
                    m_op.SetAttribute("X", (dLx * 10).ToString());
                    m_op.SetAttribute("Offset", ((dLx - mTree.NODE_CNC_GetPosToParent().GetX()) * 10).ToString());
                    m_op.SetAttribute("Position", "End");
                }
                m_op.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("StartDepth", (mTree.NODE_ParameterGet("T1").dVal * 10).ToString());
                m_op.SetAttribute("MaxDepth", (mTree.NODE_ParameterGet("Tmax").dVal * 10).ToString());
                m_op.SetAttribute("MinDepth", (mTree.NODE_ParameterGet("Tmin").dVal * 10).ToString());
                m_op.SetAttribute("EndDepth", (mTree.NODE_ParameterGet("T2").dVal * 10).ToString());
                //leftover parameters: Neph1, Nep1, Wi1, Neph2, Nep2, Wi2
                m_op.SetAttribute("OffcutAngle", "90");
                m_op.SetAttribute("Chamfer", "False");
                m_op.SetAttribute("ChamferDepth", "0");
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }

        }
        //
        private void WriteRundbogen(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // The sign of T selects the arch: negative gives Concave, zero or positive gives
                // Convex. Its size is written as both TranslationZ and Depth.
                double dDepth = mTree.NODE_ParameterGet("T").dVal * 10;
                //
                XmlElement m_op = doc.CreateElement("ArchCut");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("TranslationX", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                m_op.SetAttribute("TranslationY", "0");
                m_op.SetAttribute("TranslationZ", Math.Abs(dDepth).ToString());
                //
                if (dDepth < 0)
                {//konkav
                    m_op.SetAttribute("Arch", "Concave");
                }
                else
                {//konvex
                    m_op.SetAttribute("Arch", "Convex");
                }
                m_op.SetAttribute("AlignX", "Center");
                m_op.SetAttribute("Depth", Math.Abs(dDepth).ToString());
                //
                m_op.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteVersatzStrebe(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                XmlElement m_op;
                // T1 and T2 pick the joint. T1 of 0 gives a heel notch from T2, T2 of 0 gives a
                // single step, and with both set a double step is written. With both 0, the heel
                // notch is written with depth 0.
                double d1 = mTree.NODE_ParameterGet("T1").dVal * 10;
                double d2 = mTree.NODE_ParameterGet("T2").dVal * 10;
                if (d1 == 0)
                {//[Abbund] / Versatz einfach / Fersensatz genannt
                    m_op = doc.CreateElement("StrutHeelNotch");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("HeelDepth", d2.ToString());
                    //
                    m_op.SetAttribute("Joint", (mTree.NODE_ParameterGet("Fu").dVal * 10).ToString());
                }
                else if (d2 == 0)
                {
                    bool zapf = mTree.NODE_ParameterGet("Zap").dVal != 0;
                    //[Abbund] / Versatz Gesims
                    m_op = doc.CreateElement("StrutSingleStepJoint");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("FrontDepth", d1.ToString());
                    //
                    m_op.SetAttribute("UseTenon", zapf.ToString());
                    if (zapf)
                    {
                        // With a tenon, TenonTranslationY is half of dHz on odd pages and half of
                        // dWy on even ones, times 10. These names hold the part's sizes swapped,
                        // as passed by the caller.
                        if (mTree.NODE_CNC_GetReferencePage() % 2 != 0)
                        {
                            m_op.SetAttribute("TenonTranslationY", (dHz * 5).ToString());
                        }
                        else
                        {
                            m_op.SetAttribute("TenonTranslationY", (dWy * 5).ToString());
                        }
                        //
                        double dAngle = mTree.NODE_ParameterGet(-1, "Wi") * Math.PI / 180;
                        // The tenon length is the hypotenuse formed by d1 and (parameter 1 / sin α
                        // × 10 − d1 / tan((180° − α) / 2)). With α 90, parameter 12 and d1 30: 120
                        // - 30 = 90, and √(90² + 30²) ≈ 94.87.
                        d2 = Math.Sqrt(Math.Pow((mTree.NODE_ParameterGet(-1, 1) / Math.Sin(dAngle)) * 10 - d1 / Math.Tan(0.5 * (Math.PI - dAngle)), 2) + d1 * d1);
                        //
                        m_op.SetAttribute("TenonLength", d2.ToString());
                        // Tenon width and height are fixed at 40, and the offset at 0.
                        m_op.SetAttribute("TenonWidth", "40");
                        m_op.SetAttribute("TenonHeight", "40");
                        m_op.SetAttribute("TenonOffset", "0");
                    }
                }
                else
                {//[Abbund] / Versatz Doppelgesims / Block genannt
                    m_op = doc.CreateElement("StrutDoubleStepJoint");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("FrontDepth", d1.ToString());
                    m_op.SetAttribute("HeelDepth", d2.ToString());
                }
                // FrameId, X, angle and position are common to all three joint types, so they are
                // added after the branch.
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                m_op.SetAttribute("Angle", mTree.NODE_ParameterGet("Wi").cVal);
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");//start of [Lb1] is located on this touchpoint [Ln1/Lg2]
                }
                else
                {
                    m_op.SetAttribute("Position", "End");//end of [Lb1] is located on this touchpoint [Ln1/Lg2]
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteVersatzUntergurt(XmlDocument doc, XmlElement ops, double dWy, double dHz)
        {
            try
            {
                XmlElement m_op;
                // The same three-way choice as WriteVersatzStrebe. The brace height Hoe, times 10,
                // is also written as BraceHeight for every type.
                double d1 = mTree.NODE_ParameterGet("T1").dVal * 10;
                double d2 = mTree.NODE_ParameterGet("T2").dVal * 10;
                double dHoe = mTree.NODE_ParameterGet("Hoe").dVal * 10;
                double dAngle = mTree.NODE_ParameterGet("Wi").dVal;
                if (d1 == 0)
                {//[Abbund] / Versatz einfach / Fersensatz genannt
                    m_op = doc.CreateElement("LowerBoomHeelNotch");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("HeelDepth", d2.ToString());
                }
                else if (d2 == 0)
                {
                    //[Abbund] / Versatz Gesims
                    bool zapf = (mTree.NODE_ParameterGet("Zap").dVal != 0);
                    m_op = doc.CreateElement("LowerBoomSingleStepJoint");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("FrontDepth", d1.ToString());
                    m_op.SetAttribute("UseMortise", zapf.ToString());//Zap: nur Steg-Element übernehmen: 0: keine Zapfen, 1: Zapfen (CNC: reduzieren)
                    if (zapf)
                    {
                        if (mTree.NODE_CNC_GetReferencePage() % 2 != 0)
                        {
                            m_op.SetAttribute("MortiseTranslationY", (dHz * 5).ToString());
                        }
                        else
                        {
                            m_op.SetAttribute("MortiseTranslationY", (dWy * 5).ToString());
                        }
                        //
                        double dDelta = (180 - dAngle) * 0.5 * Math.PI / 180;
                        // δ is half of 180 minus Wi. The mortise length is √(d1² + (Hoe / sin α −
                        // d1 / tan δ)²). With α 90, Hoe 120 and d1 30: 120 - 30 = 90, and the
                        // length is about 94.87.
                        d2 = dHoe / Math.Sin(dAngle * Math.PI / 180) - d1 / Math.Tan(dDelta);
                        d2 = Math.Sqrt(d1 * d1 + d2 * d2);
                        //
                        m_op.SetAttribute("MortiseLength", d2.ToString());
                        m_op.SetAttribute("MortiseWidth", "40");
                        m_op.SetAttribute("MortiseDepth", "40");
                        m_op.SetAttribute("MortiseOffset", "0");
                    }
                }
                else
                {//[Abbund] / Versatz Doppelgesims / Block genannt
                    m_op = doc.CreateElement("LowerBoomDoubleStepJoint");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("FrontDepth", d1.ToString());
                    m_op.SetAttribute("HeelDepth", d2.ToString());
                }
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                //
                m_op.SetAttribute("Angle", dAngle.ToString());
                m_op.SetAttribute("BraceHeight", dHoe.ToString());
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");//start of [Lb1] is located on this touchpoint [Ln1/Lg2]
                }
                else
                {
                    m_op.SetAttribute("Position", "End");//end of [Lb1] is located on this touchpoint [Ln1/Lg2]
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBohrung(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes a Drilling at the position with diameter Boh. LT of 0 writes DepthUsing
                // Infinite without HoleDepth; otherwise LT times 10 is written as the depth.
                XYZW m_ptPos = mTree.NODE_CNC_GetPosToParent();
                double dDepth = mTree.NODE_ParameterGet("LT").dVal;
                XmlElement m_op = doc.CreateElement("Drilling");
                m_op.SetAttribute("Version", "2.1.2");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (m_ptPos.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (m_ptPos.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", "0");
                m_op.SetAttribute("DrillDiam", (mTree.NODE_ParameterGet("Boh").dVal * 10).ToString());
                m_op.SetAttribute("CountersinkDepth", "0");
                if (dDepth == 0)
                {
                    m_op.SetAttribute("DepthUsing", "Infinite");
                }
                else
                {
                    m_op.SetAttribute("DepthUsing", "Value");
                    m_op.SetAttribute("HoleDepth", (dDepth * 10).ToString());
                }
                m_op.SetAttribute("SplinterFree", (mTree.NODE_ParameterGet("ARF").dVal == 1).ToString());
                // Only a machine number other than 400 adds PilotHoleCreation. In the case 400
                // call from CreateInterfaceFile the current node is 400, so there the attribute is
                // left out.
                if (mTree.NODE_GetMachineNumber() != 400)
                {
                    m_op.SetAttribute("PilotHoleCreation", "phcNever");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBohrungKontur(XmlDocument doc, XmlElement ops)
        {
            //wird aus irgendeinem Grund als BO 450 im Bilanzpodukt erzeugt
            //ist funktionell aber weitestgehend ident mit der 400ter Version
            try
            {
                // The same Drilling as WriteBohrung, but the depth comes from T and the diameter
                // from D. There is no SplinterFree, and PilotHoleCreation phcNever is written
                // every time.
                XYZW m_ptPos = mTree.NODE_CNC_GetPosToParent();
                double dDepth = mTree.NODE_ParameterGet("T").dVal;
                //
                XmlElement m_op = doc.CreateElement("Drilling");
                m_op.SetAttribute("Version", "2.1.2");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (m_ptPos.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (m_ptPos.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", "0");
                m_op.SetAttribute("DrillDiam", (mTree.NODE_ParameterGet("D").dVal * 10).ToString());
                m_op.SetAttribute("CountersinkDepth", "0");
                if (dDepth == 0)
                {
                    m_op.SetAttribute("DepthUsing", "Infinite");
                }
                else
                {
                    m_op.SetAttribute("DepthUsing", "Value");
                    m_op.SetAttribute("HoleDepth", (dDepth * 10).ToString());
                }
                m_op.SetAttribute("PilotHoleCreation", "phcNever");
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBohrungGeneigt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A tilted drilling: -Nei about X and -Wi about Y. The countersink diameter comes
                // from SDu and its depth from ST, both times 10.
                XYZW m_ptPos = mTree.NODE_CNC_GetPosToParent();
                double dDepth = mTree.NODE_ParameterGet(-1, "LT");
                double dH0 = mTree.NODE_ParameterGet(-1, "SDu");
                //
                XmlElement m_op = doc.CreateElement("Drilling");
                m_op.SetAttribute("Version", "2.1.2");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (m_ptPos.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (m_ptPos.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", (-mTree.NODE_ParameterGet(-1, "Nei")).ToString());
                m_op.SetAttribute("RotationY", (-mTree.NODE_ParameterGet(-1, "Wi")).ToString());
                m_op.SetAttribute("RotationZ", "0");
                m_op.SetAttribute("DrillDiam", (mTree.NODE_ParameterGet(-1, "Boh") * 10).ToString());
                m_op.SetAttribute("CountersinkDiam", (dH0 * 10).ToString());
                m_op.SetAttribute("CountersinkDepth", (mTree.NODE_ParameterGet(-1, "ST") * 10).ToString());
                // The element is appended before its depth attributes are set. Later SetAttribute
                // calls still reach it, but an exception after this line leaves a partly filled
                // Drilling in Operations.
                ops.AppendChild(m_op);

                if (dDepth == 0)
                {
                    m_op.SetAttribute("DepthUsing", "Infinite");
                }
                else
                {
                    m_op.SetAttribute("DepthUsing", "Value");
                    m_op.SetAttribute("HoleDepth", (dDepth * 10).ToString());
                }

                int elipseType = (int)mTree.NODE_ParameterGet(-1, "STyp");
                // When STyp is not 0 and SDu is set, the unit Z vector is turned by Wi and Nei and
                // scaled so that its Z equals the node's parameter at index 1. X, Y and Z are then
                // moved to that end point, and RotationX is turned by a further -180.
                if (elipseType != 0 && dH0 != 0)
                {
                    double Dn = mTree.NODE_ParameterGet(-1, "Nei") * Math.PI / 180,
                        Dw = mTree.NODE_ParameterGet(-1, "Wi") * Math.PI / 180;
                    BeaverDll.Common.VecXYZ endPoint = (BeaverDll.Common.Matrix43.RotationY(Math.Cos(Dw), Math.Sin(Dw)) *
                        BeaverDll.Common.Matrix43.RotationX(Math.Cos(Dn), Math.Sin(Dn))).MultPoint(0, 0, 1);
                    // With Nei and Wi both 0, the vector stays (0, 0, 1), so X and Y are unchanged
                    // and Z becomes that parameter times 10.
                    endPoint *= (mTree.NODE_ParameterGet(-1, 1) / endPoint.Z);

                    // STyp 2 clones the Drilling, appends the copy and moves only the copy, so
                    // both elements are written. Any other non-zero STyp moves the original
                    // element instead.
                    if (elipseType == 2)
                    {
                        m_op = (XmlElement)m_op.Clone();
                        ops.AppendChild(m_op);
                    }

                    m_op.SetAttribute("X", ((m_ptPos.GetX() + endPoint.X) * 10).ToString());
                    m_op.SetAttribute("Y", ((m_ptPos.GetY() + endPoint.Y) * 10).ToString());
                    m_op.SetAttribute("Z", (endPoint.Z * 10).ToString());
                    m_op.SetAttribute("RotationX", (-mTree.NODE_ParameterGet(-1, "Nei") - 180).ToString());
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBohrungStirnseitig(XmlDocument doc, XmlElement ops, double dLx, double dWy, double dHz)
        {
            try
            {
                // An end-face drilling. It receives the part length, then dHz as dWy and dWy as
                // dHz. FrameId is 6 - RL, and Z is the position's X signed by 2·RL - 1, so RL 0
                // negates it.
                XYZW m_ptPos = mTree.NODE_CNC_GetPosToParent();
                double dDepth = mTree.NODE_ParameterGet("LT").dVal;
                int iiDir = (int)mTree.NODE_ParameterGet("RL").dVal;
                int iiSide = mTree.NODE_CNC_GetReferencePage();
                XmlElement m_op = doc.CreateElement("Drilling");
                m_op.SetAttribute("Version", "2.1.2");
                m_op.SetAttribute("FrameId", (6 - iiDir).ToString());
                double X = 0, Y = 0, RotR = 0, RotB = 0;
                // Pages 1 and 3 derive Bevel from Wi, and pages 2 and 4 derive Rotation from it. X
                // and Y come from the position's Y and Z, mirrored against dHz or dWy depending on
                // page and direction.
                switch (iiSide)
                {
                    case 1:
                        X = dHz - m_ptPos.GetY();
                        RotB = 90 - mTree.NODE_ParameterGet("Wi").dVal;
                        if (iiDir == 1)
                        {
                            Y = dWy - m_ptPos.GetZ();
                        }
                        else
                        {
                            Y = m_ptPos.GetZ();
                        }
                        break;
                    case 2:
                        X = dHz - m_ptPos.GetZ();
                        if (iiDir == 1)
                        {
                            Y = m_ptPos.GetY();
                            RotR = 90 - mTree.NODE_ParameterGet("Wi").dVal;
                        }
                        else
                        {
                            Y = dWy - m_ptPos.GetY();
                            RotR = mTree.NODE_ParameterGet("Wi").dVal - 90;
                        }
                        break;
                    case 3:
                        X = m_ptPos.GetY();
                        RotB = mTree.NODE_ParameterGet("Wi").dVal - 90;
                        if (iiDir == 1)
                        {
                            Y = m_ptPos.GetZ();
                        }
                        else
                        {
                            Y = dWy - m_ptPos.GetZ();
                        }
                        break;
                    default:
                        X = m_ptPos.GetZ();
                        if (iiDir == 1)
                        {
                            Y = dWy - m_ptPos.GetY();
                            RotR = mTree.NODE_ParameterGet("Wi").dVal - 90;
                        }
                        else
                        {
                            Y = m_ptPos.GetY();
                            RotR = 90 - mTree.NODE_ParameterGet("Wi").dVal;
                        }
                        break;
                }
                m_op.SetAttribute("X", (X * 10).ToString());
                m_op.SetAttribute("Y", (Y * 10).ToString());
                m_op.SetAttribute("Z", (m_ptPos.GetX() * 10 * (2 * iiDir - 1)).ToString());
                //
                m_op.SetAttribute("Rotation", RotR.ToString());//BTL_LIB_ROTATIONZ
                m_op.SetAttribute("Bevel", RotB.ToString());//BTL_LIB_ROTATIONY
                m_op.SetAttribute("Angle", "0");//BTL_LIB_ANGLE
                m_op.SetAttribute("DrillDiam", (mTree.NODE_ParameterGet("Boh").dVal * 10).ToString());
                m_op.SetAttribute("CountersinkDepth", "0");
                if (dDepth == 0)
                {
                    m_op.SetAttribute("DepthUsing", "Infinite");
                }
                else
                {
                    m_op.SetAttribute("DepthUsing", "Value");
                    m_op.SetAttribute("HoleDepth", (dDepth * 10).ToString());
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlockhaus(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A LogHome built from the depths Tu and To, the widths B and Bs, and the side
                // depth Ts, all times 10.
                double dT1 = mTree.NODE_ParameterGet("Tu").dVal * 10;
                double dT2 = mTree.NODE_ParameterGet("To").dVal * 10;
                double dOfs = mTree.NODE_ParameterGet("V").dVal;
                //
                XmlElement m_op = doc.CreateElement("LogHome");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                //
                m_op.SetAttribute("WidthFrameSide", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("DepthFrameSide", dT1.ToString());
                m_op.SetAttribute("DepthOppositeSide", dT2.ToString());
                m_op.SetAttribute("WidthAdjacentSides", (mTree.NODE_ParameterGet("Bs").dVal * 10).ToString());
                m_op.SetAttribute("DepthAdjacentSides", (mTree.NODE_ParameterGet("Ts").dVal * 10).ToString());
                // Only the sign of V matters: 0 centres the shoulder, a negative value moves it
                // Backward and a positive value Forward.
                if (dOfs == 0)
                {
                    m_op.SetAttribute("ShoulderOffset", "Centered");
                }
                else if (dOfs < 0)
                {
                    m_op.SetAttribute("ShoulderOffset", "Backward");
                }
                else
                {
                    m_op.SetAttribute("ShoulderOffset", "Forward");
                }
                //
                m_op.SetAttribute("FullLog", (dT1 != 0 && dT2 != 0).ToString());
                // FullLog needs both Tu and To to be non-zero, while KeepFrameSideHalf depends
                // only on Tu being non-zero.
                m_op.SetAttribute("KeepFrameSideHalf", (!(dT1 == 0)).ToString());
                m_op.SetAttribute("HalfLogDepth", "0");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlockhausTirolerSchloss(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // All sizes are read times 10 except QS, Form and Wi. RL 0 becomes -1 below, so
                // iDir is the sign used for the X shift.
                double dLx = mTree.NODE_ParameterGet(-1, "Hz") * 10;
                double dWy = mTree.NODE_ParameterGet(-1, "B") * 10;
                double dEdge = mTree.NODE_ParameterGet(-1, "U") * 10;
                double dDepth = mTree.NODE_ParameterGet(-1, "Tu") * 10;
                double dTo = mTree.NODE_ParameterGet(-1, "To") * 10;
                double dOfsX = mTree.NODE_ParameterGet(-1, "Vx") * 10;
                double dOfsY = mTree.NODE_ParameterGet(-1, "Vy") * 10;
                double dHg = mTree.NODE_ParameterGet(-1, "FBv") * 10;
                double dQs = mTree.NODE_ParameterGet(-1, "QS");
                double dSide = mTree.NODE_ParameterGet(-1, "Form");
                //linksbündig: -1/rechtsbündig: +1
                int iDir = (int)mTree.NODE_ParameterGet(-1, "RL");
                if (iDir == 0) iDir = -1;
                //
                XmlElement m_op = doc.CreateElement("TirolerSchlossEndTool");
                m_op.SetAttribute("Version", "2.1.9");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                // X moves by half of B: X 100 and B 20 give 1000 + 100 for RL 1 and 1000 - 100 for
                // RL 0.
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10 + dWy * iDir * 0.5).ToString());
                // The wall direction flips with the end. At End, QS 2 gives +Y and any other QS
                // gives -Y; at Start it is the other way round.
                if (iDir < 0)
                {
                    m_op.SetAttribute("Position", "End");
                    if (dQs == 2)
                    {
                        m_op.SetAttribute("ConnectingWallDirection", "+Y");
                    }
                    else
                    {
                        m_op.SetAttribute("ConnectingWallDirection", "-Y");
                    }
                }
                else
                {
                    m_op.SetAttribute("Position", "Start");
                    if (dQs == 2)
                    {
                        m_op.SetAttribute("ConnectingWallDirection", "-Y");
                    }
                    else
                    {
                        m_op.SetAttribute("ConnectingWallDirection", "+Y");
                    }
                }
                // The frame-side offset is half of Hz. DimensionZ is Hz minus Tu and To: e.g. 200
                // - 50 - 50 = 100.
                m_op.SetAttribute("OffsetFrameSide", (dLx * 0.5).ToString());
                m_op.SetAttribute("DimensionZ", (dLx - dDepth - dTo).ToString());
                m_op.SetAttribute("Protrusion", dEdge.ToString());
                m_op.SetAttribute("FlankAngle", mTree.NODE_ParameterGet(-1, "Wi").ToString());
                m_op.SetAttribute("Form", "OutsideWall");
                m_op.SetAttribute("ConnectingWallAngle", "90");
                m_op.SetAttribute("ConnectingWallWidth", dWy.ToString());
                // A seat cut is written when Vx or Vy is non-zero, with Vx as its length and Vy as
                // its depth. Form 0 makes it Diagonal, 1 Convex and any other value Concave.
                m_op.SetAttribute("SeatCut", (dOfsX != 0 || dOfsY != 0).ToString());
                m_op.SetAttribute("SeatCutLength", dOfsX.ToString());
                m_op.SetAttribute("SeatCutDepth", dOfsY.ToString());
                if (dSide == 0)
                {
                    m_op.SetAttribute("SeatCutType", "Diagonal");
                }
                else if (dSide == 1)
                {
                    m_op.SetAttribute("SeatCutType", "Convex");
                }
                else
                {
                    m_op.SetAttribute("SeatCutType", "Concave");
                }
                m_op.SetAttribute("FullLog", (dDepth != 0 && dTo != 0).ToString());
                m_op.SetAttribute("KeepFrameSide", (!(dDepth == 0)).ToString());
                m_op.SetAttribute("Frosch", "False");
                // The chamfer needs both U and FBv to be non-zero. FBv is written as its depth
                // either way.
                m_op.SetAttribute("Chamfer", (dEdge != 0 && dHg != 0).ToString());
                m_op.SetAttribute("ChamferDepth", dHg.ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBlockhausDovetail(XmlDocument doc, XmlElement ops)
        {
            try
            {
                XmlElement m_op;
                // MS 0 writes LogDovetail. Any other MS writes the end-tool variant, which also
                // gets a Position from RL.
                if (mTree.NODE_ParameterGet("MS").dVal == 0)
                {
                    m_op = doc.CreateElement("LogDovetail");
                    m_op.SetAttribute("Version", "2.1.0");
                }
                else
                {
                    m_op = doc.CreateElement("LogDovetailEndTool");
                    m_op.SetAttribute("Version", "2.1.0");
                    if (mTree.NODE_ParameterGet("RL").dVal == 1)
                    {
                        m_op.SetAttribute("Position", "Start");
                    }
                    else
                    {
                        m_op.SetAttribute("Position", "End");
                    }
                }
                // LA 0 points the notch to -Y and any other LA to +Y.
                if (mTree.NODE_ParameterGet("LA").dVal == 0)
                {
                    m_op.SetAttribute("NotchOrientation", "-Y");
                }
                else
                {
                    m_op.SetAttribute("NotchOrientation", "+Y");
                }
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                //
                mTree.NODE_ClientSetAsCurrent(0);
                // The line before moves the current node to the operation's first child, so T1,
                // T2, L and T3 are read from that child. T2 becomes DepthFrameSide and T1 becomes
                // DepthOppositeFrameSide.
                double dD1 = mTree.NODE_ParameterGet("T1").dVal * 10;
                double dD2 = mTree.NODE_ParameterGet("T2").dVal * 10;
                m_op.SetAttribute("NotchLength", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("DepthFrameSide", dD2.ToString());
                m_op.SetAttribute("DepthOppositeFrameSide", dD1.ToString());
                m_op.SetAttribute("SeatCutDepth", (mTree.NODE_ParameterGet("T3").dVal * 10).ToString());
                m_op.SetAttribute("FlankAngle", "15");
                m_op.SetAttribute("FullLog", (dD1 != 0 && dD2 != 0).ToString());
                m_op.SetAttribute("KeepFrameSideHalf", (!(dD2 == 0)).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteUmfaelzung(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A House whose length, width, depth and offset come from L, B, T and Abs.
                // RotationZ is 0 for RL 1 and 180 otherwise, and RotationY is Wi as text.
                XYZW ptX = mTree.NODE_CNC_GetPosToParent();
                double dEdge = mTree.NODE_ParameterGet("E").dVal;
                double dRadius = mTree.NODE_ParameterGet("R").dVal;
                //
                XmlElement m_op = doc.CreateElement("House");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (ptX.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (ptX.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", mTree.NODE_ParameterGet("Wi").cVal);
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("RotationZ", "0");
                }
                else
                {
                    m_op.SetAttribute("RotationZ", "180");
                }
                m_op.SetAttribute("Length", (mTree.NODE_ParameterGet("L").dVal * 10).ToString());
                m_op.SetAttribute("Width", (mTree.NODE_ParameterGet("B").dVal * 10).ToString());
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet("T").dVal * 10).ToString());
                m_op.SetAttribute("AlignLength", "Left");
                //
                m_op.SetAttribute("Offset", (mTree.NODE_ParameterGet("Abs").dVal * 10).ToString());
                m_op.SetAttribute("RotationAngle", "0");
                // The shape test checks R first: any non-zero R gives Radius with CornerRadius R
                // times 10. Only then does E 1 give Square, and everything else gives Round.
                if (dRadius != 0)
                {
                    m_op.SetAttribute("Shape", "Radius");
                    m_op.SetAttribute("CornerRadius", (mTree.NODE_ParameterGet("R").dVal * 10).ToString());
                }
                else if (dEdge == 1)
                {
                    m_op.SetAttribute("Shape", "Square");
                }
                else
                {
                    m_op.SetAttribute("Shape", "Round");
                }
                //
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteNut(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // L decides the element. L of 0 writes a Slot across the member with X 0,
                // RotationZ 90 and length B. A non-zero L writes a Pocket of L by B at the
                // position, aligned Left for RL 1 and Right otherwise.
                XYZW ptOrigin = mTree.NODE_CNC_GetPosToParent();
                double dWy = mTree.NODE_ParameterGet(-1, "B") * 10;
                double dLx = mTree.NODE_ParameterGet(-1, "L") * 10;
                XmlElement m_op;
                //
                //Nute wurden häufig als Taschen abgebildet
                if (dLx == 0)
                {//tatsächlich Nut!
                    m_op = doc.CreateElement("Slot");
                    m_op.SetAttribute("Version", "2.1.0");
                    m_op.SetAttribute("X", "0");
                    m_op.SetAttribute("RotationZ", "90");
                    m_op.SetAttribute("DimensionX", dWy.ToString());
                    m_op.SetAttribute("AlignX", "Center");
                    m_op.SetAttribute("Infinite", "False");
                }
                else
                {//tatsächlich Tasche
                    m_op = doc.CreateElement("Pocket");
                    m_op.SetAttribute("Version", "2.1.9");
                    m_op.SetAttribute("X", (ptOrigin.GetX() * 10).ToString());
                    m_op.SetAttribute("RotationZ", "0");
                    m_op.SetAttribute("DimensionX", (dLx).ToString());
                    m_op.SetAttribute("DimensionY", (dWy).ToString());
                    if (mTree.NODE_ParameterGet(-1, "RL") == 1)
                    {
                        m_op.SetAttribute("AlignX", "Left");
                    }
                    else
                    {
                        m_op.SetAttribute("AlignX", "Right");
                    }
                    m_op.SetAttribute("AlignY", "Center");
                }
                // Frame, Y, Z, the zero X and Y rotations and the depth T are shared by both
                // elements, so they are added after the branch.
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("Y", (ptOrigin.GetY() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet(-1, "T") * 10).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteFalz(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // L of 0 writes a Step; otherwise a BlindSlot of length L, aligned Left when RL +
                // Lg is even. RL 1 with Lg 1 is Left, and RL 1 with Lg 0 is Right.
                double dLx = mTree.NODE_ParameterGet(-1, "L");
                int iiSide = (int)mTree.NODE_ParameterGet(-1, "RL");
                int iiRef = (int)mTree.NODE_ParameterGet(-1, "Lg");
                XmlElement m_op;
                //
                if (dLx == 0)
                {
                    m_op = doc.CreateElement("Step");
                    m_op.SetAttribute("Version", "2.1.0");
                }
                else
                {
                    m_op = doc.CreateElement("BlindSlot");
                    m_op.SetAttribute("Version", "2.1.9");
                    m_op.SetAttribute("DimensionX", (dLx * 10).ToString());
                    if (((iiSide + iiRef) % 2) == 0)
                    {
                        m_op.SetAttribute("AlignX", "Left");
                    }
                    else
                    {
                        m_op.SetAttribute("AlignX", "Right");
                    }
                }
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                // Lg 0 places Y at B and turns the element by 270 (Step) or 180 (BlindSlot). Any
                // other Lg places Y at the node's parameter 0 minus B and turns it by 90 or 0.
                if (iiRef == 0)
                {
                    m_op.SetAttribute("Y", (mTree.NODE_ParameterGet(-1, "B") * 10).ToString());
                    if (dLx == 0)
                    {//Step
                        m_op.SetAttribute("RotationZ", "270");
                    }
                    else
                    {//Blind
                        m_op.SetAttribute("RotationZ", "180");
                    }
                }
                else
                {
                    m_op.SetAttribute("Y", ((mTree.NODE_ParameterGet(-1, 0) - mTree.NODE_ParameterGet(-1, "B")) * 10).ToString());
                    if (dLx == 0)
                    {
                        m_op.SetAttribute("RotationZ", "90");
                    }
                    else
                    {
                        m_op.SetAttribute("RotationZ", "0");
                    }
                }
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet(-1, "T") * 10).ToString());
                m_op.SetAttribute("Infinite", "False");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteFase(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // L is multiplied by 10 for the length and the area choice. T stays unscaled and
                // multiplies each edge flag below.
                double dLx = mTree.NODE_ParameterGet("L").dVal * 10;
                double dDepth = mTree.NODE_ParameterGet("T").dVal;
                double dMoldTool = mTree.NODE_ParameterGet("ET").dVal;
                XmlElement m_op = doc.CreateElement("Chamfer");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (mTree.NODE_CNC_GetPosToParent().GetX() * 10).ToString());
                //Länge der Fase entlang der X-Achse
                m_op.SetAttribute("Length", dLx.ToString());
                m_op.SetAttribute("LengthInfinite", "False");
                // L of 0 chamfers the full length. With a length, RL 1 gives FromLength and any
                // other RL gives UpToLength.
                if (dLx == 0)
                {
                    m_op.SetAttribute("Area", "All");
                }
                else if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Area", "FromLength");
                }
                else
                {
                    m_op.SetAttribute("Area", "UpToLength");
                }
                // ET 0 gives FeedRound, 1 gives FeedDegree45 and any other value gives
                // FeedDegree90.
                if (dMoldTool == 0)
                {
                    m_op.SetAttribute("Feed", "FeedRound");
                }
                else if (dMoldTool == 1)
                {
                    m_op.SetAttribute("Feed", "FeedDegree45");
                }
                else
                {
                    m_op.SetAttribute("Feed", "FeedDegree90");
                }
                // Each edge flag E12, E23, E34 and E41 is multiplied by T and written unscaled.
                // E12 of 1 with T 2 gives 2, and a flag of 0 gives 0.
                m_op.SetAttribute("ChamferEdge12", (mTree.NODE_ParameterGet("E12").dVal * dDepth).ToString());
                m_op.SetAttribute("ChamferEdge23", (mTree.NODE_ParameterGet("E23").dVal * dDepth).ToString());
                m_op.SetAttribute("ChamferEdge34", (mTree.NODE_ParameterGet("E34").dVal * dDepth).ToString());
                m_op.SetAttribute("ChamferEdge41", (mTree.NODE_ParameterGet("E41").dVal * dDepth).ToString());
                //Achtung! Das ist die interne Definition der BTL-Bibliothek
                m_op.SetAttribute("RotationX", "45");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteKerveBrust(XmlDocument doc, XmlElement ops)
        {
            try
            {
                XmlElement m_op = doc.CreateElement("BirdsMouth");
                m_op.SetAttribute("Version", "2.1.0");
                //
                double dX = mTree.NODE_CNC_GetPosToParent().GetX();
                double dLx = mTree.NODE_ParameterGet("L").dVal;
                double dHz = mTree.NODE_ParameterGet("T").dVal;
                //
                double dAlpha = Math.Atan(dHz / dLx);
                double dW = dHz * Math.Cos(dAlpha) * Math.Cos(dAlpha);
                //
                if (mTree.NODE_ParameterGet("RL").dVal == 1)
                {
                    m_op.SetAttribute("Position", "Start");
                    dX -= dHz * Math.Cos(dAlpha) * Math.Sin(dAlpha);
                }
                else
                {
                    m_op.SetAttribute("Position", "End");
                    dX += dHz * Math.Cos(dAlpha) * Math.Sin(dAlpha);
                }
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (dX * 10).ToString());
                m_op.SetAttribute("Y", "0");
                //wegen Dachgeometrie
                m_op.SetAttribute("RoofPitch", (dAlpha / Math.PI * 180).ToString());
                m_op.SetAttribute("BaseAngleRight", "90");
                m_op.SetAttribute("BirdsMouthDepthType", "Depth");
                m_op.SetAttribute("BirdsMouthDepthValue", (dW * 10).ToString());
                //
                m_op.SetAttribute("PurlinWidthInfinite", "True");
                m_op.SetAttribute("DrillingCount", "0");
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteBeschriftung(XmlDocument doc, XmlElement ops, double dWy, double dHz,
            string text, double dHeight, double dPosX, int iHAlign, int iVAlign, int iSide)
        {
            // Adds one TextOutput to ops. A single "9" and the text "99" get a trailing dot; any
            // other text is written unchanged. A null text throws at Length and is logged.
            try
            {
                //
                if (text.Length == 1)
                {
                    if (text == "9")
                    {
                        text += ".";
                    }
                }
                else if (text == "99")
                {
                    text += ".";
                }
                //
                XmlElement m_op = doc.CreateElement("TextOutput");
                m_op.SetAttribute("Version", "2.1.9");
                m_op.SetAttribute("FrameId", iSide.ToString());
                //
                m_op.SetAttribute("X", (dPosX * 10).ToString());
                m_op.SetAttribute("Angle", "0");
                m_op.SetAttribute("Height", (dHeight * 10).ToString());
                m_op.SetAttribute("Text", text);
                //
                if ((iSide == 1) || (iSide == 3))
                {
                    // On pages 1 and 3 the height dHz replaces dWy as the span used for Y.
                    dWy = dHz;
                }
                // A negative iVAlign centres the text at half the span. 0 puts it at the full span
                // with pmMin. A positive value puts it at 0 with pmMax and turns it UpsideDown. A
                // span of 12 gives Y 60 when centred.
                if (iVAlign < 0)
                {
                    m_op.SetAttribute("Y", (dWy * 5).ToString());
                    m_op.SetAttribute("PlacementY", "pmCenter");
                    m_op.SetAttribute("TextDirection", "Normal");
                }
                else if (iVAlign == 0)
                {
                    m_op.SetAttribute("Y", (dWy * 10).ToString());
                    m_op.SetAttribute("PlacementY", "pmMin");
                    m_op.SetAttribute("TextDirection", "Normal");
                }
                else
                {
                    m_op.SetAttribute("Y", "0");
                    m_op.SetAttribute("PlacementY", "pmMax");
                    m_op.SetAttribute("TextDirection", "UpsideDown");
                }
                //
                if (iHAlign == 0)
                {
                    // iHAlign 0 anchors the text at pmMax, 1 centres it, and any other value gives
                    // pmMin.
                    m_op.SetAttribute("PlacementX", "pmMax");
                }
                else if (iHAlign == 1)
                {
                    m_op.SetAttribute("PlacementX", "pmCenter");
                }
                else
                {
                    m_op.SetAttribute("PlacementX", "pmMin");
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteTextOutput(XmlDocument doc, XmlElement ops, double dWy, double dHz, int iPartID)
        {
            try
            {
                // Builds the part label from three flags read with argument 0. lbPos adds CNC_Pos,
                // lbPck adds the Lay value, and lbNote adds Bem when present, joined with " / ".
                // Position 12 and Lay A give "12 / A".
                AttributeW attr;
                string text = null;
                if (mTree.NODE_AttribGet("lbPos", 0) != null)
                {
                    text = mTree.NODE_AttribGet("CNC_Pos").cVal;
                }
                if (mTree.NODE_AttribGet("lbPck", 0) != null)
                {
                    if (text != null)
                    {
                        text += " / ";
                    }
                    // If text is still null here, += yields just the Lay value, because string
                    // concatenation treats null as empty.
                    text += mTree.NODE_AttribGet("Lay").cVal;
                }
                if (mTree.NODE_AttribGet("lbNote", 0) != null)
                {
                    attr = mTree.NODE_AttribGet("Bem");
                    if (attr != null)
                    {
                        if (text != null)
                        {
                            text += " / ";
                        }
                        text += attr.cVal;
                    }
                }
                if (text != null)
                {
                    int iiPg;
                    // lbSide chooses the page by comparing the two sizes. An empty value gives
                    // page 4 when dWy < dHz and page 1 otherwise, and a non-empty value does the
                    // reverse. Without lbSide, the page comes from
                    // NcCollisionCollectionW.GetTopPage.
                    attr = mTree.NODE_AttribGet("lbSide");
                    if (attr != null)
                    {
                        if (attr.cVal == "")
                        {
                            if (dWy < dHz)
                            {
                                iiPg = 4;
                            }
                            else
                            {
                                iiPg = 1;
                            }
                        }
                        else
                        {
                            if (dWy < dHz)
                            {
                                iiPg = 1;
                            }
                            else
                            {
                                iiPg = 4;
                            }
                        }
                    }
                    else
                    {
                        iiPg = NcCollisionCollectionW.GetTopPage(mTree, iPartID);
                    }
                    WriteBeschriftung(doc, ops, dWy, dHz, text, mParams.mTextHeight, mParams.mTextDistance, 0, -1, iiPg);
                }
                // CNC_Text adds a second label, independent of the first. Its semicolon fields are
                // text, height, X, horizontal alignment and page, with empty fields dropped, so it
                // needs five non-empty fields or parsing throws and is logged.
                attr = mTree.NODE_AttribGet("CNC_Text");
                if (attr != null)
                {
                    string[] m_parm = attr.cVal.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    WriteBeschriftung(doc, ops, dWy, dHz, m_parm[0], double.Parse(m_parm[1]), double.Parse(m_parm[2]),
                        int.Parse(m_parm[3]), -1, int.Parse(m_parm[4]));
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteDreieckschnitt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // Writes two BirdsMouth elements from the depth T and the angles W1 and W2: one at
                // End and a mirrored copy at Start.
                double dX = mTree.NODE_CNC_GetPosToParent().GetX() * 10;
                double dT = mTree.NODE_ParameterGet(-1, "T") * 10;
                double dAw1 = mTree.NODE_ParameterGet(-1, "W1");
                double dAw2 = mTree.NODE_ParameterGet(-1, "W2");
                //non valid parameters?
                if ((180 - dAw1 - dAw2) < 89.99)
                {
                    // Angle pairs that sum to more than about 90.01 degrees write nothing, e.g. 45
                    // and 50.
                    return;
                }
                //
                XmlElement m_op = doc.CreateElement("BirdsMouth");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                //
                m_op.SetAttribute("Position", "End");
                int iiDir = (int)mTree.NODE_ParameterGet(-1, "RL");
                // X moves from the position by T / tan W1: W1 45 and T 2 give about 20, added for
                // RL 1 and subtracted otherwise.
                if (iiDir == 1)
                {//links
                    m_op.SetAttribute("X", (dX + dT / Math.Tan(dAw1 * Math.PI / 180)).ToString());
                    m_op.SetAttribute("RoofPitch", dAw2.ToString());
                }
                else
                {//rechts
                    m_op.SetAttribute("X", (dX - dT / Math.Tan(dAw1 * Math.PI / 180)).ToString());
                    m_op.SetAttribute("RoofPitch", dAw1.ToString());
                }
                m_op.SetAttribute("Y", "0");
                m_op.SetAttribute("BaseAngleRight", "90");
                m_op.SetAttribute("BirdsMouthDepthType", "Depth");
                m_op.SetAttribute("BirdsMouthDepthValue", dT.ToString());
                m_op.SetAttribute("PurlinWidthInfinite", "True");
                m_op.SetAttribute("DrillingParameterUse", "ManualInput");
                m_op.SetAttribute("DrillingCount", "0");
                ops.AppendChild(m_op);

                //define mirrored verzion
                m_op = (XmlElement)m_op.Clone();
                // The clone keeps the first element's X and every other attribute; only Position
                // and RoofPitch change. For RL 0 and RL 1 the pitches are swapped between End and
                // Start, and any other RL gives W1 on both.
                m_op.SetAttribute("Position", "Start");
                if (iiDir == 0)
                {
                    m_op.SetAttribute("RoofPitch", dAw2.ToString());
                }
                else
                {
                    m_op.SetAttribute("RoofPitch", dAw1.ToString());
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteAussparung(XmlDocument doc, XmlElement ops)
        {
            try
            {
                double lAs, dT;
                // La 0 keeps the reference page as FrameId. Any other La uses 4 minus the page, so
                // page 1 becomes 3 and page 3 becomes 1.
                lAs = mTree.NODE_ParameterGet(-1, "La");
                dT = mTree.NODE_ParameterGet(-1, "D") * 10;
                //
                XmlElement m_op = doc.CreateElement("OutlinedBody");
                m_op.SetAttribute("Version", "2.1.0");
                if (lAs == 0)
                {
                    m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                }
                else
                {//inverted!
                    m_op.SetAttribute("FrameId", (4 - mTree.NODE_CNC_GetReferencePage()).ToString());
                }
                m_op.SetAttribute("X", "0");
                m_op.SetAttribute("Y", "0");
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", "0");
                // D of 0 also writes DepthUsing Infinite, with Depth 0.
                m_op.SetAttribute("Depth", dT.ToString());
                if (dT == 0)
                {
                    m_op.SetAttribute("DepthUsing", "Infinite");
                }
                else
                {
                    m_op.SetAttribute("DepthUsing", "Value");
                }
                //
                PolygonW m_contour = mTree.PLATE_GetPolygon(-1);
                XmlElement m_pt;
                // Only La 1 mirrors the contour: each Y becomes the node's parameter 0 minus Y.
                // With 20, a point at 5 moves to 15.
                if (lAs == 1)
                {
                    double dz = mTree.NODE_ParameterGet(-1, 0);
                    for (int ii = 0; ii != m_contour.Count; ii++)
                    {
                        m_contour.Item(ii).Y = dz - m_contour.Item(ii).Y;
                    }
                }
                // Appending the first point closes the contour with a final Line back to the
                // start. The points are multiplied by 10 and carry no Bevel.
                m_contour.Add(m_contour.Item(0));
                m_pt = doc.CreateElement("Point");
                m_pt.SetAttribute("Version", "2.1.0");
                m_pt.SetAttribute("X", (m_contour.Item(0).X * 10).ToString());
                m_pt.SetAttribute("Y", (m_contour.Item(0).Y * 10).ToString());
                m_op.AppendChild(m_pt);
                for (int i = 1; i != m_contour.Count; i++)
                {
                    m_pt = doc.CreateElement("Line");
                    m_pt.SetAttribute("Version", "2.1.0");
                    m_pt.SetAttribute("X", (m_contour.Item(i).X * 10).ToString());
                    m_pt.SetAttribute("Y", (m_contour.Item(i).Y * 10).ToString());
                    m_op.AppendChild(m_pt);
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteKontur(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // The sign of WK sets the tool side: negative gives Right, zero or positive gives
                // Left. A positive WK also calls SetDirection(true, false); otherwise RL 1 calls
                // SetDirection(false, false).
                double dRad = mTree.NODE_ParameterGet(-1, "WK");
                //
                XmlElement m_op = doc.CreateElement("Contour");
                m_op.SetAttribute("Version", "2.1.1");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", "0");
                m_op.SetAttribute("Y", "0");
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", "0");
                //
                m_op.SetAttribute("DepthUsing", "Infinite");
                m_op.SetAttribute("Depth", "0");
                m_op.SetAttribute("ToolUsage", "Side");
                if (dRad < 0)
                {
                    m_op.SetAttribute("Align", "Right");
                }
                else
                {
                    m_op.SetAttribute("Align", "Left");
                }
                PolygonW m_poly = mTree.PLATE_GetPolygon(-1);
                if (dRad > 0)
                {
                    m_poly.SetDirection(true, false);
                }
                else if (mTree.NODE_ParameterGet(-1, "RL") == 1)
                {
                    m_poly.SetDirection(false, false);
                }
                // The last two points are dropped before writing. A polygon with fewer than three
                // points then fails at RemoveAt or Item(0), and the exception is logged.
                m_poly.RemoveAt(m_poly.Count - 1);
                m_poly.RemoveAt(m_poly.Count - 1);
                XmlElement m_pt = doc.CreateElement("ContourPoint");
                m_pt.SetAttribute("Version", "2.1.0");
                m_pt.SetAttribute("X", (m_poly.Item(0).X * 10).ToString());
                m_pt.SetAttribute("Y", (m_poly.Item(0).Y * 10).ToString());
                m_pt.SetAttribute("Bevel", "0");
                m_op.AppendChild(m_pt);
                PolyPointW pt;
                int iiNulls = 0;
                // Points with iTyp 0 are counted but not written. int.MaxValue writes a
                // ContourLine, and any other iTyp a ContourArc with radius |Typ| times 10. The
                // counter is reset only after an arc.
                for (int i = 1; i != m_poly.Count; i++)
                {
                    pt = m_poly.Item(i);
                    if (pt.iTyp == 0)
                    {
                        iiNulls++;
                    }
                    else if (pt.iTyp == int.MaxValue)
                    {
                        m_pt = doc.CreateElement("ContourLine");
                        m_pt.SetAttribute("Version", "2.1.0");
                        m_pt.SetAttribute("X", (pt.X * 10).ToString());
                        m_pt.SetAttribute("Y", (pt.Y * 10).ToString());
                        m_pt.SetAttribute("Bevel", "0");
                        m_op.AppendChild(m_pt);
                    }
                    else
                    {
                        m_pt = doc.CreateElement("ContourArc");
                        m_pt.SetAttribute("Version", "2.1.0");
                        m_pt.SetAttribute("Radius", Math.Abs(pt.Typ * 10).ToString());
                        m_pt.SetAttribute("X", (pt.X * 10).ToString());
                        m_pt.SetAttribute("Y", (pt.Y * 10).ToString());
                        // LargeArc compares the distance from the arc end to the point halfway
                        // back through the skipped points, at index i - (iiNulls + 1) / 2, with √2
                        // times the radius, which a half circle just reaches. Four skipped points
                        // use index i - 2. The direction is CW when Typ and WK have opposite
                        // signs.
                        m_pt.SetAttribute("LargeArc", (pt.GetDistanceTo(m_poly.Item(i - (iiNulls + 1) / 2)) > Math.Sqrt(2) * Math.Abs(pt.Typ)).ToString());
                        if ((pt.Typ * dRad) < 0)
                        {
                            m_pt.SetAttribute("Direction", "CW");
                        }
                        else
                        {
                            m_pt.SetAttribute("Direction", "CCW");
                        }
                        m_pt.SetAttribute("Bevel", "0");
                        m_op.AppendChild(m_pt);
                        iiNulls = 0;
                    }
                }
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        //
        private void WriteFalzOffen(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // The rotation is 90 plus W for RL 1 and 90 minus W for RL 0. The start moves by T
                // against that direction: W 0, RL 1 and T 2 give a rotation of 90 and lower Y by
                // 2, i.e. 20 on output. B gives the depth.
                XYZW m_pos = mTree.NODE_CNC_GetPosToParent();
                double dRot = 90 + mTree.NODE_ParameterGet(-1, "W") * (2 * mTree.NODE_ParameterGet(-1, "RL") - 1);
                double dDepth = -mTree.NODE_ParameterGet(-1, "T");
                BeaverDll.Common.VecXY m_ofs = new BeaverDll.Common.VecXY(Math.Cos(dRot * Math.PI / 180) * dDepth, Math.Sin(dRot * Math.PI / 180) * dDepth);
                XmlElement m_op = doc.CreateElement("Step");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", ((m_pos.GetX() + m_ofs.X) * 10).ToString());
                m_op.SetAttribute("Y", ((m_pos.GetY() + m_ofs.Y) * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", dRot.ToString());
                m_op.SetAttribute("Infinite", "false");
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet(-1, "B") * 10).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        private void WriteFalzBegrenzt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                XYZW m_pos = mTree.NODE_CNC_GetPosToParent();
                // The offset is computed with the rotation as it is before the alignment check;
                // only the written RotationZ is then reduced by 90.
                int dir = (int)mTree.NODE_ParameterGet(-1, "RL");
                double dRot = 90 + mTree.NODE_ParameterGet(-1, "W") * (2 * dir - 1);
                double dDepth = -mTree.NODE_ParameterGet(-1, "T");
                BeaverDll.Common.VecXY m_ofs = new BeaverDll.Common.VecXY(Math.Cos(dRot * Math.PI / 180) * dDepth, Math.Sin(dRot * Math.PI / 180) * dDepth);
                //BlindStep::Alignment -> Left[1] : Right[2]
                int mod = ((int)mTree.NODE_ParameterGet(-1, "La") + 1) / 2;
                // In integer arithmetic, (La + 1) / 2 maps La 0 to 0 and La 1 or 2 to 1. When the
                // result differs from RL, the rotation drops by 90, e.g. for RL 0 with La 1.
                if ((dir - mod) != 0)
                {
                    dRot -= 90;
                }
                // dDepth is reused for B times 10 as the written depth. B of 0 makes the step
                // infinite.
                dDepth = mTree.NODE_ParameterGet(-1, "B") * 10;
                XmlElement m_op = doc.CreateElement("BlindStep");
                m_op.SetAttribute("Version", "2.1.9");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", ((m_pos.GetX() + m_ofs.X) * 10).ToString());
                m_op.SetAttribute("Y", ((m_pos.GetY() + m_ofs.Y) * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", dRot.ToString());
                m_op.SetAttribute("Infinite", (dDepth == 0).ToString());
                m_op.SetAttribute("Depth", dDepth.ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        private void WriteAusblattung(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // A Slot set upright by RotationY 90 and turned about Z by 270 plus W for RL 1 or
                // 270 minus W for RL 0. Its length B is centred, and Z comes from the position.
                XYZW m_pos = mTree.NODE_CNC_GetPosToParent();
                double dRot = 270 + mTree.NODE_ParameterGet(-1, "W") * (2 * mTree.NODE_ParameterGet(-1, "RL") - 1);
                XmlElement m_op = doc.CreateElement("Slot");
                m_op.SetAttribute("Version", "2.1.0");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", (m_pos.GetX() * 10).ToString());
                m_op.SetAttribute("Y", (m_pos.GetY() * 10).ToString());
                m_op.SetAttribute("Z", (m_pos.GetZ() * 10).ToString());
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "90");
                m_op.SetAttribute("RotationZ", dRot.ToString());
                m_op.SetAttribute("AlignX", "Center");
                m_op.SetAttribute("DimensionX", (mTree.NODE_ParameterGet(-1, "B") * 10).ToString());
                m_op.SetAttribute("Infinite", "false");
                m_op.SetAttribute("Depth", (mTree.NODE_ParameterGet(-1, "T") * 10).ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        private void WriteAusblattungBegrenzt(XmlDocument doc, XmlElement ops)
        {
            try
            {
                // The rotation is W signed by the direction. The start moves by T along that
                // rotation plus 270 degrees, and this happens before dDepth is reused for B.
                XYZW m_pos = mTree.NODE_CNC_GetPosToParent();
                int dir = (int)mTree.NODE_ParameterGet(-1, "RL");
                double dRot = (mTree.NODE_ParameterGet(-1, "W") * (2 * dir - 1));
                double dDepth = mTree.NODE_ParameterGet(-1, "T");
                BeaverDll.Common.VecXY m_ofs = new BeaverDll.Common.VecXY(Math.Cos((dRot + 270) * Math.PI / 180) * dDepth, Math.Sin((dRot + 270) * Math.PI / 180) * dDepth);
                dDepth = mTree.NODE_ParameterGet(-1, "B") * 10;
                double dLa = mTree.NODE_ParameterGet(-1, "La");
                //alignment and rotation differ from crooked side
                XmlElement m_op = doc.CreateElement("BlindSlot");
                m_op.SetAttribute("Version", "2.1.9");
                m_op.SetAttribute("FrameId", mTree.NODE_CNC_GetReferencePage().ToString());
                m_op.SetAttribute("X", ((m_pos.GetX() + m_ofs.X) * 10).ToString());
                m_op.SetAttribute("Y", ((m_pos.GetY() + m_ofs.Y) * 10).ToString());
                m_op.SetAttribute("Z", "0");
                m_op.SetAttribute("RotationX", "0");
                m_op.SetAttribute("RotationY", "0");
                m_op.SetAttribute("RotationZ", dRot.ToString());
                // This is the same (La + 1) / 2 test as in WriteFalzBegrenzt: a mismatch with RL
                // aligns Left, and a match aligns Right.
                int check = ((int)dLa + 1) / 2;
                if ((dir - check) != 0)
                {
                    m_op.SetAttribute("AlignX", "Left");
                }
                else
                {
                    m_op.SetAttribute("AlignX", "Right");
                }
                m_op.SetAttribute("DimensionX", (mTree.NODE_ParameterGet(-1, "L") * 10).ToString());
                m_op.SetAttribute("Infinite", (dDepth == 0).ToString());
                m_op.SetAttribute("Depth", dDepth.ToString());
                ops.AppendChild(m_op);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
    }
}
