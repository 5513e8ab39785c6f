namespace Dradeno.Data.Entity.LicensingUtility.Interfaces
{
    using System;
    using System.Diagnostics;
    using System.Linq;

    using Dradeno.Core.Extension.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.EventArg;
    using Dradeno.Data.Entity.LicensingUtility.Interfaces.IO;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    /// <summary>
    /// Base of a license manager: holds the live license container and the rules of the
    /// environment it runs in. Licenses are not available on a virtual machine, nor while the
    /// clock stands before a time already seen: the last system or network time kept by the
    /// accessors, or the container's own timestamps.
    /// </summary>
    [DebuggerStepThrough]
    internal abstract class Environmentor : ProductStateChangedRaiser, IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Func<DateTime?> getLastDateTimeUtc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Func<DateTime?> getLastNtpDateTimeUtc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Lazy<bool> isInVirtualEnvironment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Func<bool> isTimeStoreAccessible;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Action<DateTime> setLastDateTimeUtc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Action<DateTime> setLastNtpDateTimeUtc;

        protected Environmentor(Func<bool> isInVirtualEnvironment,
            Func<DateTime?> getLastNtpDateTimeUtc, Action<DateTime> setLastNtpDateTimeUtc,
            Func<DateTime?> getLastDateTimeUtc, Action<DateTime> setLastDateTimeUtc,
            Func<bool> isTimeStoreAccessible)
        {
            // The virtual machine query is made once, on first use.
            this.isInVirtualEnvironment = new Lazy<bool>(isInVirtualEnvironment);
            this.getLastNtpDateTimeUtc = getLastNtpDateTimeUtc;
            this.setLastNtpDateTimeUtc = setLastNtpDateTimeUtc;
            this.getLastDateTimeUtc = getLastDateTimeUtc;
            this.setLastDateTimeUtc = setLastDateTimeUtc;
            this.isTimeStoreAccessible = isTimeStoreAccessible;
            LicenseContainer = new LicenseContainer(this);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LicenseContainer LicenseContainer { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// NULL while the environment allows licenses; otherwise the state that it forces on
        /// them. A valid check records the current time as the latest seen.
        /// </summary>
        internal LicensingState? GetEnvironmentState()
        {
            if (isInVirtualEnvironment.Value)
            {
                return LicensingState.VirtualEnvironmentNotLicensed;
            }

            var nowUtc = DateTime.UtcNow;
            var lastNtpDateTimeUtc = new[] { getLastNtpDateTimeUtc?.Invoke(), LicenseContainer.NtpTimestampUtc }.Max();
            var latestSeenUtc = new[] { getLastDateTimeUtc?.Invoke(), lastNtpDateTimeUtc, LicenseContainer.FileSystemTimestampUtc }.Max();
            // An hour of tolerance allows for clocks that run a little apart.
            if (latestSeenUtc.HasValue && nowUtc.AddMilliseconds((int)TimeMs.OneHour) < latestSeenUtc.Value)
            {
                return LicensingState.EnvironemtDateTimeInvalid;
            }

            LicenseContainer.SetFileSystemTimestampUtc(nowUtc, false);
            if (isTimeStoreAccessible?.Invoke() == true)
            {
                setLastDateTimeUtc?.Invoke(nowUtc);
                if (lastNtpDateTimeUtc.HasValue)
                {
                    setLastNtpDateTimeUtc?.Invoke(lastNtpDateTimeUtc.Value);
                }
            }

            return null;
        }

        internal abstract LicensingStateCode IsHardwareValid(Fingerprint fingerprint);

        protected internal abstract void RaiseLicenseStateChanged(License sender, LicenseStateChangedEventArgs e);

        protected internal abstract LicensingStateCode WriteLicenseFile(LicenseFileWriter licenseFileWriter,
            Guid? newAlreadyProcessedLicenseContainerId = null);

        /// <summary>
        /// A writer holding the lock on the watched license file; NULL, with success false and
        /// the code, when there is no license file or it is in use.
        /// </summary>
        protected LicenseFileWriter CreateLicenseFileWriter(out bool success, out LicensingStateCode code)
        {
            var licenseFileWriter = new LicenseFileWriter(GetLicenseFileWatcher());
            code = licenseFileWriter.Lock();
            success = code == LicensingStateCode.Valid;
            if (success)
            {
                return licenseFileWriter;
            }

            licenseFileWriter.Dispose();
            return null;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected abstract ILicenseFileWatcher GetLicenseFileWatcher();
    }
}
