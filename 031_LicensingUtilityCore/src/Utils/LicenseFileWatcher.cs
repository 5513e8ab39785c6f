/*
 * Watches one license file through a FileSystemWatcher set on its directory and filtered to its
 * file name, and sends create, change, delete and rename events into one handler. The handler
 * drops repeated events whose file snapshot is unchanged and raises LicenseFileChanged to
 * subscribers. It then either clears the LicenseManager when the file is gone, or reloads the
 * license container from the changed file. StartWatching must first be called with a path, and
 * afterwards it can resume a paused watcher without one. Subscribers are tracked so that Dispose
 * can detach them all.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Permissions;

using Dradeno.Cryptography.Extension.Security;
using Dradeno.Data.Entity.LicensingUtility.Enums;
using Dradeno.Data.Entity.LicensingUtility.Interfaces.IO;
using Dradeno.Logging;
using Dradeno.Logging.Interfaces;

#endregion Using Directives

namespace LicensingUtility.Core.Utils
{
    [System.Diagnostics.DebuggerStepThrough]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    internal class LicenseFileWatcher : IDisposable, ILicenseFileWatcher
    {
        #region Fields

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static readonly ILogger Log = LoggingManager.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Mirrors every handler added through LicenseFileChanged so that Dispose can remove them.
        /// A multicast delegate cannot be listed back through the event itself.
        /// </summary>
        private readonly ICollection<EventHandler<FileSystemEventArgs>> registeredEvents = new List<EventHandler<FileSystemEventArgs>>();

        /// <summary>
        /// Seeded with an empty handler so the backing delegate keeps at least that one entry when
        /// every external subscriber has been removed.
        /// </summary>
        private event EventHandler<FileSystemEventArgs> LicenseFileChangedImpl = (sender, args) => { };

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly LicenseManager licenseManager;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool disposed;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FileSystemWatcher internalWatcher;

        /// <summary>
        /// Snapshot of the file from the last forwarded event. Null means the next event is always
        /// forwarded.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FileInfo lastFileInfo;

        #endregion Fields

        #region Constructor/Destructor

        /// <summary>
        /// No watcher exists until StartWatching is given a path.
        /// </summary>
        internal LicenseFileWatcher(LicenseManager licenseManager)
        {
            this.licenseManager = licenseManager;
        }

        /// <summary>
        /// The finalizer passes false, which only marks the object disposed and leaves the watcher
        /// alone.
        /// </summary>
        ~LicenseFileWatcher()
        {
            this.Dispose(false);
        }

        #endregion Constructor/Destructor

        #region Properties

        /// <summary>
        /// Reads through to the manager, so it always reflects the manager's current file.
        /// </summary>
        public SecureString LicenseFile => this.licenseManager.LicenseFile;

        #endregion Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed) {
                return;
            }

            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Starts the watching on the specified license file.
        /// </summary>
        /// <param name="licenseFile">The license file.</param>
        public void StartWatching(string licenseFile = null)
        {
            // Only a watcher that exists but is paused is resumed here. With no path, or the path
            // the manager already holds, it is re-enabled without being reconfigured.
            if (this.internalWatcher?.EnableRaisingEvents == false) {
                if (string.IsNullOrEmpty(licenseFile) || this.licenseManager.LicenseFile.IsEqualTo(licenseFile)) {
                    this.internalWatcher.EnableRaisingEvents = true;
                    return;
                }
            }

            // With no path there is nothing to configure. This includes the first call, when no
            // watcher exists yet.
            if (string.IsNullOrEmpty(licenseFile)) {
                return;
            }

            // An existing watcher is reused and pointed at the new file rather than replaced.
            this.internalWatcher = this.internalWatcher ?? new FileSystemWatcher();

            var licFileInfo = new FileInfo(licenseFile);
            if (string.IsNullOrEmpty(licFileInfo.DirectoryName)) {
                return;
            }

            this.internalWatcher.Path = licFileInfo.DirectoryName;
            // FileName covers create, delete and rename of the file, and LastWrite covers changes
            // to its content.
            this.internalWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
            this.internalWatcher.Filter = licFileInfo.Name;
            this.internalWatcher.Changed += this.OnLicenseFileChanged;
            this.internalWatcher.Created += this.OnLicenseFileChanged;
            this.internalWatcher.Deleted += this.OnLicenseFileChanged;
            this.internalWatcher.Renamed += this.OnLicenseFileChanged;
            this.internalWatcher.EnableRaisingEvents = true;
            Log.Debug("StartWatching(...) on file " + licenseFile + ".");
        }

        /// <summary>
        /// Stops the watching.
        /// </summary>
        public void StopWatching()
        {
            if (this.internalWatcher == null) {
                return;
            }

            this.internalWatcher.EnableRaisingEvents = false;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            Log.Debug("Dispose(...) called.");
            if (this.disposed) {
                return;
            }

            // Managed cleanup runs only on an explicit Dispose. Handlers are detached before the
            // watcher is disposed so no event arrives during teardown.
            if (disposing) {
                if (this.internalWatcher != null) {
                    this.internalWatcher.EnableRaisingEvents = false;
                    this.internalWatcher.Changed -= this.OnLicenseFileChanged;
                    this.internalWatcher.Created -= this.OnLicenseFileChanged;
                    this.internalWatcher.Deleted -= this.OnLicenseFileChanged;
                    this.internalWatcher.Renamed -= this.OnLicenseFileChanged;
                }
                // ToList copies the handlers first, because each removal goes through the remove
                // accessor, which also removes from registeredEvents during the loop.
                this.registeredEvents.ToList().ForEach(t => this.LicenseFileChanged -= t);
                this.internalWatcher?.Dispose();
            }

            this.disposed = true;
        }

        #endregion Protected Methods

        #region Event Handling

        /// <summary>
        /// Handles the event when the license file has changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FileSystemEventArgs"/> instance containing the event data.</param>
        [SecuritySafeCritical]
        private void OnLicenseFileChanged(object sender, FileSystemEventArgs e)
        {
            if (e == null) {
                return;
            }

            var currentLicFileInfo = new FileInfo(e.FullPath);
            // One save often raises several watcher events. If the previous file still exists and
            // its path, creation time, last-write time and length all match, the event is treated
            // as a duplicate. For example, a second Changed event for the same 2048-byte write is
            // dropped.
            if (this.lastFileInfo != null && File.Exists(this.lastFileInfo.FullName) && this.lastFileInfo.CreationTimeUtc == currentLicFileInfo.CreationTimeUtc
                && this.lastFileInfo.FullName == currentLicFileInfo.FullName && this.lastFileInfo.LastWriteTimeUtc == currentLicFileInfo.LastWriteTimeUtc
                && this.lastFileInfo.Length == currentLicFileInfo.Length) {
                Log.Debug("OnLicenseFileChanged(...) raised but no file-changed detected on file " + currentLicFileInfo.FullName + ".");
                return;
            }

            // Subscribers hear the event before the manager is cleared or updated below.
            this.LicenseFileChangedImpl?.Invoke(this, e);
            this.lastFileInfo = currentLicFileInfo;

            // After a delete or rename, the manager's file is checked on disk. If it is missing,
            // the snapshot is reset so that a later re-creation is not taken as a duplicate.
            if (e.ChangeType == WatcherChangeTypes.Deleted || e.ChangeType == WatcherChangeTypes.Renamed) {
                if (!File.Exists(this.licenseManager.LicenseFile.ToManagedString())) {
                    Log.Debug(
                              $"OnLicenseFileChanged(...) with ChangeType {e.ChangeType} on file {this.licenseManager.LicenseFile.ToManagedString()}.");
                    this.lastFileInfo = null;
                    this.licenseManager.Clear();
                    return;
                }
            }

            // The container is applied only when extraction returns Unknown. Any other state code
            // leaves the manager as it was.
            if (this.licenseManager.ExtractLicenseContainer(e.FullPath, out var licenseContainer) != LicensingStateCode.Unknown) {
                return;
            }

            this.licenseManager.UpdateLicenseContainer(licenseContainer);
            Log.Debug(
                      $"OnLicenseFileChanged(...) with ChangeType {e.ChangeType} on file {this.licenseManager.LicenseFile.ToManagedString()} -> LicenseContainer updated.");
        }

        #endregion Event Handling

        #region External Event Handling

        /// <summary>
        /// The custom accessors keep the backing delegate and registeredEvents in step for every
        /// add and remove.
        /// </summary>
        public event EventHandler<FileSystemEventArgs> LicenseFileChanged
        {
            add {
                this.LicenseFileChangedImpl += value;
                this.registeredEvents.Add(value);
            }
            remove {
                this.LicenseFileChangedImpl -= value;
                this.registeredEvents.Remove(value);
            }
        }

        #endregion External Event Handling

        #endregion Methods
    }
}
