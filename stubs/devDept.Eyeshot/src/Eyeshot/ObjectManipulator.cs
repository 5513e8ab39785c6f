// Stand-in for Eyeshot's ObjectManipulator (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ObjectManipulator
    {
        public static dynamic styleType { get; set; } = new StandIn();
        public static dynamic ballActionType { get; set; } = new StandIn();
        public ObjectManipulator(params object[] args) { }
        public dynamic InitialTransformation { get; set; } = new StandIn();
        public dynamic TransformationLabelAngularUnitsType { get; set; } = new StandIn();
        public dynamic TransformationLabelOffset { get; set; } = new StandIn();
        public dynamic TransformationLabelRadius { get; set; } = new StandIn();
    }
}
