using System.Runtime.CompilerServices;

// BeaverDll starts the license manager through LicenseManager.Init.
[assembly: InternalsVisibleTo("BeaverDll")]
[assembly: InternalsVisibleTo("LicensingUtility.Core.Tests")]
