/*
 * Wraps a data source failure as the inner exception, with an empty message. The only constructor
 * sets DbInitSuccessful to false, and GetObjectData writes that flag into the serialization data
 * after the base fields.
 */
namespace Dradeno.Core.Extension.Exceptions.Dx
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using System.Diagnostics;

    [Serializable]
    [DebuggerStepThrough]
    public class DataSourceException : Exception
    {
        public DataSourceException(Exception exception) : base(String.Empty, exception)
        {
            DbInitSuccessful = false;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool DbInitSuccessful { get; }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("DbInitSuccessful", DbInitSuccessful);
        }
    }
}
