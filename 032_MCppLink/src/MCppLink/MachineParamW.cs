using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace MCppLink
{
	// doc procedures MachineParam added-----------------------------------------------------
public class MachineParamW : IDisposable
{
    /// <summary>
    /// Plain field holder for machining parameters; the mReturn fields are results written back,
    /// the rest are inputs.
    /// </summary>
    public bool mPurlinWidthUnlimited;
    public bool mFreiStich;
    public bool mAusrissFrei;
    public bool mWithBoring;

    public int mReturnMachineNumber;
    public int mForm;

    public double mdFormRadius;
    public double mReturnLapjointWidth;
    public double mReturnLapjointLen;
    public double mReturnLapjointDepth;
    public double mdRabbetDepth;
    public double mdRabbetWidth;
    public double mdRabbetRecess;
    public double mdRabbetAngle;
    public double mdRabbetLen;

    // Constructor
    public MachineParamW()
  {
        // Init is public and resets every field, so a reused object starts again from the
        // default values.
        Init();
  }

    // Destructor
    ~MachineParamW()
    {
        Dispose(false);
    }

    //----------------------------------------------------------------
    public void Init()
    {
        mPurlinWidthUnlimited = false;
        mFreiStich = false;
        mAusrissFrei = false;
        mWithBoring = false;
        
        mReturnMachineNumber = 0;
        mForm = 0;
        
        mReturnLapjointWidth = 0.0;
        mReturnLapjointLen = 0.0;
        mReturnLapjointDepth = 0.0;
        mdRabbetDepth = 0.0;
        mdRabbetWidth = 0.0;
        mdRabbetRecess = 0.0;
        mdFormRadius = 0.0;
        mdRabbetAngle = 0.0;
        mdRabbetLen = 0.0;
    }


    //----------------------------------------------------------------
    public MachineParamW Clone()
  {
      // Copies the input settings but never the results, so a clone starts out as a fresh request.
      MachineParamW target;

      target = new MachineParamW();

      target.mPurlinWidthUnlimited = mPurlinWidthUnlimited;
      target.mFreiStich = mFreiStich;
      target.mAusrissFrei = mAusrissFrei;
      target.mWithBoring = mWithBoring;
      target.mForm = mForm;

      // The clone gets -1 as its machine number, while Init sets 0, so a clone can be told apart
      // from a newly built object.
      target.mReturnMachineNumber = -1;
      target.mReturnLapjointWidth = 0;
      target.mReturnLapjointLen = 0;
      target.mReturnLapjointDepth = 0;
      // Rabbet and form values are copied unchanged; only the mReturn fields are reset.
      target.mdRabbetDepth = mdRabbetDepth;
      target.mdRabbetWidth = mdRabbetWidth;
      target.mdRabbetRecess = mdRabbetRecess;
      target.mdFormRadius = mdFormRadius;
      target.mdRabbetAngle = mdRabbetAngle;
      target.mdRabbetLen = mdRabbetLen;

      return target;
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
    

    /// <summary>
    /// There is nothing to release here; Dispose and the finalizer exist only for the IDisposable
    /// pattern.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
	// Dispose(bool disposing) executes in two distinct scenarios.
	// If disposing equals true, the method has been called directly
	// or indirectly by a user's code. Managed and unmanaged resources
	// can be disposed.
	// If disposing equals false, the method has been called by the
	// runtime from inside the finalizer and you should not reference
	// other objects. Only unmanaged resources can be disposed.
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}
	#endregion

}

}
