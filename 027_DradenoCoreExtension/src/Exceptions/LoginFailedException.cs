/*
 * Describes a failed login: the user name that was tried, and whether the user was unknown or the
 * password invalid. The message stays the base default, so callers read the flags to tell the
 * cases apart. GetObjectData writes all three values into the serialization data after the base
 * fields.
 */
namespace Dradeno.Core.Extension.Exceptions
{
    using System;
    using System.Diagnostics;
    using System.Security.Permissions;
    using System.Runtime.Serialization;

    [Serializable]
    [DebuggerStepThrough]
    public class LoginFailedException : Exception
    {
        //--- public [constructors] 
        public LoginFailedException(String userName, bool isUserUnknown, bool isPasswordInvalid = false)
        {
            UserName = userName;
            IsUserUnknown = isUserUnknown;
            // The password flag defaults to false, so a call that passes only the user-unknown
            // flag reports no password fault.
            IsPasswordInvalid = isPasswordInvalid;
        }

        //--- public 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public String UserName { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsUserUnknown { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsPasswordInvalid { get; }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("UserName", UserName);
            info.AddValue("IsUserUnknown", IsUserUnknown);
            info.AddValue("IsPasswordInvalid", IsPasswordInvalid);
        }
    }
}
