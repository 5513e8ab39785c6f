// Part of the Eyeshot stand-in (a CAD renderer that is not to be had here): the value of every
// renderer setting, part and result this stand-in does not model. It keeps what is assigned to it,
// answers any other member with a further stand-in, any call with a stand-in, and converts to the
// default of the asked type (an empty list where a list is asked), so the program's viewer code
// runs through without drawing anything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;

namespace devDept.Eyeshot
{
    public class StandIn : DynamicObject, IEnumerable
    {
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            if (!mValues.TryGetValue(binder.Name, out result))
            {
                result = new StandIn();
                mValues[binder.Name] = result;
            }
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            mValues[binder.Name] = value;
            return true;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            result = new StandIn();
            return true;
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            result = new StandIn();
            return true;
        }

        public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
        {
            return true;
        }

        public override bool TryConvert(ConvertBinder binder, out object result)
        {
            Type t = binder.Type;
            if (t.IsArray)
                result = Array.CreateInstance(t.GetElementType(), 0);
            else if (t.IsValueType)
                result = Activator.CreateInstance(t);
            else if (t == typeof(string))
                result = "";
            else if (t.IsAssignableFrom(typeof(StandIn)))
                result = this;
            else
                result = null;
            return true;
        }

        public override bool TryBinaryOperation(BinaryOperationBinder binder, object arg, out object result)
        {
            result = arg is double || arg is int ? arg : (object)new StandIn();
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            yield break;
        }
    }
}
