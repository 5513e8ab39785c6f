// Stand-in for the STEP physical file (ISO 10303-21) writer of Xbim: writes every entity of a
// model as one line "#label=IFCNAME(attributes);". The attributes are the entity's properties
// from the root class down, in declaration order; an unset one is written as $.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Xbim.Common.Step21
{
    public static class Part21Writer
    {
        public static void Write(TextWriter tw, IEnumerable<IPersistEntity> entities, string schema, string fileName, string author, string organization, string application)
        {
            tw.WriteLine("ISO-10303-21;");
            tw.WriteLine("HEADER;");
            tw.WriteLine("FILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');");
            tw.WriteLine("FILE_NAME({0},{1},({2}),({3}),{4},{4},'');", Text(fileName),
                Text(DateTime.Now.ToString("s", CultureInfo.InvariantCulture)), Text(author), Text(organization), Text(application));
            tw.WriteLine("FILE_SCHEMA(({0}));", Text(schema));
            tw.WriteLine("ENDSEC;");
            tw.WriteLine("DATA;");
            foreach (IPersistEntity entity in entities)
                tw.WriteLine(Line(entity));
            tw.WriteLine("ENDSEC;");
            tw.WriteLine("END-ISO-10303-21;");
        }

        /// <summary>
        /// The attributes come from the stub classes' own properties, found by reflection, so any
        /// attribute a stub class doesn't declare is left out of the line; a full IFC writer lists
        /// every explicit attribute of the entity in the schema, writing an unset one as $.
        /// </summary>
        public static string Line(IPersistEntity entity)
        {
            List<Type> chain = new List<Type>();
            for (Type t = entity.GetType(); t != null && t != typeof(PersistEntity) && t != typeof(object); t = t.BaseType)
                chain.Insert(0, t);
            List<string> args = new List<string>();
            foreach (Type t in chain)
            {
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (p.GetIndexParameters().Length == 0 && p.CanRead && p.CanWrite || IsListProperty(p))
                        args.Add(Value(p.GetValue(entity, null), p.PropertyType));
                }
            }
            return "#" + entity.EntityLabel + "=" + entity.GetType().Name.ToUpperInvariant() + "(" + string.Join(",", args) + ");";
        }

        private static bool IsListProperty(PropertyInfo p)
        {
            return p.CanRead && p.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(p.PropertyType);
        }

        private static string Value(object v, Type declared)
        {
            if (v == null)
                return "$";
            if (v is IPersistEntity)
                return "#" + ((IPersistEntity)v).EntityLabel;
            if (v is IExpressValueType)
            {
                if (((IExpressValueType)v).Value == null)
                    return "$";
                string plain = Value(((IExpressValueType)v).Value, null);
                // A defined type standing where a select is expected names its type.
                Type nn = Nullable.GetUnderlyingType(declared) ?? declared;
                if (nn != v.GetType())
                    return v.GetType().Name.ToUpperInvariant() + "(" + plain + ")";
                return plain;
            }
            if (v is string)
                return Text((string)v);
            if (v is bool)
                return (bool)v ? ".T." : ".F.";
            if (v is Enum)
                return "." + v.ToString() + ".";
            if (v is double || v is float)
            {
                string s = Convert.ToDouble(v).ToString("R", CultureInfo.InvariantCulture);
                if (s.IndexOf('.') < 0 && s.IndexOf('E') < 0)
                    s += ".";
                return s;
            }
            if (v is int || v is long)
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            if (v is IEnumerable)
            {
                Type item = declared != null && declared.IsGenericType ? declared.GetGenericArguments()[0] : typeof(object);
                List<string> items = new List<string>();
                foreach (object o in (IEnumerable)v)
                    items.Add(Value(o, item));
                return "(" + string.Join(",", items) + ")";
            }
            return Text(v.ToString());
        }

        private static string Text(string s)
        {
            if (s == null)
                return "$";
            StringBuilder sb = new StringBuilder("'");
            foreach (char c in s)
            {
                if (c == '\'')
                    sb.Append("''");
                else if (c == '\\')
                    sb.Append("\\\\");
                else if (c > 126)
                    sb.Append("\\X2\\" + ((int)c).ToString("X4") + "\\X0\\");
                else
                    sb.Append(c);
            }
            return sb.Append("'").ToString();
        }
    }
}
