using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using Dradeno.Core.Extension.NetFx.Text;

namespace Dradeno.Core.Extension.NetFx.Reflection
{
	/// <summary>
	/// Provides extension methods for <see cref="Assembly"/>,
	/// which itself are internal extension methods.
	/// The region is opened at every method group and closed by "#endregion".
	/// Methods with documentation are named by generic type of the object.
	/// </summary>
	[DebuggerStepThrough]
	public static class AssemblyExtension
	{
		/// <summary>
		/// Extension method to get the path to directory of the executable location.
		/// </summary>
		/// <param name="this">Target assembly as extension object /-parameter.</param>
		/// <returns>Returns the path to the assembly/executable as a string.</returns>
		[System.Security.SecuritySafeCritical]
		internal static string GetPathTo(this Assembly @this) => @this.GetUriTo()?.LocalPath;

		#region GetUriTo

		/// <summary>
		/// Extension method to get a URI to the calling assembly executable.
		/// </summary>
		/// <param name="this">This parameter has to be <see cref="Assembly.GetExecutingAssembly()"/> to work properly.</param>
		/// <returns>Returns a URI to the assembly executable that you are using it to.</returns>
		[System.Security.SecuritySafeCritical]
		internal static Uri GetUriTo(this Assembly @this)
		{
			if (@this == null) { return null; }

			// CodeBase is a file URI; taking its directory part and parsing it again as a Uri
			// gives the folder, and LocalPath in GetPathTo turns it back into a plain path.
			return new Uri(Path.GetDirectoryName(@this.CodeBase));
		}

		#endregion
	}
}
