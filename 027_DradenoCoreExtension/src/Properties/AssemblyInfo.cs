using System.Runtime.CompilerServices;

// The licensing parts use the internal extension methods of this part.
[assembly: InternalsVisibleTo("Dradeno.Data.Entity.LicensingUtility")]
[assembly: InternalsVisibleTo("LicensingUtility.Core")]
[assembly: InternalsVisibleTo("LicensingUtility.Core.Tests")]
