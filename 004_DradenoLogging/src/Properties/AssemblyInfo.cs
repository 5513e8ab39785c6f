using System.Runtime.CompilerServices;

// LicensingUtility.Core hands the logger's event on, and BeaverDll reads its event args.
[assembly: InternalsVisibleTo("LicensingUtility.Core")]
[assembly: InternalsVisibleTo("BeaverDll")]
[assembly: InternalsVisibleTo("Dradeno.Logging.Tests")]
