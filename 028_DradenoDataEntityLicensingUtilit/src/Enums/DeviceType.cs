/*
 * Kinds of hardware device, numbered from 1; Bios is marked obsolete.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Enums
{
    using System;

    public enum DeviceType
    {
        [Obsolete] Bios = 1,

        BootHdd = 2,

        Cpu = 3,

        NetworkAdapter = 4,

        Mainboard = 5
    }
}
