/*
 * Contract for watching a license file: start and stop watching, raise an event when the file
 * changes, and release resources on dispose.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Interfaces.IO
{
    using System;
    using System.IO;
    using System.Security;

    interface ILicenseFileWatcher : IDisposable
    {
        event EventHandler<FileSystemEventArgs> LicenseFileChanged;

        SecureString LicenseFile { get; }

        void StartWatching(string licenseFile = null);

        void StopWatching();
    }
}
