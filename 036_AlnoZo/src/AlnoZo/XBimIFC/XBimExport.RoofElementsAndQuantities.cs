/*
 * Exports roof parts from a tree structure into an xBim IFC model for one storey. Roofs become
 * slabs attached to a parent aggregation, rooflights become frame beams plus window panes, and
 * roof surfaces become proxy elements that opening elements void. A second method attaches nominal
 * length, width and height quantities and a layer-option property set to an element. The relations
 * are each added in their own short transaction, after the Create helpers have run outside it.
 */
namespace AlnoZo.XBimIFC
{
	using System;
	using System.Collections.Generic;

	using Xbim.Common;
	using Xbim.Ifc;
	using Xbim.Ifc4.Kernel;
	using Xbim.Ifc4.MeasureResource;
	using Xbim.Ifc4.ProductExtension;
	using Xbim.Ifc4.PropertyResource;
	using Xbim.Ifc4.QuantityResource;
	using Xbim.Ifc4.SharedBldgElements;

	using BeaverDll.Common;

	using MCppLink;

	internal partial class XBimExport
	{
		void AddRoofElements(IfcStore model, IfcBuildingStorey storey, IfcRelAggregates parentRoof, NCTreeStructW tree,
			List<int> roofNrs, List<int> rooflightNrs, List<int> surfaceNrs)
		{
			roofNrs.ForEach(roofID => {
				IfcSlab roof = CreateRoofElem(roofID, model, storey);
				// CreateRoofElem can return null; such roofs are skipped and never added to the
				// parent aggregation.
				if (roof != null)
				{
					using (ITransaction txn = model.BeginTransaction(null))
					{
						// Aggregate Roof to level
						roof.Name = mPlugin.ResMan.GetString("Roof");
						parentRoof.RelatedObjects.Add(roof);
						txn.Commit();
					}
				}
			});

			rooflightNrs.ForEach(dId =>
			{
				// Two tree queries on the same rooflight id return pane ids and frame ids; all
				// frames are created before any pane.
				longArrayW roofLight = tree.BOUGH_GetTreeIDArray(dId, 44000, 44000);
				List<int> roofLightFrames = tree.BOUGH_GetTreeIDArray(dId, 44002, 44002).mArray;
				roofLightFrames.ForEach(fID =>
				{
					CreateBeam(fID, model, storey, "RooflightFrame");
				}
				);
				roofLight.mArray.ForEach(lID =>
				{
					CreatePolygonWindow(lID, model, storey, mPlugin.ResMan.GetString("Dachfensterscheibe"));
				}
				);
			});

			surfaceNrs.ForEach(surfID => {
				// Every surface gets a proxy with an empty name, even when it has no openings.
				IfcBuildingElementProxy surfElem = CreatePolygon(surfID, model, storey, "");
				// Each child id in this range becomes an opening, and each non-null one gets its
				// own void relation and transaction.
				tree.BOUGH_GetTreeIDArray(surfID, 80451, 80458).mArray.ForEach(oID => {
					IfcOpeningElement oe = CreateOpenElementToRoof(oID, model, storey);
					if (oe != null)
					{
						using (ITransaction trans = model.BeginTransaction("Roof open Element"))
						{
							IfcRelVoidsElement openRoof = model.Instances.New<IfcRelVoidsElement>();
							openRoof.RelatingBuildingElement = surfElem;
							openRoof.Description = "OpeningElements to Roof";
							openRoof.RelatedOpeningElement = oe;
							trans.Commit();
						}
					}
				});
			});
		}

		/// <summary>
		/// No transaction is begun here, so the caller must already hold an open one for these
		/// instances to be created.
		/// </summary>
		void AddElementQuantities(IfcElement element, IfcStore model, BeaverDll.Common.FormularCut fc, string horizVal,
			string lenName, string[] valLayerOption)
		{
			IfcQuantityLength ifcQuantityLength = model.Instances.New<IfcQuantityLength>(qa =>
			{
				qa.Name = lenName;
				qa.Description = "";
				// Each size is scaled by 10, so a sizeX of 25 gives a LengthValue of 250; width
				// and height follow the same rule.
				qa.LengthValue = fc.sizeX * 10;
			});
			IfcQuantityLength ifcQuantityWidth = model.Instances.New<IfcQuantityLength>(qa =>
			{
				qa.Name = "NominalWidth";
				qa.Description = "";
				qa.LengthValue = fc.sizeY * 10;
			});
			IfcQuantityLength ifcQuantityHeight = model.Instances.New<IfcQuantityLength>(qa =>
			{
				qa.Name = "NominalHeight";
				qa.Description = "";
				qa.LengthValue = fc.sizeZ * 10;
			});

			IfcElementQuantity ifcElementQuantity = model.Instances.New<IfcElementQuantity>(eq =>
			{
				eq.Name = "ElementQuantity";
				eq.Description = "Measurement quantity";
				eq.Quantities.Add(ifcQuantityLength);
				eq.Quantities.Add(ifcQuantityWidth);
				eq.Quantities.Add(ifcQuantityHeight);
			});

			// The quantity set and the property set are linked to the element through two separate
			// relations.
			model.Instances.New<IfcRelDefinesByProperties>(rdbp =>
			{
				rdbp.Name = "Area Association";
				rdbp.Description = "IfcElementQuantity associated to Element";
				rdbp.RelatedObjects.Add(element);
				rdbp.RelatingPropertyDefinition = ifcElementQuantity;
			});

			model.Instances.New<IfcRelDefinesByProperties>(rel =>
			{
				rel.Name = "Layer Option";
				rel.RelatedObjects.Add(element);
				rel.RelatingPropertyDefinition = model.Instances.New<IfcPropertySet>(pset =>
				{
					pset.Name = "Basic set of properties";
					pset.HasProperties.AddRange(new[]
					{
						model.Instances.New<IfcPropertySingleValue>(p =>
						{
							p.Name = mPlugin.ResMan.GetString("InnVisi");
							// valLayerOption needs at least four entries. Here and for the next
							// flag, "0" becomes "false" and any other value, including an empty
							// string, becomes "true".
							p.NominalValue = new IfcText(valLayerOption[0] == "0" ? "false" : "true");
						}),
						model.Instances.New<IfcPropertySingleValue>(p =>
						{
							p.Name = mPlugin.ResMan.GetString("AusVisi");
							p.NominalValue = new IfcText(valLayerOption[1] == "0" ? "false" : "true");
						}),
						model.Instances.New<IfcPropertySingleValue>(p =>
						{
							p.Name = mPlugin.ResMan.GetString("InnMat");
							// The two material entries are passed through as text unchanged.
							p.NominalValue = new IfcText(valLayerOption[2]);
						}),
						model.Instances.New<IfcPropertySingleValue>(p =>
						{
							p.Name = mPlugin.ResMan.GetString("AusMat");
							p.NominalValue = new IfcText(valLayerOption[3]);
						}),
						model.Instances.New<IfcPropertySingleValue>(p =>
						{
							p.Name = mPlugin.ResMan.GetString("FaserHoriz");
							// The fibre direction is stored lower-cased, so a null horizVal would
							// throw here.
							p.NominalValue = new IfcText(horizVal.ToLower());
						})
					});
				});
			});
		}
	}
}
