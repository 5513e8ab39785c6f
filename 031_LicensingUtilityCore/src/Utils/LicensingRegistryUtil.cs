/*
 * Keeps licensing state as values under one key of HKEY_CURRENT_USER and reports outcomes as
 * LicensingStateCode values. Every read goes through Read, which opens the key read-only and turns
 * a missing key or value, or an exception, into separate codes. Every write goes through Write,
 * which creates the key when needed and runs the caller's action on it. Times are stored as
 * invariant-culture strings of UTC ticks and parsed back by ReadDateTimeUtc. Container ids are
 * kept as one multi-string value that only grows.
 */
namespace LicensingUtility.Core.Utils
{
    #region Using Directives

    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;

    using Dradeno.Data.Entity.LicensingUtility.Enums;

    using Microsoft.Win32;

    #endregion Using Directives

    /// <summary>
    /// What the licensing keeps beside the license file, in the current user's registry: the
    /// latest system and network times seen, the checksum of the license file last written, and
    /// the ids of the license containers already attached.
    /// </summary>
    [DebuggerStepThrough]
    internal static class LicensingRegistryUtil
    {
        #region Fields

        private const string AlreadyProcessedValue = "AlreadyProcessed";

        private const string LastDateTimeUtcValue = "LastDateTimeUtc";

        private const string LastNtpDateTimeUtcValue = "LastNtpDateTimeUtc";

        private const string LicensingKey = @"Software\Dradeno\LicensingUtility";

        private const string SoftlockChecksumValue = "SoftlockChecksum";

        #endregion Fields

        #region Methods

        /// <summary>
        /// Records the container id, so attaching the same container again is refused.
        /// </summary>
        internal static LicensingStateCode AddAlreadyProcessed(Guid licenseContainerId)
        {
            return Write(key => {
                // A missing value, or one of another registry kind, starts from an empty list;
                // Distinct keeps an id recorded once even when the same container is added twice.
                var ids = key.GetValue(AlreadyProcessedValue) as string[] ?? new string[0];
                key.SetValue(AlreadyProcessedValue, ids.Concat(new[] { licenseContainerId.ToString() }).Distinct().ToArray(), RegistryValueKind.MultiString);
            });
        }

        /// <summary>
        /// Valid when the container id is not yet recorded; an unreadable registry refuses.
        /// </summary>
        internal static LicensingStateCode CheckAlreadyProcessed(Guid licenseContainerId)
        {
            var (code, value) = Read(AlreadyProcessedValue);
            // Only a registry failure refuses here; a missing key or value falls through with a
            // null value, so the very first container checks as Valid.
            if (code == LicensingStateCode.RegistryError) {
                return code;
            }

            // Example: with {a, b} stored, id b gives AlreadyProcessed and id c gives Valid; ids
            // compare as Guid.ToString() strings, the form AddAlreadyProcessed writes.
            return (value as string[])?.Contains(licenseContainerId.ToString()) == true ? LicensingStateCode.AlreadyProcessed : LicensingStateCode.Valid;
        }

        internal static (LicensingStateCode, DateTime?) GetLastDateTimeUtc() => ReadDateTimeUtc(LastDateTimeUtcValue);

        internal static (LicensingStateCode, DateTime?) GetLastNtpDateTimeUtc() => ReadDateTimeUtc(LastNtpDateTimeUtcValue);

        internal static bool IsAccessible()
        {
            // Probes write access by creating or opening the key with an empty action; creating
            // the key is its only effect.
            return Write(key => { }) == LicensingStateCode.Valid;
        }

        /// <summary>
        /// Valid only when the checksum equals the one recorded for the license file last written.
        /// </summary>
        internal static LicensingStateCode IsCheckSumValid(string checksum)
        {
            var (code, value) = Read(SoftlockChecksumValue);
            // A checksum never written returns RegistryKeyOrValueDoesntExist rather than
            // ChecksumDoesntMatch, which keeps the two cases apart.
            if (code != LicensingStateCode.Valid) {
                return code;
            }

            return !string.IsNullOrEmpty(checksum) && checksum == value as string ? LicensingStateCode.Valid : LicensingStateCode.ChecksumDoesntMatch;
        }

