/*
 * Keeps the Direct3D 9 display objects of a solid model in separate draw lists: opaque,
 * transparent and inactive solids, helper boxes, running frames, collision objects, axis arrows
 * and multi-cubes. It builds and updates those lists from a D3DSolidModel, draws them, and turns
 * the cursor into a view ray for picking. Materials must come first, because objects in the three
 * main lists are drawn with mMaterials[MaterialItem]. The rebuild paths refill mMaterials with a
 * default at index 0 followed by the model's materials. The create, refresh and update methods
 * classify each model object into a box type by the sign and alpha of its material, file it in the
 * list for that type, and later find it again by tree ID. The pick methods first rebuild
 * mCurViewRay from the cursor and the device transforms, then leave the hit point, plane and edge
 * in public fields for the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using SharpDX.Direct3D9;
using Vector3 = SharpDX.Vector3;
using Vector2 = SharpDX.Vector2;
using Color = System.Drawing.Color;
using BeaverDll.View3D.XDevice;
using System.Windows.Forms;
using MCppLink;
using System.Xml;
using SharpDX;
using SharpDX.Mathematics.Interop;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace BeaverDll.View3D
{
	public class D3DSolidDevice
	{
		/// <summary>
		/// Direct3D 9 device through which every texture, material and render state goes; it stays
		/// null when the constructor received a null device, and then nothing else is set up.
		/// </summary>
		private Device mDevice;

		/// <summary>
		/// Material handed to each object's DrawEdges in Draw; nothing in this class assigns it, so
		/// the owner has to set it.
		/// </summary>
		public Material mMaterialD3D;

		/// <summary>
		/// File name of the standard texture, relative to Globals.texturePath; static, so all
		/// instances share it, and null or empty means no standard texture.
		/// </summary>
		public static string mStandardTexture;

		/// <summary>
		/// Static level used for all four channels of the blend factor in the transparent display
		/// mode and for inactive solids; Color.FromArgb throws for values outside 0 to 255, and
		/// Draw does not catch that.
		/// </summary>
		public static short mTransparencyValue;

		/// <summary>
		/// Control whose client coordinates the cursor position is converted into when the view ray
		/// is built; the pick methods return -1 while it is null.
		/// </summary>
		public Control mParentForm;

		/// <summary>
		/// List owned elsewhere, drawn with the red box material and Draw(-1); Dispose leaves it
		/// alone.
		/// </summary>
		public List<BaseObj> mTheObjectsRef;

		/// <summary>
		/// Edge found by the last pick, copied from the model's pick parameters and reset to null
		/// at the start of each pick.
		/// </summary>
		public EqRay mCurModelEdge;

		/// <summary>
		/// When true, CreateSolidsFromModel(Model) rebuilds the multi-cubes after the solids.
		/// </summary>
		public bool DisplayMultiCubes;

		/// <summary>
		/// Also receives every visible object whose box type is neither transparent nor inactive,
		/// box_wireframe included.
		/// </summary>
		public ObjCollection mTheSolids = new ObjCollection();//实体
		private ObjCollection mTheTransparSolids = new ObjCollection();//透明体
		public ObjCollection mTheInactiveSolids = new ObjCollection();//半透明体
		/// <summary>
		/// Drawn untextured with mMatBox materials and rebuilt only by CreateBoxSolidsFromModel.
		/// </summary>
		private ObjCollection mTheBoxSolids = new ObjCollection(); //BoxHelper
		private ObjCollection mTheRunningObjs = new	ObjCollection();//相对运动坐标系
		private ObjCollection mTheCollisionObjs = new ObjCollection(); //碰撞检查
		/// <summary>
		/// Receives the axis arrows added by CreateExternObjs.
		/// </summary>
		public ObjCollection mTheExternObjs = new ObjCollection();

		/// <summary>
		/// After a successful rebuild, index 0 is the blank default from LoadDefaultTexture; model
		/// objects index this collection directly with mMaterialItem, and 0 marks objects that get
		/// no display object.
		/// </summary>
		public	D3DSolidMaterialCollection mMaterials = new D3DSolidMaterialCollection();
		/// <summary>
		/// Holds the texture loaded from mStandardTexture together with the texture scale read from
		/// the material XML.
		/// </summary>
		public	D3DSolidMaterial mStandardMaterial = new D3DSolidMaterial();
		/// <summary>
		/// Four colour materials filled by the constructor in the order red, yellow, green, blue;
		/// GetBoxMaterialItem and Draw use these indices 0 to 3.
		/// </summary>
		public	D3DSolidMaterialCollection mMatBox = new D3DSolidMaterialCollection();
		/// <summary>
		/// Built by CreateMultiCubes when DisplayMultiCubes is set; DeleteMultiCube removes one
		/// cube by id.
		/// </summary>
		public List<MultiCube> mTheMultiCubes = new List<MultiCube>();

		/// <summary>
		/// Plane through the picked vertex, with that triangle's normal; PickWireframe keeps the
		/// previous value when nothing is hit, while Pick resets it to null.
		/// </summary>
		public	EqPlane mCurInterPoint = new EqPlane();
		public	VecXYZ mCurModelPoint = new VecXYZ();
		/// <summary>
		/// Ray from the camera through the cursor, rebuilt by SetCurrentViewRay;
		/// PickEdge(SolidTesselSurface) reads it as it stands, so the ray has to be set before that
		/// call.
		/// </summary>
		public	EqRay mCurViewRay = new EqRay();

		/// <summary>
		/// Materials are always released; with ClearObjs false the display lists keep their
		/// objects. With true, every owned list is disposed (not cleared) and the multi-cubes are
		/// disposed and removed.
		/// </summary>
		public void Dispose(bool ClearObjs = true)
		{
			this.mStandardMaterial.Dispose();
			this.mMaterials.Dispose();
			this.mMatBox.Dispose();
			if (!ClearObjs)
			{
				return;
			}
			this.mTheSolids.Dispose();
			this.mTheTransparSolids.Dispose();
			this.mTheInactiveSolids.Dispose();
			this.mTheBoxSolids.Dispose();
			this.mTheRunningObjs.Dispose();
			this.mTheCollisionObjs.Dispose();
			this.mTheExternObjs.Dispose();
			this.DeleteMultiCubes();
		}

		// Class for picking helpings
		private class PickHelpElement
		{
			/// <summary>
			/// Stays -1 until the constructor sets it; the constructor stores new VecXYZ instances
			/// built from the arguments rather than the passed references.
			/// </summary>
			public int ObjItem = -1;
			public VecXYZ PlaneNorm;
			public  VecXYZ Point;
			public  PickHelpElement(int objItem, VecXYZ point, VecXYZ norm)
			{
				this.ObjItem = objItem;
				this.PlaneNorm = new VecXYZ(norm);
				this.Point = new VecXYZ(point);
			}
		}

		/// <summary>
		/// Carries one chunk's start index for UpdateSolidModelAsync; cntSolids receives the count
		/// of the whole collection.
		/// </summary>
		private class Cnt
		{
			internal int start;
			internal int cntSolids;

			/// <summary>
			/// Runs the 1500-object chunk that begins at start on the thread pool; all chunks share
			/// the same bags, which is why concurrent collections are passed in.
			/// </summary>
			internal Task StartAsync(D3DSolidDevice device, MObjCollection objs, ConcurrentBag<BaseObj> trans, ConcurrentBag<BaseObj> inactive, ConcurrentBag<BaseObj> solid, ConcurrentBag<int> remove)
			{
				return Task.Run(() =>
				{
					device.UpdateSolidModel(objs, start, trans, inactive, solid, remove);
				});
			}
		}

		/// <summary>
		/// A null device returns at once, leaving mDevice null and mMatBox empty. Otherwise the
		/// constructor loads the standard texture and then the box materials in the fixed order
		/// red, yellow, green, blue, which GetBoxMaterialItem and Draw rely on as indices 0 to 3.
		/// Errors from Texture.FromFile are not caught here.
		/// </summary>
		public D3DSolidDevice(Device dev, Control ParentForm, eDisplayModes displayMode)
		{
			D3DSolidMaterial texcolr;
			if (dev == null)
			{
				return;
			}
			this.mDevice = dev;
			this.mParentForm = ParentForm;
			this.mDisplayMode = displayMode;
			this.LoadStandardTexture();


			texcolr = new D3DSolidMaterial();
			// RawColor4 takes red, green, blue and alpha in that order.
			texcolr.mMaterial.Ambient = new RawColor4(255f, 0f, 0f, 0f);
			texcolr.mTexture = Texture.FromFile(this.mDevice, Globals.mTexturePath + "red.bmp", Usage.None, Pool.Managed);
			this.mMatBox.Add(texcolr);
			texcolr = new D3DSolidMaterial();
			texcolr.mMaterial.Ambient = new RawColor4(255f, 255f, 0f, 0f);
			texcolr.mTexture = Texture.FromFile(this.mDevice, Globals.mTexturePath + "yellow.bmp", Usage.None, Pool.Managed);
			this.mMatBox.Add(texcolr);
			texcolr = new D3DSolidMaterial();
			texcolr.mMaterial.Ambient = new RawColor4(0f, 255f, 0f, 0f);
			texcolr.mTexture = Texture.FromFile(this.mDevice, Globals.mTexturePath + "green.bmp", Usage.None, Pool.Managed);
			this.mMatBox.Add(texcolr);
			texcolr = new D3DSolidMaterial();
			texcolr.mMaterial.Ambient = new RawColor4(0f, 0f, 255f, 0f);
			texcolr.mTexture = Texture.FromFile(this.mDevice, Globals.mTexturePath + "blue.bmp", Usage.None, Pool.Managed);
			this.mMatBox.Add(texcolr);
		}
		/// <summary>
		/// Returns null for an index at or past the end; any exception from the indexer is logged
		/// and also yields null.
		/// </summary>
		public D3DSolidMaterial getMaterialRef(int item)
		{
			try
			{
				if (item >= this.mMaterials.Count)
				{
					return null;
				}
				return this.mMaterials[item];
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
				return null;
			}
		}
		public Device device { get => mDevice; set => mDevice = value; }

		/// <summary>
		/// Disposes the previous standard texture first. It then either clears the texture, when no
		/// name is set, or loads the file and looks up its scale. The lookup reads
		/// deu_material.xml, takes the first child of the IniAwsFiles root and searches its msName
		/// elements for the texture's base name. The sibling mdTexSkalX and mdTexSkalY values
		/// become mTexScalX and mTexScalY, and without a match the previous scale is kept. Any
		/// error, such as a missing file or an unparsable number, is logged and stops the work
		/// where it happened, possibly after the texture was already loaded.
		/// </summary>
		public void LoadStandardTexture()
		{
			try
			{
				if (this.mStandardMaterial.mTexture != null)
				{
					this.mStandardMaterial.mTexture.Dispose();
				}
				if (mStandardTexture == null || mStandardTexture == string.Empty)
				{
					this.mStandardMaterial.mTexture = null;
				}
				else
				{
					this.mStandardMaterial.mTexture = Texture.FromFile(this.mDevice, Globals.texturePath + D3DSolidDevice.mStandardTexture, 0, 0, 0, Usage.None, Format.Unknown, Pool.Managed, Filter.Default, Filter.Default, 0);
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(Globals.mStandardPath + "deu_material.xml");
					XmlNodeList xmlNodeLists = ((XmlElement)xmlDocument.SelectSingleNode("IniAwsFiles").FirstChild).GetElementsByTagName("msName");
					if (xmlNodeLists != null)
					{
						// Splits on backslash and dot and takes the second piece. For
						// "wood\\oak.bmp" that is "oak", but for "oak.bmp" it is "bmp". A name
						// with neither separator makes the index fail, and the error is logged.
						string str = D3DSolidDevice.mStandardTexture.Split(new string[] { "\\", "." }, StringSplitOptions.None)[1];
						foreach (XmlElement xmlElement in xmlNodeLists)
						{
							if (!(xmlElement.InnerText == str))
							{
								continue;
							}
							XmlNode parentNode = xmlElement.ParentNode;
							this.mStandardMaterial.mTexScalX = float.Parse(parentNode.SelectSingleNode("mdTexSkalX").InnerText);
							this.mStandardMaterial.mTexScalY = float.Parse(parentNode.SelectSingleNode("mdTexSkalY").InnerText);
							break;
						}
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
		}
		/// <summary>
		/// Appends a blank material; CreateDeviceMaterialCollection calls it on the emptied
		/// collection so that it lands at index 0.
		/// </summary>
		public void LoadDefaultTexture()
		{
			try
			{
				this.mMaterials.Add(new D3DSolidMaterial());
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		/// <summary>
		/// Maps the four box colours to the mMatBox indices filled by the constructor, and any
		/// other colour to 0 (red). Color equality also compares whether a colour is a named known
		/// colour, so Color.FromArgb(255, 0, 0) does not equal Color.Red and also gives 0.
		/// </summary>
		public short GetBoxMaterialItem(Color c)
		{
			if (c == Color.Red)
			{
				return 0;
			}
			if (c == Color.Yellow)
			{
				return 1;
			}
			if (c == Color.Green)
			{
				return 2;
			}
			if (c == Color.Blue)
			{
				return 3;
			}
			return 0;
		}
		/// <summary>
		/// Disposes and empties mMaterials, puts the default at index 0, then appends each model
		/// material whose Create succeeds. Failed materials are skipped rather than kept as
		/// placeholders, so a failure shifts every later material down one index. With model
		/// materials A, B, C and B failing, A lands at 1 and C at 2. Returns false only when an
		/// exception escapes.
		/// </summary>
		private bool CreateDeviceMaterialCollection(D3DSolidModel Model)
		{
			try
			{
				this.mMaterials.Dispose();
				this.mMaterials.Clear();
				this.LoadDefaultTexture();
				foreach (SolidObjMaterialW solidObjMaterialW in Model.matCollection)
				{
					D3DSolidMaterial solidMaterial = new D3DSolidMaterial();
					solidMaterial.mParentSolidDevice = this;
					if (!solidMaterial.Create(this.mDevice, solidObjMaterialW))
					{
						continue;
					}
					this.mMaterials.Add(solidMaterial);
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Rebuilds mMaterials from the model. With StandardTextures true it also reloads the four
		/// box textures and the standard texture, and errors from Texture.FromFile in that branch
		/// are not caught.
		/// </summary>
		public void UpdateMaterials(D3DSolidModel Model, bool StandardTextures = false)
		{
			this.CreateDeviceMaterialCollection(Model);
			if (StandardTextures)
			{
				this.mMatBox[0].mTexture = Texture.FromFile(this.mDevice, Globals.mTexturePath + "red.bmp", Usage.None, Pool.Managed);
				this.mMatBox[1].mTexture = Texture.FromFile(this.mDevice, Globals.mTexturePath + "yellow.bmp", Usage.None, Pool.Managed);
				this.mMatBox[2].mTexture = Texture.FromFile(this.mDevice, Globals.mTexturePath + "green.bmp", Usage.None, Pool.Managed);
				this.mMatBox[3].mTexture = Texture.FromFile(this.mDevice, Globals.mTexturePath + "blue.bmp", Usage.None, Pool.Managed);
				this.mStandardMaterial.mTexture = Texture.FromFile(this.mDevice, Globals.texturePath + D3DSolidDevice.mStandardTexture, 0, 0, 0, Usage.None, Format.Unknown, Pool.Managed, Filter.Default, Filter.Default, 0);
			}
		}
		/// <summary>
		/// Full rebuild of the three material lists from Model.objCollection; boxes, running,
		/// collision and extern objects are left alone. mMaterials must already match the model,
		/// since it is indexed by each object's mMaterialItem. Returns false when no opaque object
		/// results, even if transparent or inactive ones were created, and also when a logged
		/// exception left mTheSolids empty.
		/// </summary>
		public bool CreateSolidsFromModel(D3DSolidModel Model)
		{
			// Set53 comes before the work and Set64 sits in finally, so the second call runs even
			// when an exception is caught and logged.
			Control87W.Set53();
			try
			{
				this.mTheSolids.Dispose();
				this.mTheSolids.Clear();
				this.mTheTransparSolids.Dispose();
				this.mTheTransparSolids.Clear();
				this.mTheInactiveSolids.Dispose();
				this.mTheInactiveSolids.Clear();
				foreach (MBaseObj mBaseObj in Model.objCollection)
				{
					// Material 0 is the default slot and marks objects that get no display object.
					if ((int)mBaseObj.mMaterialItem == 0)
					{
						continue;
					}
					if (mBaseObj.mIsActiveToView)
					{
						// The material decides the box type. A negative index gives box_wireframe,
						// a positive index with non-zero alpha gives transparent, and otherwise
						// the stored type stands. Example: mMaterialItem 3 with alpha 0.4 goes to
						// mTheTransparSolids, and mMaterialItem -2 goes to mTheSolids as
						// box_wireframe.
						if (mBaseObj.mMaterialItem < 0)
						{
							mBaseObj.mBoxTyp = eBoxTypes.box_wireframe;
						}
						else if ((float)this.mMaterials[(int)mBaseObj.mMaterialItem].mInfo.Alpha != 0f)
						{
							mBaseObj.mBoxTyp = eBoxTypes.transparent;
						}

						if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
						{
							mTheTransparSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
						else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
						{
							mTheInactiveSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
						else
						{
							// Every type other than transparent and inactive ends up in the opaque
							// list.
							mTheSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
					}
					else if (mBaseObj.mMaterialItem > 0 && (float)this.mMaterials[mBaseObj.mMaterialItem].mInfo.Alpha != 0f)
					{
						// Hidden objects get no display object but are still marked transparent,
						// so a later UpdateSolidModel, which uses the stored type, files them in
						// the transparent list once they are shown.
						mBaseObj.mBoxTyp = eBoxTypes.transparent;
					}
				}
				// Existing multi-cubes are always dropped and are rebuilt only when
				// DisplayMultiCubes is set.
				this.DeleteMultiCubes();
				if (this.DisplayMultiCubes)
				{
					this.CreateMultiCubes(Model);
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
			finally
			{
				Control87W.Set64();
			}
			if (this.mTheSolids.Count == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Splits the collection into chunks of 1500 and builds them in parallel, each chunk
		/// merging its results under a lock. For 3200 objects the loop runs for i = 0, 1500 and
		/// 3000, giving starts 0, 1500 and 3000, and the last chunk covers indices 3000 to 3199. It
		/// does not clear the lists first, and it returns true once all tasks finish.
		/// </summary>
		private async Task<bool> CreateSolidsFromModelAsync(D3DSolidModel Model)
		{
			List<Task> tasks = new List<Task>();
			int start = -1500;
			for (int i = 0; i < Model.objCollection.Count; i += 1500)
			{
				start += 1500;
				// Copied into a per-iteration local so each lambda captures its own start value.
				int chunkStart = start;
				tasks.Add(Task.Run(() =>
				{
					CreateSolidsFromModel(Model.objCollection, chunkStart);
				}));
			}
			await Task.WhenAll(tasks.ToArray());
			return true;
		}
		/// <summary>
		/// Static, so shared by every instance; true only while a chunk merges its results.
		/// </summary>
		static bool updatingList;
		/// <summary>
		/// Static lock that serialises the merges of all chunks, across all instances.
		/// </summary>
		static readonly object updatingListLock = new object();
		/// <summary>
		/// Handles one chunk. It classifies objects exactly like CreateSolidsFromModel(Model) into
		/// local lists, then appends those to the shared lists in one locked step. The end index is
		/// clamped to the count, so start 3000 with 3200 objects stops after index 3199. The order
		/// of chunks within the lists depends on which chunk takes the lock first.
		/// </summary>
		private void CreateSolidsFromModel(MObjCollection objs, int start)
		{
			int l = start + 1500;
			if (l > objs.Count)
			{
				l = objs.Count;
			}
			var trans = new ObjCollection();
			var inactive = new ObjCollection();
			var solid = new ObjCollection();
			for (; start < l; start++)
			{
				var mBaseObj = objs[start];
				if ((int)mBaseObj.mMaterialItem == 0)
				{
					continue;
				}
				if (mBaseObj.mIsActiveToView)
				{
					if (mBaseObj.mMaterialItem < 0)
					{
						mBaseObj.mBoxTyp = eBoxTypes.box_wireframe;
					}
					else if ((float)this.mMaterials[mBaseObj.mMaterialItem].mInfo.Alpha != 0f)
					{
						mBaseObj.mBoxTyp = eBoxTypes.transparent;
					}

					if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
					{
						trans.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
					}
					else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
					{
						inactive.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
					}
					else
					{
						solid.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
					}
				}
				else if (mBaseObj.mMaterialItem > 0 && (float)this.mMaterials[mBaseObj.mMaterialItem].mInfo.Alpha != 0f)
				{
					mBaseObj.mBoxTyp = eBoxTypes.transparent;
				}
			}
			lock (updatingListLock)
			{
			updatingList = true;
			if (trans.Count != 0)
			{
				this.mTheTransparSolids.AddRange(trans);
			}
			if (inactive.Count != 0)
			{
				this.mTheInactiveSolids.AddRange(inactive);
			}
			if (solid.Count != 0)
			{
				this.mTheSolids.AddRange(solid);
			}
			updatingList = false;
			}
		}
		/// <summary>
		/// Rebuilds only the objects whose tree id is in ids; null or empty ids fall back to a full
		/// rebuild. Objects without a display object yet are skipped, and each rebuilt object is
		/// reinserted at its old index in its list.
		/// </summary>
		public bool CreateSolidsFromModel(D3DSolidModel Model, List<int> ids)
		{
			if (ids == null || ids.Count < 1)
			{
				return CreateSolidsFromModel(Model);
			}
			Control87W.Set53();
			try
			{
				// Materials are rebuilt first, so the indices on rebuilt objects refer to the
				// fresh collection; if the rebuild fails, the method returns false before any
				// object changes.
				if (!CreateDeviceMaterialCollection(Model))
				{
					return false;
				}
				foreach (MBaseObj mBaseObj in Model.objCollection)
				{
					if (!mBaseObj.mIsActiveToView)
					{
						continue;
					}
					if (!ids.Contains(mBaseObj.mTreeID))
					{
						continue;
					}
					BaseObj baseObj = FindSolidObj(mBaseObj.mTreeID, mBaseObj.mBoxTyp);
					if (baseObj == null)
					{
						continue;
					}
					// Chooses the list that matches the box type FindSolidObj searched, so the
					// found object is in this list.
					ObjCollection list = mBaseObj.mBoxTyp == eBoxTypes.transparent ? this.mTheTransparSolids : (mBaseObj.mBoxTyp == eBoxTypes.inactive ? this.mTheInactiveSolids : this.mTheSolids);
					// The index is taken before the removal so the new object goes back at the
					// same position and draw order is kept; if creation returns null, the object
					// is simply gone.
					int item = list.IndexOf(baseObj);
					baseObj.Dispose();
					list.Remove(baseObj);
					BaseObj bo = mBaseObj.CreateD3DSolidDeviceObj(this);
					if (bo != null)
					{
						list.Insert(item, bo);
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
			finally
			{
				Control87W.Set64();
			}
			// Success means the opaque list is non-empty, including after a logged exception.
			return (this.mTheSolids.Count > 0);
		}
		/// <summary>
		/// Searches only the list for the given box type and skips null entries; any type other
		/// than transparent or inactive searches mTheSolids. Returns the first match or null.
		/// </summary>
		private BaseObj FindSolidObj(int treeID, eBoxTypes type)
		{
			if (type == eBoxTypes.transparent)
			{
				foreach (BaseObj bo in mTheTransparSolids)
				{
					if (bo == null)
					{
						continue;
					}
					if (bo.TreeID == treeID)
					{
						return bo;
					}
				}
			}
			else if (type == eBoxTypes.inactive)
			{
				foreach (BaseObj bo in mTheInactiveSolids)
				{
					if (bo == null)
					{
						continue;
					}
					if (bo.TreeID == treeID)
					{
						return bo;
					}
				}
			}
			else
			{
				foreach (BaseObj bo in mTheSolids)
				{
					if (bo == null)
					{
						continue;
					}
					if (bo.TreeID == treeID)
					{
						return bo;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Searches transparent, then inactive, then opaque, so when one tree ID sits in several
		/// lists the transparent object is returned.
		/// </summary>
		public BaseObj FindSolidObj(int treeID)
		{
			foreach (BaseObj bo in mTheTransparSolids)
			{
				if (bo == null)
				{
					continue;
				}
				if (bo.TreeID == treeID)
				{
					return bo;
				}
			}
			foreach (BaseObj bo in mTheInactiveSolids)
			{
				if (bo == null)
				{
					continue;
				}
				if (bo.TreeID == treeID)
				{
					return bo;
				}
			}
			foreach (BaseObj bo in mTheSolids)
			{
				if (bo == null)
				{
					continue;
				}
				if (bo.TreeID == treeID)
				{
					return bo;
				}
			}

			return null;
		}
		/// <summary>
		/// Removes the first object with this tree ID, searching in the same order as
		/// FindSolidObj(treeID), and returns right after the removal; it does nothing when no
		/// object matches.
		/// </summary>
		private void RemoveSolidObj(int treeID)
		{
			foreach (BaseObj bo in mTheTransparSolids)
			{
				if (bo.TreeID == treeID)
				{
					bo.Dispose();
					this.mTheTransparSolids.Remove(bo);
					return;
				}
			}
			foreach (BaseObj bo in mTheInactiveSolids)
			{
				if (bo.TreeID == treeID)
				{
					bo.Dispose();
					this.mTheInactiveSolids.Remove(bo);
					return;
				}
			}
			foreach (BaseObj bo in mTheSolids)
			{
				if (bo.TreeID == treeID)
				{
					bo.Dispose();
					mTheSolids.Remove(bo);
					return;
				}
			}
		}
		/// <summary>
		/// Applies the model's replace list. An object already shown is rebuilt in place at its old
		/// index when the replacement carries surfaces, and its multi-cube is deleted, not rebuilt.
		/// When the replacement carries no surfaces, the object only takes the new box type. A new
		/// object with surfaces and a non-zero material is classified and appended whatever its
		/// visibility flag. Errors are logged, and work done before the error stays.
		/// </summary>
		public void RefreshSolidModel(D3DSolidModel Model, NCTreeStructW tree)
		{
			Control87W.Set53();
			try
			{
				bool mayUpdateMaterials = true;
				BaseObj baseObj;
				foreach (MBaseObj mBaseObj in Model.replaceObjCollection)
				{
					baseObj = FindSolidObj(mBaseObj.mTreeID, mBaseObj.mBoxTyp);
					if (baseObj != null)
					{
						if (mBaseObj.mSurfaces != null)
						{
							baseObj.Dispose();
							if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
							{
								// The lookup used this same box type, so IndexOf finds the object
								// in this list.
								this.mTheTransparSolids[this.mTheTransparSolids.IndexOf(baseObj)] = mBaseObj.CreateD3DSolidDeviceObj(this);
							}
							else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
							{
								this.mTheInactiveSolids[this.mTheInactiveSolids.IndexOf(baseObj)] = mBaseObj.CreateD3DSolidDeviceObj(this);
							}
							else
							{
								mTheSolids[mTheSolids.IndexOf(baseObj)] = mBaseObj.CreateD3DSolidDeviceObj(this);
							}
							if (this.mTheMultiCubes.Count != 0)
							{
								this.DeleteMultiCube(mBaseObj.mTreeID);
							}
						}
						else
						{
							baseObj.mBoxTyp = mBaseObj.mBoxTyp;
						}
					}
					else if (mBaseObj.mSurfaces != null && mBaseObj.mMaterialItem != 0)
					{
						// An index at or beyond the collection means the model has materials the
						// device lacks, so both are reloaded, at most once per call. Example:
						// mMaterialItem -4 with 3 device materials gives 4 >= 3, and a reload
						// runs.
						if (mayUpdateMaterials && Math.Abs(mBaseObj.mMaterialItem) >= this.mMaterials.Count)
						{
							Model.UpdateMaterials(tree);
							this.UpdateMaterials(Model, false);
							mayUpdateMaterials = false;
						}
						if (mBaseObj.mMaterialItem < 0)
						{
							mBaseObj.mBoxTyp = eBoxTypes.box_wireframe;
						}
						else if ((float)this.mMaterials[mBaseObj.mMaterialItem].mInfo.Alpha != 0f)
						{
							mBaseObj.mBoxTyp = eBoxTypes.transparent;
						}
						
						if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
						{
							this.mTheTransparSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
						else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
						{
							this.mTheInactiveSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
						else
						{
							this.mTheSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
			finally
			{
				Control87W.Set64();
			}
		}
		/// <summary>
		/// Refresh that also applies the display filter. Entries without surfaces stand for removed
		/// objects: their display object is disposed and taken out of its list, and the multi-cube
		/// with that id is dropped. Entries with surfaces are classified as in a fresh build and
		/// appended when visible.
		/// </summary>
		public void RefreshSolidModel(D3DSolidModel Model, DisplayFilter filter, NCTreeStructW tree)
		{
			Control87W.Set53();
			try
			{
				// An empty replace list returns at once; the finally block still calls Set64.
				if (Model.replaceObjCollection.Count == 0)
				{
					return;
				}
				bool mayUpdateMaterials = true;
				BaseObj baseObj;
				// Taken from the first entry only. When that entry has no surfaces, the filter is
				// re-evaluated for every entry that has surfaces; otherwise each entry keeps its
				// current visibility flag.
				bool mSurfaces = Model.replaceObjCollection[0].mSurfaces == null;
				foreach (MBaseObj mBaseObj in Model.replaceObjCollection)
				{
					if (mBaseObj.mSurfaces == null)
					{
						baseObj = this.FindSolidObj(mBaseObj.mTreeID, mBaseObj.mBoxTyp);
						if (baseObj != null)
						{
							baseObj.Dispose();
							if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
							{
								this.mTheTransparSolids.Remove(baseObj);
							}
							else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
							{
								this.mTheInactiveSolids.Remove(baseObj);
							}
							else if(mTheSolids.Contains(baseObj)) mTheSolids.Remove(baseObj);
							if (this.mTheMultiCubes.Count != 0)
							{
								this.DeleteMultiCube(mBaseObj.mTreeID);
							}
						}
					}
					else
					{
						if (mayUpdateMaterials && Math.Abs(mBaseObj.mMaterialItem) >= this.mMaterials.Count)
						{
							Model.UpdateMaterials(tree);
							this.UpdateMaterials(Model, false);
							mayUpdateMaterials = false;
						}
						if (mSurfaces)
						{
							mBaseObj.mIsActiveToView = filter.TestShow(mBaseObj, mBaseObj.mFilterNumber, (int)mBaseObj.mWallLayerNumber, mBaseObj.mTreeID, tree);
						}
						// Entries with material 0 are skipped here, although the filter above may
						// already have set their visibility.
						if ((int)mBaseObj.mMaterialItem != 0)
						{
							if (mBaseObj.mMaterialItem < 0)
							{
								mBaseObj.mBoxTyp = eBoxTypes.box_wireframe;
							}
							else if ((float)this.mMaterials[mBaseObj.mMaterialItem].mInfo.Alpha != 0f)
							{
								mBaseObj.mBoxTyp = eBoxTypes.transparent;
							}
							if (mBaseObj.mIsActiveToView)
							{
								if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
								{
									this.mTheTransparSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
								}
								else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
								{
									this.mTheInactiveSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
								}
								else
								{
									this.mTheSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
			finally
			{
				Control87W.Set64();
			}
		}
		/// <summary>
		/// Brings the three lists in line with each object's current visibility and box type,
		/// without touching materials. It looks at each object with a non-zero material. A visible
		/// object already shown with the same type is left as is. A changed type removes the old
		/// object and appends a new one to the list for the new type. A hidden object that is shown
		/// is disposed and removed, and a visible one not yet shown is created. The stored box type
		/// is used as it is, not derived again from alpha.
		/// </summary>
		public void UpdateSolidModel(D3DSolidModel Model)
		{
			Control87W.Set53();
			try
			{
				BaseObj baseObj;
				foreach (MBaseObj mBaseObj in Model.objCollection)
				{
					if ((int)mBaseObj.mMaterialItem == 0)
					{
						continue;
					}
					// Searches all three lists, because the object's stored type may already
					// differ from the list it sits in.
					baseObj = this.FindSolidObj(mBaseObj.mTreeID);
					if (baseObj != null)
					{
						if (mBaseObj.mIsActiveToView)
						{
							if (baseObj.mBoxTyp == mBaseObj.mBoxTyp)
							{
								continue;
							}
							this.RemoveSolidObj(mBaseObj.mTreeID);
							if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
							{
								this.mTheTransparSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
							}
							else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
							{
								this.mTheInactiveSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
							}
							else
							{
								this.mTheSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
							}
						}
						else
						{
							// Disposed before removal; Contains finds its list, since the model's
							// box type may have changed.
							baseObj.Dispose();
							if (this.mTheTransparSolids.Contains(baseObj))
							{
								this.mTheTransparSolids.Remove(baseObj);
							}
							else if (this.mTheInactiveSolids.Contains(baseObj))
							{
								this.mTheInactiveSolids.Remove(baseObj);
							}
							else
							{
								mTheSolids.Remove(baseObj);
							}
						}
					}
					else
					{
						if (!mBaseObj.mIsActiveToView)
						{
							continue;
						}
						if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
						{
							this.mTheTransparSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
						else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
						{
							this.mTheInactiveSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
						else
						{
							mTheSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
			finally
			{
				Control87W.Set64();
			}
		}

		/// <summary>
		/// Parallel form of UpdateSolidModel. Chunk workers only read the lists; they record the
		/// tree IDs to remove and the new objects in concurrent bags. All list changes happen after
		/// WhenAll, on the caller's context. Removals run before the additions, so an ID queued for
		/// removal can only match an old object. ConcurrentBag keeps no order, so new objects are
		/// appended in no fixed order.
		/// </summary>
		private async Task<bool> UpdateSolidModelAsync(D3DSolidModel Model)
		{
			List<Task> tasks = new List<Task>();
			var trans = new ConcurrentBag<BaseObj>();
			var inactive = new ConcurrentBag<BaseObj>();
			var solid = new ConcurrentBag<BaseObj>();
			var remove = new ConcurrentBag<int>();
			List<Cnt> cnts = new List<Cnt>();
			// One Cnt per 1500 objects: 3200 objects give starts 0, 1500 and 3000.
			for (int i = 0; i < Model.objCollection.Count; i += 1500)
			{
				Cnt cnt = new Cnt();
				cnt.start = i;
				cnt.cntSolids = Model.objCollection.Count;
				cnts.Add(cnt);
			}

			cnts.ForEach(c =>
			{
				tasks.Add(c.StartAsync(this, Model.objCollection, trans, inactive, solid, remove));
			});

			tasks.ToArray();

			await Task.WhenAll(tasks.ToArray());
			if (remove.Count != 0)
			{
				// The three calls share one copy of the IDs, and each call deletes the IDs it
				// consumes. An ID therefore removes at most one object across all lists, searched
				// opaque, then inactive, then transparent.
				List<int> removeIds = new List<int>(remove.ToArray());
				DoDisposeList(mTheSolids, removeIds);
				DoDisposeList(mTheInactiveSolids, removeIds);
				DoDisposeList(mTheTransparSolids, removeIds);
			}

			if (trans != null && trans.Count != 0)
			{
				this.mTheTransparSolids.AddRange(trans.ToArray());
			}
			trans = null;

			if (inactive != null && inactive.Count != 0)
			{
				this.mTheInactiveSolids.AddRange(inactive.ToArray());
			}
			inactive = null;

			if (solid != null && solid.Count != 0)
			{
				this.mTheSolids.AddRange(solid.ToArray());
			}
			solid = null;

			return true;
		}
		/// <summary>
		/// Walks objs once. It drops null entries and disposes and removes each object whose tree
		/// ID is still in removeIds, then deletes that ID so it matches only once. The i-- after
		/// each removal keeps the index on the element that moved into the freed slot. Example:
		/// objs [A(5), B(7)] with removeIds [7]; at i = 1 B is removed, i drops to 0, and the loop
		/// ends when i returns to 1, the new count.
		/// </summary>
		private void DoDisposeList(ObjCollection objs, List<int> removeIds)
		{
			if (removeIds == null || removeIds.Count == 0 || objs == null)
				return;
			for (int i = 0; i < objs.Count; i++)
			{
				var obj = objs[i];
				if (obj == null)
				{
					objs.RemoveAt(i);
					i--;
					continue;
				}
				if (removeIds.Contains(obj.TreeID))
				{
					removeIds.Remove(obj.TreeID);
					obj.Dispose();
					objs.Remove(obj);
					i--;
				}
			}
		}
		/// <summary>
		/// Chunk worker for UpdateSolidModelAsync. It makes the same decisions as UpdateSolidModel,
		/// but it reports shown objects only by tree ID in remove and puts new objects into the
		/// bags; it adds nothing to the shared lists itself. An exception ends only this chunk; it
		/// is logged while the other chunks go on.
		/// </summary>
		private void UpdateSolidModel(MObjCollection objs, int start, ConcurrentBag<BaseObj> trans, ConcurrentBag<BaseObj> inactive, ConcurrentBag<BaseObj> solid, ConcurrentBag<int> remove)
		{
			try
			{
				int l = start + 1500;
				if (l > objs.Count)
				{
					l = objs.Count;
				}
				for (; start < l; start++)
				{
					BaseObj baseObj;
					var mBaseObj = objs[start];
					if ((int)mBaseObj.mMaterialItem == 0)
					{
						continue;
					}
					baseObj = this.FindSolidObj(mBaseObj.mTreeID);
					if (baseObj != null)
					{
						if (mBaseObj.mIsActiveToView)
						{
							if (baseObj.mBoxTyp == mBaseObj.mBoxTyp)
							{
								continue;
							}
							remove.Add(mBaseObj.mTreeID);
							if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
							{
								trans.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
							}
							else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
							{
								inactive.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
							}
							else
							{
								solid.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
							}
						}
						else
						{
							// A shown object that is now hidden is only queued for removal.
							remove.Add(baseObj.TreeID);
						}
					}
					else
					{
						if (!mBaseObj.mIsActiveToView)
						{
							continue;
						}
						if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
						{
							trans.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
						else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
						{
							inactive.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
						else
						{
							solid.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
						}
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		/// <summary>
		/// Reloads the materials, then rebuilds every replaced object that is currently shown so it
		/// picks up its new material. It moves an object between the opaque and transparent lists
		/// when its material's alpha changes. Replaced objects without a display object are
		/// skipped, and exceptions are not caught here.
		/// </summary>
		public void RefreshSolidMaterial(D3DSolidModel Model)
		{
			this.UpdateMaterials(Model, false);
			foreach (MBaseObj mBaseObj in Model.replaceObjCollection)
			{
				BaseObj item = this.FindSolidObj(mBaseObj.mTreeID, mBaseObj.mBoxTyp);
				if (item == null)
				{
					continue;
				}
				// The old object is disposed before any branch, so each branch either overwrites
				// its slot or removes it from its list.
				item.Dispose();
				if (mBaseObj.mBoxTyp == eBoxTypes.transparent)
				{
					// With alpha still non-zero the object is rebuilt in place; with alpha now
					// zero its type falls back to nothing and it moves to the end of the opaque
					// list.
					if (this.mMaterials[(int)mBaseObj.mMaterialItem].mInfo.Alpha != 0)
					{
						this.mTheTransparSolids[this.mTheTransparSolids.IndexOf(item)] = mBaseObj.CreateD3DSolidDeviceObj(this);
						continue;
					}
					mBaseObj.mBoxTyp = eBoxTypes.nothing;
					this.mTheTransparSolids.Remove(item);
					this.mTheSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
				}
				else if (mBaseObj.mBoxTyp == eBoxTypes.nothing)
				{
					// The same rule in the other direction: an opaque object whose material became
					// translucent moves to the transparent list.
					if (this.mMaterials[(int)mBaseObj.mMaterialItem].mInfo.Alpha == 0)
					{
						this.mTheSolids[this.mTheSolids.IndexOf(item)] = mBaseObj.CreateD3DSolidDeviceObj(this);
					}
					else
					{
						mBaseObj.mBoxTyp = eBoxTypes.transparent;
						mTheSolids.Remove(item);
						this.mTheTransparSolids.Add(mBaseObj.CreateD3DSolidDeviceObj(this));
					}
				}
				else if (mBaseObj.mBoxTyp == eBoxTypes.inactive)
				{
					this.mTheInactiveSolids[this.mTheInactiveSolids.IndexOf(item)] = mBaseObj.CreateD3DSolidDeviceObj(this);
				}
				else
				{
					this.mTheSolids[this.mTheSolids.IndexOf(item)] = mBaseObj.CreateD3DSolidDeviceObj(this);
				}
			}
		}
		/// <summary>
		/// Disposes every cube and empties the list.
		/// </summary>
		public void DeleteMultiCubes()
		{
			foreach (MultiCube multiCube in mTheMultiCubes)
			{
				multiCube.Dispose();
			}
			mTheMultiCubes.Clear();
		}
		/// <summary>
		/// Disposes and removes only the first cube with this id, then leaves the loop at once.
		/// </summary>
		public void DeleteMultiCube(int id)
		{
			foreach (MultiCube multiCube in mTheMultiCubes)
			{
				if (multiCube.mId != id)
				{
					continue;
				}
				multiCube.Dispose();
				mTheMultiCubes.Remove(multiCube);
				return;
			}
		}
		/// <summary>
		/// Appends one cube per entry, built from its vertices; existing cubes stay.
		/// </summary>
		public void CreateMultiCubes(List<MultiCubeObj> objs)
		{
			foreach (MultiCubeObj multiCubeObj in objs)
			{
				MultiCube multiCube = new MultiCube(this.mDevice, multiCubeObj.mId);
				multiCube.Create(multiCubeObj.mVertices);
				this.mTheMultiCubes.Add(multiCube);
			}
		}
		/// <summary>
		/// Joins every model object with every multi-cube record and keeps a record for each
		/// visible object with the same tree ID. A record whose id matches several visible objects
		/// is therefore built once per match, and the work grows with the product of both counts.
		/// </summary>
		public void CreateMultiCubes(D3DSolidModel model)
		{
			foreach (MultiCubeObj multiCubeObj in
				from TObj in model.objCollection.Cast<MBaseObj>()
				from CObj in model.mMultiCubeObjs.Cast<MultiCubeObj>()
				where TObj.mIsActiveToView && TObj.mTreeID == CObj.mId
				select CObj)
			{
				MultiCube multiCube = new MultiCube(this.mDevice, multiCubeObj.mId);
				multiCube.Create(multiCubeObj.mVertices);
				this.mTheMultiCubes.Add(multiCube);
			}
		}
		/// <summary>
		/// Builds only the records beyond the cubes already held: with 3 cubes and 5 records it
		/// creates cubes from records 3 and 4. The earlier records are taken to match the existing
		/// cubes in order.
		/// </summary>
		public void CreateMultiCubesD(List<MultiCubeObj> objs)
		{
			MultiCube multiCube;
			for (int i = this.mTheMultiCubes.Count; i != objs.Count; i++)
			{
				multiCube = new MultiCube(this.mDevice, objs[i].mId);
				multiCube.Create(objs[i].mVertices);
				this.mTheMultiCubes.Add(multiCube);
			}
		}
		/// <summary>
		/// Disposes and rebuilds the helper boxes from Model.boxCollection, skipping null results.
		/// Returns false only after a logged exception, and true for an empty collection.
		/// </summary>
		public bool CreateBoxSolidsFromModel(D3DSolidModel Model)
		{
			Control87W.Set53();
			try
			{
				this.mTheBoxSolids.Dispose();
				this.mTheBoxSolids.Clear();
				if (Model.boxCollection.Count > 0)
				{
					foreach (MBaseObj mBaseObj in Model.boxCollection)
					{
						BaseObj item = mBaseObj.CreateD3DSolidDeviceObj(this);
						if (item == null)
						{
							continue;
						}
						this.mTheBoxSolids.Add(item);
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
				return false;
			}
			finally
			{
				Control87W.Set64();
			}
			return true;
		}
		/// <summary>
		/// Same pattern as CreateBoxSolidsFromModel, applied to runningCollection and
		/// mTheRunningObjs.
		/// </summary>
		public bool CreateRunningObjsFromModel(D3DSolidModel Model)
		{
			Control87W.Set53();
			try
			{
				this.mTheRunningObjs.Dispose();
				this.mTheRunningObjs.Clear();
				if (Model.runningCollection.Count > 0)
				{
					foreach (MBaseObj mBaseObj in Model.runningCollection)
					{
						BaseObj item = mBaseObj.CreateD3DSolidDeviceObj(this);
						if (item == null)
						{
							continue;
						}
						this.mTheRunningObjs.Add(item);
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
				return false;
			}
			finally
			{
				Control87W.Set64();
			}
			return true;
		}
		/// <summary>
		/// Same pattern again, for collisionObjCollection and mTheCollisionObjs.
		/// </summary>
		public bool CreateCollisionObjFromModel(D3DSolidModel Model)
		{
			Control87W.Set53();
			try
			{
				this.mTheCollisionObjs.Dispose();
				this.mTheCollisionObjs.Clear();
				if (Model.collisionObjCollection.Count > 0)
				{
					foreach (MBaseObj mBaseObj in Model.collisionObjCollection)
					{
						BaseObj item = mBaseObj.CreateD3DSolidDeviceObj(this);
						if (item == null)
						{
							continue;
						}
						this.mTheCollisionObjs.Add(item);
					}
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
				return false;
			}
			finally
			{
				Control87W.Set64();
			}
			return true;
		}
		/// <summary>
		/// With true it appends the three axis arrows (X blue, Y green, Z red) without clearing, so
		/// two calls give six arrows. With false it disposes and clears the whole extern list,
		/// including anything else added to it.
		/// </summary>
		public void CreateExternObjs(bool bCreate)
		{
			if (bCreate)
			{
				this.mTheExternObjs.Add(new RunningArrowObj(this, null, new VecXYZ(1f, 0f, 0f), Color.Blue, "X", 40));
				this.mTheExternObjs.Add(new RunningArrowObj(this, null, new VecXYZ(0f, 1f, 0f), Color.Green, "Y", 40));
				this.mTheExternObjs.Add(new RunningArrowObj(this, null, new VecXYZ(0f, 0f, 1f), Color.Red, "Z", 40));
				return;
			}
			this.mTheExternObjs.Dispose();
			this.mTheExternObjs.Clear();
		}
		public int CountBoxSolids
		{
			get
			{
				return this.mTheBoxSolids.Count;
			}
		}
		public int CountSolids
		{
			get
			{
				return this.mTheSolids.Count;
			}
		}
		/// <summary>
		/// Draws in a fixed order: opaque, transparent, inactive, boxes, collision, running,
		/// extern, reference objects, then multi-cubes. The opaque solids go first so the blended
		/// lists are mixed over them. scal becomes the slope-scaled depth bias for everything
		/// drawn.
		/// </summary>
		public void Draw(bool bSetEdgeColor, float scal)
		{
			this.mDevice.SetRenderState(RenderState.SlopeScaleDepthBias, scal);
			// In these two modes even the opaque list is drawn blended. wireframe_and_texture
			// blends by source colour. texture_and_edges_transparent uses mTransparencyValue as a
			// constant factor, so 128 mixes surface and background about half and half.
			if (this.mDisplayMode == eDisplayModes.texture_and_edges_transparent || this.mDisplayMode == eDisplayModes.wireframe_and_texture)
			{
				if (this.mDisplayMode == eDisplayModes.wireframe_and_texture)
				{
					this.mDevice.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.SourceColor);
					this.mDevice.SetRenderState<Blend>(RenderState.SourceBlend, Blend.InverseSourceColor);
					this.mDevice.SetRenderState(RenderState.BlendFactor, Color.White.ToArgb());
				}
				else
				{
					this.mDevice.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.InverseBlendFactor);
					this.mDevice.SetRenderState<Blend>(RenderState.SourceBlend, Blend.BlendFactor);
					Device device = this.mDevice;
					RenderState blendFactor = RenderState.BlendFactor;
					Color color = Color.FromArgb(D3DSolidDevice.mTransparencyValue, D3DSolidDevice.mTransparencyValue, D3DSolidDevice.mTransparencyValue, D3DSolidDevice.mTransparencyValue);
					device.SetRenderState(blendFactor, color.ToArgb());
				}
				foreach (BaseObj baseObj in this.mTheSolids)
				{
					// Texture and material are looked up per object by MaterialItem, so every
					// index must lie inside mMaterials.
					this.mDevice.SetTexture(0, this.mMaterials[baseObj.MaterialItem].mTexture);
					this.mDevice.Material = this.mMaterials[baseObj.MaterialItem].mMaterial;
					// Blending is on only for the faces and is switched off before DrawEdges, so
					// edges are drawn unblended.
					this.mDevice.SetRenderState(RenderState.AlphaBlendEnable, true);
					baseObj.Draw(0);
					this.mDevice.SetRenderState(RenderState.AlphaBlendEnable, false);
					baseObj.DrawEdges(this.mMaterialD3D, bSetEdgeColor);
				}
			}
			else
			{
				foreach (BaseObj baseObj in this.mTheSolids)
				{
					this.mDevice.SetTexture(0, this.mMaterials[baseObj.MaterialItem].mTexture);
					this.mDevice.Material = this.mMaterials[baseObj.MaterialItem].mMaterial;
					baseObj.Draw(0);
					baseObj.DrawEdges(this.mMaterialD3D, bSetEdgeColor);
				}
			}
			// Transparent solids use a fixed factor of 50, about 20 percent of the source,
			// independent of mTransparencyValue.
			if (this.mTheTransparSolids.Count != 0)
			{
				this.mDevice.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.InverseBlendFactor);
				this.mDevice.SetRenderState<Blend>(RenderState.SourceBlend, Blend.BlendFactor);
				this.mDevice.SetRenderState(RenderState.BlendFactor, Color.FromArgb(50, 50, 50, 50).ToArgb());
				foreach (BaseObj baseObj in this.mTheTransparSolids)
				{
					this.mDevice.SetTexture(0, this.mMaterials[baseObj.MaterialItem].mTexture);
					this.mDevice.Material = this.mMaterials[baseObj.MaterialItem].mMaterial;
					this.mDevice.SetRenderState(RenderState.AlphaBlendEnable, true);
					baseObj.Draw(0);
					this.mDevice.SetRenderState(RenderState.AlphaBlendEnable, false);
					baseObj.DrawEdges(this.mMaterialD3D, bSetEdgeColor);
				}
			}
			if (this.mTheInactiveSolids.Count != 0)
			{
				this.mDevice.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.InverseBlendFactor);
				this.mDevice.SetRenderState<Blend>(RenderState.SourceBlend, Blend.BlendFactor);
				this.mDevice.SetRenderState(RenderState.BlendFactor, Color.FromArgb(D3DSolidDevice.mTransparencyValue, D3DSolidDevice.mTransparencyValue, D3DSolidDevice.mTransparencyValue, D3DSolidDevice.mTransparencyValue).ToArgb());
				foreach (BaseObj baseObj in this.mTheInactiveSolids)
				{
					this.mDevice.SetTexture(0, this.mMaterials[baseObj.MaterialItem].mTexture);
					this.mDevice.Material = this.mMaterials[baseObj.MaterialItem].mMaterial;
					this.mDevice.SetRenderState(RenderState.AlphaBlendEnable, true);
					baseObj.Draw(0);
					this.mDevice.SetRenderState(RenderState.AlphaBlendEnable, false);
					baseObj.DrawEdges(this.mMaterialD3D, bSetEdgeColor);
				}
			}
			// Boxes are drawn untextured with one of the four colour materials, so their
			// mMaterialItem must be 0 to 3.
			if (this.mTheBoxSolids.Count != 0)
			{
				this.mDevice.SetTexture(0, null);
				foreach (BaseObj baseObj in this.mTheBoxSolids)
				{
					this.mDevice.Material = this.mMatBox[baseObj.mMaterialItem].mMaterial;
					baseObj.Draw(0);
				}
			}
			if (this.mTheCollisionObjs.Count != 0)
			{
				// Only the texture is set for these objects; the device material stays whatever
				// was set last.
				foreach (BaseObj baseObj in this.mTheCollisionObjs)
				{
					this.mDevice.SetTexture(0, this.mMatBox[baseObj.mMaterialItem].mTexture);
					baseObj.Draw(0);
				}
			}
			if (this.mTheRunningObjs.Count != 0)
			{
				foreach (BaseObj baseObj in this.mTheRunningObjs)
				{
					this.mDevice.SetTexture(0, this.mMatBox[baseObj.mMaterialItem].mTexture);
					baseObj.Draw(0);
				}
			}
			if (this.mTheExternObjs.Count != 0)
			{
				foreach (BaseObj baseObj in this.mTheExternObjs)
				{
					this.mDevice.SetTexture(0, this.mMatBox[baseObj.mMaterialItem].mTexture);
					baseObj.Draw(0);
				}
			}
			// Reference objects are drawn untextured with the red box material, through Draw(-1).
			if (this.mTheObjectsRef != null)
			{
				this.mDevice.SetTexture(0, null);
				this.mDevice.Material = this.mMatBox[0].mMaterial;
				foreach (BaseObj baseObj in this.mTheObjectsRef)
				{
					baseObj.Draw(-1);
				}
			}
			// Multi-cubes use the blue box material at index 3.
			if (this.mTheMultiCubes.Count != 0)
			{
				this.mDevice.SetTexture(0, null);
				this.mDevice.Material = this.mMatBox[3].mMaterial;
				foreach (MultiCube multiCube in this.mTheMultiCubes)
				{
					multiCube.Draw();
				}
			}
		}
		/// <summary>
		/// Projects a point to pixel coordinates by hand. The camera position is the translation
		/// row of the inverse of World times View. The direction from the camera to the point is
		/// turned into view space with the 3x3 part of World times View and scaled so its depth has
		/// magnitude 1. It then goes through the projection matrix without a divide by w. Z of the
		/// result is always 0, and a viewport under 1 pixel returns (0, 0, 0).
		/// </summary>
		public static Vector3 PointToSreen(Device dev, Vector3 wPoint)
		{
			Vector3 screenPoint = new Vector3();
			Vector2 viewportSize = new Vector2((float)dev.Viewport.Width, (float)dev.Viewport.Height);
			if ((double)viewportSize.X < 1 || (double)viewportSize.Y < 1)
			{
				return screenPoint;
			}
			RawMatrix invView = Camera.InvertMatrix(dev.GetTransform(TransformState.View));
			RawMatrix invWorld = Camera.InvertMatrix(dev.GetTransform(TransformState.World));
			RawMatrix invViewWorld = Camera.MultiplyMatrices(invView, invWorld);
			Vector3 cameraPos = new Vector3(invViewWorld.M41, invViewWorld.M42, invViewWorld.M43);
			Vector3 viewDir = new Vector3(wPoint.X - cameraPos.X, wPoint.Y - cameraPos.Y, wPoint.Z - cameraPos.Z);
			viewDir.Normalize();
			RawMatrix viewWorld = Camera.InvertMatrix(invViewWorld);
			Vector3 viewSpaceDir = new Vector3(viewDir.X * viewWorld.M11 + viewDir.Y * viewWorld.M21 + viewDir.Z * viewWorld.M31, viewDir.X * viewWorld.M12 + viewDir.Y * viewWorld.M22 + viewDir.Z * viewWorld.M32, viewDir.X * viewWorld.M13 + viewDir.Y * viewWorld.M23 + viewDir.Z * viewWorld.M33);
			if (Math.Abs(viewSpaceDir.Z) > 0.00001f)
			{
				float scale = Math.Abs(1f / viewSpaceDir.Z);
				viewSpaceDir.X = viewSpaceDir.X * scale;
				viewSpaceDir.Y = viewSpaceDir.Y * scale;
				viewSpaceDir.Z = viewSpaceDir.Z * scale;
			}
			RawMatrix projection = dev.GetTransform(TransformState.Projection);
			Vector3 ndcPoint = new Vector3(viewSpaceDir.X * projection.M11 + viewSpaceDir.Y * projection.M21 + viewSpaceDir.Z * projection.M31 + projection.M41, viewSpaceDir.X * projection.M12 + viewSpaceDir.Y * projection.M22 + viewSpaceDir.Z * projection.M32 + projection.M42, viewSpaceDir.X * projection.M13 + viewSpaceDir.Y * projection.M23 + viewSpaceDir.Z * projection.M33 + projection.M43);
			// Maps NDC from -1 to 1 onto pixels with half-pixel rounding, flipping Y so rows grow
			// downward. On an 800x600 viewport, NDC (0, 0) gives x = 0.5*800*1 + 0.5 = 400.5, so
			// 400, and y = -0.5*600*(0 - 1) + 0.5 = 300.5, so 300.
			screenPoint.X = (int)(0.5f * viewportSize.X * (ndcPoint.X + 1f) + 0.5);
			screenPoint.Y = (int)(-0.5f * viewportSize.Y * (ndcPoint.Y - 1f) + 0.5);
			return screenPoint;
		}
		/// <summary>
		/// Turns a pixel count into a model-space radius near the origin. Both the origin and
		/// (0.01, 0.01, 0.01) are projected, and the world length of about 0.01732 is divided by
		/// their pixel distance. Example: 10 pixels apart gives 0.001732 per pixel, so pixel = 8
		/// yields 0.5*8*0.001732, about 0.00693. Coincident projections or any error give 0.05,
		/// stored as its float value.
		/// </summary>
		public double GetRadiusFromPixel(int pixel)
		{
			double radius;
			try
			{
				Vector3 offset = new Vector3(0.01f, 0.01f, 0.01f);
				Vector3 offsetOnScreen = PointToSreen(this.device, offset);
				Vector3 originOnScreen = PointToSreen(this.device, new Vector3(0f, 0f, 0f));
				Vector3 screenDelta = new Vector3(originOnScreen.X - offsetOnScreen.X, originOnScreen.Y - offsetOnScreen.Y, originOnScreen.Z - offsetOnScreen.Z);
				if (Math.Abs(screenDelta.Length()) < 0.00001)
				{
					radius = 0.05000000074505806;
				}
				else
				{
					float d = offset.Length() / screenDelta.Length();
					radius = 0.5f * pixel * d;
				}
			}
			catch
			{
				radius = 0.05000000074505806;
			}
			return radius;
		}
		/// <summary>
		/// Builds mCurViewRay from the cursor. The pixel becomes NDC at depth 0 and is unprojected
		/// with the inverse projection. It is then turned by the 3x3 part of the inverse of World
		/// times View and normalised, and the origin is that inverse's translation, the camera
		/// position. Example: the cursor at (400, 300) in an 800x600 client area gives NDC (0, 0).
		/// Returns false after a logged error or for a viewport under 1 pixel, which keeps the
		/// previous ray.
		/// </summary>
		public bool SetCurrentViewRay()
		{
			bool rayBuilt;
			try
			{
				System.Drawing.Point position = Cursor.Position;
				position = this.mParentForm.PointToClient(position);
				Vector2 viewportSize = new Vector2((float)this.mDevice.Viewport.Width, (float)this.mDevice.Viewport.Height);
				if ((double)viewportSize.X < 1 || (double)viewportSize.Y < 1)
				{
					rayBuilt = false;
				}
				else
				{
					Vector3 ndcPoint = new Vector3(2f * (float)position.X / viewportSize.X - 1f, -2f * (float)position.Y / viewportSize.Y + 1f, 0f);
					RawMatrix invProjection = Camera.InvertMatrix(this.mDevice.GetTransform(TransformState.Projection));
					Vector3 unprojected = this.MultyPointMatrix(ndcPoint, invProjection);
					RawMatrix invView = Camera.InvertMatrix(this.mDevice.GetTransform(TransformState.View));
					RawMatrix invWorld = Camera.InvertMatrix(this.mDevice.GetTransform(TransformState.World));
					RawMatrix invViewWorld = Camera.MultiplyMatrices(invView, invWorld);
					this.mCurViewRay.Dir = new VecXYZ(unprojected.X * invViewWorld.M11 + unprojected.Y * invViewWorld.M21 + unprojected.Z * invViewWorld.M31, unprojected.X * invViewWorld.M12 + unprojected.Y * invViewWorld.M22 + unprojected.Z * invViewWorld.M32, unprojected.X * invViewWorld.M13 + unprojected.Y * invViewWorld.M23 + unprojected.Z * invViewWorld.M33);
					this.mCurViewRay.Dir.Normalize();
					this.mCurViewRay.Org = new VecXYZ(invViewWorld.M41, invViewWorld.M42, invViewWorld.M43);
					rayBuilt = true;
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
				rayBuilt = false;
			}
			return rayBuilt;
		}
		/// <summary>
		/// Returns the edge of the surface's triangles nearest mCurViewRay, which must already be
		/// set. Flagged edges are skipped. For each other edge, the point from PlumbLinePoint is
		/// dropped onto the edge with SounderPoint, and the edge counts only when that foot lies on
		/// it, within 0.0001. A candidate replaces the best only when it is closer by more than
		/// 0.0001, so near ties keep the earlier edge. Returns null when no edge qualifies or the
		/// surface, device or form is missing.
		/// </summary>
		public EqRay PickEdge(SolidTesselSurface Sur)
		{
			if (Sur == null)
			{
				return null;
			}
			if (this.mDevice == null)
			{
				return null;
			}
			if (this.mParentForm == null)
			{
				return null;
			}
			double distance = 0.0001;
			double projFactor = 0;
			// Starts far above any real distance, so the first qualifying edge is always taken.
			double distWeiser = 10000000000000000;
			double distPlumbPoint = 0;
			VecXYZ curRayOrg = new VecXYZ(this.mCurViewRay.Org);
			VecXYZ curRayP2 = this.mCurViewRay.NewP2;
			VecXYZ cutPoint = new VecXYZ();
			VecXYZ footPoint = new VecXYZ();
			EqRay plumbLine = null;
			EqRay trianLineNew = null;
			for (int st = 0; st < (int)Sur.mCntTriangles; st++)
			{
				SolidTriangle solidTriangle = Sur.mArray[st];
				for (int i1 = 0; i1 < 3; i1++)
				{
					if (!solidTriangle.getFlag(i1))
					{
						trianLineNew = solidTriangle.getEdge(i1);
						cutPoint = EqRay.PlumbLinePoint(mCurViewRay, trianLineNew);

						if (cutPoint != null)
						{
							footPoint = VecXYZ.SounderPoint(cutPoint, trianLineNew.Org, trianLineNew.Dir, ref projFactor);
							if (trianLineNew.IsPointOn(footPoint, 0.0001))
							{
								distPlumbPoint = cutPoint.GetDistanceTo(footPoint);
								if (distPlumbPoint < distWeiser + distance && distPlumbPoint < distWeiser - distance)
								{
									distWeiser = distPlumbPoint;
									plumbLine = solidTriangle.getEdge(i1);
								}
							}
						}
					}
				}
			}
			return plumbLine;
		}
		/// <summary>
		/// Vertex pick over all visible, pickable model objects. Each triangle vertex is dropped
		/// onto the view ray. It becomes a candidate when its SounderPoint factor is below 0.00001
		/// and its distance to the ray is under 2. Candidates within 0.0001 of the best distance
		/// form a group, and a clearly closer one restarts the group. Sets mCurModelPoint and
		/// mCurInterPoint and returns the winner's tree ID, or -1.
		/// </summary>
		public int PickWireframe(D3DSolidModel ModelCache)
		{
			int modelItem;
			this.mCurModelEdge = null;
			this.mCurModelPoint = null;
			if (this.mDevice == null)
			{
				modelItem = -1;
			}
			else if (this.mParentForm == null)
			{
				modelItem = -1;
			}
			else if (!SetCurrentViewRay())
			{
				modelItem = -1;
			}
			else
			{
				double distance = 0.0001;
				double projFactor = 0;
				double distWeiser = 10000000000000000;
				double mDist = 0;
				double distWeisAll = 10000000000000000;
				int modelEleID = -1;
				List<double> distPlumbPoint = new List<double>();
				List<int> modelID = new List<int>();
				VecXYZCollection surPoints = new VecXYZCollection();
				VecXYZCollection normalPoints = new VecXYZCollection();
				VecXYZ footPoint, regPoint;
				foreach (MBaseObj obj in ModelCache.objCollection)
				{
					if (obj.mIsActiveToView && !ModelCache.IsUnPick(obj))
					{
						foreach (SolidTesselSurface ts in obj.mSurfaces)
						{
							for (int j = 0; j < ts.mCntTriangles; j++)
							{
								SolidTriangle trian = ts.mArray[j];
								for (int i1 = 0; i1 < 3; i1++)
								{
									regPoint = trian.getVectorRef(i1);
									footPoint = VecXYZ.SounderPoint(regPoint, mCurViewRay.Org, mCurViewRay.Dir, ref projFactor);

									if (projFactor < 0.00001)
									{
										mDist = footPoint.GetDistanceTo(regPoint);

										// Example with a best distance of 0.5: a new 0.50005 joins
										// the group, 0.4 restarts it and 0.6 is ignored. The cap
										// of 2 is absolute and not scaled by zoom.
										if (mDist < distWeiser + distance && mDist < 2)
										{
											if (mDist < distWeiser - distance)
											{
												distWeiser = mDist;
												distPlumbPoint.Clear();
												modelID.Clear();
												surPoints.Clear();
												normalPoints.Clear();
											}
											distPlumbPoint.Add(mCurViewRay.Org.GetDistanceTo(footPoint));
											modelID.Add(obj.mTreeID);
											surPoints.Add(new VecXYZ(regPoint));
											normalPoints.Add(trian.ComputeNormalVector());
										}
									}
								}
							}
						}
					}
				}
				// A single candidate is taken directly; among several, the first whose foot point
				// lies nearest the ray origin wins.
				if (distPlumbPoint.Count == 1)
				{
					modelEleID = modelID[0];
					mCurInterPoint = new EqPlane(surPoints[0], normalPoints[0]);
					mCurModelPoint = new VecXYZ(surPoints[0]);
				}
				else if (distPlumbPoint.Count > 1)
				{
					int j = 0;
					int k = -1;
					foreach (double mDistance in distPlumbPoint)
					{
						if (mDistance < distWeisAll)
						{
							distWeisAll = mDistance;
							k = j;
						}
						j++;
					}
					if (k >= 0)
					{
						modelEleID = modelID[k];
						mCurInterPoint = new EqPlane(surPoints[k], normalPoints[k]);
						mCurModelPoint = new VecXYZ(surPoints[k]);
					}
				}
				modelItem = modelEleID;
			}
			return modelItem;
		}
		/// <summary>
		/// Resets the pick outputs and the result type, then dispatches on the model's pick type;
		/// each PickEdge call rebuilds the view ray itself. ePickTypes.nothing only refreshes the
		/// ray and returns -1, as does any unknown type.
		/// </summary>
		public int Pick(D3DSolidModel ModelCache, int catchRadiusPixel, double fZoom)
		{
			this.mCurModelPoint = null;
			this.mCurModelEdge = null;
			this.mCurInterPoint = null;
			ModelCache.mParameter.mPickResultTyp = ePickResults.nothing;
			int pickedTreeID;
			switch (ModelCache.mParameter.mPickTyp)
			{
				case ePickTypes.nothing:
					this.SetCurrentViewRay();
					pickedTreeID = -1;
					break;
				case ePickTypes.all:
				case ePickTypes.solid:
					pickedTreeID = PickEdge(ModelCache, ModelCache.objCollection, catchRadiusPixel, fZoom,false);
					break;
				case ePickTypes.lines:
					pickedTreeID = PickEdge(ModelCache, ModelCache.objCollection, catchRadiusPixel, fZoom,false);
					break;
				case ePickTypes.wireframe:
					// Helper boxes are tried first. The model objects are picked only when the box
					// pick found nothing or reported a solid; otherwise the box's tree ID is
					// returned.
					if (ModelCache.boxCollection.Count != 0)
					{
						var boxTreeID = PickEdge(ModelCache, ModelCache.boxCollection, catchRadiusPixel, fZoom,false);
						if (ModelCache.mParameter.mPickResultTyp == ePickResults.nothing || ModelCache.mParameter.mPickResultTyp == ePickResults.solid)
						{
							pickedTreeID = PickEdge(ModelCache, ModelCache.objCollection, catchRadiusPixel, fZoom);
						}
						else
						{
							pickedTreeID = boxTreeID;
						}
					}
					else
					{
						pickedTreeID = PickEdge(ModelCache, ModelCache.objCollection, catchRadiusPixel, fZoom,false);
					}
					break;
				default:
					pickedTreeID = -1;
					break;
			}
			return pickedTreeID;
		}

		/// <summary>
		/// Chooses the blending used in Draw; set by the constructor and through displayMode.
		/// </summary>
		private eDisplayModes mDisplayMode;

		/// <summary>
		/// Checks the device, the form and the ray, then lets the model search for the edge with a
		/// tolerance scaled by pixel radius, object size and zoom. It copies the edge, point and
		/// plane the model stored into this device. Any error is logged and gives -1.
		/// </summary>
		public int PickEdge(D3DSolidModel ModelCache, MObjCollection objs, int catchRadiusPixel, double fZoom, bool onlyWithParameterObjs = false)
		{
			int pickedTreeID;
			try
			{
				if (this.mDevice == null)
				{
					pickedTreeID = -1;
				}
				else if (this.mParentForm == null)
				{
					pickedTreeID = -1;
				}
				else if (!SetCurrentViewRay())
				{
					pickedTreeID = -1;
				}
				else
				{
					// Tolerance example: 5 pixels, ObjectRadius 100 and fZoom 2 give
					// 5*100/2*0.002541 = 0.63525 model units. fZoom 0 makes the double division
					// give infinity or NaN instead of throwing.
					int hitTreeID = ModelCache.PickEdge(objs, mCurViewRay, (double)catchRadiusPixel * ModelCache.ObjectRadius / fZoom * 0.002541, onlyWithParameterObjs);
					this.mCurModelEdge = ModelCache.mParameter.mCurModelEdge;
					this.mCurModelPoint = ModelCache.mParameter.mCurModelPoint;
					this.mCurInterPoint = ModelCache.mParameter.mCurInterPoint;
					pickedTreeID = hitTreeID;
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
				pickedTreeID = -1;
			}
			return pickedTreeID;
		}

		public eDisplayModes displayMode
		{
			get
			{
				return this.mDisplayMode;
			}
			set
			{
				this.mDisplayMode = value;
			}
		}

		/// <summary>
		/// Multiplies the point as a row vector with w = 1; the resulting w is neither computed nor
		/// divided out.
		/// </summary>
		public Vector3 MultyPointMatrix(Vector3 Point, RawMatrix m)
		{
			return new Vector3(Point.X * m.M11 + Point.Y * m.M21 + Point.Z * m.M31 + m.M41, Point.X * m.M12 + Point.Y * m.M22 + Point.Z * m.M32 + m.M42, Point.X * m.M13 + Point.Y * m.M23 + Point.Z * m.M33 + m.M43);
		}
		/// <summary>
		/// Widens the box vmin to vmax so it includes v; vmin should start at the largest values
		/// and vmax at the smallest. Example: after (1, 5, 2) and (3, 0, 4), vmin is (1, 0, 2) and
		/// vmax is (3, 5, 4).
		/// </summary>
		public static void GetMinMax(Vector3 v, ref Vector3 vmin, ref Vector3 vmax)
		{
            vmin.X = Math.Min(v.X, vmin.X);
			vmin.Y = Math.Min(v.Y, vmin.Y);
			vmin.Z = Math.Min(v.Z, vmin.Z);
			vmax.X = Math.Max(v.X, vmax.X);
			vmax.Y = Math.Max(v.Y, vmax.Y);
			vmax.Z = Math.Max(v.Z, vmax.Z);
		}
		/// <summary>
		/// Same widening, reading the fX, fY and fZ fields of a VecXYZ into Vector3 bounds.
		/// </summary>
		public static void GetMinMax(VecXYZ v, ref Vector3 vmin, ref Vector3 vmax)
		{
            vmin.X = Math.Min(v.fX, vmin.X);
			vmin.Y = Math.Min(v.fY, vmin.Y);
			vmin.Z = Math.Min(v.fZ, vmin.Z);
			vmax.X = Math.Max(v.fX, vmax.X);
			vmax.Y = Math.Max(v.fY, vmax.Y);
			vmax.Z = Math.Max(v.fZ, vmax.Z);
		}
		public static void GetMinMax(VecXYZ v, ref VecXYZ vmin, ref VecXYZ vmax)
		{
            vmin.X = Math.Min(v.X, vmin.X);
			vmin.Y = Math.Min(v.Y, vmin.Y);
			vmin.Z = Math.Min(v.Z, vmin.Z);
			vmax.X = Math.Max(v.X, vmax.X);
			vmax.Y = Math.Max(v.Y, vmax.Y);
			vmax.Z = Math.Max(v.Z, vmax.Z);
		}
		/// <summary>
		/// Searches only the opaque list. The first object with this tree ID is disposed and
		/// removed, and true is returned at once, so the loop does not go on over the changed list.
		/// Returns false when nothing matched or an error was logged.
		/// </summary>
		public bool DeleteSolidObj(int treeID)
		{
			bool deleted;
			try
			{
				if (this.mTheSolids == null)
				{
					deleted = false;
				}
				else
				{
					foreach (BaseObj baseObj in this.mTheSolids)
					{
						if (baseObj == null || baseObj.TreeID != treeID)
						{
							continue;
						}
						baseObj.Dispose();
						this.mTheSolids.Remove(baseObj);
						deleted = true;
						return deleted;
					}
					deleted = false;
				}
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
				deleted = false;
			}
			return deleted;
		}
		/// <summary>
		/// Returns the model-space point under pixel (x, y) at NDC depth 0. It uses the same
		/// unprojection as SetCurrentViewRay, but applies the full inverse of World times View,
		/// translation included, so the result is a point rather than a direction.
		/// </summary>
		public static Vector3 ComputeWorldPoint(Device dev, float x, float y)
		{
			Vector3 point = new Vector3(2f * x / dev.Viewport.Width - 1f, -2f * y / dev.Viewport.Height + 1f, 0f);
			RawMatrix proj = Camera.InvertMatrix(dev.GetTransform(TransformState.Projection));
			point = new Vector3(point.X * proj.M11 + point.Y * proj.M21 + point.Z * proj.M31 + proj.M41, point.X * proj.M12 + point.Y * proj.M22 + point.Z * proj.M32 + proj.M42, point.X * proj.M13 + point.Y * proj.M23 + point.Z * proj.M33 + proj.M43);
			RawMatrix invViewWorld = Camera.MultiplyMatrices(Camera.InvertMatrix(dev.GetTransform(TransformState.View)), Camera.InvertMatrix(dev.GetTransform(TransformState.World)));
			return new Vector3(point.X * invViewWorld.M11 + point.Y * invViewWorld.M21 + point.Z * invViewWorld.M31 + invViewWorld.M41, point.X * invViewWorld.M12 + point.Y * invViewWorld.M22 + point.Z * invViewWorld.M32 + invViewWorld.M42, point.X * invViewWorld.M13 + point.Y * invViewWorld.M23 + point.Z * invViewWorld.M33 + invViewWorld.M43);
		}
	}
}
