/*
 * Holds per-object Direct3D 9 material state for the 3D view: an ambient color, an optional
 * texture with U/V scale and the source material description. Create builds this state from a
 * SolidObjMaterialW, or LoadStandardTextureBoxes picks a box bitmap from the global texture path.
 * SetDevice then binds the material and texture to texture stage 0 before drawing. The collection
 * releases the textures of all its materials through one Dispose call.
 */
using System;
using System.Collections.Generic;
using MCppLink;
using SharpDX.Direct3D9;
using System.Drawing;


namespace BeaverDll.View3D
{
    /// <summary>
    /// Beschreibung des Materials
    /// </summary>
    public class D3DSolidMaterial
    {
        /// <summary>
        /// Materialbeschreibung
        /// </summary>
        public Material mMaterial;

        /// <summary>
        /// Materialtextur
        /// </summary>
        public Texture mTexture;
        public float    mTexScalX=1;
        public float    mTexScalY=1;

        public SolidObjMaterialW mInfo;

        public D3DSolidDevice mParentSolidDevice;

        public D3DSolidMaterial()
        {
            mMaterial = new Material();
            // Starts with a white ambient color, so a material that Create does not recolor
            // renders white.
            mMaterial.Ambient = new SharpDX.Mathematics.Interop.RawColor4(1, 1, 1, 0);
        }

        /// <summary>
        /// disposes material
        /// </summary>
        public void Dispose()
        {
            // Only the texture holds a device resource; mMaterial is a plain value and needs no
            // release.
            if (mTexture != null) mTexture.Dispose();
        }


        //neue Texturen - die früher immer im BeaverView für die Kartons geladen wurden
        public void LoadStandardTextureBoxes(eBoxTypes typ, Device dev)
        {
            try
            {
                switch (typ)
                {
                    case eBoxTypes.box:
                        mInfo.TextureName = Common.Globals.texturePath + "box.bmp";
                        break;

                    case eBoxTypes.box_and_arrow:
                        mInfo.TextureName = Common.Globals.texturePath + "boxArrow.bmp";
                        break;

                    case eBoxTypes.box_and_side:
                        mInfo.TextureName = Common.Globals.texturePath + "boxSide.bmp";
                        break;

                    default:
                        mInfo.TextureName = Common.Globals.texturePath + "Red.bmp";
                        break;
                }

                // On a load failure the catch logs the exception and leaves mTexture null, so
                // SetDevice clears stage 0 instead of binding a texture.
                mTexture = Texture.FromFile(dev, mInfo.TextureName);

            }
            catch (Exception ex)
            {
                Common.Globals.AddError(ex);
                mTexture = null;
            }

        }

        //wandelt einen Float-RGB Farbwert in einen Integerwert 0..255 um und lässt falsche Werte nur 0 und 1 zu
        public static int TransRGBValue(float f)
        {
            // Clamps to 0..1 before scaling and truncates the product, so 0.5 gives 127 (127.5 cut
            // down), 1.3 gives 255 and -0.2 gives 0.
            if (f < 0) f = 0;
            if (f > 1) f = 1;

            return(int)(f * 255);
        }


        /// <summary>
        /// creates dev specific Material information...
        /// </summary>
        public bool Create(Device dev,SolidObjMaterialW Mat)
        {
            try
            {
                mInfo      = Mat;
                

                // A name starting with '>' is resolved against Common.Globals.mTexturePath with
                // the marker stripped; any other name is passed to Texture.FromFile as given.
                if (Mat.TextureName != "")
                {
                if(Mat.TextureName[0]=='>')
                    mTexture = Texture.FromFile(dev, Common.Globals.mTexturePath + Mat.TextureName.Substring(1), 0, 0, 0, Usage.None, Format.Unknown, Pool.Managed, Filter.Default, Filter.Default, 0); 
                else
                    mTexture = Texture.FromFile(dev, Mat.TextureName, 0, 0, 0, Usage.None, Format.Unknown, Pool.Managed, Filter.Default, Filter.Default, 0);
                
                // The U/V scale is taken only for textured materials; untextured ones keep the
                // default of 1.
                mTexScalX = Mat.fSkalU;
                mTexScalY = Mat.fSkalV;

                //setzt beim Schaltsystem die Färbung per Objektfarbe der gesetzten Leisten um
                if(mParentSolidDevice.displayMode == eDisplayModes.materialColor )
                if (Mat.iEdgeColor != 0 && Mat.iEdgeColor != -16777216)
                {
                    Color c = System.Drawing.Color.FromArgb(Mat.iEdgeColor);

                    // Converts the 0..255 channels to the 0..1 range of RawColor4.
                    mMaterial.Ambient = new SharpDX.Mathematics.Interop.RawColor4(c.R / 255f, c.G / 255f, c.B / 255f, 0);
                }
                }
                else
                {
                    if (mInfo.VisuMatName == "Glas")    //Sonderregel: Glas hat keine eigene Textur, die aber zum Spezialeffekt gebraucht wird
                    {
                        mTexture = Texture.FromFile(dev, Common.Globals.mTexturePath + "Glas2.bmp", 0, 0, 0, Usage.None, Format.Unknown, Pool.Managed, Filter.Default, Filter.Default, 0);
                    }
                    else
                    {
                        // Each diffuse channel is clamped and scaled to 0..255 by TransRGBValue,
                        // and those integers become the ambient components.
                        int L = TransRGBValue(Mat.DiffuseR);
                        int K = TransRGBValue(Mat.DiffuseG);
                        int M = TransRGBValue(Mat.DiffuseB);


                        mMaterial.Ambient = new SharpDX.Mathematics.Interop.RawColor4(L, K, M, 0);
                    }
                }

            }catch{

            }

            // Returns true even when a step above failed, because all exceptions are discarded.
            return true;
        }

        /// <summary>
        /// sets Material to device
        /// </summary>
        public bool SetDevice(Device Dev)
        {
            Dev.Material = mMaterial;

            // Stage 0 is cleared explicitly so a texture bound by the previously drawn material
            // does not carry over.
            if (mTexture != null)
                Dev.SetTexture(0,mTexture);
            else
                Dev.SetTexture(0, null);

            return true;
        }

        public enum eBoxMaterial : int
        {
            Box = 0,
            Arrow = 1,
            Side = 2
        }
    }

    public class D3DSolidMaterialCollection : List<D3DSolidMaterial>
    {
        //IEnumerator GetEnumerator() implemented by List<t> we just add dispose
        public void Dispose()
        {
            // Disposes only the textures; the entries stay in the list.
            foreach (D3DSolidMaterial m in this)
            {
                m.Dispose();
            }
        }

    }
}
