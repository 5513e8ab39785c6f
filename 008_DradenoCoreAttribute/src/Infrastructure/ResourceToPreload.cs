using System;

namespace Dradeno.Core.Attribute.Infrastructure {
    /// <summary>
    ///     <para>
    ///         <see cref="ResourceToPreload"/> is used to specify 
    ///         a pack resource that must be preloaded.
    ///     </para>
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    internal sealed class ResourceToPreload : System.Attribute {
        /// <summary>
        /// A null or empty uri leaves Uri null, so readers must check it; several instances may be
        /// applied to one assembly.
        /// </summary>
        public ResourceToPreload(string uri) {
            if (!String.IsNullOrEmpty(uri)) {
                Uri = new Uri(uri, UriKind.RelativeOrAbsolute);
            }
        }
        
        internal Uri Uri { get; }
    }
}
