#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.IO;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.SharedBldgElements;
using Xbim.Ifc4.TopologyResource;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.PropertyResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.ProfileResource;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Common;


#endregion

namespace AlnoZo.XBimIFC {
	/// <summary>
	/// Contains the methods to write IFC files using the xbim binaries
	/// </summary>
	internal partial class XBimExport {

		#region Methods

		/// <summary> Generates an IfcFacetedBrep from a NC-Plate that intersects a basic plane
		private Xbim.Ifc4.GeometricModelResource.IfcFacetedBrep GetFacetedBRepFromPolygon(int id, Xbim.Ifc.IfcStore model, BeaverDll.Common.Matrix43 matInvers) {
			try {
				// bottom and top level
				double minZ = -5;
				double maxZ = 5;
				MCppLink.NCTreeStructW nCTreeStructW = mPlugin.Raltalia.getNCTreeStruct;

				// set raltalia plate current
				if (!nCTreeStructW.NODE_SetAsCurrent(id)) {
					// If the node cannot be set current, null is returned before any IFC instance
					// is created.
					return null;
				}

				BeaverDll.Common.Matrix43 mat = new BeaverDll.Common.Matrix43(nCTreeStructW.NODE_GetMatrix(id));
				mat.Normalize();

				// create brep
				var brep = model.Instances.New<Xbim.Ifc4.GeometricModelResource.IfcFacetedBrep>();
				// create shell
				var shell = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcClosedShell>();

				// get main obj
				BeaverDll.View3D.XModel.MBaseObj obj = mPlugin.Raltalia.ViewModell.objCollection.FindAboutTreeID(id);
				// get polygon
				// no elements
				if (obj == null || !obj.mIsActiveToView) {
					// get polygon for solid
					if (obj == null) {
						MCppLink.PolygonW polygonW = nCTreeStructW.PLATE_GetPolygon(id);

						// get box min|max
						MCppLink.PolyPointW boxMin = new MCppLink.PolyPointW();
						MCppLink.PolyPointW boxMax = new MCppLink.PolyPointW();
						polygonW.GetBox(boxMin, boxMax);

						// if same z
						if (boxMax.Z == boxMin.Z) {
							boxMin.Z = maxZ;
							boxMax.Z = minZ;
						}

						// create a all polys for generating surfaces polys
						List<MCppLink.PolygonW> surfacesPolyW = new List<MCppLink.PolygonW>();

						MCppLink.PolygonW outerUpperPolyW = new MCppLink.PolygonW();
						// The cap is built from the outline in forward order, with every point
						// lifted to maxZ.
						for (int i = 0; i < polygonW.Count; i++) {
							outerUpperPolyW.Add(new MCppLink.PolyPointW(polygonW.Item(i).X, polygonW.Item(i).Y, maxZ));
						}
						surfacesPolyW.Add(outerUpperPolyW);

						// create polygon for every surface
						for (int i = polygonW.Count - 1; i >= 0; i--) {
							// closing polygon
							// first Point
							MCppLink.PolyPointW point = polygonW.Item(i);
							MCppLink.PolyPointW pointNext = new MCppLink.PolyPointW();
							// next point in a poly
							if (i == 0) {
								pointNext = polygonW.Item(polygonW.Count - 1);
							} else {
								pointNext = polygonW.Item(i - 1);
							}

							// create four surfaces polys
							MCppLink.PolygonW polyW = new MCppLink.PolygonW();
							// The quad vertex order is top-current, top-next, bottom-next,
							// bottom-current. This keeps each side loop going the same way round
							// as its edge.
							polyW.Add(new MCppLink.PolyPointW(point.X, point.Y, maxZ));
							polyW.Add(new MCppLink.PolyPointW(pointNext.X, pointNext.Y, maxZ));
							polyW.Add(new MCppLink.PolyPointW(pointNext.X, pointNext.Y, minZ));
							polyW.Add(new MCppLink.PolyPointW(point.X, point.Y, minZ));
							surfacesPolyW.Add(polyW);
						}

						// create poly for outer plate plate
						MCppLink.PolygonW outerLowerPolyW = new MCppLink.PolygonW();
						for (int i = polygonW.Count - 1; i >= 0; i--) {
							outerLowerPolyW.Add(new MCppLink.PolyPointW(polygonW.Item(i).X, polygonW.Item(i).Y, minZ));
						}
						surfacesPolyW.Add(outerLowerPolyW);

						surfacesPolyW.ForEach(polyW => {
							// pro surface
							var face = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFace>();
							var loop = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcPolyLoop>();

							for (int i = 0; i < polyW.Count; i++) {
								// get point
								MCppLink.PolyPointW point = polyW.Item(i);
								// Each point is first placed in the model with the plate matrix,
								// then brought into the reference frame with matInvers. Swapping
								// the two calls would give different coordinates.
								MCppLink.PolyPointW pointT = mat.MultPointW(point);
								BeaverDll.Common.VecXYZ pointMat = matInvers.MultPoint(pointT);

								// generate point
								var pt = GetPoint(pointMat, model, 10);

								// add point to loop
								loop.Polygon.Add(pt);
							}

							var faceOuter = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFaceOuterBound>();
							faceOuter.Bound = loop;
							// With Orientation true, the loop is used in the order its points were
							// added, so that order alone sets the face direction.
							faceOuter.Orientation = true;

							// add loop to face
							face.Bounds.Add(faceOuter);

							// add face to shell
							shell.CfsFaces.Add(face);
						});
						brep.Outer = shell;

						return brep;
					}
					// The plate object exists but is hidden in the view, so no solid is produced.
					return null;
				} else {
					// A visible plate is exported with the surfaces already shown in the view, one
					// face per surface. minZ and maxZ play no part in this case.
					obj.mSurfaces.ForEach(solTesSurf => {
						// surface
						var face = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFace>();
						Type type = solTesSurf.GetType();
						BeaverDll.eSurfaceTyp surfTyp = solTesSurf.mTyp;
						List<BeaverDll.Common.VecXYZ> polyVec = solTesSurf.GetSurfacePolygon();
						BeaverDll.Common.VecXYZ nVec = solTesSurf.mNormalVector;

						var loop = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcPolyLoop>();

						for (int i = 0; i < polyVec.Count; i++) {
							// Raltalia - Client 2 Basis: Zentimeter
							BeaverDll.Common.VecXYZ xyz = matInvers.MultPoint(new MCppLink.XYZW(polyVec[i].X * 100, polyVec[i].Y * 100, polyVec[i].Z * 100));

							// generate point
							var pt = GetPoint(xyz, model, 10);

							// add point to loop
							loop.Polygon.Add(pt);
						}

						var faceOuter = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFaceOuterBound>();
						faceOuter.Bound = loop;
						faceOuter.Orientation = true;

						// add loop to face
						face.Bounds.Add(faceOuter);

						// add face to shell
						shell.CfsFaces.Add(face);
					});
				}

				brep.Outer = shell;

				return brep;
			} catch (Exception ex) {
				// Any failure is logged, and the caller receives null instead of an exception.
				// Instances created before the failure stay in the model.
				BeaverDll.Common.Globals.AddError(ex);
			}
			return null;
		}

