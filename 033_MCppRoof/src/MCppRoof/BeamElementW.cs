/*
 * Wraps a native beam object held by pointer. sizeY, sizeZ, MACHINE and LAYER go to native getters
 * and setters on every access, while axis and the named attributes live only in managed fields.
 * Wrappers built by Create or the axis constructor own their native object and destruct and free
 * its 8 bytes on Dispose. A wrapper built around an existing pointer only drops the pointer. Clone
 * builds an owned copy through Create, and GC.KeepAlive after each native call keeps the wrapper
 * reachable until the call using its pointer has returned.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace MCppRoof;

public partial class BeamElementW : IDisposable
{
    private unsafe CNetBeamElement* m_pBeamElement;
    /// <summary>
    /// True only when this wrapper must destruct and free the native object; Create and the axis
    /// constructor set it.
    /// </summary>
    private bool m_DoDisposeUnmanaged;

    public unsafe BeamElementW(CNetBeamElement* pCBeamPtr)
    {
        // Wrappers made with this constructor do not free the native object unless Create marks them as owner.
        m_DoDisposeUnmanaged = false;
        m_pBeamElement = pCBeamPtr;
    }

    /// <summary>
    /// A new native beam along the axis, owned by this wrapper.
    /// </summary>
    public unsafe BeamElementW(MCppLink.EqRayW axis)
    {
        // Allocates 8 bytes and constructs the native beam in them before the flag marks the
        // wrapper as owner.
        m_pBeamElement = Module1.BeamElement_Construct((CNetBeamElement*)Module1.@new(8UL));
        m_DoDisposeUnmanaged = true;
        this.axis = axis;
    }

    private unsafe void DisposeNative()
    {
        CNetBeamElement* pBeamElement = m_pBeamElement;
        // Non-owning wrappers skip destruction and leave the object to whoever allocated it. The
        // pointer is cleared either way, so a second call does nothing.
        if (pBeamElement != null && m_DoDisposeUnmanaged)
        {
            CNetBeamElement* p = pBeamElement;
            // The destructor runs before the 8-byte block is released, the reverse of
            // allocate-then-construct.
            Module1.BeamElement_Destruct(p);
            Module1.delete((void*)p, 8L);
        }
        m_pBeamElement = null;
        GC.KeepAlive((object)this);
    }

    private unsafe void FinalizeNative()
    {
        CNetBeamElement* pBeamElement = m_pBeamElement;
        if (pBeamElement != null && m_DoDisposeUnmanaged)
        {
            CNetBeamElement* p = pBeamElement;
            Module1.BeamElement_Destruct(p);
            Module1.delete((void*)p, 8L);
        }
        m_pBeamElement = null;
        GC.KeepAlive((object)this);
    }

    public unsafe CNetBeamElement* GetDataPtr() => m_pBeamElement;

    /// <summary>
    /// Parallel lists: the name at index i belongs to the value at index i. AttribSet adds to both
    /// together, which keeps their lengths equal.
    /// </summary>
    private System.Collections.Generic.List<string> mAttribNames = new System.Collections.Generic.List<string>();
    private System.Collections.Generic.List<string> mAttribValues = new System.Collections.Generic.List<string>();

    /// <summary>
    /// The beam's axis.
    /// </summary>
    public MCppLink.EqRayW axis { get; set; }

    /// <summary>
    /// Named attributes of the beam: setting a known name replaces its value, an unknown name is
    /// appended; an unknown name reads as an empty string.
    /// </summary>
    public void AttribSet(string name, string val)
    {
        // IndexOf uses default string equality, so names are case-sensitive. For example, setting
        // "W" and then "w" stores two attributes.
        int i = mAttribNames.IndexOf(name);
        if (i < 0)
        {
            mAttribNames.Add(name);
            mAttribValues.Add(val);
        }
        else
            mAttribValues[i] = val;
    }

    public string AttribGetVal(string name)
    {
        int i = mAttribNames.IndexOf(name);
        // A missing name returns an empty string, so a stored empty value cannot be told apart
        // from an absent name here.
        return i < 0 ? string.Empty : mAttribValues[i];
    }

    /// <summary>
    /// Valid i runs from 0 to AttribsCnt() - 1; outside that range the list throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public string AttribGetVal(int i) => mAttribValues[i];
    public string AttribGetName(int i) => mAttribNames[i];
    public int AttribsCnt() => mAttribNames.Count;

    /// <summary>
    /// A new beam with the sizes, machine, layer, axis and attributes of src.
    /// </summary>
    public static BeamElementW Clone(BeamElementW src)
    {
        BeamElementW beam = Create();
        beam.sizeY = src.sizeY;
        beam.sizeZ = src.sizeZ;
        beam.MACHINE = src.MACHINE;
        beam.LAYER = src.LAYER;
        // The axis is rebuilt from its seven components, so clone and source hold different EqRayW
        // objects. A null source axis leaves the clone's axis null.
        if (src.axis != null)
            beam.axis = new MCppLink.EqRayW(src.axis.OrgX, src.axis.OrgY, src.axis.OrgZ, src.axis.DirX, src.axis.DirY, src.axis.DirZ, src.axis.Tag);
        // Source names are already unique, so each AttribSet appends, and the clone keeps the
        // source order.
        for (int i = 0; i < src.AttribsCnt(); i++)
            beam.AttribSet(src.AttribGetName(i), src.AttribGetVal(i));
        return beam;
    }

    public unsafe double sizeY
    {
        get
        {
            // There is no managed copy: every read and write goes to the native object, unlike the
            // cached settings of RoofWallW.
            double num = Module1.BeamElement_GetSizeY(m_pBeamElement);
            GC.KeepAlive((object)this);
            return num;
        }
        set
        {
            Module1.BeamElement_SetSizeY(m_pBeamElement, value);
            GC.KeepAlive((object)this);
        }
    }

    public unsafe double sizeZ
    {
        get
        {
            double num = Module1.BeamElement_GetSizeZ(m_pBeamElement);
            GC.KeepAlive((object)this);
            return num;
        }
        set
        {
            Module1.BeamElement_SetSizeZ(m_pBeamElement, value);
            GC.KeepAlive((object)this);
        }
    }

    public unsafe int MACHINE
    {
        get
        {
            int num = Module1.BeamElement_GetMachine(m_pBeamElement);
            GC.KeepAlive((object)this);
            return num;
        }
        set
        {
            Module1.BeamElement_SetMachine(m_pBeamElement, value);
            GC.KeepAlive((object)this);
        }
    }

    public unsafe int LAYER
    {
        get
        {
            int num = Module1.BeamElement_GetLayer(m_pBeamElement);
            GC.KeepAlive((object)this);
            return num;
        }
        set
        {
            Module1.BeamElement_SetLayer(m_pBeamElement, value);
            GC.KeepAlive((object)this);
        }
    }

    /// <summary>
    /// The 8 bytes are freed only if the native constructor throws. A failed allocation yields a
    /// wrapper with a null pointer. The returned wrapper owns the object, so Dispose will
    /// free it.
    /// </summary>
    public static unsafe BeamElementW Create()
    {
        CNetBeamElement* _Where = (CNetBeamElement*)Module1.@new(8UL);
        // flag records that the try block finished. An exception from BeamElement_Construct leaves
        // it false, and only that case reaches the delete.
        bool flag = false;
        CNetBeamElement* pCBeamPtr;
        try
        {
            if (_Where != null)
            {
                pCBeamPtr = Module1.BeamElement_Construct(_Where);
                flag = true;
            }
            else
            {
                // A failed allocation is not an error here; the wrapper is built around a null
                // pointer.
                pCBeamPtr = (CNetBeamElement*)null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
                Module1.delete((void*)_Where, 8L);
        }
        BeamElementW beamElementW = new BeamElementW(pCBeamPtr);
        // Set after construction because the pointer constructor always marks wrappers as
        // non-owning.
        beamElementW.m_DoDisposeUnmanaged = true;
        return beamElementW;
    }

    private void Init()
    {
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches run the same steps, so owned native memory is released on either path.
        if (disposing)
        {
            DisposeNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // After an explicit Dispose the runtime no longer needs to finalize this object.
        GC.SuppressFinalize((object)this);
    }
}
