using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using SeldeNia.HRBForms.BeamCeiling;

namespace SeldeNia.HrbCommands.Create
{
	/// <summary>
	/// Erzeugen einer Balkendecke
	/// </summary>
	public class CmdCreateBeamCeiling : CommandBase
	{
		#region Defines von Klassenvariablen
		VelveRix.IPluginHost mRaltaliaRef;  // Referenz auf das Raltalia-Hauptprogramm

		NCTreeStructW mTree;             // lokale Instanz des Strukturbaums
		List<PolyPointW> mPoints;        // Eckpunkte der Decke

		Matrix43W mMatrix;               // Transformationsmatrix von OCS nach WCS
		Matrix43W mMatrixInv;            // Transformationsmatrix von WCS nach OCS

		EqPlane mRefPlane;               // ausgesuchte Referenzebene im OCS
		VecXYZ mP0, mP1, mP2, mP3;       // Temporäre Stützpunkte für den Dialogablauf
		int mPlaceIndex;                 // Index der Preview-Platzierung 

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor
		/// </summary>
		public CmdCreateBeamCeiling(Plugin plugIn) : base(plugIn)
		{
			mRaltaliaRef = mPlugInHRB.Raltalia;
			mStepText6 = mPlugInHRB.GetStringFromResMan("ClickExt");
			mCommandText = mPlugInHRB.GetStringFromResMan("CreateCeiling");

			mStepText1 = mPlugInHRB.GetStringFromResMan("SelectPlane") + mStepText6;
			mStepText3 = mPlugInHRB.GetStringFromResMan("SelectPoint") + mStepText6;
			mStepText4 = mPlugInHRB.GetStringFromResMan("Fix_Z_Positiv") + mStepText6;

			mCmdStep = 1;
			mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.HRB_3DSURFACE;
			ShowCommandAndStatus();
		}

		#endregion

		#region private Hilfsmethoden

		/// <summary>
		/// prüft die eingegebenen Punkte auf Doublette. Dabei werden die Punkten ins OCS transformiert.
		/// </summary>
		/// <returns>true, wenn der Punkt neu ist</returns>
		private bool AddPoint()
		{
			// Picked points are scaled by 100 before storing, and the duplicate test compares only
			// OCS X and Y with a tolerance of 0.01, so two clicks differing only along the plane
			// normal count as the same point.
			PolyPointW p0 = mMatrixInv.MultPointXY(mP2.X * 100, mP2.Y * 100, mP2.Z * 100), p1;

			foreach (PolyPointW p in mPoints)
			{
				p1 = mMatrixInv.MultPointXY(p);
				if (Math.Abs(p0.X - p1.X) < 0.01 && Math.Abs(p0.Y - p1.Y) < 0.01) return false;
			}
			// The stored point stays in WCS (scaled); it is only transformed to OCS when a polygon
			// is built.
			mPoints.Add(new PolyPointW(mP2.X * 100, mP2.Y * 100, mP2.Z * 100));
			return true;
		}