        internal static LicensingStateCode SetLastDateTimeUtc(DateTime dateTimeUtc, bool onlyWhenLater) => WriteDateTimeUtc(LastDateTimeUtcValue, dateTimeUtc, onlyWhenLater);

        internal static LicensingStateCode SetLastNtpDateTimeUtc(DateTime dateTimeUtc, bool onlyWhenLater) => WriteDateTimeUtc(LastNtpDateTimeUtcValue, dateTimeUtc, onlyWhenLater);

        internal static LicensingStateCode SetSoftlockChecksum(string checksum)
        {
            // Null is written as an empty string, which IsCheckSumValid never accepts as a match.
            return Write(key => key.SetValue(SoftlockChecksumValue, checksum ?? string.Empty));
        }

        private static (LicensingStateCode, object) Read(string name)
        {
            try {
                using (var key = Registry.CurrentUser.OpenSubKey(LicensingKey)) {
                    var value = key?.GetValue(name);
                    // A missing key (key null) and a missing value both give
                    // RegistryKeyOrValueDoesntExist with a null value; any exception, such as
                    // denied access, gives RegistryError.
                    return (value == null ? LicensingStateCode.RegistryKeyOrValueDoesntExist : LicensingStateCode.Valid, value);
                }
            }
            catch (Exception) {
                return (LicensingStateCode.RegistryError, null);
            }
        }

        private static (LicensingStateCode, DateTime?) ReadDateTimeUtc(string name)
        {
            var (code, value) = Read(name);
            if (code != LicensingStateCode.Valid || !long.TryParse(value as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out var ticks)) {
                // A stored value that is not a string of integer ticks is reported as
                // RegistryError; codes other than Valid from Read pass through unchanged.
                return (code == LicensingStateCode.Valid ? LicensingStateCode.RegistryError : code, null);
            }

            return (LicensingStateCode.Valid, new DateTime(ticks, DateTimeKind.Utc));
        }

        private static LicensingStateCode Write(Action<RegistryKey> write)
        {
            try {
                using (var key = Registry.CurrentUser.CreateSubKey(LicensingKey)) {
                    // CreateSubKey gives null when the key cannot be created or opened; that, and
                    // any exception from the action, both become CannotWriteIntoRegistry.
                    if (key == null) {
                        return LicensingStateCode.CannotWriteIntoRegistry;
                    }

                    write(key);
                    return LicensingStateCode.Valid;
                }
            }
            catch (Exception) {
                return LicensingStateCode.CannotWriteIntoRegistry;
            }
        }

        /// <summary>
        /// Stored as UTC ticks; with onlyWhenLater an earlier time leaves the stored one.
        /// </summary>
        private static LicensingStateCode WriteDateTimeUtc(string name, DateTime dateTimeUtc, bool onlyWhenLater)
        {
            // The read code is ignored: a missing or unreadable stored time leaves current null,
            // so the new time is written.
            var (_, current) = ReadDateTimeUtc(name);
            // Example: 10:00 UTC stored and 09:00 given with onlyWhenLater keeps 10:00 and still
            // reports Valid; an equal time is kept too, so the stored time never moves backward
            // here.
            if (onlyWhenLater && current.HasValue && current.Value >= dateTimeUtc.ToUniversalTime()) {
                return LicensingStateCode.Valid;
            }

            // ToUniversalTime shifts a time of Local or Unspecified kind by the local offset; a
            // time of Utc kind is stored as given.
            return Write(key => key.SetValue(name, dateTimeUtc.ToUniversalTime().Ticks.ToString(CultureInfo.InvariantCulture)));
        }

        #endregion Methods
    }
}
