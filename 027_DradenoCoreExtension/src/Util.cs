namespace Dradeno.Core.Extension
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Management;

    [DebuggerStepThrough]
    internal static class Util
    {
        /// <summary>
        /// Manufacturer or model names that virtual machines report.
        /// </summary>
        private static readonly string[] VirtualMachineNames = { "VMware", "VirtualBox", "Virtual Machine", "QEMU", "KVM", "Xen", "Parallels" };

        /// <summary>
        /// The name of the member the expression selects, e.g. "Name" for t => t.Name.
        /// </summary>
        internal static string GetName<T, TResult>(Expression<Func<T, TResult>> expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return (body as MemberExpression)?.Member.Name;
        }

        /// <summary>
        /// The drive of the system folder, e.g. "C:"; NULL where the system has no drive letters.
        /// </summary>
        internal static string GetSystemDriveLetter()
        {
            var systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            if (string.IsNullOrEmpty(systemFolder))
                return null;

            var root = Path.GetPathRoot(systemFolder)?.TrimEnd('\\', '/');
            return string.IsNullOrEmpty(root) ? null : root;
        }

        /// <summary>
        /// TRUE when the computer system names a virtual machine as its maker or model; FALSE also
        /// when the query cannot be made.
        /// </summary>
        internal static bool IsInVirtualEnvironment()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Manufacturer, Model FROM Win32_ComputerSystem"))
                {
                    foreach (ManagementBaseObject system in searcher.Get())
                    {
                        var text = $"{system["Manufacturer"]} {system["Model"]}";
                        if (VirtualMachineNames.Any(t => text.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0))
                            return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
