/*
 * Carries a collection of validation errors, of any element type, out of a failed entity check.
 * The message stays the base default. GetObjectData adds the collection to the serialization data
 * next to the base fields.
 */
namespace Dradeno.Core.Extension.Exceptions.Dx
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    [Serializable]
    [DebuggerStepThrough]
    public class EntityValidationFailedException : Exception
    {
        public EntityValidationFailedException(IEnumerable validationErrors) => ValidationErrors = validationErrors;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable ValidationErrors { get; }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The collection is stored as given, so its elements must be serializable for the
            // exception to serialize.
            info.AddValue("ValidationErrors", ValidationErrors);
        }
    }
}
