/*
 * Tests pieces of the licensing core on in-memory data: LicenseManager.Init with a key it refuses,
 * feature and product lookups in a LicenseContainer, the one-week window of IsBetween, and the
 * comparison of device lists. Feature states come from the product. An expiry date in the past
 * gives IsExpiredTime, and a Runtime that has reached MaxRuntime gives IsExpiredUsage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Dradeno.Core.Extension.Enums;
using Dradeno.Core.Extension.NetFx;
using Dradeno.Data.Entity.LicensingUtility.Enums;
using Dradeno.Data.Entity.LicensingUtility.Extension.Temporary;
using Dradeno.Data.Entity.LicensingUtility.Temporary;
using LicensingUtility.Core;
using LicensingUtility.Core.Interfaces;
using Xunit;

namespace LicensingUtility.Core.Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// Copies the text into a SecureString one character at a time, as Init takes its key in
        /// that form.
        /// </summary>
        static SecureString Secure(string text)
        {
            var secure = new SecureString();
            foreach (char c in text)
                secure.AppendChar(c);
            return secure;
        }

        [Fact]
        public void InitWithoutLicenseFileRefusesAndHandsOutNoManager()
        {
            // A fresh Guid-named .wlic path in the temp folder, so the file surely does not exist.
            string licenseFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wlic");

            // No master key is held by this source, so any key the caller presents is refused
            // before the license file is looked at.
            LicensingStateCode code = LicenseManager.Init(Secure("<LICENSE-MANAGER-KEY>"), out ILicenseManager lm, licenseFile);

            // A refused key gives WrongMasterKey, hands out no manager and creates no license
            // file.
            Assert.Equal(LicensingStateCode.WrongMasterKey, code);
            Assert.NotEqual(LicensingStateCode.Ok, code);
            Assert.Null(lm);
            Assert.False(File.Exists(licenseFile));
        }

        [Fact]
        public void FeatureAndProductStatesFollowExpiryByTimeAndUsageAndUnknownKeysFindNothing()
        {
            // The license is found by its key "KEY-1". Products are then looked up by id, and
            // features by id within a product.
            var license = new License(new Fingerprint(null, "KEY-1", null)) { CustomerName = "Customer" };
            var open = new Product(1, "Open");
            // The expiry date lies one minute in the past.
            var expiredByTime = new Product(2, "Timed") { ExpirationDateUtc = DateTime.UtcNow.AddMinutes(-1) };
            // Runtime equal to MaxRuntime, 10 h of 10 h, already counts as used up.
            var expiredByUsage = new Product(3, "Used") { MaxRuntime = TimeSpan.FromHours(10), Runtime = TimeSpan.FromHours(10) };
            foreach (var product in new[] { open, expiredByTime, expiredByUsage })
            {
                // Each product gets the same feature id 7, so the three lookups below differ only
                // in product id.
                product.Features.Add(new Feature(7, "Version"));
                license.Products.Add(product);
            }
            var container = new LicenseContainer(LicensingFileType.Softlock);
            container.Licenses.Add(license);

            Assert.Equal(LicensingState.Available, container.GetFeature("KEY-1", 1, 7).State);
            Assert.Equal(LicensingState.IsExpiredTime, container.GetFeature("KEY-1", 2, 7).State);
            Assert.Equal(LicensingState.IsExpiredUsage, container.GetFeature("KEY-1", 3, 7).State);
            // A feature id the product lacks gives null, not a state.
            Assert.Null(container.GetFeature("KEY-1", 1, 8));

            // A license the file does not hold yields nothing, so the manager answers NotAvailable.
            Assert.Null(container.GetFeature("KEY-2", 1, 7));
            // An unknown license key gives LicenseNotFound and sets the out dictionary to null.
            Assert.Equal(LicensingStateCode.LicenseNotFound, container.GetProducts("KEY-2", out Dictionary<int, string> none, 7));
            Assert.Null(none);

            // A license marked as bound to other hardware makes all of its products unavailable.
            license.SetHardcodedState(LicensingState.SoftlockHardwareChanged, false);
            // After the hardcoded state is set, even the open product's feature is no longer
            // Available.
            Assert.NotEqual(LicensingState.Available, container.GetFeature("KEY-1", 1, 7).State);
        }

        [Fact]
        public void ActivationWindowIsTheWeekBeforeNow()
        {
            // The rule CombineLicenseContainer applies to the creation date of an activation.
            DateTime weekAgo = DateTime.UtcNow.AddDays(-7);
            // The window starts a week ago and spans one week. Three days ago lies inside it, nine
            // days ago lies before its start, and two days ahead lies past its end.
            Assert.True(DateTime.UtcNow.AddDays(-3).IsBetween(weekAgo, TimeMs.OneWeek, false));
            Assert.True(DateTime.UtcNow.IsBetween(weekAgo, TimeMs.OneWeek, false));
            Assert.False(DateTime.UtcNow.AddDays(-9).IsBetween(weekAgo, TimeMs.OneWeek, false));
            Assert.False(DateTime.UtcNow.AddDays(2).IsBetween(weekAgo, TimeMs.OneWeek, false));
        }

        [Fact]
        public void HardwareStaysEqualWithOneChangedDeviceButNotWithTwo()
        {
            var local = new List<Device>
            {
                new Device(DeviceType.BootHdd, "hdd"), new Device(DeviceType.Cpu, "cpu"),
                new Device(DeviceType.NetworkAdapter, "nic"), new Device(DeviceType.Mainboard, "board"),
            };
            // The index initializer replaces element 0 of the copy. Here only the boot disk
            // differs from local, and newDiskAndBoard also has a new mainboard.
            var newDisk = new List<Device>(local) { [0] = new Device(DeviceType.BootHdd, "hdd2") };
            var newDiskAndBoard = new List<Device>(newDisk) { [3] = new Device(DeviceType.Mainboard, "board2") };

            Assert.True(FingerprintExtension.IsHardwareEqual(local, newDisk));
            // With the third argument true, the single changed device is enough to make the lists
            // differ.
            Assert.False(FingerprintExtension.IsHardwareEqual(local, newDisk, true));
            Assert.False(FingerprintExtension.IsHardwareEqual(local, newDiskAndBoard));
        }
    }
}
