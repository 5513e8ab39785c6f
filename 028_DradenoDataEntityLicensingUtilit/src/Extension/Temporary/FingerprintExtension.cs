/*
 * Decides whether two sets of hardware devices describe the same machine. A static table lists,
 * per device type, the detail names that count for fingerprints; DeviceExtension reads it, and it
 * also limits which device types IsHardwareEqual compares. The comparison counts, for each device
 * type found in the first set, how many of its devices have an equal device in the second set. It
 * then accepts full agreement or, by default, at most one type that disagrees. The Fingerprint
 * overload only unwraps the device lists.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Extension.Temporary
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Security;

    using Dradeno.Core.Extension.Infrastructure;
    using Dradeno.Core.Extension.NetFx.Collections;
    using Dradeno.Core.Extension.NetFx.Collections.Generic;
    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    using JetBrains.Annotations;

    [DebuggerStepThrough]
    internal static class FingerprintExtension
    {
        /// <summary>
        /// Filled once in the static constructor and only read afterwards; its keys are the four
        /// device types that have a case below.
        /// </summary>
        [NotNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Dictionary<DeviceType, List<string>> DeviceTypeData { get; }

        [SecuritySafeCritical]
        static FingerprintExtension()
        {
            DeviceTypeData = new Dictionary<DeviceType, List<string>>();
            // Bios has no case and gets no entry, so its details are never hashed and Bios devices
            // are left out of hardware comparison.
            Enum.GetValues(typeof(DeviceType)).Cast<DeviceType>().ForEach(
                t =>
                    {
                        switch (t)
                        {
                            case DeviceType.NetworkAdapter:
                                DeviceTypeData.Add(t,
                                    new List<string>
                                        {
                                            "Caption",
                                            "Description",
                                            "GUID",
                                            "MACAddress",
                                            "Manufacturer",
                                            "Name",
                                            "ProductName"
                                        });
                                break;

                            case DeviceType.Cpu:
                                DeviceTypeData.Add(t,
                                    new List<string>
                                        {
                                            "AddressWidth",
                                            "Architecture",
                                            "Caption",
                                            "Description",
                                            "Manufacturer",
                                            "Name",
                                            "NumberOfCores",
                                            "NumberOfLogicalProcessors",
                                            "ProcessorId",
                                            "Revision",
                                            "SerialNumber"
                                        });
                                break;

                            case DeviceType.BootHdd:
                                DeviceTypeData.Add(t,
                                    new List<string>
                                        {
                                            "Caption",
                                            "Model",
                                            "SerialNumber",
                                            "Size"
                                        });
                                break;

                            case DeviceType.Mainboard:
                                DeviceTypeData.Add(t,
                                    new List<string>
                                        {
                                            "Caption",
                                            "Description",
                                            "Manufacturer",
                                            "Model",
                                            "Name",
                                            "OtherIdentifyingInfo",
                                            "PartNumber",
                                            "Product",
                                            "SerialNumber",
                                            "Tag"
                                        });
                                break;
                        }
                    });
        }

        [SecuritySafeCritical]
        internal static bool IsHardwareEqual(
            IEnumerable<Device> devices01,
            IEnumerable<Device> devices02,
            bool raiseFailedByAtLeastOneDifference = false)
        {
            // Both null is a caller error and throws; exactly one null, or an empty first set,
            // means not equal.
            if (devices01 == null && devices02 == null)
            {
                throw new ArgumentNullException("No container passed to check for equality.");
            }

            if (devices01 != null && devices02 == null)
            {
                return false;
            }

            if (devices01 == null && devices02 != null)
            {
                return false;
            }

            if (devices01.IsNullOrEmpty())
            {
                return false;
            }

            // One entry per listed device type present in devices01: Value01 is the type, Value02
            // the number of devices of that type in devices01, and Value03 the matches found so
            // far. Devices that occur only in devices02 are never looked at, so extra hardware on
            // that side does not count against equality.
            var checkedList = DeviceTypeData.Keys.Where(t => devices01.Any(e => e.DeviceType == t))
                .Select(t => new ThreeValues<DeviceType, int, int>(
                    t,
                    devices01.Count(e => e.DeviceType == t),
                    0)).ToList();

            // Empty when devices01 holds only types without a table entry, such as Bios.
            if (checkedList.IsNullOrEmpty())
            {
                return false;
            }

            devices01.ForEach(
                device01 =>
                    {
                        // Equality is decided by Device.Equals; the match is counted under the
                        // matched device's type.
                        var device02 = devices02.FirstOrDefault(t => device01?.Equals(t) == true);
                        if (device02 != null)
                        {
                            checkedList.Single(t => t.Value01 == device02.DeviceType).Value03++;
                        }
                    });

            if (raiseFailedByAtLeastOneDifference)
            {
                // Strict mode: every type must have all of its devices matched.
                return !checkedList.Any(t => t.Value02 != t.Value03);
            }

            // Default mode tolerates one failing type. Example: devices01 has one Cpu, one
            // BootHdd, two NetworkAdapter and one Mainboard. If devices02 matches the Cpu, the
            // BootHdd and one adapter but not the Mainboard, two types fail (NetworkAdapter 2 vs
            // 1, Mainboard 1 vs 0) and the result is false; with the Mainboard matched, only
            // NetworkAdapter fails and the result is true.
            return checkedList.Count(t =>
                       (t.Value01 == DeviceType.NetworkAdapter && t.Value03 == 0) || t.Value02 != t.Value03) < 2;
        }

        [SecuritySafeCritical]
        internal static bool IsHardwareEqual(
            [CanBeNull] Fingerprint container01,
            [CanBeNull] Fingerprint container02,
            bool raiseFailedByAtLeastOneDifference = false)
        {
            // Null containers become null device lists, so two null containers throw
            // ArgumentNullException and a single null container returns false.
            return IsHardwareEqual(
                container01?.Devices,
                container02?.Devices,
                raiseFailedByAtLeastOneDifference);
        }
    }
}
