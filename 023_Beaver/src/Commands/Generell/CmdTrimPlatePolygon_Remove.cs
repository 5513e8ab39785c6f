/*
 * Removes one vertex from a plate outline: the first click finds the vertex, builds mPoly2 without
 * it and shows that as a preview, and the second click commits through FinishCommand. A vertex
 * that belongs to a run listed in the node's Contour attribute takes the whole run with it, and
 * the attribute is then rewritten or deleted to match.
 */
using System;

using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;



using Beaver;
using Beaver.Undo;
using MCppLink;
using View3D = BeaverDll.View3D;
using Common = BeaverDll.Common;


namespace Beaver.Commands.Generell
{

	public class CmdTrimPlatePolygon_Remove : CmdTrimPlatePolygon
	{
		
		/// <summary>
		/// The rewritten Contour attribute, set by Remove; null means leave the attribute alone,
		/// and empty means delete it.
		/// </summary>
		private string msContour;



		public CmdTrimPlatePolygon_Remove(MDIParent parent, object sender)
			:base(parent)
		{
			AktSender = sender;
			mTextFunction =	   mMdiParent.mnuRemovePlatePoint.Text;
			mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
			mTextStep2 = mMdiParent.StrMan.genRL.Ausw_Best;
			ShowCurrendStatus();
			mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.ptPolygonPoint;
	
		}

		#region IMyCommandMethods Members
		public override void OnContainerClick(object sender, EventArgs e)
		{
			try
			{
				

			if(mChildView.IsBeingDragged)
				return;

			if(mMouseButtonRigth)
				{
					switch	(--mStep)
					{
						case 0:
							mMdiParent.ResetRaltaliaSurface();
							break;
	
						case 1:
							msContour = null;
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.RefreshBoxes();
							ShowCurrendStatus();
							break;
					}
				return;
				}

			switch	(++mStep)
				{
					case 2:
						InitPlateComponents(false);
					// An outline of exactly three vertices is refused.
					if(mIndex < 0 || mPoly == null || mPoly.Count == 3)
						{
							mStep = 1;
						}
					else
						{
							 mPoly2 = mPoly.Clone();
							 Remove();
							mTree.PLATE_SetPolygon(-1, mPoly2);
							mTree.SOLID_Compute(2);
							mTree.SOLID_CollectionCreate(2);
							MBaseObj o = MBaseObj.CreateFromSolid(mTree, 0);
							o.mBoxTyp = eBoxTypes.srvBoxTyp_MousePointer;
							mMdiParent.D3DModelCache.boxCollection.Add(o);
							mMdiParent.view.ClearRunningObjs();
							mMdiParent.view.RefreshBoxes();
							
							ShowCurrendStatus();
						}

						break;
	
					case 3:
							FinishCommand();
						// The attribute is updated only after the outline has been written.
						if(msContour != null)
							{
							if(msContour.Length ==0)
								mMdiParent.NcTree.NODE_AttribDelete("Contour");
							else
								mMdiParent.NcTree.NODE_AttribSet("Contour",msContour , false);

							msContour = null;
							}
						break;
	
			}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{

			if(mChildView.IsBeingDragged || mMouseButtonRigth || mStep != 1 )
				return;

			base.OnContainerMouseMove(sender, e);
			mMdiParent.view.ClearRunningObjs();
			Get_RunningCursorPoint(ref mSelPoint1);
			AddRuningCursorObj(mSelPoint1,  System.Drawing.Color.Red );
			mMdiParent.view.RefreshRunnings();

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion

		private void Remove()
		{
			// Contour holds ':'-separated runs of ';'-separated fields: the run length, the x and
			// y of its first vertex, and optionally the x and y of a point that replaces the run.
			string sCon = mMdiParent.NcTree.NODE_AttribGet("Contour", -1);
			if(sCon != null)
			{
				string[] SS;
				string[] S = sCon.Split(':');
				foreach(string seg in S)
				{
					SS = seg.Split(';');
					PolyPointW pp = new PolyPointW(double.Parse(SS[1]),  double.Parse(SS[2]), 0);
					for(int i2 =0; i2 != mPoly2.Count; i2++)
					{
						// Run start found: the selected vertex must lie among the next SS[0]
						// vertices, otherwise the next run is tried.
						if(mPoly2.Item(i2).CompareLocation(pp, 0.01))
						{
							pp = mPoly2.Item(mIndex);
							int iend = i2 + int.Parse(SS[0]);
							for(int i3 = i2; i3 != iend; i3++)
							{
								if(mPoly2.Item(i3).CompareLocation(pp, 0.01))
								{
									// iend becomes the run length: a run of 3 starting at vertex 4
									// with vertex 5 selected removes vertices 4, 5 and 6 and, with
									// five fields, inserts the replacement at 4.
									iend -= i2;
									for(;iend != 0 ;)
									{
										mPoly2.RemoveAt(i2);
										iend--;
									}
										if(SS.Length == 5)
										{
											if(i2 >= mPoly2.Count)
												i2 -= mPoly2.Count;

											mPoly2.Insert(i2, new PolyPointW(double.Parse(SS[3]), double.Parse(SS[4]), 0, int.MaxValue));
										}

									if(S.Length == 1)
										{
											msContour ="";
											return;
										}
									// Each later segment is stored with a leading ':'; the first
									// is followed by one.
									msContour = (seg == S[0]) ? sCon.Substring(seg.Length + 1) : sCon.Replace(seg.Insert(0, ":"),"");
									return;
								}
							}
							break;
						}
					}
				}
			}
			// When no run contains the vertex, only that vertex is removed.
			mPoly2.RemoveAt(mIndex);
		}
	}
}