		/// <summary>
		/// generiert ein BeaverPlate-Modell
		/// </summary>
		/// <param name="thick">Dicke der Platte</param>
		/// <param name="isFinish">false, wenn noch ein Punkte gelegt werden muss</param>
		/// <returns></returns>
		private MBaseObj GenerateModelPolygon(double thick, bool isFinish)
		{
			try
			{
				PolygonW polygon = new PolygonW();
				D3DSolidModel d3dModel = new D3DSolidModel();

				// A fresh tree is created on every call, so each preview plate replaces the
				// previous one instead of accumulating.
				mTree = new NCTreeStructW(false);

				foreach (PolyPointW p in mPoints)
				{
					polygon.Add(mMatrixInv.MultPointXY(p));
				}

				// While points are still being placed, the cursor point is appended as a
				// provisional last corner so the preview follows the mouse.
				if (!isFinish)
				{
					polygon.Add(mMatrixInv.MultPointXY(mP2.X * 100, mP2.Y * 100, mP2.Z * 100));
				}

				// A return of -1 from PLATE_Create means no plate could be built, e.g. with too
				// few or degenerate corners; the caller then gets null.
				if (mTree.PLATE_Create("", polygon, 0, thick, mMatrix) == -1)
				{
					return null;
				}
				d3dModel.CreateFromNCTreeStruct(mTree, 0, false);
				if (d3dModel.objCollection.Count != 0)
				{
					return d3dModel.objCollection[0];
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// erstellt die Transformationsmatrix von einstweilen einem nur Punkt und einem Stablängenwert und inkl. negativen Translationsvektor
		/// </summary>
		/// <param name="e3">Stablagevektor</param>
		/// <param name="p">lokale Nodeposition</param>
		/// <param name="d">Translationslänge, die gemäß dem Stablagevektor vom Vektor p abgezogen wird </param>
		private void ComputeTransformMatrix(VecXYZ e3, VecXYZ p, double d)
		{
			try
			{
				VecXYZ e1 = new VecXYZ(), e2;

				// Length of the normal's XY part; near zero means the normal is almost vertical,
				// so the in-plane axis falls back to world X.
				double dot = Math.Sqrt(e3.X * e3.X + e3.Y * e3.Y);

				if (dot > 1e-6)
				{
					// Rotating the XY projection of e3 by 90 degrees gives a unit vector lying in
					// the plane and horizontal, e.g. e3 = (0.6, 0, 0.8) gives e1 = (0, 1, 0).
					e1.X = -e3.Y / dot;
					e1.Y = e3.X / dot;
				}
				else
				{
					e1.X = 1;
					e1.Y = 0;
				}

				e2 = e3 * e1;
				// Origin offset along the normal in scaled units: plane distance times 100 plus d,
				// so d = 5 moves the frame 5 units off the plane, e.g. a plane at distance 2.3
				// with d = 5 gives 235.
				d = VecXYZ.Dot(e3, p) * 100 + d;
				mMatrix = new Matrix43W(e1.X, e1.Y, e1.Z, e2.X, e2.Y, e2.Z, e3.X, e3.Y, e3.Z, e3.X * d, e3.Y * d, e3.Z * d);
				mMatrixInv = Matrix43.Invert(new Matrix43(mMatrix)).ConvertW();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// erstellt die Transformationsmatrix aus zwei Richtungsvektoren und einem Ursprung
		/// </summary>
		/// <param name="e1">erster Tangensvektor</param>
		/// <param name="e3">dritter Tangensvektor</param>
		/// <param name="p">lokale Nodeposition</param>
		private void ComputeTransformMatrix(VecXYZ e1, VecXYZ e3, VecXYZ p)
		{
			try
			{
				// e1 comes from two picked points and is normalized here, while e3 is used as
				// given, so callers must pass an already normalized normal.
				e1.Normalize();
				VecXYZ e2 = e3 * e1;
				mMatrix = new Matrix43W(e1.X, e1.Y, e1.Z, e2.X, e2.Y, e2.Z, e3.X, e3.Y, e3.Z, p.X, p.Y, p.Z);
				mMatrixInv = Matrix43.InvertW(mMatrix);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Methode zum Einblenden der Kontextmenüs
		/// </summary>
		private void ShowContextMenu()
		{
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();

			contextMenuStrip.Items.Add(mPlugInHRB.GetStringFromResMan("goBack"));
			contextMenuStrip.Items.Add(mPlugInHRB.GetStringFromResMan("ready"));

			contextMenuStrip.Items[0].Click += mnuGoBack_Click;
			contextMenuStrip.Items[1].Click += mnuFinish_Click;

			contextMenuStrip.Show(mRaltaliaRef.activeRaltaLiaWin.currentWindow.PointToScreen(mRaltaliaRef.activeRaltaLiaWin.currentWindow.PointToClient(Control.MousePosition)));
			contextMenuStrip.Refresh();
		}

		/// <summary>
		/// letzten Punkt löschen
		/// </summary>
		private void mnuGoBack_Click(object sender, EventArgs e)
		{
			try
			{
				// Throws if the list is empty; the exception is caught and only logged.
				mPoints.RemoveAt(mPoints.Count - 1);
				mCmdStep++;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Eingabe der Punkte abschliessen, Dialogbedingungsfeststellung einleiten
		/// </summary>
		private void mnuFinish_Click(object sender, EventArgs e)
		{
			try
			{
				// Thickness 0 with isFinish true builds the outline from the stored points only,
				// without the cursor point.
				MBaseObj ptr = GenerateModelPolygon(0, true);

				if (ptr != null)
				{
					ptr.mBoxTyp = eBoxTypes.HRB_PREVIEW;
					mRaltaliaRef.ClearBoxesFromPlugin();
					mRaltaliaRef.ViewModell.boxCollection.Add(ptr);
				}

				// Returns to step 2 so the next two clicks fix the X axis of the local frame.
				mCmdStep = 2;
				mStepText2 = mPlugInHRB.GetStringFromResMan("Fix_P1_AxisX") + mStepText6;

				mRaltaliaRef.RefreshBoxesFromPlugin();
				ShowCommandAndStatus();
				mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.HRB_CPOINT_SHIFT;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void SetStep2()
		{
			try
			{
				mCmdStep = 2;
				mStepText2 = mPlugInHRB.GetStringFromResMan("SelectPoint") + mStepText6;

				// Punkteliste neu anlegen
				mPoints = new List<PolyPointW>();

				// Matrix mit ursprünglichem Koordinatenursprung
				ComputeTransformMatrix(mRefPlane.N, mRefPlane.P, 0.0);

				mRaltaliaRef.ClearBoxesFromPlugin();
				mRaltaliaRef.RefreshBoxesFromPlugin();
				ShowCommandAndStatus();
				// nur Knoten durch RubberBand
				mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.HRB_CPOINT_UNSHIFT;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion

		#region Eventroutinen von RaltaLia
		/// <summary>
		/// Punkteingabe mit der linken Maustaste ist nur im Eingabefenster freigegeben
		/// </summary>
		internal override void OnClick_Window(object sender, EventArgs e)
		{
			if (mRaltaliaRef.IsBeingDragged()) return;

			try
			{
				switch (mCmdStep)
				{
				case 1:  // Referenzfläche wählen
					mRefPlane = mRaltaliaRef.currentPickedObj.mCurInterPoint;
					if (mRefPlane != null) mRefPlane.N.Normalize();

					// Liste mit Boxen in Raltalia löschen, damit keine Zufallmenge auf der Decke hängen bleibt
					mRaltaliaRef.ClearBoxesFromPlugin();
					mRaltaliaRef.RefreshBoxesFromPlugin();

					if (mRefPlane != null)
					{
						SetStep2();
					}
					else
					{
						ShowCommandAndStatus();
					}
					break;
				case 2:
				case 3:
					mCmdStep++;
					// The first two clicks collect corner points; once two exist, clicks in steps
					// 3 and 4 are used for axis and side selection.
					if (mPoints.Count < 2)
					{
						if (mPoints.Count < 1)
						{
							mPoints.Add(new PolyPointW(mP2.X * 100, mP2.Y * 100, mP2.Z * 100));
						}
						else
						{
							if (!AddPoint())
							{
								//Punkt wurde nicht hinzugefügt, Wiederholung im aktuellen Schritt
								mCmdStep--;
							}
						}
					}
					else
					{
						if (mCmdStep == 3)
						{
							mStepText3 = mPlugInHRB.GetStringFromResMan("Fix_P2_AxisX") + mStepText6;
						}
						else
						{
							// Step 4 jumps straight to 5; the clicked point is kept in mP3 as the
							// X axis end.
							mCmdStep = 5;
							mStepText5 = mStepText4;
							mP3 = new VecXYZ(mP2); // im Schrittbetrieb mit dem Sprung liegt der Punkt 2 im positiven Z-Bereich
							mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.HRB_3DSURFACE; // um die Eingabe von eigentlich keiner Fläche, sondern z.B. CPoint sicher auszuschliessen
						}
						ShowCommandAndStatus();
					}
					break;
				case 5:  // Endpunkt gelegt, Dialog starten
					ResetEvents();
					mStepText5 = "Dialog";
					ShowCommandAndStatus();
					mRaltaliaRef.ViewModell.ClearRunningObjs();
					mRaltaliaRef.RefreshRunningsFromPlugIn();

					PolygonW polygon = new PolygonW();

					// Final frame: X axis from first axis point to mP3, Z along the plane normal,
					// origin at mP0 scaled by 100 to match the stored points.
					ComputeTransformMatrix(mP3 - mP0, mRefPlane.N, mP0 * 100.0);

					foreach (PolyPointW p in mPoints) polygon.Add(mMatrixInv.MultPointXY(p));
					// Normalizes the polygon winding so the dialog receives a consistent
					// orientation whatever order the corners were clicked in.
					polygon.SetDirection(false, false);
					mRaltaliaRef.EnableWhatButtonsAndMenues(false);
					var dlg = new BeamCeilingDlg(mPlugInHRB, polygon, mMatrix);
					dlg.Show(mRaltaliaRef.activeRaltaLiaWin.currentWindow);
					break;
				default:
					AddPoint();
					break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// dient zum Zurückgehen zum letzten Eingabezustand
		/// </summary>
		internal override void OnRightClick_Window()
		{
			if (mRaltaliaRef.IsBeingDragged()) return;

			try
			{
				switch (mCmdStep)
				{
				case 1:
					if (mPoints.Count > 1)
					{
						// Vorschaumodel in Raltalia löschen
						mRaltaliaRef.ClearBoxesFromPlugin();
						mRaltaliaRef.RefreshBoxesFromPlugin();
					}
					mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.HRB_3DSURFACE;
					break;
				case 2:
					if (mPoints.Count < 2)
					{
						SetStep2();
					}
					else
					{
						mStepText2 = mPlugInHRB.GetStringFromResMan("Fix_P1_AxisX") + mStepText6;
						ShowCommandAndStatus();
					}
					break;
				case 3:
					if (mPoints.Count > 2)
					{
						ShowContextMenu();
					}
					else if (mPoints.Count < 2)
					{
						SetStep2();
					}
					else
					{
						// With exactly two points only the second is dropped, so the first corner
						// remains.
						mPoints.RemoveAt(1);
						mRaltaliaRef.ClearBoxesFromPlugin();
						mRaltaliaRef.RefreshBoxesFromPlugin();
						mStepText3 = mPlugInHRB.GetStringFromResMan("SelectPoint") + mStepText6;
						ShowCommandAndStatus();
					}
					break;
				case 4:
					mCmdStep = 3;
					mStepText3 = mPlugInHRB.GetStringFromResMan("Fix_P2_AxisX") + mStepText6;
					mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.HRB_CPOINT_SHIFT;

					ShowCommandAndStatus();
					break;
				default:
					// macht keinen Sinn
					break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Generierung einer Vorschau
		/// </summary>
		internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
		{
			if (mRaltaliaRef.IsBeingDragged() || mRightMouse) return;

			try
			{
				int rodW = 0;

				// mP2 and the cursor width are updated only after a plane is known; in step 1 mP2
				// keeps its previous value.
				if (mRefPlane != null)
				{
					// im 1. Pickschritt keine Referenzebene bekannt
					mRaltaliaRef.ClearRunningsFromPlugin();
					mP2 = mRaltaliaRef.GetRunningPointOnPlane(mRefPlane, ref mP1, mRaltaliaRef.currentPickedObj);
					rodW = mRaltaliaRef.GetRunningCursorWidth();
				}

				switch (mCmdStep)
				{
				case 1:  // im 1. Schritt der Stablage soll die Decke hervorgehoben werden
					mRaltaliaRef.ClearBoxesFromPlugin();
					if (mRaltaliaRef.currentPickedObj != null && mRaltaliaRef.currentPickedObj.mCurInterPoint != null)
					{
						mRaltaliaRef.ClearBoxesFromPlugin();
						HighlightComponent(eBoxTypes.HRB_PLATE, mRaltaliaRef.currentPickedObj.mCurInterPoint.P, mRaltaliaRef.currentPickedObj.mCurrentTreeID);
					}
					mRaltaliaRef.RefreshBoxesFromPlugin();
					break;
				case 2:
					if (mP1 != null)
					{
						// In step 2 mP0 tracks the cursor, so the click that advances to step 3
						// freezes the axis start point.
						mP0 = new VecXYZ(mP2); // 1. Punkt ist besetzt

						//Running-Punkte setzen
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP1, rodW, Color.Blue);
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP2, rodW, Color.Red);
						mRaltaliaRef.AddRunningArrowObject(mP1, mP2);
					}
					mRaltaliaRef.RefreshRunningsFromPlugIn();
					break;
				case 3:
					if (mP1 != null)
					{
						// eine Box beim letzen Punkt
						mRaltaliaRef.ViewModell.runningCollection.Add(new CrossObj(mP0, Color.Red));
						mRaltaliaRef.ViewModell.runningCollection.Add(new Line3DObj(mP0, mP2, Color.Red));

						//Running-Punkte setzen
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP1, rodW, Color.Blue);
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP2, rodW, Color.Red);
						mRaltaliaRef.AddRunningArrowObject(mP1, mP2);
					}
					mRaltaliaRef.RefreshRunningsFromPlugIn();
					break;
				case 4:
					if (mP1 != null)
					{
						// Preview
						MBaseObj ptr = GenerateModelPolygon(0, false);
						if (ptr != null)
						{
							ptr.mBoxTyp = eBoxTypes.HRB_PREVIEW;
							mRaltaliaRef.ClearBoxesFromPlugin();
							mRaltaliaRef.ViewModell.boxCollection.Add(ptr);
						}

						//Running-Punkte setzen
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP1, rodW, Color.Blue);
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP2, rodW, Color.Red);
						mRaltaliaRef.AddRunningArrowObject(mP1, mP2);
					}
					mRaltaliaRef.RefreshBoxesFromPlugin();
					break;
				case 5:
					if (mP1 != null)
					{
						// Removes from mP2 its foot on the axis line, leaving only the offset
						// perpendicular to the X axis.
						mP2 -= VecXYZ.SounderPoint(mP2, mP0, mP3 - mP0);

						// The sign of the cross product of axis and offset against the normal
						// tells which side of the axis the cursor lies on; the normal is flipped
						// so the plate's positive Z matches that side.
						if (VecXYZ.Dot((mP3 - mP0) * mP2, mRefPlane.N) < 0)
						{
							//Platte zeigt in z-negative Richtung beim Abgleich der Fläche mit der zweiten Stablage, dh. anderes Vorzeichen wird einfach benutzt
							mRefPlane.N *= -1;
						}

						// Recomputes the frame with a 5 unit offset after a possible flip, so the
						// preview plate of thickness 10 sits off the surface.
						ComputeTransformMatrix(mRefPlane.N, mRefPlane.P, 5); // 5 cm Preview

						MBaseObj ptr = GenerateModelPolygon(10, true);
						ptr.mBoxTyp = eBoxTypes.HRB_PREVIEW;
						mRaltaliaRef.ClearBoxesFromPlugin();
						mRaltaliaRef.ViewModell.boxCollection.Add(ptr);

						//Running-Punkte setzen...
						double length = mP2.Length();
						mP1 = VecXYZ.Normalize(mP3 - mP0) * length;
						mRaltaliaRef.AddRunningArrowObject(mP0, mP0 + mP1);
						mRaltaliaRef.AddRunningArrowObject(mP0, mP0 + (mRefPlane.N * mP1));
						mRaltaliaRef.AddRunningArrowObject(mP0, mP0 + (mRefPlane.N * length));
					}
					mRaltaliaRef.RefreshBoxesFromPlugin();
					break;
				default:
					// keine Reaktion
					break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// setzt die z-Beschränkung in den letzten zwei Schritten
		/// </summary>
		internal override void OnKeyUp_Window(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.Control && mCmdStep >= 4 && e.KeyCode == Keys.Z)
				{
					// Strg-Z für Preview nach oben oder unten
					if (++mPlaceIndex > 2)
					{
						// 3x
						mPlaceIndex = 0;
					}

					switch (mPlaceIndex)
					{
					case 1:
						// nach oben
						ComputeTransformMatrix(mRefPlane.N, mRefPlane.P, 5.0);
						break;
					case 2:
						// nach unten
						ComputeTransformMatrix(mRefPlane.N, mRefPlane.P, -5.0);
						break;
					default:
						break;
					}
					// Redraws immediately with the new matrix instead of waiting for the next
					// mouse movement.
					OnMouseMove_Window(null, null);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion
	}
}
