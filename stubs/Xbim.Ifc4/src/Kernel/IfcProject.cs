// Stand-in for Xbim.Ifc4's IfcProject entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.Kernel
{
    public class IfcProject : IfcContext
    {

        /// <summary>
        /// Gives the project its units (millimetre, square and cubic metre, radian) and the 3D model
        /// context with its world coordinate system at the origin.
        /// </summary>
        public void Initialize(ProjectUnits units)
        {
            IfcUnitAssignment ua = Model.Instances.New<IfcUnitAssignment>();
            ua.Units.Add(Model.Instances.New<IfcSIUnit>(u => { u.UnitType = IfcUnitEnum.LENGTHUNIT; u.Prefix = IfcSIPrefix.MILLI; u.Name = IfcSIUnitName.METRE; }));
            ua.Units.Add(Model.Instances.New<IfcSIUnit>(u => { u.UnitType = IfcUnitEnum.AREAUNIT; u.Name = IfcSIUnitName.SQUARE_METRE; }));
            ua.Units.Add(Model.Instances.New<IfcSIUnit>(u => { u.UnitType = IfcUnitEnum.VOLUMEUNIT; u.Name = IfcSIUnitName.CUBIC_METRE; }));
            ua.Units.Add(Model.Instances.New<IfcSIUnit>(u => { u.UnitType = IfcUnitEnum.PLANEANGLEUNIT; u.Name = IfcSIUnitName.RADIAN; }));
            UnitsInContext = ua;

            IfcGeometricRepresentationContext context = Model.Instances.New<IfcGeometricRepresentationContext>();
            context.ContextType = "Model";
            context.CoordinateSpaceDimension = 3;
            context.Precision = 1E-05;
            context.WorldCoordinateSystem = Model.Instances.New<IfcAxis2Placement3D>(a =>
                a.Location = Model.Instances.New<IfcCartesianPoint>(p => p.SetXYZ(0, 0, 0)));
            RepresentationContexts.Add(context);
        }

        /// <summary>
        /// Puts the building under the project through the project's aggregation relation.
        /// </summary>
        public void AddBuilding(IfcBuilding building)
        {
            IfcRelAggregates rel = System.Linq.Enumerable.FirstOrDefault(
                Model.Instances.OfType<IfcRelAggregates>(), r => r.RelatingObject == this);
            if (rel == null)
            {
                rel = Model.Instances.New<IfcRelAggregates>();
                rel.RelatingObject = this;
            }
            rel.RelatedObjects.Add(building);
        }
    }
}
