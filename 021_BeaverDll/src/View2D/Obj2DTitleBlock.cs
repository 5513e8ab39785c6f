/*
 * Holds the parts of a title block (frame rectangles, text objects, nested blocks) and fills in
 * its placeholders. ReplaceVariables walks the children in order, and each Rect2D becomes the
 * border for the text objects after it. Each text gets its $-variables replaced, is emptied if
 * only separators remain, and has its M1: scale value trimmed. A text wider than the current
 * border is split into extra lines stacked below it. Picking, transforming and cloning go through
 * every child, while region tests look only at rectangles.
 */
using System;
using BeaverDll.Common;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace BeaverDll.View2D
{
		/// <summary>
		/// Zusammenfassung für Object2DTitleBlock.
		/// </summary>
		[Serializable]
		public class Obj2DTitleBlock:Obj2DGroup
		{
				//Liste von nicht geplotteten Zeichen
				private System.Collections.Generic.List<string> mVar = new List<string>
                {
                    ";",
                    ",",
                    ".",
                    ":",
                    "-",
                    "_",
                    "\\",
                    "/"
                };

				public Obj2DTitleBlock()
				{
				
				}

				public override ePickResults PickEdge(EqRay viewRay, double maxDist, ref EqRay edge, ref VecXYZ SP,
						ref EqPlane IP, ref double dist)
				{
						try {
								// Returns the first child result other than nothing, in list
								// order; an exception is logged and counts as no hit.
								foreach (Obj2D obj in mLineList) {
										ePickResults res;
										res = obj.PickEdge(viewRay, maxDist, ref edge, ref SP, ref IP, ref dist);
										if (res != ePickResults.nothing)
												return res;
								}
								return ePickResults.nothing;
						} catch (Exception exp) {
								Globals.AddError(exp);
								return ePickResults.nothing;
						}
				}

				public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
				{
						Obj2DTitleBlock copy = new Obj2DTitleBlock();
						copy.CopyBaseData(this);
						// Each child is transformed into a new object; the copy takes the partial
						// graphic only when one is given.
						foreach (Obj2D obj in mLineList) {
								copy.mLineList.Add(obj.TransCoordinates(matrix, partial));
						}
						if (partial != null)
								copy.partialGraphics = partial;
						return copy;
				}

				public override Obj2D GetTransformedClone(VecXY u)
				{
						Obj2DTitleBlock copy = new Obj2DTitleBlock();
						copy.CopyBaseData(this);
						foreach (Obj2D obj in mLineList) {
								Obj2D newO = obj.GetTransformedClone(u);
								// The child's tag is set on its clone explicitly.
								newO.mTag = obj.mTag;
								copy.mLineList.Add(newO);
						}
						return copy;
				}

				public override void DrawBox(Device2D dev)
				{
						dev.DrawRect(GetBox());
				}

				public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
				{
						foreach (Obj2D obj in mLineList) {
								// Only Rect2D children count, so text never makes the block hit on
								// its own.
								if (obj is Rect2D && obj.HasRegionIntersection(x1, x2, y1, y2)) {
										return true;
								}
						} 
						return false;
				}

				public void ReplaceVariables(System.Collections.Specialized.StringCollection Variables,
						System.Collections.Specialized.StringCollection Values, Device2D dev)
				{
						try {
								string VariablePrefix = "$";
								RectangleXY borders = null;
								// The loop is indexed because split lines are inserted into
								// mLineList during the walk; i is advanced past each inserted
								// line.
								for (int i = 0; i < mLineList.Count; i++) {
										Obj2D obj = mLineList[i];
										//Get all Textmm with variables ($title$ etc.) and replace them with
										//specified strings
										if (obj is Obj2DTextMM) {
												Obj2DTextMM obm = obj as Obj2DTextMM;
												// The text before substitution is kept in mTag.
												obm.mTag = obm.text;
												obm.text = ReplaceVariableStrings(obm.text, VariablePrefix,
														Variables, Values);
												//Test if String only has variables inside
												//If true then make string empty
												obm.text = testString(obm.text);
												//Must be changed if string is as long as M1:Title            
												if (obm.text.Contains("M1:")) {
														//Store string before M1 if existent
														string front = "";
														// Every character before the first M1: is collected
														// as a prefix, and then the prefix and the marker
														// are removed. The first space-separated word is the
														// scale, and a comma part longer than two characters
														// is cut to two, e.g. M1:20,567 cm becomes M1:20,56
														// cm. The other words are appended back with single
														// spaces.
														for (int j = obm.text.IndexOf("M1:") - 1; j > -1; --j) {
																front = obm.text[j].ToString() + front;
														}
														string s = obm.text;
														if (front.Length > 0) {
																s = s.Replace(front, "");
														}
														s = s.Replace("M1:", "");
														string[] sp = s.Split(new char[] {' '});
														//Split string like "M1:20,5"
														string[] ss = sp[0].Split(new char[] {','});
														if (ss.Length == 2) {
																if (ss[1].Length > 2)
																		ss[1] = ss[1].Remove(2, ss[1].Length - 2);
																obm.text = front + "M1:" + ss[0] + "," + ss[1];
														} else {
																obm.text = front + "M1:" + ss[0];
														}
														for (int j = 1; j < sp.Length; j++) {
																obm.text = obm.text + " " + sp[j];
														}
												}
												
												//If textlength and title block dimensions are not equal
												//then split textMM objects until they fit
												if (borders != null) {
														// Splitting happens only after a Rect2D earlier in
														// the list has set borders, and it stops once the
														// list holds more than 30 objects.
														string S = obm.text;
														while (S.Length > 0) {
																if (mLineList.Count > 30) {
																		break;
																}
																string extra = "";
																RectangleXY rec = dev.GetBoundingTextRectangle(S, obm.mTextInd, new VecXY(0, 0), obm.textPlacePoint, 0);
																// Characters move one by one from the end of the
																// text into extra until the width, measured at angle
																// 0, exceeds the border's width by no more than
																// 0.0002 after rounding to 4 decimals.
																while (Math.Round(rec.Width - borders.Width, 4) > 0.0002) {
																		extra = extra.Insert(0, obm.text[obm.text.Length - 1].ToString());
																		obm.text = obm.text.Substring(0, obm.text.Length - 1);
																		rec = dev.GetBoundingTextRectangle(obm.text, obm.mTextInd, new VecXY(0, 0), obm.textPlacePoint, 0);
																}
																if (extra.Length > 0) {
																		i++;	
																		// If not even one character fits, the whole
																		// remainder stays on this line and no further line
																		// is made.
																		if (obm.text == "") {
																				obm.text = S;
																				extra = "";
																		}
																		// The fitting part is removed from the remainder. A
																		// new text holding the overflow goes right after
																		// this one, one line height plus 0.0004 lower and at
																		// angle 0, and the loop goes on to measure that new
																		// object.
																		S = S.Replace(obm.text, "");
																		obm = new Obj2DTextMM(extra, obm.mTextInd,
																				obm.textPlacePoint,
																				new VecXYZ(
																						obm.mPlaceCoordinate.X,
																						obm.mPlaceCoordinate.Y - rec.Height - 0.0004,
																						0),
																				0, new System.Drawing.SolidBrush(obm.mEdgeColor));
																		mLineList.Insert(i, obm);
																} else {
																		S = "";
																}
														}
												} 
										} else
										//Call ReplaceVariablesFunction inside nested TitleBlock
										if (obj is Obj2DTitleBlock) {
												(obj as Obj2DTitleBlock).ReplaceVariables(Variables, Values, dev);
										} else
										//Reached Title block if only Rect in Tiltle Block
										if (obj is Rect2D) {
												// The rectangle's box becomes the width limit for
												// the text objects that follow it.
												borders = (obj as Rect2D).GetBox();
										}
								}
						} catch (Exception exp) {
								// An exception is logged and ends processing of the remaining
								// children.
								Globals.AddError(exp);
						}
				}

				private string testString(string aktText)
				{
						try {
								// Empty words and words equal to a listed separator are dropped;
								// if nothing remains the text becomes empty, e.g. "- / ." gives
								// "". Otherwise the original text is returned unchanged, spacing
								// included.
								string[] words = aktText.Split(new char[] {' '});
								string newText = "";
								for (int i = 0; i < words.Length; i++) {
										if (words[i] != "" && !mVar.Contains(words[i])) {
												newText += words[i];
										}
								}
								if (newText == "") {
										aktText = "";
								}
								return aktText;
						} catch (Exception exp) {
								Globals.AddError(exp);
						}
						return aktText;
				}

				public static string ReplaceVariableStrings(string OriginalString, 
					string VariablePrefix, StringCollection Variables, StringCollection Values)
				{
						if(OriginalString=="")
								return OriginalString;
						string result= OriginalString.Clone() as string;
						// Names and values are paired by index up to the shorter collection, and
						// every occurrence of prefix plus name is replaced, e.g. "$name" with name
						// → Box becomes "Box". The loop stops early once no $ is left.
						for (int i = 0; i < Math.Min(Values.Count, Variables.Count); i++) {
								string varName=VariablePrefix+Variables[i];
								result = result.Replace(varName, Values[i]);
								if(!result.Contains("$"))//bracing condition
									break;
						}
						return result;
				}
				#region properties
				public override eObj2DTypes typ { get { return eObj2DTypes.page_layout; } }

				#endregion
		}
}
