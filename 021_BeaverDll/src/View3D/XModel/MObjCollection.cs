/*
 * Holds list types for model objects, surface pieces and materials. MObjCollection adds null
 * filtering on insert, lookups by tree ID or filter number, and per-element cloning;
 * MaterialCollection adds per-element cloning.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;

namespace BeaverDll.View3D.XModel
{
    public class SolidTesselSurfaceCollection : List<SolidTesselSurface>
    {
        public SolidTesselSurfaceCollection()
        {
        }
    }

    /// <summary>
    /// List of model objects whose lookups log any exception through Globals.AddError and then
    /// return null.
    /// </summary>
    public class MObjCollection : List<MBaseObj>
    {
        /// <summary>
        /// Bounds of the type numbers of collector (group) nodes. The tree's numbers are not part
        /// of this code base, so the range lies below zero and holds no node type.
        /// </summary>
        public const int firstCollectorType = -2;
        public const int lastCollectorType = -1;

        /// <summary>
        /// Drops null silently. This method hides List.Add rather than overriding it, so code that
        /// adds through a List&lt;MBaseObj&gt; reference skips the null check.
        /// </summary>
        public void Add(MBaseObj obj)
        {
            if (obj == null)
                return;
            base.Add(obj);
        }

        /// <summary>
        /// Linear scan that returns the first object whose mTreeID matches. It returns null when
        /// nothing matches or when the scan throws.
        /// </summary>
        public MBaseObj FindAboutTreeID(int id)
        {
            try
            {
                foreach (MBaseObj mbase in this)
                {
                    if (mbase.mTreeID == id)
                        return mbase;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// List.Find returns the first match, or null when no object has this filter number.
        /// </summary>
        public MBaseObj FindAboutFilternumber(int nr)
        {
            try
            {
                return Find(x => x.mFilterNumber == nr);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Builds the copy from each element's own Clone(). Elements go through the null-dropping
        /// Add, so a null clone is left out.
        /// </summary>
        public static MObjCollection Clone(MObjCollection source)
        {
            MObjCollection newContent = new MObjCollection();
            
            foreach (MBaseObj obj in source)
                newContent.Add(obj.Clone());

            return newContent;
        }

    }

    public class MaterialCollection : List<MCppLink.SolidObjMaterialW>
    {
        /// <summary>
        /// Fills the new list with mat.Clone() of each source material, in the same order.
        /// </summary>
        public static MaterialCollection Clone(MaterialCollection source)
        {
            MaterialCollection newMat = new MaterialCollection();
            foreach (MCppLink.SolidObjMaterialW mat in source)
                newMat.Add(mat.Clone());

            return newMat;
        }
    }
}
