/*
 * Defines the exceptions used when a native module fails to load, plus a per-process registry of
 * cleanup callbacks. ModuleLoadExceptionHandlerException pairs a primary failure, held as the
 * inner exception, with a second failure raised while handling it. It keeps both through
 * serialization and prints both in marked blocks. ModuleUninitializer is a singleton stack built
 * by its static constructor; handlers pushed under a shared lock run, newest first, when the
 * application domain unloads or the process exits. The trailing structs reserve fixed-size blocks
 * that match native types.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

namespace ModuleLoading
{
	/// <summary>
	/// Inside ModuleLoading the bare name Exception refers to this class, which is why the other
	/// types here write System.Exception for the base.
	/// </summary>
	[Serializable]
	internal class Exception : System.Exception
	{
		public Exception(string message)
			: base(message)
		{
		}

		public Exception(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		protected Exception(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	[Serializable]
	internal class ModuleLoadException : System.Exception
	{
		/// <summary>
		/// This message text describes a second exception raised after the primary one that stopped
		/// the module from loading.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		public ModuleLoadException(string message)
			: base(message)
		{
		}

		public ModuleLoadException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// The placeholders are {0} for the exception type, {1} for the message, {2} for the
		/// primary (inner) exception text and {3} for the nested exception text, each wrapped in
		/// start and end markers.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private System.Exception _nestedException;

		public System.Exception NestedException
		{
			get
			{
				return _nestedException;
			}
			set
			{
				_nestedException = value;
			}
		}

		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// This reads back the value that GetObjectData stored under the same key; if the key
			// names differ, GetValue throws during deserialization.
			NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
		}

		public override string ToString()
		{
			// A missing inner or nested exception becomes an empty block instead of failing, so
			// the format always receives four non-null arguments.
			string inner = InnerException != null ? InnerException.ToString() : string.Empty;
			string nested = NestedException != null ? NestedException.ToString() : string.Empty;
			object[] args = new object[4]
			{
				GetType(),
				Message ?? string.Empty,
				inner ?? string.Empty,
				nested ?? string.Empty
			};
			return string.Format(formatString, args);
		}

		/// <summary>
		/// The base call comes first so that the message, inner exception and stack trace are
		/// stored; then the nested exception, which the base type knows nothing about, is added.
		/// </summary>
		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", NestedException, typeof(System.Exception));
		}
	}

	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// A single shared lock guards the handler stack, so adding handlers and running them never
		/// interleave across threads.
		/// </summary>
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			// On .NET Framework this marks the following try/finally as a constrained region, so
			// the finally that releases the lock is prepared ahead of time and still runs under
			// out-of-memory or thread-abort conditions.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				// The lockTaken overload sets the flag together with acquiring the lock, so the
				// finally exits only a lock that is actually held.
				Monitor.Enter(@lock, ref lockTaken);
				// PrepareDelegate compiles the handler's target ahead of time, so it can run
				// during unload without needing JIT work at that point.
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
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// One delegate serves both events; because enumerating does not pop the stack, every
			// handler runs again if both DomainUnload and ProcessExit fire.
			EventHandler handler = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				Monitor.Enter(@lock, ref lockTaken);
				// Stack enumeration starts at the top, so the handler added last runs first;
				// holding the lock stops AddHandler on other threads from changing the stack
				// during the loop.
				foreach (EventHandler handler in this)
				{
					handler(source, arguments);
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

	[Serializable]
	internal class OpenMPWithMultipleAppdomainsException : System.Exception
	{
		/// <summary>
		/// With no arguments, the message is left to the System.Exception default.
		/// </summary>
		public OpenMPWithMultipleAppdomainsException()
		{
		}

		protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}

/// <summary>
/// Each struct fixes only its total byte size through StructLayout Size. Its one private field (int
/// or long) sets the alignment, and managed code never names the remaining bytes, so instances are
/// handled as whole blocks or through pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CAreaEdgeNeme
{
	private int _data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CAreaObjListNeme
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct CAreaObjNeme
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CAreaPolygonNeme
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CBaseClass
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct CDrillHoleParam
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CEdge
{
	private int _data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct CEdgesXY
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct CEqPlane
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct CEqRay
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct CFace
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct CLineXY
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CLogcabinApertureParam
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CLogcabinCogDepthParam
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct CLogcabinSlideways
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct CMStrecke
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct CMachineParam
{
	private long _data;
}
/// <summary>
/// UnsafeValueType marks the block as possibly holding an array that can be written past its end,
/// which turns on stack buffer checks for locals of this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[UnsafeValueType]
[NativeCppClass]
internal struct CMatrix32
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
[UnsafeValueType]
internal struct CMatrix43
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CNCTreeFilter
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CNCTreeStruct
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct CPegAndHoleParam
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct CPlaceParam
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CPoly
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CPolygon
{
	private long _data;
}
/// <summary>
/// Unlike its neighbours, this struct is public, so it can appear in public signatures outside the
/// assembly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
public struct CPolygonArray
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CPolygonPoint
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct CRoofLine3D
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CRoofStructure
{
	private long _data;
}
/// <summary>
/// At 8 bytes, the single long field covers the whole block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CSurfaceSolid
{
	private long _data;
}
