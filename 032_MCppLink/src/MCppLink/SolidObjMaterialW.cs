using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace MCppLink
{
	// string is not supported by C++ size to copy
    public class SolidObjMaterialW : IDisposable
    {
        /// <summary>
        /// Colour and material settings for 3D display; DiffuseR to SpecularB hold 0..1 values, not
        /// 0..255 values.
        /// </summary>
        public int iFillColor;
	public int iEdgeColor;
	public string sHatch;

	public string MatName;
	public string VisuMatName;
	public string TextureName;

        public float DiffuseR;
        public float DiffuseG;
        public float DiffuseB;

        public float SpecularR;
        public float SpecularG;
        public float SpecularB;
        public float Alpha;/* Alf aus OpenGL */
        public float AmbientCoefficient;/* u.A. Richtungsabhaengig */
        public float DiffuseCoefficient;
        public float SpecularCoefficient;
        public float EmissionLevel;
        public float EmissionLevelA; /**< emissive richtungsunabhaengig */
        public float EmissionLevelB; /**< brightness */

        public float EmissionLevelC; /**< emissive contrast */
        public float fSkalU;
        public float fSkalV;

        public int lMatFlag;
        public int lIsTextured;

        // Constructor
        public SolidObjMaterialW()
        {
            iFillColor = 0;
            iEdgeColor = 0;
            // Strings start empty rather than null, so readers can use them before anything is
            // assigned.
            sHatch = "";

            MatName = "";
            TextureName = "";
            VisuMatName = "";

            // Diffuse and specular start at white, which is 1.0 on the 0..1 scale.
            DiffuseR = 1; DiffuseG = 1; DiffuseB = 1;

            SpecularR = 1; SpecularG = 1; SpecularB = 1; // Specular Color

            // Alpha starts at 0 and EmissionLevel at 3; the other coefficients start in the 0..1
            // range.
            Alpha = 0f;
            AmbientCoefficient = 0.5F;
            DiffuseCoefficient = 0.4F;
            SpecularCoefficient = 0F;
            EmissionLevel = 3f;
            EmissionLevelA = 0f;
            EmissionLevelB = 0f;
            EmissionLevelC = 0.0F;

            // A scale of 1 on each axis leaves the texture unstretched.
            fSkalU = 1f;
            fSkalV = 1f;

            lMatFlag = 0;
            lIsTextured = 0;
        }

        // Destructor
        ~SolidObjMaterialW()
        {
            Dispose(false);
        }

        private void ReleaseManagedResources()
        {
            // Both release paths only null the name strings; sHatch keeps its value.
            MatName = null;
            VisuMatName = null;
            TextureName = null;
        }

        private void ReleaseUnmanagedResources()
        {
            MatName = null;
            VisuMatName = null;
            TextureName = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Whichever branch runs, the effect is the same: the three name strings are set to
            // null.
            if (disposing)
            {
                // Release managed resources
                ReleaseManagedResources();
            }
            else
            {
                // Release unmanaged resources. If disposing is false,
                // only the following code is executed.
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Takes 0..255 channel values and stores them clamped and scaled to 0..1.
        /// </summary>
        public void SetColor(int r, int g, int b)
        {
            DiffuseR = SetRGBVal(r);
            DiffuseG = SetRGBVal(g);
            DiffuseB = SetRGBVal(b);
        }

        /// <summary>
        /// Same scaling as SetColor, applied to the specular colour.
        /// </summary>
        public void SetColorMirror(int r, int g, int b)
        {
            SpecularR = SetRGBVal(r);
            SpecularG = SetRGBVal(g);
            SpecularB = SetRGBVal(b);
        }

        /// <summary>
        /// All fields are values or strings, so a member copy is a full copy.
        /// </summary>
        public SolidObjMaterialW Clone()
        {
            return (SolidObjMaterialW)MemberwiseClone();
        }

        // Max. and Min values in C++ mess with the cs compiler ...
        private float SetRGBVal(int v)
        {
            float f;
            if (v < 0)
            {
                f = (float)0.0;
            }
            else if (v <= 255)
            {
                // The float cast comes before the division so that it is not an integer division,
                // which would give 0 for every value under 255.
                f = (float)v / 255;
            }
            else
            {
                f = (float)1.0;
            }
            return f;
        }

        #region IDisposable Members
        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
