/*
 * Holds a list of beam wrappers that the array owns. Add appends without copying or checks, Item
 * and Count index the list, and FindMachine returns the first non-null beam whose MACHINE matches.
 * Disposing the array disposes every non-null beam it holds and then drops the list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace MCppRoof;

public partial class BeamElementArrayW : IDisposable
{
    private List<BeamElementW> mBeams;

    public BeamElementArrayW() => mBeams = new List<BeamElementW>();

    private void DisposeBeams()
    {
        // A second Dispose returns here because the list was set to null. After disposal, Count,
        // Add, Item and FindMachine must not be called.
        if (mBeams == null)
            return;
        for (int index = 0; index < mBeams.Count; ++index)
        {
            BeamElementW mBeam = mBeams[index];
            if (mBeam != null)
                mBeam.Dispose();
        }
        mBeams.Clear();
        // Nulling the list, not only clearing it, makes later disposal calls no-ops.
        mBeams = null;
    }

    private void FinalizeBeams()
    {
        if (mBeams == null)
            return;
        for (int index = 0; index < mBeams.Count; ++index)
        {
            BeamElementW mBeam = mBeams[index];
            if (mBeam != null)
                mBeam.Dispose();
        }
        mBeams.Clear();
        mBeams = null;
    }

    public int Count => mBeams.Count;

    public void Add(BeamElementW beam) => mBeams.Add(beam);

    public BeamElementW Item(int i) => mBeams[i];

    /// <summary>
    /// The first beam with the machine code; null when there is none.
    /// </summary>
    public BeamElementW FindMachine(int machine)
    {
        for (int index = 0; index < mBeams.Count; ++index)
        {
            // Null entries are skipped. Each comparison reads MACHINE through a native call, and
            // with duplicate codes the lowest index wins.
            if (mBeams[index] != null && mBeams[index].MACHINE == machine)
                return mBeams[index];
        }
        return null;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches run the same steps, so the disposing flag does not change what is
        // released.
        if (disposing)
        {
            DisposeBeams();
        }
        else
        {
            FinalizeBeams();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize((object)this);
    }
}
