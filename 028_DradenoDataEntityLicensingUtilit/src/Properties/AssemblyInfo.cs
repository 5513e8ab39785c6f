using System.Runtime.CompilerServices;

// The license manager derives from Environmentor, and BeaverDll reads the state event args.
[assembly: InternalsVisibleTo("LicensingUtility.Core")]
[assembly: InternalsVisibleTo("BeaverDll")]
[assembly: InternalsVisibleTo("LicensingUtility.Core.Tests")]
