/*
 * Turns 2D drawing calls into a flat list of string tokens instead of pixels. Each primitive
 * appends a letter code followed by its values: "L" with two end points, "C" with a packed colour,
 * "S" and "P" for style and pen number, "F" or "f" with a point count and coordinates, and "D" for
 * a text record. Every point passes through GetViewPointD, which shifts base view coordinates by
 * mOrigin. Between DrawBegingGroup and DrawEndGroup, lines and pen changes are buffered and their
 * bounds tracked, then emitted as a "G" block closed by "Y"; the bitmap-backed Graphics serves
 * only to measure text.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
  public class Device2Dmba : Device2D
  {
    /// <summary>
    /// Style index from the last CreatePen call, or -1 when it was negative or failed;
    /// convertPenStyle maps it to an output style code.
    /// </summary>
    private long mPenStyle = -1;

    /// <summary>
    /// Output list that every record is appended to, directly or after group buffering.
    /// </summary>
    private stringCollection mLinesRef;
    private string mGroupName = "";
    /// <summary>
    /// Buffer for group content; only DrawLine, setRGBPen and setPen write here while mIsGroup is
    /// set.
    /// </summary>
    private stringCollection mGroupLines;
    private bool mIsGroup = false;
    /// <summary>
    /// Set by DrawAndFillRoundRect for the vicado type so that the next DrawText closes the open
    /// "PosCircle" group with "Y".
    /// </summary>
    private bool mIsVicPosMark = false;

    /// <summary>
    /// View-space bounds grown by DrawLine; DrawBegingGroup resets them to the opposite ±1e16
    /// extremes so the first point replaces both.
    /// </summary>
    private VecXY mGroupMin = new VecXY();
    private VecXY mGroupMax = new VecXY();


    private int mCurrentRGBPen = Int32.MinValue;
    private int mCurrentRGBBrushPen = Int32.MinValue;

    private Graphics mGraphics;

    /// <summary>
    /// Width last emitted by setPen; float.MinValue guarantees that the next setPen call differs
    /// and writes a new "S"/"P" pair.
    /// </summary>
    private float mPenWidthMM = float.MinValue;

    public eMBAType mMbaTyp = eMBAType.invalid;
    public VecXY mOrigin = new VecXY();

    /// <summary>
    /// Pen widths in millimetres; setPen writes the matching index plus one as the pen number, so
    /// 0.35 becomes "P 3".
    /// </summary>
    private float[] mPenWidthTable = new float[] { 0.18F, 0.25F, 0.35F, 0.5F, 0.7F, 1F, 1.4F, 2.0F, 0.18F };
    /// <summary>
    /// Output style codes for pen styles 0 to 3; convertPenStyle maps any other index to 1.
    /// </summary>
    private int[] mPenStyleTable = new int[] { 1, 6, 3, 4 };

    public Device2Dmba(stringCollection linesRef, eMBAType MBA, Rectangle rect, D2DStyleTables NormStyles)
      : base(rect, NormStyles)
    {
      mLinesRef = linesRef;
      mMbaTyp = MBA;
      // The Graphics only measures text and supplies DpiY; nothing drawn on the bitmap is read
      // back.
      Bitmap tempBmp = new Bitmap(rect.Width, rect.Height);
      mGraphics = Graphics.FromImage(tempBmp);
      mGraphics.PageUnit = GraphicsUnit.Pixel;
      this.SetDevice(mGraphics);
    }

    public override Pen CreatePen(Color c, int styleItem, byte PenWidthMM)
    {
      // Records styleItem before the range check, so a later setPen uses it even when this call
      // returns null.
      try
      {
        mPenStyle = styleItem;
        if (styleItem < 0)
        {
          return null;
        }
        // PenWidthMM is read as hundredths of a millimetre: 35 gives 0.35, which FindPenIndex
        // matches exactly.
        float fWidth = GetPenWidth(graph, PenWidthMM);
        Pen p = this.mNormTableRef.mPens[styleItem].GetGdiPen(c, 1.0F);
        p.Width = fWidth;
        return p;
      }
      catch
      {
        // Any failure, such as a style index outside the pen table, resets the style so
        // convertPenStyle falls back to 1.
        mPenStyle = -1;
        return null;
      }
    }

    public override float GetPenWidth(Graphics g, byte HeightInMM100)
    {
      // The Graphics argument is ignored; the width depends only on the byte value.
      float fWidth = HeightInMM100 / 100F;
      return fWidth;
    }

    public override VecXY GetViewPointD(double x, double y)
    {
      // Adds mOrigin after the base transform, so every emitted coordinate is offset by it.
      VecXY viewPoint = base.GetViewPointD(x, y);
      return mOrigin + viewPoint;
    }


    #region ZeichnungsFunktion
    /// <summary>
    /// Die Funktion Zeichnet einen Text.
    /// </summary>
    public override void DrawText(string text, byte iFont, eTextPlacePoint placePoint, double x, double y, double dAngle)
    {
      try
      {
        // Blank or whitespace-only text produces no record and no colour change.
        if (text.Trim().Length < 1)
        {
          return;
        }
        // A ß followed by s would first become "sss", which the second replace collapses back to
        // "ss".
        text = text.Replace("ß", "ss");
        text = text.Replace("sss", "ss");
        D2DTextMM d2dFont = new D2DTextMM(mNormTableRef.mFontList[iFont].mFont, mNormTableRef.mFontList[iFont].mFont.Size * MM_INCH * 0.01F, true);
        // The cast throws for a non-solid brush; the catch below logs it and nothing further is
        // written.
        SolidBrush bru = (SolidBrush)brush;
        this.setRGBBrushPen(bru.Color);
        VecXY pos = this.GetViewPointD(x, y);
        float scal = d2dFont.GetScal(this.mGraphics);
        SizeF sText = mGraphics.MeasureString(text, d2dFont.textFont);
        // Millimetres per device pixel vertically; the measured width and the transform are both
        // scaled by it.
        float yp = (MM_INCH / mGraphics.DpiY);
        double width = sText.Width * scal * yp;
        float hMM = (float)d2dFont.heightInMM;
        float widthMM = (float)width;
        // The matrix is built in order: font scale, place-point offset, pixel-to-mm scale, shift
        // left by half the width, optional rotation, then move to the view position.
        System.Drawing.Drawing2D.Matrix mat = new System.Drawing.Drawing2D.Matrix();
        SizeF pPtOff = new SizeF(1.0F, 1.0F);
        d2dFont.getScalMatrix(scal, ref mat);
        d2dFont.GetPlacePointMatrix(mGraphics, scal, 1.0f, placePoint, text, ref mat, ref pPtOff);
        mat.Scale(yp, yp, System.Drawing.Drawing2D.MatrixOrder.Append);
        mat.Translate(-0.5F * widthMM, 0, System.Drawing.Drawing2D.MatrixOrder.Append);
        if (Math.Abs(dAngle) > 0.0001)
        {
          // Matrix.Rotate takes degrees; the sign is negated, and angles within 0.0001 of zero
          // skip rotation.
          mat.Rotate((float)-doubleObj.ValueToFloat(dAngle), System.Drawing.Drawing2D.MatrixOrder.Append);
        }
        mat.Translate(pos.fX, pos.fY, System.Drawing.Drawing2D.MatrixOrder.Append);
        PointF[] pt = new PointF[1];
        pt[0].X = 0;
        pt[0].Y = 0;
        // Transforming the origin yields the text anchor written as the record's X and Y.
        mat.TransformPoints(pt);

        // IndexOf > 0 means characters are replaced only when the first occurrence is past the
        // first character; a leading ° or % leaves the text unchanged.
        if (text.IndexOf('°', 0) > 0)
        {
          text = text.Replace('°', 'G');
        }
        if (text.IndexOf('%', 0) > 0)
        {
          text = text.Replace('%', 'P');
        }

        string sDAngle = dAngle.ToString();
        // Writes the angle with a comma as decimal separator; the other numbers use the current
        // culture's ToString.
        sDAngle = sDAngle.Replace(".", ",");
        // Text record: "D", anchor X, Y, height mm, width mm, angle, font name, two fixed "1"
        // fields and the text.
        mLinesRef.Add("D");
        mLinesRef.Add(pt[0].X.ToString());
        mLinesRef.Add(pt[0].Y.ToString());
        mLinesRef.Add(hMM.ToString());
        mLinesRef.Add(widthMM.ToString());
        mLinesRef.Add(sDAngle);
        mLinesRef.Add(d2dFont.textFont.Name);
        mLinesRef.Add("1");
        mLinesRef.Add("1");
        mLinesRef.Add(text);
        if (!mIsVicPosMark)
        {
          // Writes one "0" per character, so "AB" gives "00".
          int rest = text.Length;
          string s = "";
          for (int i = 0; i < rest; i++)
          {
            s += "0";
          }
          mLinesRef.Add(s);
        }
        else
        {
          // Position-mark text writes "10" and then "Y", which ends the "G" block
          // DrawAndFillRoundRect left open, and clears the flag so the next text is ordinary.
          mLinesRef.Add("10");
          mIsVicPosMark = false;
          mLinesRef.Add("Y");
        }
      }
      catch (Exception luEx)
      {
        Globals.AddError(luEx);
      }
    }

    public override void DrawText(string text, byte iTable, eTextPlacePoint pPt, RectangleXY rect,
      double x, double y, double angle)
    {
      // The rectangle is ignored; placement comes only from x, y and the place point.
      this.DrawText(text, iTable, pPt, x, y, angle);
    }

    private void Add_ColorWidthStyle()
    {
      // Fixed black colour, pen 1 and style 1.
      mLinesRef.Add("C"); // schwarz (audocad-Farbe 0)
      mLinesRef.Add("0");
      mLinesRef.Add("P");
      mLinesRef.Add("1");
      mLinesRef.Add("S");
      mLinesRef.Add("1");
    }

    /// <summary>
    /// Edge flag goes into "S" as 1 with edge or -1 without, pen is fixed at 2, and cnt is the
    /// number of points, not coordinate values.
    /// </summary>
    private void Add_FillPolyHead(int cnt, bool withEdge)
    {
      if (withEdge)
      {
        mLinesRef.Add("S");
        mLinesRef.Add("1");
      }
      else
      {
        mLinesRef.Add("S");
        mLinesRef.Add("-1");
      }
      mLinesRef.Add("P");
      mLinesRef.Add("2");
      mLinesRef.Add("F");
      mLinesRef.Add(cnt.ToString());
    }
    /// <summary>
    /// Same as Add_ColorWidthStyle but with pen 2, ending with an "L" token.
    /// </summary>
    private void AddStandardLabelColorLineStyle()
    {
      mLinesRef.Add("C"); // schwarz (audocad-Farbe 0)
      mLinesRef.Add("0");
      mLinesRef.Add("P");
      mLinesRef.Add("2");
      mLinesRef.Add("S");
      mLinesRef.Add("1");
      mLinesRef.Add("L"); //  durchgehende Linie
    }

    public override void DrawLine(double x1, double y1, double x2, double y2)
    {
      // Resetting mPenWidthMM forces setPen to write style and pen before every line, even when
      // the width is unchanged.
      if (pen != null)
      {
        this.setRGBPen(pen.Color);
        this.mPenWidthMM = float.MinValue;
        this.setPen(pen);
      }
      stringCollection lref = mLinesRef;
      if (mIsGroup)
      {
        lref = mGroupLines;
      }
      lref.Add("L");
      VecXY p1 = GetViewPointD(x1, y1);
      VecXY p2 = GetViewPointD(x2, y2);
      // Bounds grow on every line, grouped or not; only DrawBegingGroup resets them.
      this.mGroupMax.X = Math.Max(mGroupMax.X, p1.X);
      this.mGroupMax.X = Math.Max(mGroupMax.X, p2.X);
      this.mGroupMin.X = Math.Min(mGroupMin.X, p1.X);
      this.mGroupMin.X = Math.Min(mGroupMin.X, p2.X);
      this.mGroupMax.Y = Math.Max(mGroupMax.Y, p1.Y);
      this.mGroupMax.Y = Math.Max(mGroupMax.Y, p2.Y);
      this.mGroupMin.Y = Math.Min(mGroupMin.Y, p1.Y);
      this.mGroupMin.Y = Math.Min(mGroupMin.Y, p2.Y);

      lref.Add(p1.X.ToString());
      lref.Add(p1.Y.ToString());
      lref.Add(p2.X.ToString());
      lref.Add(p2.Y.ToString());
    }

    public override void DrawBegingGroup(string name)
    {
      mIsGroup = true;
      this.mGroupName = name;
      // ±1e16 sentinels let DrawEndGroup recognise a group whose bounds never received a point.
      this.mGroupMin = new VecXY(1e16, 1e16);
      this.mGroupMax = new VecXY(-1e16, -1e16);
      this.mGroupLines = new stringCollection();
    }
    public override void DrawEndGroup()
    {
      try
      {
        // The flag is cleared before the checks, so later drawing goes straight to mLinesRef even
        // when the group is dropped.
        this.mIsGroup = false;
        if (mGroupLines == null)
        {
          return;
        }
        if (mGroupLines.Count < 1)
        {
          return;
        }
        // Bounds still above 1e15 mean no line updated them; the group is then not emitted.
        if (mGroupMax.X > 1e15)
        {
          return;
        }
        if (mGroupMax.Y > 1e15)
        {
          return;
        }
        stringCollection lref = this.mLinesRef;
        // Header: "G", min X, min Y, max X, max Y and the group name, then the buffered tokens,
        // then "Y".
        this.mLinesRef.Add("G");
        this.mLinesRef.Add(mGroupMin.X.ToString());
        this.mLinesRef.Add(mGroupMin.Y.ToString());
        this.mLinesRef.Add(mGroupMax.X.ToString());
        this.mLinesRef.Add(mGroupMax.Y.ToString());
        this.mLinesRef.Add(mGroupName);
        foreach (string s in mGroupLines)
        {
          lref.Add(s);
        }
        lref.Add("Y");
        this.mIsGroup = false;
        this.mGroupLines.Clear();
        this.mGroupLines = null;
      }
      catch (Exception)
      {
      }
    }

    public void DrawObj2DList(Obj2DList toDrawObjs, eObj2DTypes ExcludeFilter)
    {
      foreach (Obj2D o2d in toDrawObjs)
      {
        // Vertical surfaces are always skipped, as is the caller's excluded type.
        if ((o2d.typ == eObj2DTypes.vertical_surface) || (o2d.typ == ExcludeFilter))
        {
          continue;
        }
        if (o2d.boxTyp == eBoxTypes.inactive)
        {
          // Inactive boxes are drawn with the default colour and style 0, whatever their own
          // colours and style.
          this.pen = this.CreatePen(Device2D.DefaultColor, 0, o2d.mPenIndex);
        }
        else
        {
          if (o2d.mEdgeColor == Color.Empty)
          {
            o2d.mEdgeColor = Color.Black;
          }
          pen = this.CreatePen(o2d.mEdgeColor, o2d.mPenStyle, o2d.mPenIndex);
          if (pen == null)
          {
            pen = new Pen(o2d.mEdgeColor);
          }
        }
        if (o2d.mHatchName != null)
        {
          // mHatchName is used as a bitmap file path for a texture brush.
          brush = new TextureBrush(new Bitmap(o2d.mHatchName));
        }
        else
        {
          if (o2d.mHatchStyle < 0)
          {
            brush = new SolidBrush(o2d.mFillColor);
          }
          else
          {
            // A non-negative mHatchStyle is cast directly to the GDI+ HatchStyle enum, with edge
            // colour as foreground.
            brush = new HatchBrush((HatchStyle)(int)o2d.mHatchStyle, o2d.mEdgeColor, o2d.mFillColor);
          }
        }
        o2d.Draw(this);
        // Disposes the base's current pen and brush once each object has drawn itself.
        this.mCurrentPen.Dispose();
        this.mCurrentBrush.Dispose();
      }
    }

    private void setRGBPen(Color c)
    {
      // Unlike setRGBBrushPen, this colour follows group buffering.
      int clr = this.RGB_To_int(c);
      stringCollection lref = this.mLinesRef;
      if (mIsGroup)
      {
        lref = mGroupLines;
      }
      this.mCurrentRGBPen = clr;
      lref.Add("C");
      lref.Add(clr.ToString());
    }
    private void setRGBBrushPen(Color c)
    {
      int clr = this.RGB_To_int(c);
      this.mCurrentRGBBrushPen = clr;

      // Always goes to mLinesRef, even inside a group.
      this.mLinesRef.Add("C");
      this.mLinesRef.Add(clr.ToString());
    }

    private int FindPenIndex(float width)
    {
      // First pass: an entry within 0.01 mm wins; the duplicate 0.18 at the end is never reached
      // because index 0 matches first.
      float fDiff = float.MinValue;
      int entries = mPenWidthTable.Length;
      for (int i = 0; i < entries; i++)
      {
        fDiff = Math.Abs(width - mPenWidthTable[i]);
        if (fDiff < 0.01F)
        {
          return i;
        }
      }
      // Second pass picks the nearest entry: 0.4 is 0.05 from 0.35 and 0.1 from 0.5, so index 2.
      // Only a width no difference compares below, such as NaN, yields -1.
      int bestIndex = -1;
      float bestDiff = float.MaxValue;
      for (int i = 0; i < entries; i++)
      {
        fDiff = Math.Abs(width - mPenWidthTable[i]);
        if (fDiff < bestDiff)
        {
          bestIndex = i;
          bestDiff = fDiff;
        }
      }
      return bestIndex;
    }

    private int convertPenStyle()
    {
      try
      {
        if (mPenStyle < 0)
        {
          return 1;
        }
        // An index beyond the table throws; the catch logs it and falls back to 1.
        return mPenStyleTable[mPenStyle];
      }
      catch(Exception ex)
      {
        Globals.AddError(ex);
        return 1;
      }
    }

    private void setPen(Pen p)
    {
      // Emits only when the width differs from the last emitted one; callers reset mPenWidthMM to
      // force output.
      if (Math.Abs(p.Width - mPenWidthMM) > 0)
      {
        // Plus one makes the pen number 1-based; a -1 result becomes 0 and writes nothing.
        int PenIndex = this.FindPenIndex(p.Width) + 1;
        if (PenIndex > 0)
        {
          stringCollection lref = this.mLinesRef;
          if (mIsGroup)
          {
            lref = mGroupLines;
          }
          lref.Add("S");
          int penStyle = this.convertPenStyle();
          lref.Add(penStyle.ToString());
          lref.Add("P");
          lref.Add(PenIndex.ToString());
          mPenWidthMM = p.Width;
        }
      }
    }

    /// <summary>
    /// Die Funktion Zeichnet einen Dreickes.
    /// <para>
    /// die kompletten Parameter einer Funktion sind (geordnet):
    /// Pos1X, Pos1Y, Pos2X, Pos2Y,Pos3X,Pos3Y
    /// </para>
    /// </summary>
    public override void FillTriangle(VecXYZ P1, VecXYZ P2, VecXYZ P3)
    {
      // Forces the next setPen to emit pen data after this fill.
      mPenWidthMM = float.MinValue;
      VecXY p1 = GetViewPointD(P1.X, P1.Y);
      VecXY p2 = GetViewPointD(P2.X, P2.Y);
      VecXY p3 = GetViewPointD(P3.X, P3.Y);
      // With no brush, nothing is written; other brush types also write nothing.
      if (this.brush == null)
      {
        return;
      }
      if (this.brush is HatchBrush)
      {
        string sHatchStyle = "";
        HatchBrush hb = (HatchBrush)brush;
        Color c = hb.ForegroundColor;
        this.setRGBBrushPen(c);
        // BackwardDiagonal maps to "Windows-Standard 4"; every other hatch style maps to
        // "Windows-Standard 1".
        if (hb.HatchStyle == HatchStyle.BackwardDiagonal)
        {
          sHatchStyle = "Windows-Standard 4";
        }
        else
        {
          sHatchStyle = "Windows-Standard 1";
        }

        this.mLinesRef.Add("S");
        this.mLinesRef.Add("-1");
        // Lower-case "f" marks a hatched fill; the four points repeat p1 to close the triangle,
        // followed by two "0" fields.
        this.mLinesRef.Add("f");
        this.mLinesRef.Add("4");
        this.mLinesRef.Add(p1.X.ToString());
        this.mLinesRef.Add(p1.Y.ToString());
        this.mLinesRef.Add(p2.X.ToString());
        this.mLinesRef.Add(p2.Y.ToString());
        this.mLinesRef.Add(p3.X.ToString());
        this.mLinesRef.Add(p3.Y.ToString());
        this.mLinesRef.Add(p1.X.ToString());
        this.mLinesRef.Add(p1.Y.ToString());
        this.mLinesRef.Add(sHatchStyle);
        this.mLinesRef.Add("0");
        this.mLinesRef.Add("0");
        return;
      }
      if (this.brush is SolidBrush)
      {
        SolidBrush sb = (SolidBrush)brush;
        this.setRGBBrushPen(sb.Color);
        // Solid fill: pen 1, no edge, "F" with four points, the last repeating p1.
        this.mLinesRef.Add("P");
        this.mLinesRef.Add("1");
        this.mLinesRef.Add("S");
        this.mLinesRef.Add("-1");
        this.mLinesRef.Add("F");
        this.mLinesRef.Add("4");
        this.mLinesRef.Add(p1.X.ToString());
        this.mLinesRef.Add(p1.Y.ToString());
        this.mLinesRef.Add(p2.X.ToString());
        this.mLinesRef.Add(p2.Y.ToString());
        this.mLinesRef.Add(p3.X.ToString());
        this.mLinesRef.Add(p3.Y.ToString());
        this.mLinesRef.Add(p1.X.ToString());
        this.mLinesRef.Add(p1.Y.ToString());
      }
    }

    public override void FillTriangle(VecXY P1, VecXY P2, VecXY P3)
    {
      VecXYZ P1XYZ = new VecXYZ(P1.X, P1.Y, 0);
      VecXYZ P2XYZ = new VecXYZ(P2.X, P2.Y, 0);
      VecXYZ P3XYZ = new VecXYZ(P3.X, P3.Y, 0);
      this.FillTriangle(P1XYZ, P2XYZ, P3XYZ);
    }

    public override void DrawLine(VecXY worldPoint1, VecXY worldPoint2)
    {
      this.DrawLine(worldPoint1.X, worldPoint1.Y, worldPoint2.X, worldPoint2.Y);
    }

    public override void DrawAndFillRoundRect(RectangleXY BoundingRect, double roundEdgeX, double roundEdgeY)
    {
      RectangleXY rd = this.GetViewRectD(BoundingRect);
      // The rounding parameters are ignored; the outline always comes from FillPosMarkCoordColl,
      // which never returns null.
      doubleCollection col = this.FillPosMarkCoordColl(rd, true);
      if (col == null)
      {
        return;
      }
      mLinesRef.Add("G");

      mLinesRef.Add(rd.Left.ToString());
      mLinesRef.Add(rd.Top.ToString());
      mLinesRef.Add(rd.Right.ToString());
      mLinesRef.Add(rd.Bottom.ToString());
      mLinesRef.Add("PosCircle");
      // Number of points: a closed outline has 42 values, so c is 21.
      int c = col.Count / 2;
      if (mMbaTyp == eMBAType.vicado)
      {
        // For vicado only the "G" header is written here; the next DrawText supplies the content
        // and the closing "Y".
        this.mIsVicPosMark = true;
      }
      else
      {
        // Otherwise a white fill without edge is followed by the same outline with an edge in the
        // pen colour, or black, then "Y".
        setRGBBrushPen(Color.White);
        this.Add_FillPolyHead(c, false);
        foreach (doubleObj d in col)
        {
          mLinesRef.Add(d.mVal.ToString());
        }
        if (pen != null)
        {
          setRGBBrushPen(pen.Color);
        }
        else
        {
          setRGBBrushPen(Color.Black);
        }
        this.Add_FillPolyHead(c, true);
        foreach (doubleObj d in col)
        {
          mLinesRef.Add(d.mVal.ToString());
        }
        mLinesRef.Add("Y");
      }
    }

    public override void DrawAndFillRect(RectangleXY BoundingRect)
    {
      if (this.brush is SolidBrush)
      {
        SolidBrush sb = (SolidBrush)brush;
        this.setRGBBrushPen(sb.Color);
      }
      else if (this.brush is HatchBrush)
      {
        HatchBrush hb = (HatchBrush)brush;
        this.setRGBBrushPen(hb.ForegroundColor);
      }
      else
      {
        // Without a solid or hatch brush the colour is white, and a null brush returns after this
        // colour is written.
        this.setRGBBrushPen(Color.White);
      }
      RectangleXY rd= this.GetViewRectD(BoundingRect);
      // Five points: four corners and the first corner again to close the outline.
      doubleCollection pts = new doubleCollection();
      pts.Add(rd.Left);
      pts.Add(rd.Top);
      pts.Add(rd.Right);
      pts.Add(rd.Top);
      pts.Add(rd.Right);
      pts.Add(rd.Bottom);
      pts.Add(rd.Left);
      pts.Add(rd.Bottom);
      pts.Add(rd.Left);
      pts.Add(rd.Top);
      if (brush == null)
      {
        return;
      }
      this.Add_FillPolyHead(pts.Count /2,false);
      foreach (doubleObj d in pts)
      {
        mLinesRef.Add(d.mVal.ToString());
      }
      if (pen != null)
      {
        // Edge colour goes through setRGBPen, while fill colour went through setRGBBrushPen.
        setRGBPen(pen.Color);
      }
      else
      {
        setRGBPen(Color.Black);
      }
      this.Add_FillPolyHead(pts.Count / 2, true);
      foreach (doubleObj d in pts)
      {
        mLinesRef.Add(d.mVal.ToString());
      }
    }

    #endregion


    // -----------------------------------------------------------------------------------------
    #region private Funktionen beginnend
    private int RGB_To_int(Color c)
    {
      // Packs red into the low byte, then green, then blue: pure red gives 255 and pure blue gives
      // 16711680.
      int RGB = c.R + c.G * 256 + c.B * 256 * 256;
      return RGB;
    }

    private doubleCollection FillPosMarkCoordColl(RectangleXY viewRect, bool backToStartPoint)
    { 
      double width = viewRect.Width * 0.5;
      double height = viewRect.Height * 0.5;
      double dCircleMaxRadius = viewRect.Height/2.1;
      double dConDis = (viewRect.Width- dCircleMaxRadius*2) * 0.5;
      double dConLen = (viewRect.Height - dCircleMaxRadius * 2) * 0.5;
      // Centre uses Bottom plus half the height, so Bottom is taken as the smaller Y.
      VecXY CenterPoint = new VecXY(viewRect.Left + width, viewRect.Bottom + height);
      VecXY ociCenter = new VecXY(CenterPoint.X - dConDis, CenterPoint.Y - dConLen);
      double d = 4.0;
      double ar = Math.PI / 2;
      ar = ar / d;
      VecXYCollection b2ToCenter = new VecXYCollection() ;
      // i runs 1 to 3, leaving out 0° and 90°, which the straight-edge points already supply.
      for (int i = 1; i < (int)d; i++)
      {
        b2ToCenter.Add(new VecXY(dCircleMaxRadius * Math.Cos(ar * i), dCircleMaxRadius * Math.Sin(ar * i)));
      }

      doubleCollection colret = new doubleCollection();
      colret.Add(new doubleObj( CenterPoint.X-dConDis));
      colret.Add(new doubleObj( CenterPoint.Y-height));
      // Arcs alternate direction (reverse, forward) so the points trace the outline continuously
      // around the four corners.
      for (int i = b2ToCenter.Count ; i != 0; i--)
      {
        colret.Add(new doubleObj(ociCenter.X- b2ToCenter[i-1].X));
        colret.Add(new doubleObj(ociCenter.Y- b2ToCenter[i-1].Y));
      }
      colret.Add(new doubleObj( CenterPoint.X-width));
      colret.Add(new doubleObj( CenterPoint.Y-dConLen));
      colret.Add(new doubleObj( CenterPoint.X-width));
      colret.Add(new doubleObj(CenterPoint.Y + dConLen));
      // Moving the arc centre to the next corner reuses the same offsets with the signs changed.
      ociCenter.Y = CenterPoint.Y + dConLen;
      for (int i = 0; i < b2ToCenter.Count; i++)
      {
        colret.Add(new doubleObj(ociCenter.X- b2ToCenter[i].X));
        colret.Add(new doubleObj(ociCenter.Y+b2ToCenter[i].Y));
      }
      colret.Add(new doubleObj( CenterPoint.X-dConDis));
      colret.Add(new doubleObj( CenterPoint.Y+height));
      colret.Add(new doubleObj( CenterPoint.X+dConDis));
      colret.Add(new doubleObj( CenterPoint.Y+height));
      ociCenter.X = CenterPoint.X + dConDis;
      for (int i = b2ToCenter.Count ; i != 0 ;i--)
      {
        colret.Add(new doubleObj(ociCenter.X+b2ToCenter[i-1].X));
        colret.Add(new doubleObj(ociCenter.Y+b2ToCenter[i-1].Y));
      }
      colret.Add(new doubleObj(CenterPoint.X + width));
      colret.Add(new doubleObj(CenterPoint.Y + dConLen));
      colret.Add(new doubleObj(CenterPoint.X + width));
      colret.Add(new doubleObj(CenterPoint.Y - dConLen));
      ociCenter.Y = CenterPoint.Y - dConLen;
      for (int i = 0; i < b2ToCenter.Count; i++)
      {

        colret.Add(new doubleObj(ociCenter.X+b2ToCenter[i].X));
        colret.Add(new doubleObj(ociCenter.Y-b2ToCenter[i].Y));
      }
      colret.Add(new doubleObj( CenterPoint.X+dConDis));
      colret.Add(new doubleObj( CenterPoint.Y-height));
      // Repeats the start point so consumers receive a closed polygon.
      if (backToStartPoint)
      {
        colret.Add(new doubleObj(CenterPoint.X - dConDis));
        colret.Add(new doubleObj(CenterPoint.Y - height));
      }

      return colret;
    }

    #endregion


  }
}
