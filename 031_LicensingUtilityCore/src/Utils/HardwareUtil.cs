/*
 * Gathers a hardware fingerprint as a list of Device entries by querying WMI for the boot disk,
 * processors, physical network adapters and the baseboard, in that fixed order. ExtractDevices
 * drives the sequence and stops at the first step that reports failure. Each step runs its query
 * on a new thread that is joined at once, so the caller blocks and the captured result tuple is
 * read only after the helper finishes. ExtractDeviceData turns every WMI object into one Device
 * with a title and one detail per named property. CollectDevicesInternal appends a step's devices
 * to the shared list and passes its success flag back.
 */
namespace LicensingUtility.Core.Utils
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Management;
    using System.Threading;

    using Dradeno.Core.Extension;
    using Dradeno.Core.Extension.NetFx;
    using Dradeno.Core.Extension.NetFx.Collections;
    using Dradeno.Core.Extension.NetFx.Management;
    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    #endregion Using Directives

    [DebuggerStepThrough]
    internal static class HardwareUtil
    {
        #region Methods

        /// <summary>
        /// The list is filled in place, and a failed step leaves entries from earlier steps in it.
        /// For example, if the CPU step fails, the boot disk entry stays in the list while the
        /// method returns false.
        /// </summary>
        internal static bool ExtractDevices(ref List<Device> devices)
        {
            if (devices == null) {
                throw new ArgumentNullException(nameof(devices));
            }

            if (!ExtractBootHdd(ref devices)) {
                return false;
            }

            if (!ExtractCpu(ref devices)) {
                return false;
            }
            if (!ExtractNetworkAdapter(ref devices)) {
                return false;
            }

            if (!ExtractMainboard(ref devices)) {
                return false;
            }

            // Returns true only when the list holds entries after all four steps succeed.
            return !devices.IsNullOrEmpty();
        }

        /// <summary>
        /// Appends only when the step succeeded and produced devices, then returns the step's flag
        /// unchanged, so the caller stops on any failure.
        /// </summary>
        private static bool CollectDevicesInternal((bool wasSuccessful, List<Device> collectedDevices) result, ref List<Device> devices)
        {
            if (result.wasSuccessful && !result.collectedDevices.IsNullOrEmpty()) {
                devices.AddRange(result.collectedDevices);
            }

            return result.wasSuccessful;
        }

        #region Extraction Methods

        /// <summary>
        /// Fails at once when no system drive letter is available, because the disk matching below
        /// needs it.
        /// </summary>
        private static bool ExtractBootHdd(ref List<Device> devices)
        {
            (bool wasSuccessful, List<Device> devices) result;
            var    bootDriveLetter = Util.GetSystemDriveLetter();
            if (bootDriveLetter.IsNullOrEmpty()) {
                return false;
            }

            // Starts as (false, null), so if no logical disk matches the boot letter,
            // CollectDevicesInternal returns false and the whole extraction stops.
            result = default;
            var helper = new Thread(() => {
                // Using WMI classes
                // Find Boot HDD by iterating physical disks and comparing the associated partition's DeviceId
                // with the boot drive letter
                using (var currentManagementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive")) {
                    // Walks from disk drive to partition to logical disk through the WMI
                    // association classes, because a drive letter belongs to the logical disk and
                    // not to the physical drive.
                    foreach (ManagementObject diskDrive in currentManagementObjectSearcher.Get()) {
                        using (var diskDriveSearcher = new ManagementObjectSearcher(string.Format("ASSOCIATORS OF {{{0}}} WHERE AssocClass = Win32_DiskDriveToDiskPartition", diskDrive.Path.RelativePath))) {
                            foreach (ManagementObject partition in diskDriveSearcher.Get()) {
                                using (var partitionSearcher = new ManagementObjectSearcher(string.Format("ASSOCIATORS OF {{{0}}} WHERE AssocClass = Win32_LogicalDiskToPartition", partition.Path.RelativePath))) {
                                    foreach (ManagementBaseObject disk in partitionSearcher.Get()) {
                                        // The logical disk's DeviceId is compared with the boot
                                        // letter. If several disks match, each match overwrites
                                        // result, so the last one wins.
                                        if (Convert.ToString(((ManagementObject) disk).Properties["DeviceId"].Value).EqualsEx(true, new[] {
                                            bootDriveLetter,
                                        })) {
                                            // Only the physical drive object becomes the device,
                                            // and the searcher's text serves as the title
                                            // fallback.
                                            result = ExtractDeviceData(new List<ManagementObject> {
                                                diskDrive,
                                            }, DeviceType.BootHdd, currentManagementObjectSearcher.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            });
            helper.Start();
            // Join blocks until the query ends, so result is fully written before it is read
            // below.
            helper.Join();

            return CollectDevicesInternal(result, ref devices);
        }

        private static bool ExtractCpu(ref List<Device> devices)
        {
            (bool wasSuccessful, List<Device> devices) result;
            result = default;
            var helper = new Thread(() => {
                using (var currentManagementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor")) {
                    // Every processor returned becomes its own entry. Two sockets give two Cpu
                    // devices.
                    result = ExtractDeviceData(currentManagementObjectSearcher.Get().ToList<ManagementObject>(), DeviceType.Cpu, currentManagementObjectSearcher.ToString());
                }
            });
            helper.Start();
            helper.Join();

            return CollectDevicesInternal(result, ref devices);
        }

        /// <summary>
        /// Returns (true, list) only if at least one object yields a device. An empty or null
        /// input, or input made only of null or property-less objects, gives (false, null).
        /// </summary>
        private static (bool wasSuccessful, List<Device> devices) ExtractDeviceData(IEnumerable<ManagementObject> managementObjects, DeviceType deviceType, string fallBackTitle)
        {
            if (managementObjects.IsNullOrEmpty()) {
                return (false, null);
            }

            var collectedDevices = new List<Device>();
            foreach (var managementObject in managementObjects) {
                if (managementObject == null || managementObject.Properties.Count == 0) {
                    continue;
                }
                string title;
                // Reading "Name" can throw when the class lacks that property, and in that case
                // the query text passed in is used as the title.
                try {
                    title = Convert.ToString(managementObject["Name"]);
                }
                catch {
                    title = fallBackTitle;
                }

                var details = new List<DeviceDetail>();
                foreach (var propertyData in managementObject.Properties) {
                    if (string.IsNullOrEmpty(propertyData.Name)) {
                        continue;
                    }

                    // Each property keeps its converted value together with the matching system
                    // type, so consumers can read details without CIM types.
                    details.Add(new DeviceDetail(propertyData.Name, propertyData.CimTypeToSystemValue(), propertyData.CimTypeToSystemType()));
                }

                collectedDevices.Add(new Device(deviceType, title, details));
            }

            if (!collectedDevices.IsNullOrEmpty()) {
                return (true, collectedDevices);
            }

            return (false, null);
        }

        private static bool ExtractMainboard(ref List<Device> devices)
        {
            (bool wasSuccessful, List<Device> devices) result;
            result = default;
            var helper = new Thread(() => {
                using (var currentManagementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard")) {
                    result = ExtractDeviceData(currentManagementObjectSearcher.Get().ToList<ManagementObject>(), DeviceType.Mainboard, currentManagementObjectSearcher.ToString());
                }
            });
            helper.Start();
            helper.Join();

            return CollectDevicesInternal(result, ref devices);
        }

        private static bool ExtractNetworkAdapter(ref List<Device> devices)
        {
            (bool wasSuccessful, List<Device> devices) result;
            result = default;
            var helper = new Thread(() => {
                // The filter keeps only physical adapters that have a MAC address, so a machine
                // with none fails this step and stops ExtractDevices before the mainboard step.
                using (var currentManagementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter WHERE PhysicalAdapter = True AND MacAddress != ''")) {
                    result = ExtractDeviceData(currentManagementObjectSearcher.Get().ToList<ManagementObject>(), DeviceType.NetworkAdapter, currentManagementObjectSearcher.ToString());
                }
            });
            helper.Start();
            helper.Join();

            return CollectDevicesInternal(result, ref devices);
        }

        #endregion Extraction Methods

        #endregion Methods
    }
}
