using System;
using System.Diagnostics;
using System.Text;

using Dradeno.Core.Extension.NetFx.Collections;
using Dradeno.Core.Extension.NetFx.Collections.Generic;

namespace Dradeno.Core.Extension.NetFx.Text
{
    /// <summary>
    /// Extension methods for <see cref="StringBuilder"/> type are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class StringBuilderExtension
    {
        /// <summary>
        /// Appends after new line <paramref name="toAppend"/> array instances
        /// into <paramref name="this"/>
        /// </summary>
        /// <param name="this"><see cref="StringBuilder"/> object that will receive the given string collection.</param>
        /// <param name="toAppend">The strings to be appended.</param>
        /// <param name="filterEmptyLines">Empty lines omitted or whether to be appended.</param>
        /// <returns>A reference to <paramref name="this"/> after the append operation.</returns>
        internal static StringBuilder AppendLineEx ( this StringBuilder @this, Boolean filterEmptyLines = true, params String[] toAppend )
        {
            // When the builder is null the method returns null instead of throwing.
            if ( @this == null ) return null;
            // With no strings at all, a single empty line is written, even when filterEmptyLines
            // is true.
            if ( toAppend.IsNullOrEmpty () )
            {
                @this.AppendLine ();
                return @this;
            }

            toAppend.ForEach ( t =>
            {
                // The non-short-circuit & evaluates both sides; the effect is that null or empty
                // entries are skipped only while filterEmptyLines is true.
                if ( t.IsNullOrEmpty () & filterEmptyLines ) return;
                @this.AppendLine ( t );
            } );

            return @this;
        }
    }
}
