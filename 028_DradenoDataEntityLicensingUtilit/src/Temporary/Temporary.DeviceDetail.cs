/*
 * Holds one named value together with its runtime type. Json.NET can rebuild it through the
 * private constructor marked with JsonConstructor and the private setters marked with
 * JsonProperty.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;

namespace Dradeno.Data.Entity.LicensingUtility.Temporary
{
    [DebuggerStepThrough]
    internal class DeviceDetail
    {
        #region Constructors

        internal DeviceDetail(string name, object value, Type type)
        {
            Name = name;
            Value = value;
            Type = type;
        }

        /// <summary>
        /// Json.NET calls this parameterless constructor first and then fills Name, Value and Type
        /// through their JsonProperty private setters.
        /// </summary>
        [JsonConstructor]
        private DeviceDetail()
        {
            //For serialization
        }

        #endregion Constructors

        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        internal string Name { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        internal object Value { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        internal Type Type { get; private set; }

        #endregion Properties

        #region Methods

        public override string ToString()
        {
            // Joins the three parts with " - " and uses the short type name. For example, Name
            // "Cpu", Type typeof(string) and Value "X" give "Cpu - String - X".
            return $"{Name} - {Type.Name} - {Value}";
        }

        #endregion Methods
    }
}
