namespace Dradeno.Data.Entity.LicensingUtility
{
    using System;
    using System.Diagnostics;
    using System.IO;

    using Dradeno.Cryptography.Extension;
    using Dradeno.Cryptography.Extension.Security;
    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Interfaces.IO;

    /// <summary>
    /// Writes the license file of a watcher. While it holds the lock, no other writer can open
    /// the file and the watcher is paused, so the own write is not read back as a change.
    /// </summary>
    [DebuggerStepThrough]
    internal sealed class LicenseFileWriter : IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ILicenseFileWatcher licenseFileWatcher;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FileStream lockedFile;

        internal LicenseFileWriter(ILicenseFileWatcher licenseFileWatcher)
        {
            this.licenseFileWatcher = licenseFileWatcher;
        }

        public void Dispose()
        {
            if (lockedFile == null)
            {
                return;
            }

            lockedFile.Dispose();
            lockedFile = null;
            licenseFileWatcher.StartWatching();
        }

        /// <summary>
        /// Opens the license file for this writer alone, creating it when missing.
        /// </summary>
        internal LicensingStateCode Lock()
        {
            var licenseFile = licenseFileWatcher?.LicenseFile.ToManagedString();
            if (string.IsNullOrEmpty(licenseFile))
            {
                return LicensingStateCode.EmptyLicenseKey;
            }

            try
            {
                lockedFile = new FileStream(licenseFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return LicensingStateCode.LicenseFileIsAlreadyInProcess;
            }
            catch (Exception)
            {
                return LicensingStateCode.FailedToWriteFile;
            }

            licenseFileWatcher.StopWatching();
            return LicensingStateCode.Valid;
        }

        /// <summary>
        /// Replaces the file's content and releases the lock; the checksum is the SHA-256 of the
        /// bytes written, the same as that of the file afterwards.
        /// </summary>
        internal (bool success, string checksum) SaveAndReleaseLock(byte[] data)
        {
            if (lockedFile == null || data == null)
            {
                return (false, null);
            }

            try
            {
                lockedFile.SetLength(0);
                lockedFile.Write(data, 0, data.Length);
                lockedFile.Flush();
                return (true, data.GetHashSha256String());
            }
            catch (Exception)
            {
                return (false, null);
            }
            finally
            {
                Dispose();
            }
        }
    }
}