		/// <summary> Generates an IfcFacetedBrep from a NC-Plate that intersects a basic plane
		private Xbim.Ifc4.GeometricModelResource.IfcFacetedBrep GetFacetedBRepFromPolygon(int id, Xbim.Ifc.IfcStore model, BeaverDll.Common.Matrix43 matInvers,
			double minZ = -5, double maxZ = 5, bool isWall = false) {
			try {
				MCppLink.NCTreeStructW nCTreeStructW = mPlugin.Raltalia.getNCTreeStruct;

				// set raltalia plate current
				if (!nCTreeStructW.NODE_SetAsCurrent(id)) {
					// If the node cannot be set current, null is returned before any IFC instance
					// is created.
					return null;
				}

				BeaverDll.Common.Matrix43 mat = new BeaverDll.Common.Matrix43(nCTreeStructW.NODE_GetMatrix(id));
				mat.Normalize();

				// Wall plates take their translation from the parent wall node, not from their own
				// node. Every other plate has the Y and Z translation of matInvers cleared
				// instead.
				if (isWall) {
					// Ist es eine Wand, dann müssen wir noch den Matrix-Offset von Client-2 (die kommt von einem Wand-Element)
					int idWall = nCTreeStructW.NODE_FindParent(id, 80002);
					MCppLink.Matrix43W matrixW = nCTreeStructW.NODE_GetMatrix(idWall);
					// Only the M43 translation is taken from the wall matrix. The rotation and the
					// other terms stay those of the plate node.
					mat.M43 = matrixW.Get43();
					// The lower level drops by 8 below the given minZ. With the default -5, the
					// solid spans -13 to 5.
					minZ = minZ - 8;	// Elementoberkante = 0, Unterkante = 8cm
				} else {
				// no wall -> remove z-offsets
				matInvers.M42 = 0;
				matInvers.M43 = 0;
				}

				// create brep
				var brep = model.Instances.New<Xbim.Ifc4.GeometricModelResource.IfcFacetedBrep>();
				// create shell
				var shell = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcClosedShell>();

				// get main obj
				BeaverDll.View3D.XModel.MBaseObj obj = mPlugin.Raltalia.ViewModell.objCollection.FindAboutTreeID(id);
				// get polygon
				// no elements
				if (obj == null || !obj.mIsActiveToView) {
					// get polygon for solid
					if (obj == null) {
						MCppLink.PolygonW polygonW = nCTreeStructW.PLATE_GetPolygon(id);
						MCppLink.PolygonW newPolygonW = new MCppLink.PolygonW();

						for (int i = 0; i < polygonW.Count; i++) {
							// Point inkl. des berechneten Offsets holen
							BeaverDll.Common.VecXYZ pointMat = matInvers.MultPoint(polygonW.Item(i));

							// Wenn Objekt an einer Wand hängt und der Offset bereits angezählt wird, muss hier noch der eingangs berechnete Offset (von der Wand -> Matrix43.M43 gesetzt) addiert werden
							if (isWall) {
								// Vorgänger-Matrix auf den aktuellen Punkt multiplizieren, dann erst den berechneten Offset dazurechnen
								pointMat = mat.MultPoint(polygonW.Item(i));
								pointMat = matInvers.MultPoint(pointMat);
							}

							// The transformed Z is kept here but never used, because the caps and
							// sides below replace it with maxZ or minZ. Only X and Y decide the
							// outline.
							newPolygonW.Add(new MCppLink.PolyPointW(pointMat.X, pointMat.Y, pointMat.Z));
						}

						// create a all polys for generating surfaces polys
						List<MCppLink.PolygonW> surfacesPolyW = new List<MCppLink.PolygonW>();

						MCppLink.PolygonW outerUpperPolyW = new MCppLink.PolygonW();
						for (int i = 0; i < newPolygonW.Count; i++) {
							outerUpperPolyW.Add(new MCppLink.PolyPointW(newPolygonW.Item(i).X, newPolygonW.Item(i).Y, maxZ));
						}
						surfacesPolyW.Add(outerUpperPolyW);

						// create polygon for every surface
						MCppLink.PolyPointW point = new MCppLink.PolyPointW();
						MCppLink.PolyPointW pointNext = new MCppLink.PolyPointW();
						// One side quad is built per outline edge, and at i == 0 the edge wraps
						// back to the last point. A polygon with 4 points gives 4 sides plus the
						// two caps.
						for (int i = newPolygonW.Count - 1; i >= 0; i--) {
							// closing polygon
							// first Point
							point = newPolygonW.Item(i);
							// next point in a poly
							if (i == 0) {
								pointNext = newPolygonW.Item(newPolygonW.Count - 1);
							} else {
								pointNext = newPolygonW.Item(i - 1);
							}

							// create four surfaces polys
							MCppLink.PolygonW polyW = new MCppLink.PolygonW();
							polyW.Add(new MCppLink.PolyPointW(point.X, point.Y, maxZ));
							polyW.Add(new MCppLink.PolyPointW(pointNext.X, pointNext.Y, maxZ));
							polyW.Add(new MCppLink.PolyPointW(pointNext.X, pointNext.Y, minZ));
							polyW.Add(new MCppLink.PolyPointW(point.X, point.Y, minZ));
							surfacesPolyW.Add(polyW);
						}

						// create poly for outer plate plate
						MCppLink.PolygonW outerLowerPolyW = new MCppLink.PolygonW();
						for (int i = newPolygonW.Count - 1; i >= 0; i--) {
							outerLowerPolyW.Add(new MCppLink.PolyPointW(newPolygonW.Item(i).X, newPolygonW.Item(i).Y, minZ));
						}
						surfacesPolyW.Add(outerLowerPolyW);

						surfacesPolyW.ForEach(polyW => {
							// pro surface
							var face = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFace>();
							var loop = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcPolyLoop>();

							// The points were already transformed while building newPolygonW, so
							// no matrix is applied here.
							for (int i = 0; i < polyW.Count; i++) {
								// get point
								BeaverDll.Common.VecXYZ pointVec = new BeaverDll.Common.VecXYZ(polyW.Item(i));

								// generate point
								var pt = GetPoint(pointVec, model, 10);

								// add point to loop
								loop.Polygon.Add(pt);
							}

							var faceOuter = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFaceOuterBound>();
							faceOuter.Bound = loop;
							faceOuter.Orientation = true;

							// add loop to face
							face.Bounds.Add(faceOuter);

							// add face to shell
							shell.CfsFaces.Add(face);
						});
						brep.Outer = shell;
						return brep;
					}
					// A hidden plate object produces no solid.
					return null;
				} else {
					obj.mSurfaces.ForEach(solTesSurf => {
						// surface
						var face = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFace>();
						Type type = solTesSurf.GetType();
						BeaverDll.eSurfaceTyp surfTyp = solTesSurf.mTyp;
						List<BeaverDll.Common.VecXYZ> polyVec = solTesSurf.GetSurfacePolygon();
						BeaverDll.Common.VecXYZ nVec = solTesSurf.mNormalVector;

						var loop = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcPolyLoop>();

						for (int i = 0; i < polyVec.Count; i++) {
							// Raltalia - Client 2 Basis: Zentimeter
							BeaverDll.Common.VecXYZ xyz = matInvers.MultPoint(new MCppLink.XYZW(polyVec[i].X * 100, polyVec[i].Y * 100, polyVec[i].Z * 100));

							// generate point
							var pt = GetPoint(xyz, model, 10);

							// add point to loop
							loop.Polygon.Add(pt);
						}

						var faceOuter = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFaceOuterBound>();
						faceOuter.Bound = loop;
						faceOuter.Orientation = true;

						// add loop to face
						face.Bounds.Add(faceOuter);

						// add face to shell
						shell.CfsFaces.Add(face);
					});
				}

				brep.Outer = shell;

				return brep;
			} catch (Exception ex) {
				// Any failure is logged and the caller receives null. Instances created before the
				// failure remain in the model.
				BeaverDll.Common.Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Roof variant: it extrudes the plate outline between minZ and maxZ, shifts it by half its
		/// X extent, and only then places it with the given matrix. If the plate node cannot be
		/// made current, or any step throws, the error is logged and null is returned.
		/// </summary>
		private Xbim.Ifc4.GeometricModelResource.IfcFacetedBrep GetFacetedBRepFromPolygonRoof(int id, Xbim.Ifc.IfcStore model, BeaverDll.Common.Matrix43 mat, 
			double minZ, double maxZ) {

			try {
				MCppLink.NCTreeStructW nCTreeStructW = mPlugin.Raltalia.getNCTreeStruct;

				// set raltalia plate current
				if (!nCTreeStructW.NODE_SetAsCurrent(id)) {
					return null;
				}

				// create brep
				var brep = model.Instances.New<Xbim.Ifc4.GeometricModelResource.IfcFacetedBrep>();
				// create shell
				var shell = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcClosedShell>();

				MCppLink.PolygonW polygonW = nCTreeStructW.PLATE_GetPolygon(id);

				MCppLink.PolyPointW boxMin = new MCppLink.PolyPointW();
				MCppLink.PolyPointW boxMax = new MCppLink.PolyPointW();
				polygonW.GetBox(boxMin, boxMax);

				// Half the bounding-box width in X. For example, a box from X 0 to X 240 gives
				// 120. It is added to every vertex of the caps and the side faces, so all faces
				// stay aligned.
				double xOffset = (boxMax.X - boxMin.X) * 0.5;

				// create a all polys for generating surfaces polys
				List<MCppLink.PolygonW> surfacesPolyW = new List<MCppLink.PolygonW>();

				// create poly for outer plate
				MCppLink.PolygonW outerUpperPolyW = new MCppLink.PolygonW();
				for (int i = 0; i < polygonW.Count; i++) {
					outerUpperPolyW.Add(new MCppLink.PolyPointW(polygonW.Item(i).X + xOffset, polygonW.Item(i).Y, maxZ));
				}
				surfacesPolyW.Add(outerUpperPolyW);

				// create polygon for every surface
				MCppLink.PolyPointW point = new MCppLink.PolyPointW();
				MCppLink.PolyPointW pointNext = new MCppLink.PolyPointW();
				// One side quad is built per outline edge, with the edge wrapping at i == 0. Each
				// vertex gets xOffset, like the caps, so the sides meet the caps.
				for (int i = polygonW.Count - 1; i >= 0; i--) {
					// closing polygon
					// first Point
					point = polygonW.Item(i);
					// next point in a poly
					if (i == 0) {
						pointNext = polygonW.Item(polygonW.Count - 1);
					} else {
						pointNext = polygonW.Item(i - 1);
					}

					// create four surfaces polys
					var polyW = new MCppLink.PolygonW();
					polyW.Add(new MCppLink.PolyPointW(point.X + xOffset, point.Y, maxZ));
					polyW.Add(new MCppLink.PolyPointW(pointNext.X + xOffset, pointNext.Y, maxZ));
					polyW.Add(new MCppLink.PolyPointW(pointNext.X + xOffset, pointNext.Y, minZ));
					polyW.Add(new MCppLink.PolyPointW(point.X + xOffset, point.Y, minZ));
					surfacesPolyW.Add(polyW);
				}

				// create poly for outer plate plate
				MCppLink.PolygonW outerLowerPolyW = new MCppLink.PolygonW();
				for (int i = polygonW.Count - 1; i >= 0; i--) {
					outerLowerPolyW.Add(new MCppLink.PolyPointW(polygonW.Item(i).X + xOffset, polygonW.Item(i).Y, minZ));
				}
				surfacesPolyW.Add(outerLowerPolyW);

				surfacesPolyW.ForEach(polyW => {
					// pro surface
					var face = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFace>();
					var loop = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcPolyLoop>();

					for (int i = 0; i < polyW.Count; i++) {
						// get point
						BeaverDll.Common.VecXYZ pointMat = mat.MultPoint(polyW.Item(i));

						// generate point
						var pt = GetPoint(pointMat, model, 10);

						// add point to loop
						loop.Polygon.Add(pt);
					}

					var faceOuter = model.Instances.New<Xbim.Ifc4.TopologyResource.IfcFaceOuterBound>();
					faceOuter.Bound = loop;
					faceOuter.Orientation = true;

					// add loop to face
					face.Bounds.Add(faceOuter);

					// add face to shell
					shell.CfsFaces.Add(face);
				});

				brep.Outer = shell;

				return brep;
			} catch (Exception ex) {
				BeaverDll.Common.Globals.AddError(ex);
			}
			return null;
		}
		#endregion
	}
}
