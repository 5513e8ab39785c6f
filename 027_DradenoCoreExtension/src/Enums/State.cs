/*
 * Status codes marked as flags; UndefinedError is -1, so every bit is set.
 */
namespace Dradeno.Core.Extension.Enums
{
    using System;

    [Flags]
    internal enum State
    {
        UndefinedError = -1,
        Ok = 0,
        UnauthorizedAccess = 0x2
    }
}
