/*
 * Three wrapper classes each keep a pointer to a native wing record that is passed to their
 * constructor, which stores it and does nothing else. Each Dispose(bool) takes exactly one branch:
 * true releases managed state and returns, while false releases unmanaged state. Two of the
 * classes also publish parameter names as fixed strings from static methods, which callers can use
 * without an instance.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MCppRoof
{
	public partial class WingParamBaseW : IDisposable
	{
		/// <summary>
		/// The caller supplies this pointer; the constructor stores it without copying it or
		/// checking it for null.
		/// </summary>
		private unsafe CPartialWingBase* m_pData;

		/// <summary>
		/// These are side index constants: 0 selects the left side and 1 the right.
		/// </summary>
		public const int SIDE_LEFF = 0;

		public const int SIDE_RIGHT = 1;

		public unsafe WingParamBaseW(CPartialWingBase* pDataPtr)
		{
			m_pData = pDataPtr;
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
		{
			// Because of the early return, a disposing call never reaches ReleaseUnmanaged; only a
			// call with false does.
			if (isDisposing)
			{
				ReleaseManaged();
				return;
			}
			ReleaseUnmanaged();
		}

		public void Dispose()
		{
			Dispose(isDisposing: true);
			// Calling SuppressFinalize after Dispose(true) keeps the runtime from finalizing an
			// object that is already disposed.
			GC.SuppressFinalize(this);
		}
	}

	public partial class WingParamW : IDisposable
	{
		private unsafe CPartialWingParam* m_pData;

		public unsafe WingParamW(CPartialWingParam* pDataPtr)
		{
			m_pData = pDataPtr;
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		/// <summary>
		/// Each static S method returns its parameter name as a constant string, so callers get the
		/// key without needing an instance.
		/// </summary>
		public static string SWidthLeft()
		{
			return "WidthLeft";
		}

		public static string SWidthRight()
		{
			return "WidthRight";
		}

		public static string SSectionWidthTop()
		{
			return "SectionWidthTop";
		}

		public static string SWingLeftIsSupporting()
		{
			return "WingLeftIsSupporting";
		}

		public static string SWingRightIsSupporting()
		{
			return "WingRightIsSupporting";
		}

		public static string SIsWidthTop()
		{
			return "IsWidthTop";
		}

		public static string SPitchLeft()
		{
			return "PitchLeft";
		}

		public static string SPitchRight()
		{
			return "PitchRight";
		}

		public static string SWingSegment()
		{
			return "WingSegment";
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
		{
			if (isDisposing)
			{
				ReleaseManaged();
				return;
			}
			ReleaseUnmanaged();
		}

		public void Dispose()
		{
			Dispose(isDisposing: true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class WingArcParamW : IDisposable
	{
		private unsafe CPartialWingArcParam* m_pData;

		public unsafe WingArcParamW(CPartialWingArcParam* pDataPtr)
		{
			m_pData = pDataPtr;
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		/// <summary>
		/// These arc parameter keys follow the same pattern as the WingParamW keys: each name is
		/// returned as a fixed string.
		/// </summary>
		public static string SPrick()
		{
			return "Prick";
		}

		public static string SEavesHeight()
		{
			return "EavesHeight";
		}

		public static string SEavesOverhang()
		{
			return "EavesOverhang";
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
		{
			if (isDisposing)
			{
				ReleaseManaged();
				return;
			}
			ReleaseUnmanaged();
		}

		public void Dispose()
		{
			Dispose(isDisposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
