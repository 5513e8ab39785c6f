/*
 * Represents a device by its type and a hash string; equality and hashing use only those two
 * values. One internal constructor derives the hash from a list of details. The other takes a
 * ready hash and leaves Title and Details null. The private constructor lets Newtonsoft.Json fill
 * the private setters.
 */
using Dradeno.Data.Entity.LicensingUtility.Enums;
using Dradeno.Data.Entity.LicensingUtility.Extension.Temporary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Collections.ObjectModel;

using Dradeno.Core.Extension.Utils;

namespace Dradeno.Data.Entity.LicensingUtility.Temporary {
	[DebuggerStepThrough]
	public class Device : IEquatable<Device>
	{
        internal Device(DeviceType deviceType, string title, IList<DeviceDetail> details)
        {
            DeviceType = deviceType;
            Title = title;
            // A null details list becomes an empty read-only collection, so Details is never null
            // on this path.
            Details = new ReadOnlyCollection<DeviceDetail>(details ?? new List<DeviceDetail>());
			// Runs last so the extension receives this instance with its type, title and details
			// already set.
			Hash = this.GetRelevantDetailsHashed();
        }

        internal Device(DeviceType deviceType, string hash)
        {
            DeviceType = deviceType;
			Hash = hash;
        }

		[JsonConstructor]
		private Device()
		{
		}
		
		[JsonProperty]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DeviceType DeviceType { get; private set; }

		[JsonProperty]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Hash { get; private set; }

		[JsonProperty]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ReadOnlyCollection<DeviceDetail> Details { get; private set; }

		[JsonProperty]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string Title { get; private set; }

		#region IEquatable<Device>

		/// <summary>
		/// Two devices are equal when their combined type-and-Hash codes match; Title and Details
		/// are not compared.
		/// </summary>
		public bool Equals(Device other)
		{
			if (other == null)
			{
				return false;
			}
			return GetHashCode() == other.GetHashCode();
		}

		public override bool Equals(object obj)
			=> (obj is Device hash) && Equals(hash);

		public override int GetHashCode()
			=> HashCodeUtil.Combine(DeviceType.GetHashCode(), Hash.GetHashCode());

		#endregion
        
        public override string ToString() => Title;
	}
}
