/*
 * Rebuilds a DeviceDetail from a JSON object. It reads the name and the stored Type, converts the
 * value to that type, then calls the constructor. Keys come from Util.GetName applied to
 * DeviceDetail member expressions. Only reading is supported.
 */
using Dradeno.Core.Extension;
using Dradeno.Data.Entity.LicensingUtility.Temporary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;

namespace Dradeno.Data.Entity.LicensingUtility.Utils.Json.Converters
{
    [DebuggerStepThrough]
    internal class DeviceDetailConverter : JsonConverter
    {
		public override bool CanConvert(Type type)
			=> type == typeof(DeviceDetail);

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			JObject jsonObject = JObject.Load(reader);

			string name = jsonObject[Util.GetName((DeviceDetail t) => t.Name)].ToObject<string>();
			Type type = jsonObject[Util.GetName((DeviceDetail t) => t.Type)].ToObject<Type>();
			string valueKey = Util.GetName((DeviceDetail t) => t.Value);
			object value = null;
			// For a value type, a JSON null leaves value as null instead of being converted into
			// that type.
			if (type.IsValueType) {
				if (jsonObject[valueKey].ToObject<object>() != null)
					value = jsonObject[valueKey].ToObject(type);
			} else {
				value = jsonObject[valueKey].ToObject(type);
			}
			// The dynamic cast makes the constructor overload be chosen at runtime from the
			// value's actual type.
			return new DeviceDetail(name, (dynamic)value, type);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}
    }
}
