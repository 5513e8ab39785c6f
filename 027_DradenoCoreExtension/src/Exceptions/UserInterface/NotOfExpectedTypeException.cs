/*
 * Reports a named element on a parent type whose type differs from the expected one. The
 * constructor builds the message from all three values and also keeps them as properties.
 * GetObjectData adds them to the serialization data, storing the two types as Type objects.
 */
namespace Dradeno.Core.Extension.Exceptions.UserInterface
{
    using System;
    using System.Diagnostics;
    using System.Security.Permissions;
    using System.Runtime.Serialization;

    [Serializable]
    [DebuggerStepThrough]
    public class NotOfExpectedTypeException : Exception
    {
        //--- public [constructors] 
        public NotOfExpectedTypeException(String name, Type expectedType, Type parentType) : base($"The element {name} on {parentType} is not of the expected type {expectedType}.")
        {
            Name = name;
            ExpectedType = expectedType;
            ParentType = parentType;
        }

        //--- public 
        public Type ExpectedType { get; }

        public String Name { get; }

        public Type ParentType { get; }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Name", Name);
            info.AddValue("ParentType", ParentType);
            info.AddValue("ExpectedType", ExpectedType);
        }
    }
}
