/*
 * Shows a 3D solid model in a Windows Forms user control, drawn with Direct3D 9 through SharpDX,
 * and lets the user orbit, pan, zoom, pick points and switch display modes. Callers load geometry
 * through ShowNcTree or ShowD3DModel, which fill the shared model cache, build device solids from
 * it via SolidDevice, fit the orbit with Refresh3DOrbit and then call Render. Each Render builds
 * the world, projection and view matrices from the camera and from the cached object centre and
 * radius. If drawing throws, Render rebuilds the device and solids from the cache. The device must
 * exist before solids are built, so the show methods create it on demand, and a size change
 * recreates it.
 */
using SharpDX.Direct3D9;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Vector3 = SharpDX.Vector3;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using MCppLink;
using BeaverDll.Forms;
using BeaverDll.View3D.XModel;
using BeaverView3DCrtl.Commands;

namespace BeaverView3DCrtl
{
    /// <summary>
    /// Code access security demands: direct callers, and any class deriving from this control, must
    /// hold the FullTrust permission set.
    /// </summary>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust"),
    PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    [Serializable()]
    public class BeaverView3DControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.ContextMenu formContextMenu;
        private System.Windows.Forms.MenuItem menuItemMeasure;
        private System.Windows.Forms.MenuItem menuItemInfoTwoPoints;
        private System.Windows.Forms.MenuItem menuItemDisplayMode;
        private System.Windows.Forms.MenuItem menuItemTexturedEdges;
        private System.Windows.Forms.MenuItem menuItemTextured;
        private System.Windows.Forms.MenuItem menuItemWireframe;
        private System.Windows.Forms.MenuItem menuItemWireAndTex;
        private System.Windows.Forms.MenuItem menuItemZoom;
        private System.Windows.Forms.MenuItem menuItemZoomAll;
        private System.Windows.Forms.MenuItem menuItemSetHandelPoint;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Background used by Render's Clear, in blue, green, red, alpha order; this starts as
        /// white with zero alpha, and backColorD3D replaces it.
        /// </summary>
        private SharpDX.Mathematics.Interop.RawColorBGRA mBackColor = new SharpDX.Mathematics.Interop.RawColorBGRA(255, 255, 255, 0);
        /// <summary>
        /// Created by InitializeGraphics. It is disposed and set to null when the size changes,
        /// when Render recovers from a failure, and when the handle is destroyed, so most users
        /// check for null or IsDisposed first.
        /// </summary>
        private Device mDevice;
        public D3DSolidDevice SolidDevice = null;
        /// <summary>
        /// Chosen rendering style; SetRenderStates and SetDisplayMode push it to SolidDevice and to
        /// the depth and sRGB sampler states, and checkDisplayMode mirrors it in the menu.
        /// </summary>
        private eDisplayModes mDisplayMode = eDisplayModes.DM_WIREFRAME_AND_TEXTURES;
        private PresentParameters mPresParams;
        private Camera mCamera = null;
        public double mLengthFactor = 1.0;
        /// <summary>
        /// Model point the world transform moves to the origin; a zoom-all sets it to the box
        /// middle, an explicit origin replaces it, and translation drags shift it every frame.
        /// </summary>
        private Vector3 mObjectCenter = new Vector3();
        /// <summary>
        /// Square root of the model box diagonal, set by Refresh3DOrbit. FrameMove scales the world
        /// by its inverse and places the eye and near plane in proportion to it.
        /// </summary>
        private float mObjectRadius = 0;
        private CursorStyles mCursorStyles = null;
        private CmdBase mCommand = null;
        private InfoTwoPoints mInfoTwoPointsDlg = null;
        public VecXYZ mRefPoint = null;
        /// <summary>
        /// Model currently shown. Device solids, boxes and running objects are always rebuilt from
        /// it, including after device loss, so it must outlive the device.
        /// </summary>
        private D3DSolidModel mD3DModelCache = null;
        private bool mShowContextMenu = true;
        /// <summary>
        /// When true, Render returns without drawing; it is set during teardown and during a
        /// resize, and ShowD3DModel clears it after passing it to UpdateMaterials.
        /// </summary>
        private bool mStopRender = false;
        /// <summary>
        /// Set while Render is rebuilding the device after a failure, so a second failure inside
        /// that rebuild does not start another one.
        /// </summary>
        private bool mRenderRecovering = false;
        private bool mIsCalledFromDormebex = false;
        private MenuItem menuItemTransparent;
        public bool mComputeBoxWithLines = false;
        private bool mDesignMode = false;
        /// <summary>
        /// Creates the camera, empty model cache and cursor styles before any device exists; the
        /// Direct3D device is created later, on the first ShowD3DModel or resize.
        /// </summary>
        public BeaverView3DControl()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            mCamera = new Camera(this);
            mD3DModelCache = new D3DSolidModel();
            mCursorStyles = new CursorStyles();
            // The check set here is replaced by checkDisplayMode below, which marks the item for
            // the default wireframe-and-textures mode instead.
            menuItemTexturedEdges.Checked = true;
            menuItemSetHandelPoint.Visible = false;
            // Hooks teardown to handle destruction rather than to Dispose, so the device and
            // dialog are released as soon as the window goes away.
            this.HandleDestroyed += new System.EventHandler(BeaverView3DControl_HandleDestroyed);
            checkDisplayMode();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the Direct3D device and SolidDevice
            // are released by BeaverView3DControl_HandleDestroyed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeaverView3DControl));
            this.formContextMenu = new System.Windows.Forms.ContextMenu();
            menuItemMeasure = new System.Windows.Forms.MenuItem();
            menuItemInfoTwoPoints = new System.Windows.Forms.MenuItem();
            menuItemDisplayMode = new System.Windows.Forms.MenuItem();
            menuItemTexturedEdges = new System.Windows.Forms.MenuItem();
            menuItemTextured = new System.Windows.Forms.MenuItem();
            menuItemWireframe = new System.Windows.Forms.MenuItem();
            menuItemWireAndTex = new System.Windows.Forms.MenuItem();
            menuItemTransparent = new System.Windows.Forms.MenuItem();
            menuItemZoom = new System.Windows.Forms.MenuItem();
            menuItemZoomAll = new System.Windows.Forms.MenuItem();
            menuItemSetHandelPoint = new System.Windows.Forms.MenuItem();
            SuspendLayout();
            // 
            // formContextMenu
            // 
            this.formContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemMeasure, this.menuItemDisplayMode, this.menuItemZoom, this.menuItemSetHandelPoint });
            // 
            // menuItemMeasure
            // 
            this.menuItemMeasure.Index = 0;
            this.menuItemMeasure.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemInfoTwoPoints });
            resources.ApplyResources(this.menuItemMeasure, "menuItemMeasure");
            // 
            // menuItemInfoTwoPoints
            // 
            this.menuItemInfoTwoPoints.Index = 0;
            resources.ApplyResources(this.menuItemInfoTwoPoints, "menuItemInfoTwoPoints");
            this.menuItemInfoTwoPoints.Click += new System.EventHandler(this.menuItemInfoTwoPoints_Click);
            // 
            // menuItemDisplayMode
            // 
            this.menuItemDisplayMode.Index = 1;
            this.menuItemDisplayMode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemTexturedEdges,
            this.menuItemTextured,
            this.menuItemWireframe,
            this.menuItemWireAndTex,
            this.menuItemTransparent});
            resources.ApplyResources(this.menuItemDisplayMode, "menuItemDisplayMode");
            // 
            // menuItemTexturedEdges
            // 
            this.menuItemTexturedEdges.Index = 0;
            resources.ApplyResources(this.menuItemTexturedEdges, "menuItemTexturedEdges");
            this.menuItemTexturedEdges.Click += new System.EventHandler(this.menuItemTexturedEdges_Click);
            // 
            // menuItemTextured
            // 
            this.menuItemTextured.Index = 1;
            resources.ApplyResources(this.menuItemTextured, "menuItemTextured");
            this.menuItemTextured.Click += new System.EventHandler(this.menuItemTextured_Click);
            // 
            // menuItemWireframe
            // 
            this.menuItemWireframe.Index = 2;
            resources.ApplyResources(this.menuItemWireframe, "menuItemWireframe");
            this.menuItemWireframe.Click += new System.EventHandler(this.menuItemWireframe_Click);
            // 
            // menuItemWireAndTex
            // 
            this.menuItemWireAndTex.Index = 3;
            resources.ApplyResources(this.menuItemWireAndTex, "menuItemWireAndTex");
            this.menuItemWireAndTex.Click += new System.EventHandler(this.menuItemWireAndTex_Click);
            // 
            // menuItemTransparent
            // 
            this.menuItemTransparent.Index = 4;
            resources.ApplyResources(this.menuItemTransparent, "menuItemTransparent");
            this.menuItemTransparent.Click += new System.EventHandler(this.menuItemTransparent_Click);
            // 
            // menuItemZoom
            // 
            this.menuItemZoom.Index = 2;
            this.menuItemZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemZoomAll });
            resources.ApplyResources(this.menuItemZoom, "menuItemZoom");
            // 
            // menuItemZoomAll
            // 
            this.menuItemZoomAll.Index = 0;
            resources.ApplyResources(this.menuItemZoomAll, "menuItemZoomAll");
            this.menuItemZoomAll.Click += new System.EventHandler(this.menuItemZoomAll_Click);
            // 
            // menuItemSetHandelPoint
            // 
            this.menuItemSetHandelPoint.Index = 3;
            resources.ApplyResources(this.menuItemSetHandelPoint, "menuItemSetHandelPoint");
            this.menuItemSetHandelPoint.Click += new System.EventHandler(this.menuItemSetHandelPoint_Click);
            // 
            // BeaverView3DControl
            // 
            this.Name = "BeaverView3DControl";
            resources.ApplyResources(this, "$this");
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnContainerPaint);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(OnContainerKeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(OnContainerMouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(OnContainerMouseUp);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Creates the Direct3D 9 device on this control's window and returns false, after logging,
        /// if anything throws. The back buffer uses the window size set up by the present
        /// parameters, so a later size change needs a new device.
        /// </summary>
        private bool InitializeGraphics()
        {
            try
            {
                var d3d9m = new SharpDX.Direct3D9.Direct3D();
                this.mPresParams = new PresentParameters()
                {
                    Windowed = true,
                    SwapEffect = SharpDX.Direct3D9.SwapEffect.Discard,
                    EnableAutoDepthStencil = true,
                    AutoDepthStencilFormat = Format.D16
                };
                // Capabilities of adapter 0 as a hardware device decide how vertices are
                // processed.
                var caps = d3d9m.GetDeviceCaps(0, DeviceType.Hardware);
                CreateFlags flags;
                // Hardware vertex processing is used only when the adapter reports hardware
                // transform and lighting; otherwise the software path is requested.
                if (caps.DeviceCaps.HasFlag(SharpDX.Direct3D9.DeviceCaps.HWTransformAndLight))
                {
                    flags = CreateFlags.HardwareVertexProcessing;
                }
                else
                {
                    flags = CreateFlags.SoftwareVertexProcessing;
                }
                // A pure device is requested only together with hardware vertex processing, and
                // only when the adapter supports it.
                if (flags.HasFlag(CreateFlags.HardwareVertexProcessing)
                    && caps.DeviceCaps.HasFlag(SharpDX.Direct3D9.DeviceCaps.PureDevice))
                {
                    flags |= CreateFlags.PureDevice;
                }

                PresentParameters[] parms = new PresentParameters[] { this.mPresParams };
                // The Multithreaded flag is always added on top of the chosen processing flags.
                this.mDevice = new Device(d3d9m, 0, DeviceType.Hardware, this.Handle, flags | CreateFlags.Multithreaded, parms);
                // The Direct3D factory object is needed only to query caps and create the device,
                // so it is disposed right away.
                d3d9m.Dispose();
                if (this.mDevice is null)
                {
                    return false;
                }
                // The parameters are read back from the array passed to the device, in case
                // creation updated them; InitializeDevice then takes the back buffer width and
                // height from this field.
                this.mPresParams = parms[0];
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Makes sure a usable device exists and brings SolidDevice, camera window, render states
        /// and light in line with it. Returns false if no device could be made or a step throws.
        /// </summary>
        private bool InitializeDevice()
        {
            try
            {
                if (this.mDevice is null || this.mDevice.IsDisposed)
                {
                    // The bool result is not used; the null check below decides success instead.
                    InitializeGraphics();
                }
                if (this.mDevice is null)
                {
                    return false;
                }
                // An existing SolidDevice keeps its built state and only receives the new device
                // handle; a fresh one is created with the current display mode.
                if (this.SolidDevice is null)
                {
                    this.SolidDevice = new D3DSolidDevice(this.mDevice, this, this.mDisplayMode);
                }
                else
                {
                    this.SolidDevice.device = this.mDevice;
                }
                // The camera is sized from the back buffer dimensions, which follow the window
                // client size when the device was created.
                this.mCamera.SetWindow(this.mPresParams.BackBufferWidth, this.mPresParams.BackBufferHeight);
                this.SetRenderStates();
                this.SetupLights();
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Applies every fixed state for a new device: back-face culling, depth test, ambient
        /// level, texture filtering and the display-mode-dependent states.
        /// </summary>
        public void SetRenderStates()
        {
            SolidDevice.displayMode = this.mDisplayMode;
            // Triangles wound clockwise on screen are culled.
            this.mDevice.SetRenderState(SharpDX.Direct3D9.RenderState.CullMode, SharpDX.Direct3D9.Cull.Clockwise);
            // Depth testing is off only in DM_WIREFRAME_AND_TEXTURES; every other mode draws with
            // the depth buffer.
            this.mDevice.SetRenderState(SharpDX.Direct3D9.RenderState.ZEnable, !(this.mDisplayMode == eDisplayModes.DM_WIREFRAME_AND_TEXTURES));
            // -1 sets every bit of the ambient colour value, giving full-intensity white ambient
            // light.
            this.mDevice.SetRenderState(SharpDX.Direct3D9.RenderState.Ambient, -1);
            // This uses the opposite of the ZEnable value just set, so sRGB texture sampling is on
            // exactly when depth testing is off. ZEnable 1 gives 0, and ZEnable 0 gives 1.
            this.mDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.SrgbTexture, this.mDisplayMode == eDisplayModes.DM_WIREFRAME_AND_TEXTURES ? 1 : 0);
            this.mDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MagFilter, SharpDX.Direct3D9.TextureFilter.Anisotropic);
            this.mDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MinFilter, SharpDX.Direct3D9.TextureFilter.Anisotropic);
            this.mDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MipFilter, SharpDX.Direct3D9.TextureFilter.Linear);
            // Anisotropy is raised to the highest level the device reports.
            this.mDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.MaxAnisotropy, this.mDevice.Capabilities.MaxAnisotropy);
        }

        /// <summary>
        /// Adds one directional light in slot 0, pointing along negative Z, and turns it on.
        /// </summary>
        private void SetupLights()
        {
            SharpDX.Direct3D9.Light light = new SharpDX.Direct3D9.Light();
            light.Type = SharpDX.Direct3D9.LightType.Directional;
            light.Direction.Z = -1.0f;
            this.mDevice.SetLight(0, ref light);
            this.mDevice.EnableLight(0, true);
        }

        /// <summary>
        /// Applies only the mode-dependent depth and sRGB states plus the menu checks, so a
        /// display-mode switch does not redo the full setup in SetRenderStates. The menu handlers
        /// then rebuild the solids and render.
        /// </summary>
        public void SetDisplayMode()
        {
            SolidDevice.displayMode = this.mDisplayMode;
            this.mDevice.SetRenderState(SharpDX.Direct3D9.RenderState.ZEnable, !(this.mDisplayMode == eDisplayModes.DM_WIREFRAME_AND_TEXTURES));
            this.mDevice.SetSamplerState(0, SharpDX.Direct3D9.SamplerState.SrgbTexture, this.mDisplayMode == eDisplayModes.DM_WIREFRAME_AND_TEXTURES ? 1 : 0);
            checkDisplayMode();
        }

        /// <summary>
        /// Draws one frame: clear, set transforms, draw solids, present. It silently skips when
        /// rendering is stopped or there is no live device or SolidDevice.
        /// </summary>
        public void Render()
        {
            if (this.mStopRender)
                return;
            if (this.mDevice is null || this.mDevice.IsDisposed)
                return;
            if (this.SolidDevice is null)
                return;
            bool recovering = false;
            // Set53 is always paired with Set64 in the finally block, which runs even when the
            // catch block returns early.
            Control87W.Set53();
            try
            {
                // clear the scene
                this.mDevice.Clear(ClearFlags.Target | ClearFlags.ZBuffer, mBackColor, 1.0f, 0);

                // begin the scene
                this.mDevice.BeginScene();

                // Transforms must be set between BeginScene and drawing so the solids use this
                // frame's camera.
                FrameMove();
                this.SolidDevice.Draw(false, 0.5f);
                // end the scene
                this.mDevice.EndScene();

                this.mDevice.Present();
            }
            catch
            {
                if (this.mRenderRecovering)
                    return;
                // Recovery discards both the device and SolidDevice, so InitializeDevice creates
                // both again, and then reloads the cached model through ShowD3DModel. ShowD3DModel
                // renders once itself, and boxes and running objects are rebuilt before the final
                // redraw.
                this.mRenderRecovering = recovering = true;
                this.mDevice.Dispose();
                this.mDevice = null;
                SolidDevice.Dispose(true);
                this.SolidDevice = null;
                InitializeDevice();
                if (ShowD3DModel(this.mD3DModelCache, null, null, -1.0f))
                {
                    this.SolidDevice.CreateBoxSolidsFromModel(this.mD3DModelCache);
                    this.SolidDevice.CreateRunningObjsFromModel(this.mD3DModelCache);
                    // This is a recursive call. If the rebuilt device fails again, the nested
                    // call returns without another rebuild.
                    this.Render();
                }
            }
            finally
            {
                // Only the call that started a recovery clears the flag, so a nested Render inside
                // the recovery cannot reset it early.
                if (recovering)
                    this.mRenderRecovering = false;
                Control87W.Set64();
            }
        }

        /// <summary>
        /// Builds the world, projection and view transforms. The world turns the model with a fixed
        /// -90° turn about X and the camera's yaw and pitch, moves mObjectCenter to the origin and
        /// scales by 1/mObjectRadius. The eye then sits mObjectRadius/mSclFactor away along Z.
        /// </summary>
        private void FrameMove()
        {
            SharpDX.Mathematics.Interop.RawMatrix mat = Camera.MatrixRotationX(-Math.PI / 2.0);
            Camera.MultiplyMatrix(ref mat,
                Camera.MatrixRotationY(this.mCamera.mYawAngle));
            Camera.MultiplyMatrix(ref mat,
                Camera.MatrixRotationX(this.mCamera.mPitchAngle));
            SharpDX.Mathematics.Interop.RawMatrix mat1;
            // While the user drags a translation, the camera's X,Y shift is carried back into
            // model axes through the transposed rotation, which is its inverse, and added to the
            // centre. The shift is applied on every frame drawn during the drag.
            if (this.mCamera.IsBeingDraggedTrans)
            {
                SharpDX.Mathematics.Interop.RawVector3 v = Camera.TransformCoordinates(Camera.TransposeMatrix(mat),
                    this.mCamera.Position.X, this.mCamera.Position.Y, 0.0f);
                this.mObjectCenter.X += v.X;
                this.mObjectCenter.Y += v.Y;
                this.mObjectCenter.Z += v.Z;
            }
            mat1 = Camera.MatrixTranslation(-this.mObjectCenter.X,
                -this.mObjectCenter.Y, -this.mObjectCenter.Z);
            Camera.MultiplyMatrix(ref mat1, mat);
            Camera.MultiplyMatrix(ref mat1, Camera.MatrixScaling(1.0f / this.mObjectRadius));
            this.mDevice.SetTransform(TransformState.World, mat1);
            // Right-handed perspective projection with an infinite far plane. M33 and M34 at -1
            // and M43 at minus the near distance give a near plane one tenth of the eye distance,
            // 0.1·R/mSclFactor.
            mat1 = new SharpDX.Mathematics.Interop.RawMatrix();
            mat1.M33 = mat1.M34 = -1.0f;
            mat1.M43 = -0.1f * this.mObjectRadius / this.mCamera.mSclFactor;
            // The vertical field of view is 45° and narrows by mSclFactor when zooming in past 1.
            // For example mSclFactor 2 gives tan(π/16) ≈ 0.199 and M22 ≈ 5.03, against about 2.414
            // at mSclFactor 1 or below.
            if (this.mCamera.mSclFactor > 1.0f)
                mat1.M22 = 1.0f / (float)System.Math.Tan(0.5 * (Math.PI / 4.0) / this.mCamera.mSclFactor);
            else
                mat1.M22 = 1.0f / (float)System.Math.Tan(0.5 * (Math.PI / 4.0));
            // Aspect correction: with a 800×600 window and M22 ≈ 2.414, M11 ≈ 2.414·600/800 ≈
            // 1.811.
            mat1.M11 = mat1.M22 * this.mCamera.mHeight / this.mCamera.mWidth;
            this.mDevice.SetTransform(TransformState.Projection, mat1);
            this.mDevice.SetTransform(TransformState.View,
                Camera.MatrixTranslation(0.0f, 0.0f, -this.mObjectRadius / this.mCamera.mSclFactor));
        }

        /// <summary>
        /// Replaces all running objects in the cache with a red cross (12 px) and red point (3 px)
        /// at mRefPoint. If there is no reference point, the list is simply left empty. The device
        /// copy is updated only by a later RefreshBoxes.
        /// </summary>
        public void AddRefPointToTheRunnings()
        {
            try
            {
                this.mD3DModelCache.runningCollection.Clear();
                if (null != this.mRefPoint)
                {
                    CrossObj cross = new CrossObj(this.mRefPoint, Color.Red);
                    cross.crossLengthInPixel = 12;
                    PointObj p = new PointObj(this.mRefPoint);
                    p.color = Color.Red;
                    p.sizeInPixel = 3;
                    this.mD3DModelCache.runningCollection.Add(cross);
                    this.mD3DModelCache.runningCollection.Add(p);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Clears all five mode items and then checks only the one matching mDisplayMode; a mode
        /// outside these five leaves none checked.
        /// </summary>
        private void checkDisplayMode()
        {
            menuItemTextured.Checked = false;
            menuItemTexturedEdges.Checked = false;
            menuItemWireframe.Checked = false;
            menuItemWireAndTex.Checked = false;
            menuItemTransparent.Checked = false;
            switch (mDisplayMode)
            {
                case eDisplayModes.DM_TEXTURED:
                    menuItemTextured.Checked = true;
                    break;
                case eDisplayModes.DM_TEXTURED_EDGES:
                    menuItemTexturedEdges.Checked = true;
                    break;
                case eDisplayModes.DM_WIREFRAME:
                    menuItemWireframe.Checked = true;
                    break;
                case eDisplayModes.DM_WIREFRAME_AND_TEXTURES:
                    menuItemWireAndTex.Checked = true;
                    break;
                case eDisplayModes.DM_TRANSPARENT:
                    menuItemTransparent.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Loads an NC tree into the cache's material and object collections, shows it and rebuilds
        /// boxes and running objects. A null tree is a no-op that still returns true. The running
        /// collection is not cleared here.
        /// </summary>
        public bool ShowNcTree(NCTreeStructW tree, fXYZ org, VisualAngles viewAngle, float zoomFactor)
        {
            try
            {
                if (null != tree)
                {
                    this.mD3DModelCache.matCollection.Clear();
                    this.mD3DModelCache.objCollection.Clear();
                    // The model is shown only when it was built from the tree; RefreshBoxes runs
                    // either way, with whatever the cache holds.
                    if (this.mD3DModelCache.CreateFromNCTreeStruct(tree, false))
                    {
                        this.ShowD3DModel(null, org, viewAngle, zoomFactor);
                    }
                    this.RefreshBoxes();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Shows a model, or the cached one when modelRef is null, creating the device first if
        /// needed. zoomFactor 0 requests a zoom-all. An org with a non-zero zoomFactor re-centres
        /// the view on that point, and a negative value, as used by resize and recovery, keeps the
        /// current centre.
        /// </summary>
        public bool ShowD3DModel(D3DSolidModel modelRef, fXYZ org, VisualAngles viewAngles, float zoomFactor)
        {
            try
            {
                if (null == this.mDevice)
                {
                    // On a first device the orbit is fitted to the cached model without zooming
                    // all, before the requested model is installed.
                    if (InitializeDevice())
                        Refresh3DOrbit(null, false);
                    else
                        return false;
                }
                if (null != modelRef)
                    this.mD3DModelCache = modelRef;
                // mStopRender is passed along before being cleared, so UpdateMaterials can tell a
                // resize reload from a normal one; clearing it lets the Render below draw.
                SolidDevice.UpdateMaterials(this.mD3DModelCache, mStopRender);
                mStopRender = false;
                if (this.SolidDevice.CreateSolidsFromModel(this.mD3DModelCache))
                {
                    if (null != viewAngles)
                        mCamera.visualDirection = viewAngles;
                    // An org with zoomFactor 0 is ignored in favour of a zoom-all. With a non-zero
                    // zoomFactor, org becomes the new centre and the radius is kept. Without org,
                    // the box is measured again and zoom-all happens only for zoomFactor 0.
                    if (null != org)
                        if (zoomFactor == 0)
                            Refresh3DOrbit(null, true);
                        else
                            Refresh3DOrbit(org, true);
                    else
                        Refresh3DOrbit(null, zoomFactor == 0);
                }
                else
                    Refresh3DOrbit(null, zoomFactor == 0);
                this.Render();
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Fits the orbit. With no point P, it measures the model box and may move the centre to
        /// the box middle. With a point P, it moves the centre there and reuses the current radius.
        /// For example, a diagonal of 100 goes to the camera as 100, mObjectRadius becomes 10, and
        /// the scaled model is then 10 units across.
        /// </summary>
        public void Refresh3DOrbit(fXYZ P, bool bZoomAll)
        {
            if (null == P)
            {
                VecXYZ P0 = null;
                VecXYZ P1 = null;
                // mComputeBoxWithLines is passed through, so the measured box can include line
                // objects when that flag is set.
                mD3DModelCache.ComputeModelBox(null, ref P0, ref P1, false, mComputeBoxWithLines);
                this.mObjectRadius = (float)P0.GetDistanceTo(P1);
                if (bZoomAll)
                {
                    this.mObjectCenter = new Vector3((P0.fX + P1.fX) * 0.5f, (P0.fY + P1.fY) * 0.5f, (P0.fZ + P1.fZ) * 0.5f);
                    this.mCamera.SetRadius(this.mObjectRadius, 1.0f);
                }
                else
                {
                    // Without zoom-all the centre is left where it was; only the camera radius
                    // follows the new box size.
                    this.mCamera.SetRadius(this.mObjectRadius, -1.0f);
                }
                this.mObjectRadius = (float)System.Math.Sqrt(this.mObjectRadius);
            }
            else
            {
                this.mObjectCenter = new Vector3(P.X, P.Y, P.Z);
                // The already square-rooted mObjectRadius is passed on unchanged in the second
                // argument.
                this.mCamera.SetRadius(-1.0f, this.mObjectRadius);
            }
        }

        /// <summary>
        /// Rebuilds the device's box solids and running objects from the cache and redraws. It does
        /// nothing when no SolidDevice exists yet.
        /// </summary>
        public void RefreshBoxes()
        {
            try
            {
                if (null != SolidDevice)
                {
                    SolidDevice.CreateBoxSolidsFromModel(this.mD3DModelCache);
                    SolidDevice.CreateRunningObjsFromModel(this.mD3DModelCache);
                    this.Render();
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Picks under the cursor within dCatchRadius and returns the hit index, or -1 for no
        /// device, no hit or an exception. On a hit, the coordinates are copied into the objects
        /// the caller passed. Those objects must be non-null, because they are changed in place
        /// rather than replaced.
        /// </summary>
        public int Pick(ref VecXYZ InterPoint, ref VecXYZ ModelPoint, int dCatchRadius)
        {
            try
            {
                if (null == this.SolidDevice)
                    return -1;
                int iCrash = this.SolidDevice.Pick(this.mD3DModelCache, dCatchRadius,
                    this.mCamera.mSclFactor);
                // The camera scale is passed to the device pick so the catch radius can be matched
                // to the current zoom.
                if (iCrash != -1)
                {
                    if (null != this.SolidDevice.mCurInterPoint)
                    {
                        InterPoint.X = this.SolidDevice.mCurInterPoint.P.X;
                        InterPoint.Y = this.SolidDevice.mCurInterPoint.P.Y;
                        InterPoint.Z = this.SolidDevice.mCurInterPoint.P.Z;
                    }
                    if (null != this.SolidDevice.mCurModelPoint)
                    {
                        ModelPoint.X = this.SolidDevice.mCurModelPoint.X;
                        ModelPoint.Y = this.SolidDevice.mCurModelPoint.Y;
                        ModelPoint.Z = this.SolidDevice.mCurModelPoint.Z;
                    }
                    // Callers with the IsCalledFromDormebex flag get the N variants of every
                    // cursor.
                    if (!mIsCalledFromDormebex)
                        mCursorStyles.typ = CursorStyles.eMouseTyp.CLICK_POINT;
                    else
                        mCursorStyles.typ = CursorStyles.eMouseTyp.CLICK_POINTN;
                }
                return iCrash;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Same as the full overload with a catch radius of 10.
        /// </summary>
        public int Pick(ref VecXYZ InterPoint, ref VecXYZ ModelPoint)
        {
            return this.Pick(ref InterPoint, ref ModelPoint, 10);
        }

        /// <summary>
        /// Shows the two-point info dialog modelessly, creating it only when none is open. Later
        /// calls just update its points. Focus returns to the control either way.
        /// </summary>
        public void ShowInfoPointsDlg(VecXYZ P1, VecXYZ P2)
        {
            try
            {
                if (null == this.mInfoTwoPointsDlg
                    || this.mInfoTwoPointsDlg.IsDisposed)
                {
                    this.mInfoTwoPointsDlg = new InfoTwoPoints(P1, P2, this.mLengthFactor);
                    // When the dialog closes, InfoTwoPoints_OnClosed resets the command and the
                    // running objects.
                    this.mInfoTwoPointsDlg.Closed += new System.EventHandler(this.InfoTwoPoints_OnClosed);
                    this.mInfoTwoPointsDlg.Show();
                }
                else
                {
                    this.mInfoTwoPointsDlg.point1 = P1;
                    this.mInfoTwoPointsDlg.point2 = P2;
                }
                this.Focus();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Expects the dialog to have been created; the teardown handler checks for that before
        /// calling here.
        /// </summary>
        public void CloseInfoPointsDlg()
        {
            this.mInfoTwoPointsDlg.Close();
            this.Focus();
        }

        /// <summary>
        /// Resets the active command and installs a blank CmdBase, so mCommand is non-null
        /// afterwards. It expects a command to be set already.
        /// </summary>
        public void CommandReset()
        {
            mCommand.Reset();
            mCommand = new CmdBase(null);
        }

        public void ClearRunningObjs()
        {
            mD3DModelCache.ClearRunningObjs();
        }

        public void SetMouseCursorTyp(CursorStyles.eMouseTyp typ)
        {
            mCursorStyles.typ = typ;
        }

        #region Properties
        public CursorStyles cursorStyle { get { return this.mCursorStyles; } }
        public D3DSolidModel D3DModelCache { get { return this.mD3DModelCache; } }
        public bool showRefPointMenuItem { set { menuItemSetHandelPoint.Visible = value; } }
        public CmdBase command { get { return this.mCommand; } set { this.mCommand = value; } }
        /// <summary>
        /// The getter returns a new fXYZ each time; writing to it does not move the view, so assign
        /// the property instead.
        /// </summary>
        public fXYZ objectOrigin { get { return new fXYZ(mObjectCenter.X, mObjectCenter.Y, mObjectCenter.Z); } set { mObjectCenter = new Vector3(value.X, value.Y, value.Z); } }
        public VisualAngles visualDirection
        {
            get
            {
                if (null != this.mCamera)
                    return mCamera.visualDirection;
                return new VisualAngles();
            }
            set
            {
                if (null != this.mCamera)
                    this.mCamera.visualDirection = new VisualAngles(value.rotX, value.rotZ);
            }
        }
        public float zoomFactor { get { return this.mCamera.zoomFactor; } set { if (null != this.mCamera) this.mCamera.zoomFactor = value; } }
        /// <summary>
        /// Only updates the field and the menu checks; device states change on the next
        /// SetDisplayMode or SetRenderStates call.
        /// </summary>
        public eDisplayModes displayMode { get { return this.mDisplayMode; } set { this.mDisplayMode = value; checkDisplayMode(); } }
        /// <summary>
        /// Stored in blue, green, red order with zero alpha; it takes effect at the next Render
        /// clear.
        /// </summary>
        public Color backColorD3D { set { this.mBackColor = new SharpDX.Mathematics.Interop.RawColorBGRA(
            value.B, value.G, value.R, 0); } }
        public bool IsCalledFromDormebex
        {
            get { return this.mIsCalledFromDormebex; }
            // Setting true switches the cursor to CLICK_POINTN straight away; setting false leaves
            // the current cursor until another handler changes it.
            set
            {
                this.mIsCalledFromDormebex = value;
                if (this.mIsCalledFromDormebex)
                {
                    this.mCursorStyles.typ = CursorStyles.eMouseTyp.CLICK_POINTN;
                    this.Cursor = this.mCursorStyles.GetCursor();
                }
            }
        }

        public bool ShowContextMenu { get { return this.mShowContextMenu; } set { this.mShowContextMenu = value; } }
        #endregion


        /// <summary>
        /// Variant of ShowD3DModel that builds solids only for the given ids and applies the same
        /// org and zoomFactor rules. Unlike the other overload, it also recreates a disposed device
        /// and ignores InitializeDevice's result. It also skips UpdateMaterials and leaves
        /// mStopRender as it is.
        /// </summary>
        public bool ShowD3DModel(D3DSolidModel modelRef, fXYZ org, VisualAngles viewAngles,
            float zoomFactor, System.Collections.Generic.List<int> ids)
        {
            try
            {
                if (null == this.mDevice || this.mDevice.IsDisposed)
                {
                    this.InitializeDevice();
                }
                if (null != modelRef)
                    this.mD3DModelCache = modelRef;
                if (SolidDevice.CreateSolidsFromModel(this.mD3DModelCache, ids))
                {
                    if (null != viewAngles)
                        mCamera.visualDirection = viewAngles;
                    if (null != org)
                        if (zoomFactor == 0)
                            Refresh3DOrbit(null, true);
                        else
                            Refresh3DOrbit(org, true);
                    else
                        Refresh3DOrbit(null, zoomFactor == 0);
                }
                else
                    Refresh3DOrbit(null, zoomFactor == 0);
                this.Render();
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Removes one solid by tree id from the device. It returns false when there is no
        /// SolidDevice or the call throws. The cache is not changed.
        /// </summary>
        public bool DeleteDeviceSolid(int treeID)
        {
            try
            {
                if (null == SolidDevice)
                    return false;
                return SolidDevice.DeleteSolidObj(treeID);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        public bool IsBeingDragged()
        {
            return mCamera.IsBeingDragged;
        }

        /// <summary>
        /// Tracks the cursor: detaches the context menu while zooming and picks a rotate, move or
        /// zoom cursor from the camera's drag state. It redraws only while dragging.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (null == this.mDevice || this.mDevice.IsDisposed)
                return;

            base.OnMouseMove(e);
            if(mShowContextMenu)
            {
                if(mCamera.IsBeingZoom)
                    this.ContextMenu = null;
                else
                    this.ContextMenu = formContextMenu;
            }
            // Keeps the Direct3D hardware cursor at the mouse position.
            this.mDevice.SetCursorPosition(e.X, e.Y, false);
            if (mCamera.IsBeingDragged)
            {
                // The N cursor variants are used when IsCalledFromDormebex is set, in the same
                // order of checks: rotation first, then translation, then zoom.
                if(mIsCalledFromDormebex)
                {
                    if (mCamera.IsBeingDraggedRot)
                    {
                        mCursorStyles.typ = CursorStyles.eMouseTyp.ROTATE_POINTN;
                    }
                    else if (mCamera.IsBeingDraggedTrans)
                    {
                        mCursorStyles.typ = CursorStyles.eMouseTyp.MOVE_POINTN;
                    }
                    else if (mCamera.IsBeingZoom)
                    {
                        mCursorStyles.typ = CursorStyles.eMouseTyp.ZOOM_POINTN;
                    }
                }
                else
                {
                    if (mCamera.IsBeingDraggedRot)
                    {
                        mCursorStyles.typ = CursorStyles.eMouseTyp.ROTATE_POINT;
                    }
                    else if (mCamera.IsBeingDraggedTrans)
                    {
                        mCursorStyles.typ = CursorStyles.eMouseTyp.MOVE_POINT;
                    }
                    else if (mCamera.IsBeingZoom)
                    {
                        mCursorStyles.typ = CursorStyles.eMouseTyp.ZOOM_POINT;
                    }
                }
            }
            // The cursor is reapplied on every move, which also picks up type changes made by
            // other handlers, such as MouseUp.
            this.Cursor = mCursorStyles.GetCursor();
            if (mCamera.IsBeingDragged)
                Render();
        }

        /// <summary>
        /// Redraws after the base wheel handling so any camera change from the wheel shows at once.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Render();
        }

        /// <summary>
        /// Starts the camera's click timer and shows the default cursor immediately.
        /// </summary>
        private void OnContainerMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mCamera.OnTimerClick_Start();
            mCursorStyles.typ = CursorStyles.eMouseTyp.DEFAULT_POINT;
            this.Cursor = mCursorStyles.GetCursor();
        }

        private void OnContainerMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the style changes here; the visible cursor updates on the next mouse move.
            mCursorStyles.typ = CursorStyles.eMouseTyp.DEFAULT_POINT;
        }

        private void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only a pending Shift state is cleared; other key states are left alone.
            if (this.mCursorStyles.keyTyp == CursorStyles.eKeyTyp.KEY_SHIFT)
                this.mCursorStyles.keyTyp = CursorStyles.eKeyTyp.KEY_NULL;
        }

        /// <summary>
        /// Recreates the device whenever the client area no longer matches the viewport, then
        /// reloads the cached model at the new size. A zero height, as when minimized, is skipped.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (null == mDevice || this.ClientSize.Height == 0)
            {
                return;
            }

            if (this.ClientSize.Width != mDevice.Viewport.Width ||
                 this.ClientSize.Height != mDevice.Viewport.Height)
            {
                mDevice.Dispose();
                mDevice = null;
                InitializeDevice();
                // mStopRender makes ShowD3DModel tell UpdateMaterials this is a resize reload;
                // ShowD3DModel clears it before drawing. The -1 zoom keeps the current centre.
                mStopRender = true;
                ShowD3DModel(this.mD3DModelCache, null, null, -1.0f);
            }
        }

        private void OnContainerPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.Render();
        }

        /// <summary>
        /// Installs the two-point measuring command; later clicks are handled by that command, not
        /// here.
        /// </summary>
        private void menuItemInfoTwoPoints_Click(object sender, System.EventArgs e)
        {
            this.mCommand = new CmdInfoTwoPoints(this);
        }

        /// <summary>
        /// Installs the command that sets the reference point; the menu item is visible only after
        /// showRefPointMenuItem is set.
        /// </summary>
        private void menuItemSetHandelPoint_Click(object sender, System.EventArgs e)
        {
            this.mCommand = new CmdSetReferenzPoint(this);
        }

        private void menuItemZoomAll_Click(object sender, System.EventArgs e)
        {
            // Re-measures the model box, centres on it and resets the camera radius before
            // drawing.
            this.Refresh3DOrbit(null, true);
            this.Render();
        }

        /// <summary>
        /// Each display-mode item follows the same order: store the mode, push it to the device and
        /// menu, rebuild the solids from the cache, then draw. Exceptions are logged and the
        /// previous picture stays.
        /// </summary>
        private void menuItemTexturedEdges_Click(object sender, System.EventArgs e)
        {
            try
            {
                mDisplayMode = eDisplayModes.DM_TEXTURED_EDGES;
                this.SetDisplayMode();
                this.SolidDevice.CreateSolidsFromModel(this.mD3DModelCache);
                this.Render();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuItemTextured_Click(object sender, System.EventArgs e)
        {
            try
            {
                mDisplayMode = eDisplayModes.DM_TEXTURED;
                this.SetDisplayMode();
                this.SolidDevice.CreateSolidsFromModel(this.mD3DModelCache);
                this.Render();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuItemWireframe_Click(object sender, System.EventArgs e)
        {
            try
            {
                mDisplayMode = eDisplayModes.DM_WIREFRAME;
                this.SetDisplayMode();
                this.SolidDevice.CreateSolidsFromModel(this.mD3DModelCache);
                this.Render();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuItemWireAndTex_Click(object sender, System.EventArgs e)
        {
            try
            {
                mDisplayMode = eDisplayModes.DM_WIREFRAME_AND_TEXTURES;
                this.SetDisplayMode();
                this.SolidDevice.CreateSolidsFromModel(this.mD3DModelCache);
                this.Render();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        private void menuItemTransparent_Click(object sender, System.EventArgs e)
        {
            try
            {
                mDisplayMode = eDisplayModes.DM_TRANSPARENT;
                this.SetDisplayMode();
                this.SolidDevice.CreateSolidsFromModel(this.mD3DModelCache);
                this.Render();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Runs when the info dialog closes. It clears the measuring marks but keeps the reference
        /// point marker, rebuilds boxes and redraws. It then drops the command to null, unlike
        /// CommandReset, which installs a blank CmdBase.
        /// </summary>
        private void InfoTwoPoints_OnClosed(Object sender, System.EventArgs e)
        {
            try
            {
                ClearRunningObjs();
                AddRefPointToTheRunnings();
                RefreshBoxes();
                if (null != mCommand)
                {
                    mCommand.Reset();
                    mCommand = null;
                }
                if (mIsCalledFromDormebex)
                {
                    // Both the current and previous cursor types are set, so a later restore of
                    // the old type stays on CLICK_POINTN.
                    mCursorStyles.SetCurrentTyp(CursorStyles.eMouseTyp.CLICK_POINTN);
                    mCursorStyles.SetOldTyp(CursorStyles.eMouseTyp.CLICK_POINTN);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Stops rendering first so paints during teardown draw nothing. It then stops the camera
        /// timer, closes the dialog and unhooks every handler. After that it destroys the handle,
        /// disposes the control and releases the device and SolidDevice. Errors are logged.
        /// </summary>
        private void BeaverView3DControl_HandleDestroyed(object sender, System.EventArgs e)
        {
            try
            {
                this.mStopRender = true;
                mCamera.mTimer.Dispose();
                if (null != this.mInfoTwoPointsDlg && !this.mInfoTwoPointsDlg.IsDisposed)
                    this.CloseInfoPointsDlg();

                menuItemInfoTwoPoints.Click -= new System.EventHandler(this.menuItemInfoTwoPoints_Click);
                menuItemTexturedEdges.Click -= new System.EventHandler(this.menuItemTexturedEdges_Click);
                menuItemTextured.Click -= new System.EventHandler(this.menuItemTextured_Click);
                menuItemWireframe.Click -= new System.EventHandler(this.menuItemWireframe_Click);
                menuItemWireAndTex.Click -= new System.EventHandler(this.menuItemWireAndTex_Click);
                menuItemTransparent.Click -= new System.EventHandler(this.menuItemTransparent_Click);
                menuItemZoomAll.Click -= new System.EventHandler(this.menuItemZoomAll_Click);
                menuItemSetHandelPoint.Click -= new System.EventHandler(this.menuItemSetHandelPoint_Click);

                this.Paint -= new System.Windows.Forms.PaintEventHandler(this.OnContainerPaint);
                this.KeyUp -= new System.Windows.Forms.KeyEventHandler(OnContainerKeyUp);
                this.MouseDown -= new System.Windows.Forms.MouseEventHandler(OnContainerMouseDown);
                this.MouseUp -= new System.Windows.Forms.MouseEventHandler(OnContainerMouseUp);

                // Unhooked before DestroyHandle so this handler cannot run a second time.
                this.HandleDestroyed -= new System.EventHandler(this.BeaverView3DControl_HandleDestroyed);
                DestroyHandle();

                this.Dispose();
                if (mDevice != null)
                {
                    // Managed resources are evicted before the device is disposed.
                    mDevice.EvictManagedResources();
                    mDevice.Dispose();
                    mDevice = null;
                }
                if (null != this.SolidDevice)
                {
                    this.SolidDevice.Dispose(true);
                    this.SolidDevice = null;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the current back buffer as a BMP file at the given path, deleting any existing
        /// file first. It returns false, after logging, if the device is missing or any step
        /// throws.
        /// </summary>
        public bool Save3DViewToTempFile(string PrintTempPath)
        {
            try
            {
                if (System.IO.File.Exists(PrintTempPath))
                    System.IO.File.Delete(PrintTempPath);

                // Back buffer 0 of swap chain 0 holds the last frame drawn by Render.
                Surface surface = this.mDevice.GetBackBuffer(0, 0);
                
                Surface.ToFile(surface, PrintTempPath, 
                    SharpDX.Direct3D9.ImageFileFormat.Bmp);
                // The surface taken from the device is released once the file is written.
                surface.Dispose();
                return true;
            }
          
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
    }
}
