/*
 * Wraps native C++ objects in disposable managed classes and supplies the exception and shutdown
 * helpers used while the module loads and unloads. Each native-backed wrapper reserves a fixed
 * byte count through Module1.AllocateMemory, runs the native constructor on it and keeps the
 * pointer in a private field. OnDispose frees the object and nulls the field, so a second dispose
 * does nothing. The parameter classes hold only plain fields. ModuleUninitializer keeps
 * EventHandler callbacks on a locked stack and runs them when the application domain unloads or
 * the process exits.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Threading;

[assembly: AssemblyVersion("1.16.0.2")]
[assembly: AssemblyTitle("MCppLink")]

namespace MCppLink
{
	public partial class NcAnalysisW : IDisposable
	{
		/// <summary>
		/// Owning pointer to the native analysis object. It is null if allocation returned null and
		/// after OnDispose, and OnDispose checks for null before freeing.
		/// </summary>
		private unsafe void* m_pAnalysisExport;

		public unsafe NcAnalysisW()
		{
			// The 8 bytes match CAnalysisExport's declared size. If the native constructor throws,
			// flag is still false, so the finally block returns the raw block and a failed
			// construction leaks nothing. If allocation itself returned null, the field simply
			// stays null.
			CAnalysisExport* ptr = (CAnalysisExport*)Module1.AllocateMemory(8uL);
			bool flag = false;
			CAnalysisExport* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = Module1.CAnalysisExport_ctor(ptr);
				}
				else
				{
					ptr2 = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 8uL);
				}
			}
			m_pAnalysisExport = ptr2;
			// Keeps this object reachable until the native work above has finished, so the
			// collector cannot finalize it and free the pointer while the constructor is still
			// using it.
			GC.KeepAlive(this);
		}

		private unsafe void OnDispose()
		{
			CAnalysisExport* ptr = (CAnalysisExport*)m_pAnalysisExport;
			if (ptr != null)
			{
				// Passing 1u to the delete helper is the same form NcCollisionCollectionW and
				// NcMachineW use. NcCalmevexMasterW instead calls the destructor and delete as two
				// separate steps.
				Module1.DeleteAnalysisExport(ptr, 1u);
			}
			// Nulling the field makes a repeated call skip the native delete instead of freeing
			// the same block twice.
			m_pAnalysisExport = null;
			GC.KeepAlive(this);
		}

		private void OnFinalize()
		{
			OnDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Either value of A_0 ends in OnDispose, because OnFinalize only forwards to it, so
			// the native object is released on both paths.
			if (A_0)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(A_0: true);
			// Once the native object is released there is nothing left for finalization to do, so
			// the finalizer is suppressed.
			GC.SuppressFinalize(this);
		}
	}
	public class NcCollisionPairW : IDisposable
	{
		public int lNodeID1;

		public int lNodeID2;

		public double dInterPointX;

		public double dInterPointY;

		public double dInterPointZ;

		public NcCollisionPairW()
		{
			// Node IDs start at -1 and the intersection point at the origin until a caller assigns
			// them. The class owns no native memory, so its dispose methods have nothing to
			// release.
			lNodeID1 = -1;
			lNodeID2 = -1;
			dInterPointX = 0.0;
			dInterPointY = 0.0;
			dInterPointZ = 0.0;
		}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(A_0: true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class NcCollisionCollectionW : IDisposable
	{
		private unsafe CNcCollisionCollection* m_pColl;

		public unsafe NcCollisionCollectionW()
		{
			CNcCollisionCollection* ptr = (CNcCollisionCollection*)Module1.AllocateMemory(8uL);
			bool flag = false;
			CNcCollisionCollection* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = Module1.CNcCollisionCollection_ctor(ptr);
				}
				else
				{
					ptr2 = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 8uL);
				}
			}
			m_pColl = ptr2;
			GC.KeepAlive(this);
		}

		public unsafe int GetCount()
		{
			CNcCollisionCollection* ptr = m_pColl;
			if (ptr == null)
			{
				// A return of -1 means no native collection exists, either because allocation
				// returned null or because Dispose already ran. For example, calling GetCount
				// after Dispose returns -1 without touching native code.
				return -1;
			}
			int result = Module1.CNcCollisionCollection_GetCount(ptr);
			// Stops the object from being finalized, and m_pColl from being freed, while the
			// native count is still being read.
			GC.KeepAlive(this);
			return result;
		}

		private unsafe void OnDispose()
		{
			CNcCollisionCollection* ptr = (CNcCollisionCollection*)m_pColl;
			if (ptr != null)
			{
				Module1.DeleteNcCollisionCollection(ptr, 1u);
			}
			m_pColl = null;
			GC.KeepAlive(this);
		}

		private void OnFinalize()
		{
			OnDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(A_0: true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class NcMachineW : IDisposable
	{
		public double mDrillDiameterKerv;

		public double mDrillDistKerv;

		public double mTextHeight;

		public double mTextDistance;

		public double mPartOffset;

		public double dCu;

		public double dCv;

		public bool mCompleteWork;

		public bool mUse_K2_Mac_Tirol;

		public bool mLabelPosNumber;

		public bool mLabelPckNumber;

		public bool mLabelNote;

		public bool mLabelOnMinSide;

		public bool mLabelOnMaxSide;

		public bool mNoAngleMarking;

		/// <summary>
		/// Native machine export object, allocated as 72 bytes in the constructor and released in
		/// OnDispose.
		/// </summary>
		private unsafe void* m_pMachineExport;

		private bool mMarkingsToKerfs;

		private bool mAngleMarkingsToKerfs;

		private bool mAllChipFree;

		private bool mBohrRidge;

		private double mAllBohrRidgeLap;

		private double mAllBohrRafterKerfs;

		private double mDepthKerf;

		public unsafe NcMachineW()
		{
			CMachineExport* ptr = (CMachineExport*)Module1.AllocateMemory(72uL);
			bool flag = false;
			CMachineExport* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = Module1.CMachineExport_ctor(ptr);
				}
				else
				{
					ptr2 = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 72uL);
				}
			}
			m_pMachineExport = ptr2;
			// The private options get explicit defaults: every flag is off, both lap and
			// rafter-kerf values are 0.0, and the kerf depth is 0.2.
			mMarkingsToKerfs = false;
			mAngleMarkingsToKerfs = false;
			mAllChipFree = false;
			mBohrRidge = false;
			mAllBohrRidgeLap = 0.0;
			mAllBohrRafterKerfs = 0.0;
			mDepthKerf = 0.2;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// MarkingsToKerfs, AngleMarkingsToKerfs and DepthKerf have setters but no getters, so
		/// their values reach only the private fields and cannot be read back through a public
		/// member.
		/// </summary>
		public bool MarkingsToKerfs
		{
			// MarshalAs U1 marshals the bool as a single byte whenever the accessor is called
			// across the native boundary.
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mMarkingsToKerfs = value;
			}
		}

		public bool AngleMarkingsToKerfs
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mAngleMarkingsToKerfs = value;
			}
		}

		public bool AllChipFree
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mAllChipFree;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mAllChipFree = value;
			}
		}

		public bool BohrRidge
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mBohrRidge;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mBohrRidge = value;
			}
		}

		public double AllBohrRidgeLap
		{
			get
			{
				return mAllBohrRidgeLap;
			}
			set
			{
				mAllBohrRidgeLap = value;
			}
		}

		public double AllBohrRafterKerfs
		{
			get
			{
				return mAllBohrRafterKerfs;
			}
			set
			{
				mAllBohrRafterKerfs = value;
			}
		}

		public double DepthKerf
		{
			set
			{
				mDepthKerf = value;
			}
		}

		private unsafe void OnDispose()
		{
			CMachineExport* ptr = (CMachineExport*)m_pMachineExport;
			if (ptr != null)
			{
				Module1.DeleteMachineExport(ptr, 1u);
			}
			m_pMachineExport = null;
			GC.KeepAlive(this);
		}

		private void OnFinalize()
		{
			OnDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(A_0: true);
			GC.SuppressFinalize(this);
		}
	}
	public class NcCalmevexMasterParamW : IDisposable
	{
		public bool CollarRafterWithBorings;

		public double CollarRafterMinWidth;

		public double CollarRafterMinThickness;

		public double CollarRafterDiameterBoring;

		public bool CollarPurlinWithBorings;

		public double CollarPurlinDiameterBoring;

		public bool RidgeScarphWithBorings;

		public double RidgeScarphDiameterBoring;

		public int RidgeScarphLeftRight;

		public bool KerfsWithBorings;

		public bool MarkingAsKerf;

		public bool UnlimitPurlinWidthForKerfs;

		public bool UnlimitPurlinWidthJackRafterKerfs;

		public bool KerfsAusrissfrei;

		public double ProjectingEdgeDistanceBoringTop;

		public double ProjectingEdgeDistanceBoringBottom;

		public double ProjectingEdgeDiameterBoring;

		public string MaterialTimber;

		public NcCalmevexMasterParamW()
		{
			// Defaults turn borings on for collar rafters, collar purlins, ridge scarphs and
			// kerfs, leave the kerf and purlin-width options off, and set MaterialTimber to null.
			CollarRafterWithBorings = true;
			CollarRafterMinThickness = 10.1;
			CollarRafterMinWidth = 4.1;
			CollarRafterDiameterBoring = 1.0;
			CollarPurlinWithBorings = true;
			CollarPurlinDiameterBoring = 1.2;
			RidgeScarphWithBorings = true;
			RidgeScarphDiameterBoring = 0.8;
			RidgeScarphLeftRight = 0;
			KerfsWithBorings = true;
			KerfsAusrissfrei = false;
			MarkingAsKerf = false;
			UnlimitPurlinWidthForKerfs = false;
			UnlimitPurlinWidthJackRafterKerfs = false;
			ProjectingEdgeDistanceBoringTop = 10.0;
			ProjectingEdgeDistanceBoringBottom = 10.0;
			ProjectingEdgeDiameterBoring = 1.2;
			MaterialTimber = null;
		}

		/// <summary>
		/// Empty because the class holds only managed fields and owns no native memory; the public
		/// Dispose still suppresses finalization.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
		}

		/// <summary>
		/// Copies every field into a new instance. MaterialTimber is rebuilt from its characters
		/// into a separate string object, and null stays null. A field added to the class must also
		/// be added here, or clones will carry that field's default value.
		/// </summary>
		public NcCalmevexMasterParamW Clone()
		{
			return new NcCalmevexMasterParamW
			{
				CollarRafterWithBorings = CollarRafterWithBorings,
				CollarRafterMinThickness = CollarRafterMinThickness,
				CollarRafterMinWidth = CollarRafterMinWidth,
				CollarRafterDiameterBoring = CollarRafterDiameterBoring,
				CollarPurlinWithBorings = CollarPurlinWithBorings,
				CollarPurlinDiameterBoring = CollarPurlinDiameterBoring,
				RidgeScarphWithBorings = RidgeScarphWithBorings,
				RidgeScarphDiameterBoring = RidgeScarphDiameterBoring,
				RidgeScarphLeftRight = RidgeScarphLeftRight,
				KerfsWithBorings = KerfsWithBorings,
				KerfsAusrissfrei = KerfsAusrissfrei,
				MarkingAsKerf = MarkingAsKerf,
				UnlimitPurlinWidthForKerfs = UnlimitPurlinWidthForKerfs,
				UnlimitPurlinWidthJackRafterKerfs = UnlimitPurlinWidthJackRafterKerfs,
				ProjectingEdgeDiameterBoring = ProjectingEdgeDiameterBoring,
				ProjectingEdgeDistanceBoringBottom = ProjectingEdgeDistanceBoringBottom,
				ProjectingEdgeDistanceBoringTop = ProjectingEdgeDistanceBoringTop,
				MaterialTimber = (MaterialTimber != null) ? new string(MaterialTimber.ToCharArray()) : null
			};
		}

		public void Dispose()
		{
			Dispose(A_0: true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class NcCalmevexMasterW : IDisposable
	{
		private unsafe void* m_pNcMasterToTree;

		public unsafe NcCalmevexMasterW()
		{
			CNcMasterToTree* ptr = (CNcMasterToTree*)Module1.AllocateMemory(16uL);
			bool flag = false;
			CNcMasterToTree* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = Module1.CNcMasterToTree_ctor(ptr);
				}
				else
				{
					ptr2 = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 16uL);
				}
			}
			m_pNcMasterToTree = ptr2;
			GC.KeepAlive(this);
		}

		private unsafe void OnDispose()
		{
			CNcMasterToTree* ptr = (CNcMasterToTree*)m_pNcMasterToTree;
			if (ptr != null)
			{
				// Unlike the other wrappers, this one runs the native destructor and then frees
				// the 16 bytes itself. The size passed to delete must equal the one given to
				// AllocateMemory in the constructor.
				Module1.CNcMasterToTree_dtor(ptr);
				Module1.delete(ptr, 16uL);
			}
			m_pNcMasterToTree = null;
			GC.KeepAlive(this);
		}

		private void OnFinalize()
		{
			OnDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(A_0: true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ModuleLoading
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		/// <summary>
		/// Message text for a second exception raised while the first load failure is being
		/// handled.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

        public ModuleLoadException(string message)
            : base(message)
        {
        }
    }

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Placeholders are filled in this order: {0} type, {1} message, {2} primary (inner)
		/// exception, {3} nested exception.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception nestedException;

		public Exception NestedException
		{
			get
			{
				return nestedException;
			}
			set
			{
				nestedException = value;
			}
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			string str = "NestedException";
			Type typeFromHandle = typeof(Exception);
			// Reads back the value GetObjectData stored under the "NestedException" key, so the
			// two key strings must match for serialization to round-trip.
			NestedException = (Exception)info.GetValue(str, typeFromHandle);
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		public override string ToString()
		{
			// Substitutes the runtime type, the message, InnerException as the primary exception,
			// and NestedException. Any missing part becomes an empty string, so the result always
			// contains both pairs of start and end markers.
			object[] array = new object[4];
			string arg;
			if (InnerException != null)
			{
				arg = InnerException.ToString();
			}
			else
			{
				arg = string.Empty;
			}
			string arg2;
			if (NestedException != null)
			{
				arg2 = NestedException.ToString();
			}
			else
			{
				arg2 = string.Empty;
			}
			array[0] = GetType();
			string arg3;
			if (Message != null)
			{
				arg3 = Message;
			}
			else
			{
				arg3 = string.Empty;
			}
			array[1] = arg3;
			string arg4;
			if (arg != null)
			{
				arg4 = arg;
			}
			else
			{
				arg4 = string.Empty;
			}
			array[2] = arg4;
			string arg5;
			if (arg2 != null)
			{
				arg5 = arg2;
			}
			else
			{
				arg5 = string.Empty;
			}
			array[3] = arg5;
			return string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", array);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			Exception obj = NestedException;
			Type typeFromHandle = typeof(Exception);
			info.AddValue("NestedException", obj, typeFromHandle);
		}
	}

	/// <summary>
	/// Deriving from Stack makes handlers come back out in reverse registration order, so the
	/// handler added last runs first during unload.
	/// </summary>
	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// Guards the stack for both AddHandler and the unload callback.
		/// </summary>
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// Prepares the handler ahead of time so it can run inside the constrained region
				// of SingletonDomainUnload at shutdown.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock is created before the singleton, so it already exists when the instance's
			// constructor subscribes to the unload events.
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler eventHandler = SingletonDomainUnload;
			// One method handles both DomainUnload and ProcessExit, so registered handlers run
			// whichever way the domain goes away.
			AppDomain.CurrentDomain.DomainUnload += eventHandler;
			AppDomain.CurrentDomain.ProcessExit += eventHandler;
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// Enumeration starts at the top of the stack: if handlers A and then B were
				// registered, B runs before A. The lock is held throughout, so an AddHandler call
				// on another thread waits until every handler has finished.
				IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current)(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}
}
