using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace MCppRoof;

public class BeamElementW : IDisposable
{
    /// <summary>
    /// Not owned when the wrapper is built from an existing pointer; the native object is then left
    /// for its owner to free.
    /// </summary>
    private unsafe CNetBeamElement* m_pBeamElement;
    private bool m_DoDisposeUnmanaged;

    public unsafe BeamElementW(CNetBeamElement* pCBeamPtr)
    {
        // Wrappers made with this constructor never free the native object.
        m_DoDisposeUnmanaged = false;
        m_pBeamElement = pCBeamPtr;
    }

    /// <summary>
    /// Frees the native object only when this wrapper owns it, then nulls the pointer so a second
    /// Dispose does nothing.
    /// </summary>
    private unsafe void DisposeNative()
    {
        CNetBeamElement* pBeamElement = m_pBeamElement;
        if (pBeamElement != null && m_DoDisposeUnmanaged)
        {
            CNetBeamElement* p = pBeamElement;
            Module1.cup(p);
            Module1.delete((void*)p, 8L);
        }
        m_pBeamElement = null;
        // Keeps the wrapper reachable until the native calls above have finished.
        GC.KeepAlive((object)this);
    }

    private unsafe void FinalizeNative()
    {
        CNetBeamElement* pBeamElement = m_pBeamElement;
        if (pBeamElement != null && m_DoDisposeUnmanaged)
        {
            CNetBeamElement* p = pBeamElement;
            Module1.cup(p);
            Module1.delete((void*)p, 8L);
        }
        m_pBeamElement = null;
        GC.KeepAlive((object)this);
    }

    public unsafe CNetBeamElement* GetDataPtr() => m_pBeamElement;

    public unsafe double sizeY
    {
        get
        {
            double num = Module1.cuv(m_pBeamElement);
            // Stops the wrapper from being collected while the native getter still uses the
            // pointer.
            GC.KeepAlive((object)this);
            return num;
        }
        set
        {
            Module1.cuz(m_pBeamElement, value);
            GC.KeepAlive((object)this);
        }
    }

    public unsafe double sizeZ
    {
        get
        {
            double num = Module1.cuw(m_pBeamElement);
            GC.KeepAlive((object)this);
            return num;
        }
        set
        {
            Module1.cva(m_pBeamElement, value);
            GC.KeepAlive((object)this);
        }
    }

    public unsafe int MACHINE
    {
        get
        {
            int num = Module1.cux(m_pBeamElement);
            GC.KeepAlive((object)this);
            return num;
        }
        set
        {
            Module1.cvb(m_pBeamElement, value);
            GC.KeepAlive((object)this);
        }
    }

    public unsafe int LAYER
    {
        get
        {
            int num = Module1.cuy(m_pBeamElement);
            GC.KeepAlive((object)this);
            return num;
        }
        set
        {
            Module1.cvc(m_pBeamElement, value);
            GC.KeepAlive((object)this);
        }
    }

    /// <summary>
    /// The 8 bytes are freed only if the native constructor throws. A failed allocation yields a
    /// wrapper with a null pointer. The returned wrapper does not own the object, so Dispose will
    /// not free it.
    /// </summary>
    public static unsafe BeamElementW Create()
    {
        CNetBeamElement* _Where = (CNetBeamElement*)Module1.@new(8UL);
        bool flag = false;
        CNetBeamElement* pCBeamPtr;
        try
        {
            if (_Where != null)
            {
                pCBeamPtr = Module1.cuo(_Where);
                flag = true;
            }
            else
            {
                pCBeamPtr = (CNetBeamElement*)null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
                Module1.delete((void*)_Where, 8L);
        }
        return new BeamElementW(pCBeamPtr);
    }

    private void Init()
    {
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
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
        GC.SuppressFinalize((object)this);
    }
}
