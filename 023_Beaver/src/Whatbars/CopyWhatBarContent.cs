/*
 * Builds a whatbar of move, mirror, copy, collision, search, material and group commands for the
 * main form, using three parallel sequences: tooltips, icons and click cases. Entry i in
 * setTooltips, icon i in setImages and switch case i in whatbar_Click all refer to the same
 * command; for example, position 2 is the Quersch tooltip, the Properties icon and
 * menuItemEditProperties_Click. The constructor fills the tooltip and image lists.
 * CheckBarVisibility hides buttons whose required sounds are all missing. Clicks are forwarded to
 * the matching MDIParent handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using BeaverDll.Sounds;

namespace Beaver.Whatbars
{
	/// <summary>
	/// Uses the inherited mParent, mWhatBar, mTooltips, mImages and mStrMan, so the base
	/// constructor must have set these before the overrides run.
	/// </summary>
	internal class CopyWhatBarContent : WhatbarBase
	{
		#region Konstruktor
		internal CopyWhatBarContent(MDIParent parent, Bar bar, SuperTooltip stip)
			: base(parent, bar, stip)
		{
			// Tooltips are filled before images, both after the base constructor. The two lists
			// must end up with the same number of entries in the same order.
			setTooltips();
			setImages();
		}
		#endregion // Konstruktor

		#region Methoden
		/// <summary>
		/// zuweisung der Texte, die im Quick-Tooltip angezeigt werden
		/// </summary>
		protected override void setTooltips()
		{
			try
			{
				// The third argument is the button key. CheckBarVisibility later looks up buttons
				// in mWhatBar.Items by this key, so here the key is menuItemMove.Name.
				mTooltips.Add(new SuperTooltipInfo(mParent.menuItemMove.Text, "", mParent.menuItemMove.Name, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mParent.menuItemMirror.Text, "", mParent.menuItemMirror.Name, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				// For localized strings the text doubles as the key. Hiding this button therefore
				// depends on mStrMan returning the same string here and in CheckBarVisibility.
				mTooltips.Add(new SuperTooltipInfo(mStrMan.com.Quersch, "", mStrMan.com.Quersch, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mParent.btnCopyAttributes.Text, "", mParent.btnCopyAttributes.Name, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mStrMan.tTip.Obj_Kop_Glob, "", mStrMan.tTip.Obj_Kop_Glob, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mStrMan.com.Obj_Kop_Eben, "", mStrMan.com.Obj_Kop_Eben, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCollisionsDetection.Text, "", mParent.menuItemCollisionsDetection.Name, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				// FindStringByKey is called twice with the same key, once for the title and once
				// for the lookup key.
				mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Comp_Search"), "", mStrMan.FindStringByKey("Comp_Search"), null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mStrMan.com.Mat_And, "", mStrMan.com.Mat_And, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("RafterDisplaceZ"), "", mStrMan.FindStringByKey("RafterDisplaceZ"), null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mParent.menuItemInsertGroup.Text, "", mParent.menuItemInsertGroup.Name, null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
				mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Element-Save"), "", mStrMan.FindStringByKey("Element-Save"), null, null, eTooltipColor.Yellow, true, false, new Size(0, 0)));
			}
			catch (Exception exp)
			{
				// An exception stops the remaining adds, and the entries added before it stay in
				// the list.
				Globals.AddError(exp);
			}
		}
		/// <summary>
		/// zuweisung der großen Icons im Whatbar
		/// </summary>
		protected override void setImages()
		{
			try
			{
				// Bitmap(Type, string) loads an embedded resource whose name is taken relative to
				// the namespace of MDIParent. The order of these icons follows the tooltip order
				// above.
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.move.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Mirror.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Properties.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.CopyAttributes.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Copy.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.CopyPlane.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Collision.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.SearchBaut.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Material_change.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.SingleRafterZ.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.pasteElem.ico"));
				mImages.Add(new Bitmap(typeof(MDIParent), "Images.saveElem.ico"));
			}
			catch (Exception exp)
			{
				Globals.AddError(exp);
			}
		}
		/// <summary>
		/// Abhängig von Verfügbarkeit von Sounds und Testes,ob man Whatbar, bzw einzelne
		/// Buttons anzeigen will. aktivieren oder deaktivieren der Buttons
		/// </summary>
		internal override void CheckBarVisibility(SoundControl sc)
		{
			try
			{
				// Holds the key of the button being hidden. Each hide uses the same key that
				// setTooltips passed as the button name.
				string buttonName = "";
				// The nested ifs act as one AND: the move and both copy buttons are hidden only
				// when none of these eight sounds is available.
				if (!sc.IsSoundAvailable(SoundNames.statVert_Stud))
					if (!sc.IsSoundAvailable(SoundNames.statVert_Sill))
						if (!sc.IsSoundAvailable(SoundNames.SketchModus))
							if (!sc.IsSoundAvailable(SoundNames.window_free2D))
								if (!sc.IsSoundAvailable(SoundNames.window_free2DModifier))
									if (!sc.IsSoundAvailable(SoundNames.window_free2D_GPL))
										if (!sc.IsSoundAvailable(SoundNames.wall4Sounds_Plane))
											if (!sc.IsSoundAvailable(SoundNames.CreateMembersNormal))
											{
												buttonName = mStrMan.tTip.Obj_Kop_Glob;
												// The chained assignment first sets CanCustomize to
												// false and then sets Visible to that same value.
												// The button therefore disappears and also cannot be
												// turned back on through bar customization.
												mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
												buttonName = mStrMan.com.Obj_Kop_Eben;
												mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
												buttonName = this.mParent.menuItemMove.Name;
												mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
											}
				// This is the same condition as the first block without window_free2D. For
				// example, if only window_free2D is available, move and copy stay visible but
				// mirror is hidden.
				if (!sc.IsSoundAvailable(SoundNames.statVert_Stud))
					if (!sc.IsSoundAvailable(SoundNames.statVert_Sill))
						if (!sc.IsSoundAvailable(SoundNames.SketchModus))
							if (!sc.IsSoundAvailable(SoundNames.window_free2DModifier))
								if (!sc.IsSoundAvailable(SoundNames.window_free2D_GPL))
									if (!sc.IsSoundAvailable(SoundNames.wall4Sounds_Plane))
										if (!sc.IsSoundAvailable(SoundNames.CreateMembersNormal))
										{
											buttonName = this.mParent.menuItemMirror.Name;
											mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
										}
				// RafterDisplaceZ depends on only five sounds, so it is hidden in more sound
				// setups than the buttons above.
				if (!sc.IsSoundAvailable(SoundNames.statVert_Stud))
					if (!sc.IsSoundAvailable(SoundNames.statVert_Sill))
						if (!sc.IsSoundAvailable(SoundNames.SketchModus))
							if (!sc.IsSoundAvailable(SoundNames.window_free2D))
								if (!sc.IsSoundAvailable(SoundNames.window_free2DModifier))
								{
									buttonName = mStrMan.FindStringByKey("RafterDisplaceZ");
									mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
								}
				// Anfang  Bug 2500
				if (!sc.IsSoundAvailable(SoundNames.statVert_Stud))
					if (!sc.IsSoundAvailable(SoundNames.statVert_Sill))
					{
						// Once both stud sounds are missing, copy attributes is hidden. The inner
						// checks then each add one more sound before hiding further buttons.
						buttonName = this.mParent.btnCopyAttributes.Name;
						mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
						// Insert group and element save are hidden together because they share the
						// same condition.
						if (!sc.IsSoundAvailable(SoundNames.CreateMembersNormal))
						{
							buttonName = this.mParent.menuItemInsertGroup.Name;
							mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
							buttonName = mStrMan.FindStringByKey("Element-Save");
							mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
						}
						// Collision detection is hidden only if sketch mode is also unavailable.
						if (!sc.IsSoundAvailable(SoundNames.SketchModus))
						{
							buttonName = this.mParent.menuItemCollisionsDetection.Name;
							mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
						}
					}
				// This check mixes numeric sound ids with named ones. Search, material change and
				// the Quersch button are hidden only when all ten sounds are unavailable.
				if (!sc.IsSoundAvailable(SoundNames.statVert_Stud))
					if (!sc.IsSoundAvailable(SoundNames.statVert_Sill))
						if (!sc.IsSoundAvailable(SoundNames.SketchModus))
							if (!sc.IsSoundAvailable(7002))
								if (!sc.IsSoundAvailable(7003))
									if (!sc.IsSoundAvailable(SoundNames.window_free2D))
										if (!sc.IsSoundAvailable(SoundNames.window_free2DModifier))
											if (!sc.IsSoundAvailable(SoundNames.window_free2D_GPL))
												if (!sc.IsSoundAvailable(SoundNames.wall4Sounds_Plane))
													if (!sc.IsSoundAvailable(7021))
													{
														buttonName = mStrMan.FindStringByKey("Comp_Search");
														mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
														buttonName = mStrMan.com.Mat_And;
														mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
														buttonName = mStrMan.com.Quersch;
														mWhatBar.Items[buttonName].Visible = mWhatBar.Items[buttonName].CanCustomize = false;
													}
				// Ende
			}
			catch (Exception exp)
			{
				// Any exception, for example from an item lookup, skips every check that follows
				// it.
				Globals.AddError(exp);
			}
		}
		/// <summary>
		/// Ausführung der gewünschten Funktionen 
		/// </summary>
		protected override void whatbar_Click(object sender, EventArgs e)
		{
			try
			{
				// The index returned by beginWhatbarClick selects the handler. An index without a
				// matching case does nothing.
				switch (beginWhatbarClick(sender))
				{
					case 0:
						// The handlers are invoked directly with a null sender and null event
						// args, so they must not depend on either argument.
						mParent.menuItemMove_Click(null, null);
						break;
					case 1:
						mParent.menuItemMirror_Click(null, null);
						break;
					case 2:
						mParent.menuItemEditProperties_Click(null, null);
						break;
					case 3:
						mParent.btnCopyAttributes_Click(null, null);
						break;
					case 4:
						mParent.menuItemCopyGlobal_Click(null, null);
						break;
					case 5:
						mParent.menuItemCopyEbene_Click(null, null);
						break;
					case 6:
						mParent.menuItemCollisionsDetection_Click(null, null);
						break;
					case 7:
						if (!mParent.Visible) //dann soll der Klick auf den Button nicht aktiv sein, denn wenn man später wieder die Planghüllen einblendet, soll der Modus der Buttons ja auch nicht ausgelöst werden.
							break;
						mParent.menuItemSearch_Click(null, null);
						break;
					case 8:
						mParent.menuItemSetMaterial_Click(null, null);
						break;
					case 9:
						mParent.menuItemHRafter_Click(null, null);
						break;
					case 10:
						if (mParent.Visible) //Bug 2580 Nachträger laden und als Gruppe speichern, sobald der Gruppierungsmodus aktiviert wird und die PlanWand-Spezifischen Buttons im Altwandsonderfall in die Charlie-Factory geladen werden, knallt es weil mInsertGroup keine Verweis hat, da es in 3 anderen Modi nicht definiert ist.
							mParent.menuItemInsertGroup_Click(null, null);
						break;
					case 11:
						// As in case 10, saving the group only runs while the parent form is
						// visible.
						if (mParent.Visible)
							mParent.Call_SaveGroup();
						break;
				}
			}
			catch (Exception exp)
			{
				Globals.AddError(exp);
			}
		}
		#endregion // Methoden
	} //end class CopyWhatBarContent
} //end namespace
