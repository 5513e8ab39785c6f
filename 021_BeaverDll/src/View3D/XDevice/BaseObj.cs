/*
 * Wraps model objects as Direct3D 9 drawables that share one D3DSolidDevice. A model object is
 * passed to Create, which fills device resources, and Draw then sets device state and renders
 * them. ObjCollection gathers these objects so they can be released together. Each subclass frees
 * its own resources in an overridden Dispose, which its finalizer also calls. D3DTextObj draws
 * screen text, optionally re-projecting a 3D anchor on every frame, and LineObj draws one coloured
 * segment from a two-vertex buffer.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using SharpDX;
using SharpDX.Direct3D9;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BeaverDll.View3D.XDevice
{

    public class ObjCollection : System.Collections.Generic.List<XDevice.BaseObj>
    {
        /// <summary>
        /// This Add hides List.Add rather than overriding it, so null is dropped only when the call
        /// goes through an ObjCollection reference; calls through a List&lt;BaseObj&gt; reference
        /// reach the base method.
        /// </summary>
        public void Add(BaseObj SolidObj)
        {
            if (SolidObj != null) base.Add(SolidObj);
        }
        /// <summary>
        /// Every non-null element is disposed, but the entries stay in the list afterwards.
        /// </summary>
        public void Dispose()
        {
            foreach (XDevice.BaseObj oNow in this)
            {
                if (oNow != null) oNow.Dispose();
            }
        }
    }
    #region public class BaseObj
    /// <summary>
    /// Base for the device objects: it stores the owning device, material index, tree id and box
    /// type, and its virtual members do nothing (Create reports failure) until a subclass overrides
    /// them.
    /// </summary>
    public class BaseObj
    {
        protected D3DSolidDevice mParentDevice = null;
        public short mMaterialItem = 0;
        protected int mTreeID = 0;
        public eBoxTypes mBoxTyp;

        public BaseObj(D3DSolidDevice device)
        {
            mParentDevice = device;
        }
        /// <summary>
        /// The virtual Dispose runs here, so a subclass override also runs during finalization when
        /// the object was never disposed explicitly.
        /// </summary>
        ~BaseObj()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// True, bei Erfolg
        /// </summary>
        public virtual bool Create(MBaseObj TObj)
        {
            return false;
        }
        public virtual void Draw(int MatItem)
        {
        }
        public virtual void DrawEdges(SharpDX.Direct3D9.Material mat, bool bSetEdgeColor)
        {
        }


        public int MaterialItem
        {
            get { return mMaterialItem; }
        }
        public int TreeID
        {
            get { return mTreeID; }
        }
    }
    #endregion
    public class D3DTextObj : BaseObj
    {
        private string msText;
        private System.Drawing.Point mPoint;
        private SharpDX.Mathematics.Interop.RawColorBGRA mColor; // (==> int mColor;)
        private SharpDX.Direct3D9.Font mDFont;
        internal VecXYZ mGlobalPoint;

        /// <summary>
        /// Uses a fixed Arial font, 18 pixels high and 8 wide, and copies the colour channel by
        /// channel into the BGRA struct that DrawText expects.
        /// </summary>
        public D3DTextObj(D3DSolidDevice dev, string txt, System.Drawing.Color col)
                             : base(dev)// Kovention funktioniert hier nicht bei vererbten Konstruktoren
        {
            msText = txt;
            //Alles umrechnen auf sharp SharpDX.Mathematics.Interop.RawColorBGRA
            mColor.R  = col.R;
            mColor.G  = col.G;
            mColor.B  = col.B;
            mColor.A  = col.A;
            //Der "Widestring" wird fest auf Arial gesetzt!
            mDFont = new SharpDX.Direct3D9.Font(dev.device,
                              18, 8, // Höhe, Breite(nimmt 0 den Standart!)
                              FontWeight.Normal,
                              0, false,
                              FontCharacterSet.Default,  //Default ist nach dem Hungarianschen Grünsäumchen das UndefinedCharSet ==> alle CharSets
                              FontPrecision.Default,
                              FontQuality.ClearType,     //=> CLEARTYPE_QUALITY = Microsoft: Attempts to give the appearance of smoothed (anti-aliased) text by using a filter to smooth the edges of the letters against the background. LOGFONT.lfQuality == CLEARTYPE_QUALITY 
                                                         //siehe auch MSDN zum  CreateFont & LOGFONT structure
                              FontPitchAndFamily.Default,
                              "Arial");
            // Preloading builds the glyphs for this string now, so the first Draw does not have
            // to.
            mDFont.PreloadText(txt);
        }
        //Konstruktor mit font-Bemasselung
        public D3DTextObj(D3DSolidDevice dev, string txt, System.Drawing.Color col, int fontheight, string fontName, int treeID)
                                    : base(dev)// Kovention funktioniert hier nicht bei vererbten Konstruktoren
        {
            // Null or empty names fall back to Arial. The width is half the height, so fontheight
            // 20 gives a 20x10 font. Pitch is Variable here, where the short constructor uses
            // Default, and only this constructor sets a tree id.
            if (fontName == null || fontName == string.Empty) fontName = "Arial";
            mTreeID = treeID;
            msText = txt;
            //Alles umrechnen auf sharp SharpDX.Mathematics.Interop.RawColorBGRA
            mColor.R =  col.R;
            mColor.G =  col.G;
            mColor.B =  col.B;
            mColor.A =  col.A;
            mDFont = new SharpDX.Direct3D9.Font(dev.device,
                              (int)fontheight, (int)(fontheight * 0.5),         // Höhe, Breite(nimmt 0 den Standart!)
                              FontWeight.Normal,
                              0, false,
                              FontCharacterSet.Default,                         //Default ist nach dem Hungarianschen Grünsäumchen das UndefinedCharSet ==> alle CharSets
                              FontPrecision.Default,
                              FontQuality.ClearType,                             //=> CLEARTYPE_QUALITY = Microsoft: Attempts to give the appearance of smoothed (anti-aliased) text by using a filter to smooth the edges of the letters against the background. LOGFONT.lfQuality == CLEARTYPE_QUALITY 
                                                                                 //siehe auch MSDN zum  CreateFont & LOGFONT structure
                              FontPitchAndFamily.Variable,
                              fontName);
            mDFont.PreloadText(txt);
        }

        ~D3DTextObj()
        {
            Dispose();
        }

        public override void Dispose() // ESSENTIELL!!
        {
            if (mDFont != null) mDFont.Dispose();
        }

        /// <summary>
        /// Rounds by adding 0.5 and truncating: 12.6 becomes 13 and 12.4 becomes 12. The cast
        /// truncates toward zero, so -0.7 gives 0, not -1.
        /// </summary>
        public BeaverDll.Common.VecXY Position { set { mPoint = new System.Drawing.Point((int)(value.X + 0.5), (int)(value.Y + 0.5)); } }

        public override void Draw(int MatItem)
        {
            // With a 3D anchor set, the point is projected to screen on every Draw so the label
            // follows camera changes; without one, the last assigned Position is used.
            if (mGlobalPoint != null)
            {
                Vector3 s = D3DSolidDevice.PointToSreen(mDFont.Device, new Vector3(mGlobalPoint.fX, mGlobalPoint.fY, mGlobalPoint.fZ));
                Position = new BeaverDll.Common.VecXY(s.X, s.Y);
            }
            // The rectangle has zero size at the point, and Center, VerticalCenter and NoClip
            // centre the text on that point instead of clipping it away.
            mDFont.DrawText(null, msText, 
                            new SharpDX.Mathematics.Interop.RawRectangle(mPoint.X, mPoint.Y, mPoint.X, mPoint.Y),
                            FontDrawFlags.Center | FontDrawFlags.VerticalCenter | FontDrawFlags.NoClip,
                            mColor); 
        }
    }

    public class LineObj : BaseObj
    {
        private VertexBuffer mVertexBuffer = null;
        private int mArgb;

        public LineObj(D3DSolidDevice device, int argb) : base(device)
        {
            mArgb = argb;
        }

        ~LineObj()
        {
            Dispose();
        }

        public override void Dispose() // ESSENTIELL!!
        {
            if (mVertexBuffer != null) { mVertexBuffer.Dispose(); mVertexBuffer = null; }
        }

        public override bool Create(MBaseObj lineBaseObj)
        {
            // This is a direct cast, so any MBaseObj that is not a Line3DObj throws
            // InvalidCastException.
            BeaverDll.View3D.XModel.Line3DObj line = (BeaverDll.View3D.XModel.Line3DObj)lineBaseObj;
            mTreeID = line.mTreeID;
            // Negative material indices are stored as their absolute value, so -3 becomes 3.
            mMaterialItem = (short)(Math.Abs(line.mMaterialItem));
            // The 32 bytes hold exactly two vertices at the 16-byte stride that Draw passes to
            // SetStreamSource. The Managed pool lets Direct3D restore the contents after a device
            // reset.
            mVertexBuffer = new VertexBuffer(mParentDevice.device, 4 * 8, Usage.WriteOnly, PositionColored.Format, Pool.Managed);
            SharpDX.DataStream dataStream = mVertexBuffer.Lock(0, 4 * 8, LockFlags.None);
            PositionColored[] opV = new PositionColored[2];
            BeaverDll.Common.VecXYZ a = line.NewP1;
            BeaverDll.Common.VecXYZ e = line.NewP2;
            opV[0].X = a.fX; opV[0].Y = a.fY; opV[0].Z = a.fZ; opV[0].C = mArgb;
            opV[1].X = e.fX; opV[1].Y = e.fY; opV[1].Z = e.fZ; opV[1].C = mArgb;
            dataStream.WriteRange(opV, 0, 2);
            mVertexBuffer.Unlock();
            dataStream.Close();
            return true;
        }

        public override void Draw(int MatItem)
        {
            if (mVertexBuffer != null)
            {
                // With lighting off, the vertex colour is used as-is. Lighting is switched on
                // again afterwards, whatever its state was before this call.
                mParentDevice.device.SetRenderState(RenderState.Lighting, false);
                mParentDevice.device.VertexFormat = PositionColored.Format;
                mParentDevice.device.SetStreamSource(0, mVertexBuffer, 0, 8 * 2);
                // LineList with one primitive consumes vertices 0 and 1.
                mParentDevice.device.DrawPrimitives(PrimitiveType.LineList, 0, 1);
                mParentDevice.device.SetRenderState(RenderState.Lighting, true);
            }
        }
    }


}
