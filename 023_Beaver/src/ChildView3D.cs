using System;
using System.Windows.Forms;
using SharpDX;
using SharpDX.Direct3D9;
using SharpDX.Mathematics.Interop;
using BeaverDll;
using BeaverDll.View3D;
using BeaverDll.Common;
using BeaverDll.View2D;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using BeaverDll.View3D.XModel;
using MCppLink;
using System.IO;
using Color = System.Drawing.Color;

namespace Beaver
{
    /// <summary>
    /// A 3D child view: the Direct3D device, solid renderer, sprite and camera state below belong
    /// to one window and are released in Child_OnClosed.
    /// </summary>
    public class ChildView3D : ChildViewBase
    {
        /// <summary>
        /// Recreated after a resize or a failed frame, so any code holding it must expect it to
        /// become null or disposed between calls.
        /// </summary>
        internal SharpDX.Direct3D9.Device mDevice = null;
        /// <summary>
        /// Shares mDevice; after a resize it is disposed with false but kept, so InitDevice only
        /// swaps in the new device instead of building a new renderer.
        /// </summary>
        internal D3DSolidDevice SolidDevice = null;
        /// <summary>
        /// Filled in InitDirect3D and read back after device creation; its back-buffer size feeds
        /// mCamera.SetWindow.
        /// </summary>
        internal PresentParameters mPresParams;
        /// <summary>
        /// Used both as the clear colour and as the sprite tint; alpha is always built as 0.
        /// </summary>
        internal RawColorBGRA mBackColor;
        private Texture mTexture = null;
        private Sprite mSprite = null;
        /// <summary>
        /// Sprite draw position in pre-transform units; the sprite's scaling transform is applied
        /// on top of it, which is why InitSpriteScene divides by the scale.
        /// </summary>
        private RawVector3 mPosition;
        /// <summary>
        /// Model rotation that FrameMove places between the origin shift and the radius scaling of
        /// the world matrix.
        /// </summary>
        private RawMatrix mRotation;

        /// <summary>
        /// Model point that is moved to the centre of the view; panning and ZoomUp change it.
        /// </summary>
        private Vector3 mObjectOrigin;
        /// <summary>
        /// Holds mObjectOrigin while ZoomUp is active so that ZoomBack can restore it.
        /// </summary>
        private Vector3 mObjectCenter;
        /// <summary>
        /// Divides the model in the world matrix and sets the camera distance and near plane;
        /// Refresh3DOrbit sets it to the square root of the model box diagonal.
        /// </summary>
        private float mObjectRadius;
        private Camera mCamera = null;

        /// <summary>
        /// Temporary bitmap shared by the print path and Save3DViewToTempFile; pd_EndPrint deletes
        /// it after printing.
        /// </summary>
        private string mPrintTempPath;

        public ChildView3D()
        {
            // Starts 0.5 radians away from the -PI/2 X rotation that FrameMove uses as its base
            // while orbiting, which gives an initial tilted view.
            mRotation = Camera.MatrixRotationX(0.5 - Math.PI / 2.0);
            mObjectRadius = 1.0f;

            // The temp bitmap lives in the texture folder under one fixed name, so two views that
            // print at the same time write the same file.
            mPrintTempPath = Globals.mTexturePath + "temp.bmp";
            mCamera = new Camera(this);

            MouseWheel += new MouseEventHandler(ChildViewBase_MouseWheel);
            MouseMove += new System.Windows.Forms.MouseEventHandler(this.Child_OnMouseMove);

            Name = "ChildView3D";
        }

        /// <summary>
        /// Restores saved view settings from the tree only when the view has a tree node (id 0 or
        /// more), then applies load-time settings and the icon; any exception is logged and
        /// reported as false.
        /// </summary>
        bool SetViewInfoDLG()
        {
            try
            {
                if (mViewTreeID >= 0)
                {
                    LoadViewFromTreeBasics(mMdi, true, null);
                }

                SetViewInfoOnLoad();
                SetViewIcon();
                return true;
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
                return false;
            }
        }

        /// <summary>
        /// Uses the Form's own Show, so no extra logic of the base class runs here.
        /// </summary>
        public override void ShowChild()
        {
            base.Show();
        }

        /// <summary>
        /// Setup test sprite.
        /// </summary>
        public void InitSpriteScene(string name, int width, int height, bool bZoom)
        {
            // Load the test texture.
            try
            {
                // The tags are read before anything is disposed, because the recursive call
                // disposes these same objects.
                if (name == null)
                {
                    string old_name = mTexture.Tag.ToString();
                    int old_width = mTexture.GetLevelDescription(0).Width;
                    int old_height = mTexture.GetLevelDescription(0).Height;
                    bool old_zoom = (bool)mSprite.Tag;

                    InitSpriteScene(old_name, old_width, old_height, old_zoom);
                    return;
                }

                if (mTexture != null)
                {
                    mTexture.Dispose();
                    mTexture = null;
                }

                if (mSprite != null)
                {
                    mSprite.Dispose();
                    mSprite = null;
                }

                // An empty name returns after disposal, which clears the overlay; Render skips the
                // sprite while mTexture is null.
                if (name.Length.Equals(0))
                {
                    return;
                }

                // The texture is loaded in the managed pool at the requested width and height,
                // with one image level.
                mTexture = Texture.FromFile(mDevice, name, width, height,
                    0, Usage.None, SharpDX.Direct3D9.Format.Unknown,
                    Pool.Managed, Filter.Default, Filter.Default, 0);

                if (mTexture == null)
                {
                    return;
                }

                // These tags are the only record of how the overlay was built; the null-name path
                // above depends on them.
                mTexture.Tag = name;
                mSprite = new Sprite(mDevice);
                mSprite.Tag = bZoom;

                // Zoom fits the image into the client area with uniform scale. For an 800x600
                // client and a 400x400 image, dx=2 and dy=1.5, so the else branch scales by 1.5
                // and sets X=800*0.5/1.5-200≈66.7 and Y=0. After scaling, the 600x600 image spans
                // 100..700 horizontally and fills the height.
                if (bZoom)
                {
                    float dx = (float)ClientSize.Width / width;
                    float dy = (float)ClientSize.Height / height;

                    // The smaller of the two ratios is used so that the whole image fits on both
                    // axes.
                    if (dx < dy)
                    {
                        mSprite.Transform = Camera.MatrixScaling(dx, dx, 1.0f);
                        // Position is divided by the scale because the sprite transform also
                        // scales the position; this keeps the scaled image centred.
                        mPosition.X = ClientSize.Width * 0.5f / dx - width * 0.5f;
                        mPosition.Y = ClientSize.Height * 0.5f / dx - height * 0.5f;
                        mPosition.Z = 1.0f;
                    }
                    else
                    {
                        mSprite.Transform = Camera.MatrixScaling(dy, dy, 1.0f);
                        mPosition.X = ClientSize.Width * 0.5f / dy - width * 0.5f;
                        mPosition.Y = ClientSize.Height * 0.5f / dy - height * 0.5f;
                        mPosition.Z = 1.0f;
                    }
                }
                else
                {
                    // Without zoom the image keeps its pixel size and is only centred; for 800x600
                    // and 400x400 it is placed at (200,100) and may be cropped if larger than the
                    // client.
                    mPosition.X = ClientSize.Width * 0.5f - width * 0.5f;
                    mPosition.Y = ClientSize.Height * 0.5f - height * 0.5f;
                    mPosition.Z = 1.0f;
                }
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        /// <summary>
        /// Creates the hardware device for this window from the project's colour and quality
        /// settings. It returns false, after logging any exception, if creation fails. The Direct3D
        /// factory is disposed on both paths.
        /// </summary>
        bool InitDirect3D()
        {
            Direct3D d3d = new Direct3D();

            try
            {
                // The background comes from the 3D colour setting and is rebuilt as BGRA with
                // alpha 0.
                Color c3D = (mMdi.mProject).defaultValues.mProgSettingsColorDlg.mColor_3D;

                mBackColor = new RawColorBGRA(c3D.B, c3D.G, c3D.R, 0);

                // Windowed mode with a discarded swap chain and an automatic depth buffer; 16-bit
                // depth is the default and may be raised to 32-bit below.
                mPresParams = new PresentParameters()
                {
                    Windowed = true,
                    SwapEffect = SwapEffect.Discard,
                    EnableAutoDepthStencil = true,
                    AutoDepthStencilFormat = SharpDX.Direct3D9.Format.D16
                };

                // Hardware vertex processing is preferred,
                // pure device is requested if available.

                if ((mMdi.mProject).defaultValues.mProgSettingsColorDlg.mIncreaseVisualDetermination)
                {
                    // The 32-bit depth buffer is requested only if adapter 0 reports that D32
                    // matches the current display format; otherwise D16 stays.
                    var info = d3d.Adapters[0];
                    SharpDX.Result result;
                    if (d3d.CheckDepthStencilMatch(0, DeviceType.Hardware, info.CurrentDisplayMode.Format,
                 info.CurrentDisplayMode.Format, SharpDX.Direct3D9.Format.D32, out result))
                    {
                        mPresParams.AutoDepthStencilFormat = SharpDX.Direct3D9.Format.D32;
                    }
                }

                Capabilities caps = d3d.GetDeviceCaps(0, DeviceType.Hardware);
                CreateFlags createFlags;

                // Hardware vertex processing is used when the adapter can transform and light,
                // with software processing as the fallback; PureDevice is added only on top of
                // hardware processing.
                if (caps.DeviceCaps.HasFlag(DeviceCaps.HWTransformAndLight))
                {
                    createFlags = CreateFlags.HardwareVertexProcessing;
                }
                else
                {
                    createFlags = CreateFlags.SoftwareVertexProcessing;
                }

                if (createFlags.HasFlag(CreateFlags.HardwareVertexProcessing) && caps.DeviceCaps.HasFlag(DeviceCaps.PureDevice))
                {
                    createFlags |= CreateFlags.PureDevice;
                }

                PresentParameters[] presentEquals = new PresentParameters[] { mPresParams };

                // Create the Direct3D device.
                mDevice = new Device(d3d, 0, DeviceType.Hardware, Handle, createFlags | CreateFlags.Multithreaded, presentEquals);
                d3d.Dispose();

                if (mDevice == null)
                {
                    return false;
                }

                // The array element is read back so that values the device wrote into it during
                // creation, such as the back-buffer size, reach mPresParams.
                mPresParams = presentEquals[0];
                return true;
            }
            catch (System.Exception x)
            {
                d3d.Dispose();
                Globals.AddError(x);
                return false;
            }
        }

        /// <summary>
        /// Ensures a live device, then ties SolidDevice, camera window size, render states, light
        /// and sprite overlay to it. Callers use it after first load, after a resize and after a
        /// lost device. It returns false if no device could be made or if anything throws.
        /// </summary>
        internal bool InitDevice()
        {
            try
            {
                // A null or disposed device triggers creation; if the first attempt fails, one
                // more attempt is made and its result is checked through mDevice below.
                if (mDevice == null || mDevice.IsDisposed)
                {
                    if (!InitDirect3D())
                    {
                        //retry once
                        if (mDevice != null)
                        {
                            mDevice.Dispose();
                        }

                        InitDirect3D();
                    }
                }

                if (mDevice == null)
                {
                    return false;
                }

                // The first call builds the renderer. Later calls keep the existing one, including
                // after OnSizeChanged, and only point it at the new device.
                if (SolidDevice == null)
                {
                    SolidDevice = new D3DSolidDevice(mDevice, this, mDisplayMode);
                }
                else
                {
                    SolidDevice.device = mDevice;
                }

                // The camera must learn the new back-buffer size before the next FrameMove, which
                // uses its width and height for the projection aspect.
                mCamera.SetWindow(mPresParams.BackBufferWidth, mPresParams.BackBufferHeight);
                SetRenderStates();
                SetupLights();

                // A sprite created on the old device is rebuilt on the new one from its stored
                // tags.
                if (mTexture != null)
                {
                    InitSpriteScene(null, 0, 0, false);
                }

                return true;
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
                return false;
            }
        }

        /// <summary>
        /// Reapplies device state from the current display mode and project settings. RefreshAll
        /// calls it before each redraw, so settings changes take effect without recreating the
        /// device.
        /// </summary>
        void SetRenderStates()
        {
            SolidDevice.displayMode = mDisplayMode;

            // Triangles wound clockwise on screen are culled.
            mDevice.SetRenderState(RenderState.CullMode, Cull.Clockwise);

            // Flat-shaded mode draws without depth testing; every other mode enables the Z buffer.
            if (mDisplayMode == eDisplayModes.mDisplayMode_FlackShaded)
            {
                mDevice.SetRenderState(RenderState.ZEnable, false);
            }
            else
            {
                mDevice.SetRenderState(RenderState.ZEnable, true);
            }

            // Antialiased lines are turned on only when the setting asks for them and the device
            // reports line antialiasing; nothing here turns them off again.
            if ((mMdi.mProject).defaultValues.mProgSettingsColorDlg.mSmoothLines
                    && mDevice.Capabilities.LineCaps.HasFlag(SharpDX.Direct3D9.LineCaps.Antialias) //D3DLCAPS_ANTIALIASING
                    )
            {
                mDevice.SetRenderState(RenderState.AntialiasedLineEnable, true);
            }

            // An edge colour that is set is copied into the renderer's material ambient; Render
            // then asks SolidDevice to draw edges whenever this colour is not empty.
            if ((mMdi.mProject).defaultValues.mProgSettingsColorDlg.mColor_SolidEdge.IsEmpty)
            {
                mDevice.SetRenderState(RenderState.Ambient, -1);
            }
            else
            {
                mDevice.SetRenderState(RenderState.Ambient, -1);

                Color borderColor = (mMdi.mProject).defaultValues.mProgSettingsColorDlg.mColor_SolidEdge;

                SolidDevice.mMaterialD3D.Ambient = new RawColor4(borderColor.R, borderColor.G, borderColor.B, 0.0f);
            }

            // sRGB texture reads are tied to depth testing: ZEnable 0 (flat shaded) gives 1, and
            // ZEnable 1 gives 0.
            mDevice.SetSamplerState(0, SamplerState.SrgbTexture, 1 - mDevice.GetRenderState(RenderState.ZEnable));
            mDevice.SetSamplerState(0, SamplerState.MagFilter, TextureFilter.Anisotropic);
            mDevice.SetSamplerState(0, SamplerState.MinFilter, TextureFilter.Anisotropic);
            mDevice.SetSamplerState(0, SamplerState.MipFilter, TextureFilter.Anisotropic);
            // Anisotropic filtering is set for all three filters at the highest level the device
            // supports.
            mDevice.SetSamplerState(0, SamplerState.MaxAnisotropy, mDevice.Capabilities.MaxAnisotropy);
        }

        /// <summary>
        /// Changes only the depth format stored in mPresParams; switching to D32 happens only from
        /// D16 and only if adapter 0 confirms the match. The device is not recreated here.
        /// </summary>
        public void SetDepthStencilFormat(bool D32)
        {
            if (D32 && mPresParams.AutoDepthStencilFormat == SharpDX.Direct3D9.Format.D16)
            {
                var info = new Direct3D().Adapters[0];
                SharpDX.Result result;
                if (mDevice.Direct3D.CheckDepthStencilMatch(0, DeviceType.Hardware, info.CurrentDisplayMode.Format,
                 info.CurrentDisplayMode.Format, SharpDX.Direct3D9.Format.D32, out result))
                {
                    mPresParams.AutoDepthStencilFormat = SharpDX.Direct3D9.Format.D32;
                }

                return;
            }
            else if (!D32)
            {
                mPresParams.AutoDepthStencilFormat = SharpDX.Direct3D9.Format.D16;
                return;
            }
        }

        /// <summary>
        /// One white-default directional light shines along -Z in light 0; SetRenderStates and this
        /// method run together in InitDevice after every device creation.
        /// </summary>
        private void SetupLights()
        {
            Light light;

            // Set up a directional light.
            light = new Light();
            light.Type = LightType.Directional;
            light.Direction.Z = -1.0f;

            mDevice.SetLight(0, ref light);
            mDevice.EnableLight(0, true);
        }

        /// <summary>
        /// Draws one frame. It returns at once if rendering is stopped or if the device or renderer
        /// is missing. Any exception is treated as a lost device: both are released, recreated and
        /// refilled from the model.
        /// </summary>
        internal void Render()
        {
            if (mStopRender || mDevice == null || mDevice.IsDisposed || SolidDevice == null)
            {
                return;
            }

            // Set53 is called before drawing, and the finally block calls Set64, so every exit
            // path restores the other setting.
            Control87W.Set53();

            try
            {
                // Colour and depth are cleared to the background and to depth 1 before the scene
                // starts.
                mDevice.Clear(ClearFlags.Target | ClearFlags.ZBuffer, mBackColor, 1.0f, 0);
                mDevice.BeginScene();
                // FrameMove must run inside the scene and before Draw, because it sets the World,
                // Projection and View transforms that Draw uses.
                FrameMove();

                // Edges are drawn only when an edge colour is set. The second argument is
                // (0.25*scale)^0.25: scale 1 gives about 0.707 and scale 4 gives 1.
                SolidDevice.Draw((!(mMdi.mProject).defaultValues.mProgSettingsColorDlg.mColor_SolidEdge.IsEmpty), (float)Math.Pow(0.25 * mCamera.mSclFactor, 0.25));

                // The overlay is drawn after the model, so it appears on top; mPosition already
                // holds the centred, pre-scale offset.
                if (mTexture != null)
                {
                    mSprite.Begin(SpriteFlags.None);
                    mSprite.Draw(mTexture, mBackColor, null, new RawVector3(), mPosition);
                    mSprite.End();
                }

                mDevice.EndScene();
                mDevice.Present();
            }
            catch
            {
                //device lost
                mDevice.Dispose();
                mDevice = null;
                // Dispose(true) here and the null assignment make InitDevice build a new renderer
                // instead of reusing this one.
                SolidDevice.Dispose(true);
                SolidDevice = null;

                InitDevice();
                // UpdateSolidModel(true) refills the new renderer from the model cache, because
                // its geometry was lost with the old device.
                UpdateSolidModel(true);
            }
            finally
            {
                Control87W.Set64();

                // Drag flags are cleared after every frame, so FrameMove applies a rotation or pan
                // step only once per camera update.
                mCamera.IsBeingDraggedRot = false;
                mCamera.IsBeingDraggedTrans = false;
            }
        }

        /// <summary>
        /// Builds the three transforms from the camera state. World = shift by -origin, then
        /// rotation, then scale 1/radius. Projection is a perspective matrix with no far plane.
        /// View moves the scene back along Z by radius/scale.
        /// </summary>
        private void FrameMove()
        {
            RawMatrix factor;

            // While orbit dragging is possible, rotation is rebuilt absolutely from the camera's
            // yaw and pitch on a -PI/2 X base. The other branch instead adds roll, yaw and pitch
            // to the existing rotation on every drag frame.
            if (mCamera.mIsDragPossible)
            {
                if (mCamera.IsBeingDraggedRot)
                {
                    mRotation = Camera.MatrixRotationX(-Math.PI / 2.0);
                    Camera.MultiplyMatrix(ref mRotation, Camera.MatrixRotationY(mCamera.mYawAngle));
                    Camera.MultiplyMatrix(ref mRotation, Camera.MatrixRotationX(mCamera.mPitchAngle));
                }
                else if (mCamera.IsBeingDraggedTrans)
                {
                    RawVector3 pTranslation;

                    // The transpose of the pure rotation is its inverse, so the screen-plane pan
                    // (Position X,Y) is turned back into model axes before it moves the origin.
                    pTranslation = Camera.TransformCoordinates(Camera.TransposeMatrix(mRotation), mCamera.Position.X, mCamera.Position.Y, 0.0f);
                    mObjectOrigin.X += pTranslation.X;
                    mObjectOrigin.Y += pTranslation.Y;
                    mObjectOrigin.Z += pTranslation.Z;
                }
            }
            else if (mCamera.IsBeingDragged)
            {
                Camera.MultiplyMatrix(ref mRotation, Camera.MatrixRotationZ(mCamera.mRollAngle));
                Camera.MultiplyMatrix(ref mRotation, Camera.MatrixRotationY(mCamera.mYawAngle));
                Camera.MultiplyMatrix(ref mRotation, Camera.MatrixRotationX(mCamera.mPitchAngle));

                RawVector3 pTranslation = Camera.TransformCoordinates(Camera.TransposeMatrix(mRotation), mCamera.Position.X, mCamera.Position.Y, 0.0f);
                mObjectOrigin.X += pTranslation.X;
                mObjectOrigin.Y += pTranslation.Y;
                mObjectOrigin.Z += pTranslation.Z;
            }

            factor = Camera.MatrixTranslation(-mObjectOrigin.X, -mObjectOrigin.Y, -mObjectOrigin.Z);
            Camera.MultiplyMatrix(ref factor, mRotation);
            Camera.MultiplyMatrix(ref factor, Camera.MatrixScaling(1.0f / mObjectRadius));
            mDevice.SetTransform(TransformState.World, factor);

            // Starting from a zero matrix leaves M44 at 0. With M34=-1, w equals -z, so points in
            // front have negative view z.
            factor = new RawMatrix();
            factor.M33 = -1.0f;
            factor.M34 = -1.0f;
            // The near plane lies at 0.1*radius/scale; depth is 0 there and approaches 1 as
            // distance grows. For radius 20 and scale 1, the near plane is at 2 and the camera
            // sits 20 back.
            factor.M43 = -0.1f * mObjectRadius / mCamera.mSclFactor;

            // Zooming beyond 1 narrows the vertical angle from 45 degrees: scale 1 gives M22 =
            // 1/tan(22.5°) ≈ 2.414, and scale 2 gives 1/tan(11.25°) ≈ 5.03. Scales of 1 or less
            // keep 45 degrees.
            if (mCamera.mSclFactor > 1)
            {
                factor.M22 = (float)(1.0 / Math.Tan(Math.PI / 8.0 / mCamera.mSclFactor));
            }
            else
            {
                factor.M22 = (float)(1.0 / Math.Tan(Math.PI / 8.0));
            }

            // M11 is M22 scaled by height/width so that pixels stay square; for 800x600, M11 =
            // 0.75*M22.
            factor.M11 = factor.M22 * mCamera.mHeight / mCamera.mWidth;

            mDevice.SetTransform(TransformState.Projection, factor);
            mDevice.SetTransform(TransformState.View, Camera.MatrixTranslation(0.0f, 0.0f, -mObjectRadius / mCamera.mSclFactor));
        }

        /// <summary>
        /// With a point P, that point becomes the orbit centre. Without P, the model box is
        /// measured again and the radius is reset. A negative cached radius is a one-shot skip: it
        /// is made positive and nothing else happens.
        /// </summary>
        public void Refresh3DOrbit(VecXYZ P, bool bZoomAll)
        {
            try
            {
                VecXYZ V1 = null;
                VecXYZ V2 = null;

                if (P == null)
                {
                    if (mMdi.D3DModelCache.ObjectRadius < 0.0f)
                    {
                        mMdi.D3DModelCache.ObjectRadius *= -1.0f;
                        return;
                    }

                    mMdi.D3DModelCache.ComputeModelBox(null, ref V1, ref V2, false, NcTree);
                    // The cached radius is the box diagonal and the view radius is its square
                    // root; a diagonal of 400 gives mObjectRadius 20.
                    mMdi.D3DModelCache.ObjectRadius = (float)V1.GetDistanceTo(V2);
                    mObjectRadius = (float)Math.Sqrt(mMdi.D3DModelCache.ObjectRadius);

                    // Zoom-all also centres the origin on the box midpoint; otherwise the origin
                    // stays and the frame is drawn at once with SetRadius's second argument -1.
                    if (bZoomAll)
                    {
                        mObjectOrigin.X = (float)((V1.X + V2.X) * 0.5);
                        mObjectOrigin.Y = (float)((V1.Y + V2.Y) * 0.5);
                        mObjectOrigin.Z = (float)((V1.Z + V2.Z) * 0.5);
                        mCamera.SetRadius(mMdi.D3DModelCache.ObjectRadius, 1);
                    }
                    else
                    {
                        mCamera.SetRadius(mMdi.D3DModelCache.ObjectRadius, -1);
                        Render();
                    }
                }
                else
                {
                    mObjectOrigin = new Vector3(P.fX, P.fY, P.fZ);
                    // The cached radius is passed as -1 here, with 0.7 of the view radius as the
                    // second argument.
                    mCamera.SetRadius(-1.0f, mObjectRadius * 0.7f);
                }

                mCamera.IsBeingDraggedRot = false;
                mCamera.IsBeingDraggedTrans = false;
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        /// <summary>
        /// Zooms onto the last picked point if there is one and no zoom is active, which is marked
        /// by mSclFacPre being 0. Any other call acts as ZoomBack, so repeated calls toggle.
        /// </summary>
        public override void ZoomUp()
        {
            if (SolidDevice.mCurInterPoint != null && SolidDevice.mCurInterPoint.P != null && mCamera.mSclFacPre == 0.0f)
            {
                // The current origin and camera position are stored in mObjectCenter and UpVector,
                // and the scale in mSclFacPre, so ZoomBack can undo all three.
                mObjectCenter = mObjectOrigin;
                mObjectOrigin = new Vector3(SolidDevice.mCurInterPoint.P.fX, SolidDevice.mCurInterPoint.P.fY, SolidDevice.mCurInterPoint.P.fZ);
                mCamera.UpVector = mCamera.Position;
                mCamera.Position = new RawVector3();
                mCamera.mSclFacPre = mCamera.mSclFactor;
                // The scale becomes the view radius, so the view distance radius/scale becomes 1.
                // For radius 20, the vertical angle shrinks to 45/20 degrees.
                mCamera.mSclFactor = mObjectRadius;

                Render();
            }
            else
            {
                ZoomBack();
            }
        }

        /// <summary>
        /// Does nothing unless ZoomUp stored a previous scale; clearing mSclFacPre to 0 re-arms
        /// ZoomUp.
        /// </summary>
        public override void ZoomBack()
        {
            if (mCamera.mSclFacPre != 0.0f)
            {
                mObjectOrigin = mObjectCenter;
                mCamera.Position = mCamera.UpVector;
                mCamera.mSclFactor = mCamera.mSclFacPre;
                mCamera.mSclFacPre = 0.0f;
                Render();
            }
        }

        /// <summary>
        /// Render states are reapplied first, then the model is either fully rebuilt or just
        /// redrawn.
        /// </summary>
        public override void RefreshAll(bool bRebuild)
        {
            SetRenderStates();

            if (bRebuild)
            {
                UpdateSolidModel(true);
            }
            else
            {
                Render();
            }
        }

        /// <summary>
        /// Does nothing before the renderer exists. bReplace rebuilds from the whole cache;
        /// otherwise the active view's display filter is passed on.
        /// </summary>
        public override void RefreshSolidModel(bool bReplace)
        {
            if (SolidDevice != null)
            {
                if (bReplace)
                    SolidDevice.RefreshSolidModel(mMdi.D3DModelCache, mMdi.NcTree);
                else
                    SolidDevice.RefreshSolidModel(mMdi.D3DModelCache, mMdi.ActiveChildViewBase.mDisplayFilter, mMdi.NcTree);

                // Multi-cubes are recreated only when their count differs from the cache, so
                // changes that keep the count are not picked up here.
                if (SolidDevice.DisplayMultiCubes)
                {
                    if (mMdi.D3DModelCache.mMultiCubeObjs.Count != SolidDevice.mTheMultiCubes.Count)
                    {
                        SolidDevice.CreateMultiCubesD(mMdi.D3DModelCache.mMultiCubeObjs);
                    }
                }

                // Refresh3DOrbit(null,false) measures the radius again and renders.
                Refresh3DOrbit(null, false);
            }
        }

        /// <summary>
        /// Entry point for getting the model onto the screen; it re-enables rendering first. A
        /// rebuild refreshes cache materials and creates solids, boxes and collision objects.
        /// Without rebuild, only the existing solids are updated.
        /// </summary>
        public override void UpdateSolidModel(bool bRebuild)
        {
            mStopRender = false;

            if (bRebuild)
            {
                mMdi.D3DModelCache.UpdateMaterials(mMdi.NcTree);

                // First build: InitDevice creates the renderer. Zoom-all is applied only while the
                // scale is still 1, so a zoom the user already set survives the rebuild.
                if (SolidDevice == null)
                {
                    if (InitDevice())
                    {
                        SolidDevice.UpdateMaterials(mMdi.D3DModelCache, false);

                        // If solid creation fails, the frame is still rendered but no boxes,
                        // collision objects or orbit update are made.
                        if (SolidDevice.CreateSolidsFromModel(mMdi.D3DModelCache))
                        {
                            SolidDevice.CreateBoxSolidsFromModel(mMdi.D3DModelCache);
                            SolidDevice.CreateCollisionObjFromModel(mMdi.D3DModelCache);
                            Refresh3DOrbit(null, mCamera.mSclFactor == 1 ? true : false);
                        }
                        else
                        {
                            Render();
                        }
                    }
                }
                else if (mDevice != null || InitDevice())
                {
                    SolidDevice.UpdateMaterials(mMdi.D3DModelCache, true);

                    if (SolidDevice.CreateSolidsFromModel(mMdi.D3DModelCache))
                    {
                        SolidDevice.CreateBoxSolidsFromModel(mMdi.D3DModelCache);
                        SolidDevice.CreateCollisionObjFromModel(mMdi.D3DModelCache);
                        SolidDevice.CreateExternObjs(menuItemShowCoordinateSystem.Checked);
                        Refresh3DOrbit(null, false);
                    }
                    else
                    {
                        Render();
                    }
                }
            }
            else
            {
                // This path needs an existing renderer; a null SolidDevice throws here.
                SolidDevice.UpdateSolidModel(mMdi.D3DModelCache);
                Refresh3DOrbit(null, false);
            }
        }

        public override void RefreshSolidMaterial()
        {
            SolidDevice.RefreshSolidMaterial(mMdi.D3DModelCache);
            Render();
        }

        /// <summary>
        /// Boxes, running objects and collision labels are recreated in that order, then one frame
        /// is drawn.
        /// </summary>
        public override void RefreshBoxes()
        {
            if (SolidDevice != null)
            {
                SolidDevice.CreateBoxSolidsFromModel(mMdi.D3DModelCache);
                SolidDevice.CreateRunningObjsFromModel(mMdi.D3DModelCache);
                SolidDevice.CreateCollisionObjFromModel(mMdi.D3DModelCache);
                Render();
            }
        }

        public override void RefreshRunnings()
        {
            RefreshRunnings(null);
        }

        public override void RefreshRunnings(D2DPartialGraphics partial)
        {
            if (SolidDevice != null)
            {
                SolidDevice.CreateRunningObjsFromModel(mMdi.D3DModelCache);
                Render();
            }
        }

        /// <summary>
        /// Existing multi-cubes are always deleted; new ones are made only while their display is
        /// on, which hides them when it is off.
        /// </summary>
        public void UpdateMultiCubeObjs()
        {
            if (SolidDevice != null)
            {
                SolidDevice.DeleteMultiCubes();

                if (SolidDevice.DisplayMultiCubes)
                {
                    SolidDevice.CreateMultiCubes(mMdi.D3DModelCache);
                }
            }
        }

        public void RefreshCollisionObj()
        {
            if (SolidDevice != null)
            {
                SolidDevice.CreateCollisionObjFromModel(mMdi.D3DModelCache);
                Render();
            }
        }

        /// <summary>
        /// Filter -1 clears every collision object through the view. Any other number removes only
        /// labels with that filter number. For example, with labels of filters 3, 5 and 3 and
        /// filter 3 given, only the filter-5 label is kept.
        /// </summary>
        public void ClearCollisionObj(int filterNumber)
        {
            try
            {
                if (filterNumber != -1)
                {
                    // Keepers are copied out first because the cache's own clear empties the list
                    // they came from.
                    List<MBaseObj> olist = new List<MBaseObj>();
                    foreach (MBaseObj obj in mMdi.D3DModelCache.collisionObjCollection)
                    {
                        if (obj.mFilterNumber != filterNumber)
                        {
                            olist.Add(obj);
                        }
                    }

                    mMdi.D3DModelCache.ClearCollisionObjs();
                    mMdi.D3DModelCache.collisionObjCollection.AddRange(olist);
                }
                else
                {
                    mMdi.view.ClearCollisionsObjs();
                }
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        public override void ZoomAll()
        {
            Refresh3DOrbit(null, true);
            Render();
        }

        /// <summary>
        /// Converts a pixel distance to a model radius through the renderer.
        /// </summary>
        public override double GetRadiusFromPixel(int pixel)
        {
            return SolidDevice.GetRadiusFromPixel(pixel);
        }

        /// <summary>
        /// Runs a pick at the cursor using the project's catch radius in pixels and the current
        /// zoom. On a hit (anything but -1), the plane, point and edge the renderer stored are
        /// copied out. The 2D result is always null in this view.
        /// </summary>
        public override int Pick(ref EqPlane InterPoint, ref VecXYZ ModelPoint, ref EqRay ModelEdge, ref Obj2D founded2DObj)
        {
            founded2DObj = null;

            try
            {
                // mCurInterPoint set here is what ZoomUp later zooms to.
                int ret = SolidDevice.Pick(mMdi.D3DModelCache, mMdi.comData.catchRadiusInPixel, mCamera.mSclFactor);

                if (ret != -1)
                {
                    InterPoint = SolidDevice.mCurInterPoint;
                    ModelEdge = SolidDevice.mCurModelEdge;
                    ModelPoint = SolidDevice.mCurModelPoint;
                }

                return ret;
            }
            catch (System.Exception y)
            {
                Globals.AddError(y);
                return -1;
            }
        }

        /// <summary>
        /// Edge-only pick limited to the given objects. The renderer's last results and the cache's
        /// pick type are reset first, so a miss leaves no stale hit behind.
        /// </summary>
        public override int Pick(ref EqPlane InterPoint, ref VecXYZ ModelPoint, ref EqRay ModelEdge, ref Obj2D founded2DObj, MObjCollection objs)
        {
            founded2DObj = null;

            SolidDevice.mCurModelPoint = null;
            SolidDevice.mCurModelEdge = null;
            SolidDevice.mCurInterPoint = null;
            mMdi.D3DModelCache.mParameter.mPickResultTyp = ePickResults.pickEmpty;

            try
            {
                int ret = SolidDevice.PickEdge(mMdi.D3DModelCache, objs, mMdi.comData.catchRadiusInPixel, mCamera.mSclFactor, true);

                if (ret != -1)
                {
                    InterPoint = SolidDevice.mCurInterPoint;
                    ModelEdge = SolidDevice.mCurModelEdge;
                    ModelPoint = SolidDevice.mCurModelPoint;
                }

                return ret;
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
                return -1;
            }
        }


        /// <summary>
        /// Needs view info and a tree node; if the node cannot be created, nothing is saved.
        /// </summary>
        public override void SaveViewToTree()
        {
            if (mViewInfo == null)
            {
                return;
            }

            try
            {
                if (!CreateViewNode(mMdi.NcTree))
                {
                    return;
                }

                SaveViewToTreeBasics(mMdi.NcTree);
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        /// <summary>
        /// Save current display in temporary bitmap for keeping in PDF file
        /// </summary>
        /// <returns></returns>
        public bool Save3DViewToTempFile()
        {
            try
            {
                if (File.Exists(mPrintTempPath))
                {
                    File.Delete(mPrintTempPath);
                }

                // The back buffer holds the last presented frame, so the image shows what was
                // rendered last, not a fresh draw.
                Surface srf = mDevice.GetBackBuffer(0, 0);
                Surface.ToFile(srf, mPrintTempPath, ImageFileFormat.Bmp);
                srf.Dispose();

                return true;
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
                return false;
            }
        }

        public override void SaveViewToFile()
        {
            try
            {
                SaveFileDialog ofd = new SaveFileDialog();
                ofd.ShowHelp = true;
                ofd.Filter = "Jpeg(*.jpg)|*.jpg|Bitmap(*.bmp)|*.bmp";
                ofd.DefaultExt = "jpg";

                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                Surface srf = mDevice.GetBackBuffer(0, 0);
                // The format follows the text after the last dot, matched exactly. Only "bmp"
                // gives a bitmap; "jpg", any other extension, upper case such as "view.BMP", or a
                // name without a dot all give JPEG.
                switch (ofd.FileName.Remove(0, ofd.FileName.LastIndexOf('.') + 1))
                {
                    case "bmp":
                        Surface.ToFile(srf, ofd.FileName, ImageFileFormat.Bmp);
                        break;
                    case "jpg":
                        Surface.ToFile(srf, ofd.FileName, ImageFileFormat.Jpg);
                        break;
                    default:
                        Surface.ToFile(srf, ofd.FileName, ImageFileFormat.Jpg);
                        break;
                }
                srf.Dispose();
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        /// <summary>
        /// Saves the last frame to the temp bitmap, then prints it through pd_PrintPage;
        /// pd_EndPrint deletes the file. onlyPDF forces the project's PDF printer and silently
        /// stops if it is not valid.
        /// </summary>
        public override void PrintCurrendView(bool onlyPDF, bool withDlg)
        {
            if (mMdi == null)
            {
                return;
            }

            try
            {
                Surface srf = mDevice.GetBackBuffer(0, 0);
                Surface.ToFile(srf, mPrintTempPath, ImageFileFormat.Bmp);
                srf.Dispose();

                PrintDocument myDoc = new PrintDocument();
                myDoc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                myDoc.EndPrint += new PrintEventHandler(pd_EndPrint);

                if (onlyPDF)
                {
                    // The PDF printer is chosen by name from project defaults; an invalid name
                    // ends the call before anything is printed.
                    myDoc.PrinterSettings.PrinterName = (mMdi.mProject).defaultValues.mStandardPdfPrinter;
                    if (!myDoc.PrinterSettings.IsValid)
                    {
                        return;
                    }
                }

                if (!withDlg)
                {
                    // Project default printer settings are applied only when not printing to PDF,
                    // because they would replace the PDF printer name set above.
                    if (!onlyPDF)
                    {
                        myDoc.PrinterSettings = (mMdi.mProject).PrinterDefaults.printerSettings;
                    }
                    myDoc.Print();
                }
                else
                {
                    PrintDialog myPrintDialog = new PrintDialog();
                    myPrintDialog.Document = myDoc;
                    // The dialog path always starts in landscape.
                    myPrintDialog.Document.DefaultPageSettings.Landscape = true;

                    if (myPrintDialog.ShowDialog() == DialogResult.OK)
                    {
                        myPrintDialog.Document.Print();
                    }
                }
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        public override VisualAngles GetVisualAngles()
        {
            return mCamera.visualDirection;
        }

        public override float GetZoomFactor()
        {
            return mCamera.zoomFactor;
        }

        /// <summary>
        /// Both members return the ray the renderer last stored; the partial graphics argument is
        /// not used.
        /// </summary>
        public override EqRay viewRay
        {
            get
            {
                return GetViewRay(null);
            }
        }

        public override EqRay GetViewRay(D2DPartialGraphics partial)
        {
            return SolidDevice.mCurViewRay;
        }

        public override bool IsBeingDragged
        {
            get
            {
                return mCamera.IsBeingDragged;
            }
        }

        public override bool IsKeyPressed
        {
            set
            {
                mCamera.IsKeyPressed = value;
            }
        }

        #region ============================================================= EVENT-HANLDING

        /// <summary>
        /// A wheel event only redraws; the camera is expected to have changed its zoom before this
        /// runs.
        /// </summary>
        protected override void ChildViewBase_MouseWheel(object sender, MouseEventArgs e)
        {
            Render();
        }

        /// <summary>
        /// Teardown order: timers, then base close handling, then the 3D mouse is disconnected,
        /// then the device, then the renderer. Finally the MDI's 3D view count is lowered and this
        /// view is dropped from the exported list.
        /// </summary>
        protected override void Child_OnClosed(object sender, EventArgs e)
        {
            mCurrentCommand.mTimer.Dispose();

            ChildViewBase_Closed(this);

            mCamera.mTimer.Dispose();

            if (mCamera.m3DMouseCOMOK)
            {
                if (mCamera.mTDxDevice.IsConnected)
                {
                    mCamera.mTDxDevice.Disconnect();
                }
            }

            if (mDevice != null)
            {
                mDevice.Dispose();
                mDevice = null;
            }

            if (SolidDevice != null)
            {
                SolidDevice.Dispose(true);
                SolidDevice = null;
            }

            mMdi.DecView3DChild();

            // IndexOf is checked before RemoveAt, so a view that was never exported is skipped.
            if (mMdi.ExportedViews.Count > 0 && mMdi.ExportedViews.IndexOf(this) >= 0)
            {
                mMdi.ExportedViews.RemoveAt(mMdi.ExportedViews.IndexOf(this));
            }
        }

        protected override void Repaint(bool RefreshBuffer)
        {
            Render();
        }

        /// <summary>
        /// A form without an icon hides the icon slot before the view settings and icon are loaded.
        /// </summary>
        protected override void Child_OnLoad(object sender, EventArgs e)
        {
            if (Icon == null)
            {
                ShowIcon = false;
            }

            SetViewInfoDLG();
        }

        /// <summary>
        /// A resize to a new client size recreates the device so that the back buffer matches. A
        /// zero height, as when minimised, is ignored, and so is a missing device.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (mDevice == null || ClientSize.Height.Equals(0))
            {
                return;
            }

            if (!ClientSize.Width.Equals(mDevice.Viewport.Width) || !ClientSize.Height.Equals(mDevice.Viewport.Height))
            {
                mDevice.Dispose();
                mDevice = null;
                // Dispose(false) keeps the renderer object so InitDevice can reuse it with the new
                // device; the model is then rebuilt unless rendering is stopped.
                SolidDevice.Dispose(false);

                if (!mStopRender)
                {
                    InitDevice();
                    UpdateSolidModel(true);
                }
            }
        }

        public void startCameraTimer()
        {
            mCamera.OnTimerClick_Start();
        }

        /// <summary>
        /// Moves the hardware cursor, then picks the cursor style. During a camera drag, the style
        /// matches rotate, pan or zoom and the frame is redrawn. Otherwise an active command gets
        /// the event, then plug-ins. The last case is the default cursor.
        /// </summary>
        protected override void Child_OnMouseMove(object sender, MouseEventArgs e)
        {
            if (mDevice == null)
            {
                return;
            }

            mDevice.SetCursorPosition(e.X, e.Y, false);

            if (mCamera.IsBeingDragged)
            {
                if (mCamera.IsBeingDraggedRot)
                {
                    mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.Move3DOrbitActive);
                }
                else if (mCamera.IsBeingDraggedTrans)
                {
                    mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.MovingCross);
                }
                else if (mCamera.IsBeingZoom)
                {
                    mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.ZoomRecActive);
                }
            
                Render();
            }
            else if (mMdi.currentCommand != null)
            {
                mMdi.currentCommand.OnContainerMouseMove(sender, e);
                // With a command active, the cursor shows a frame for multi-selection and a pick
                // cursor otherwise.
                if (mMdi.D3DModelCache.mParameter.mbMultySelection)
                {
                    mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.PickFrame);
                }
                else
                {
                    mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.PickActive);
                }
              
            }
            else if (mMdi.PlugInMan != null && mMdi.PlugInMan.Trigger_IMouseMove(sender, e))
            {
                MakePickParam();
            }
            else
            {
                mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.Default);
            }

            // The form cursor is set from the MDI's style on every move, whichever branch ran.
            this.Cursor = mMdi.cursorStyle.GetCursor();

        }

        /// <summary>
        /// Prints the temp bitmap. Larger images are shrunk by 1% of their size per step and
        /// centred. For a 1200x900 image on landscape paper 850x1100, the printable area is
        /// 1100x850; nine steps give 1096x822, drawn at (2,14). Smaller images print 1:1 at the
        /// corner.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
           Bitmap img = null;

            try
            {
                img = new Bitmap(mPrintTempPath);

                //if framesize is different from printer size, resize drawn image
                if ((img.Width > e.PageSettings.PaperSize.Width) || (img.Height > e.PageSettings.PaperSize.Height))
                {
                    int iWidth = img.Width;
                    int iHeight = img.Height;

                    int PrinterWidth, PrinterHeight;

                    // In landscape the paper's width and height are swapped, so the fit is tested
                    // against the rotated page.
                    if (e.PageSettings.Landscape == true)
                    {
                        PrinterWidth = e.PageSettings.PaperSize.Height;
                        PrinterHeight = e.PageSettings.PaperSize.Width;
                    }
                    else
                    {
                        PrinterWidth = e.PageSettings.PaperSize.Width;
                        PrinterHeight = e.PageSettings.PaperSize.Height;
                    }

                    while ((iWidth > PrinterWidth) || (iHeight > PrinterHeight))  //resize loop until bitmap fits the printer papersize
                    {
                        // Convert.ToInt32 rounds, so each step removes the rounded 1% of the
                        // current size, not of the original.
                        iWidth -= Convert.ToInt32(iWidth * 0.01);
                        iHeight -= Convert.ToInt32(iHeight * 0.01);
                    }

                    int posx = (int)((PrinterWidth - iWidth) * 0.5); //center bitmap on the page
                    int posy = (int)((PrinterHeight - iHeight) * 0.5);
                    e.Graphics.DrawImage(img, posx, posy, (int)iWidth, (int)iHeight);
                }
                else //if picture fits the printer size, print it 1:1
                {
                    e.Graphics.DrawImage(img, 0, 0);
                }
            }
            catch(Exception x)
            {
                Globals.AddError(x);
            }
            finally
            {
                // The bitmap is disposed in all cases so that pd_EndPrint can delete the file it
                // was loaded from.
                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }              
            }

        }

        /// <summary>
        /// Removes the temp bitmap once the print job ends; a missing file is skipped.
        /// </summary>
        private void pd_EndPrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (File.Exists(mPrintTempPath))
                {
                    File.Delete(mPrintTempPath);
                }
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        /// <summary>
        /// The 3D mouse is connected only while this view is active, so input goes to the focused
        /// view.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            ConnectSensor();

            base.OnActivated(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            DisconnectSensor();

            base.OnDeactivate(e);
        }

        /// <summary>
        /// Both helpers check that the 3D mouse object was created and check its connection state,
        /// so repeated activation does nothing extra.
        /// </summary>
        private void ConnectSensor()
        {
            if (mCamera.m3DMouseCOMOK && !mCamera.mTDxDevice.IsConnected)
                mCamera.mTDxDevice.Connect();
        }

        private void DisconnectSensor()
        {
            if (mCamera.m3DMouseCOMOK && mCamera.mTDxDevice.IsConnected)
                mCamera.mTDxDevice.Disconnect();
        }

        /// <summary>
        /// The first sensor input after dragging was off draws a frame and turns orbit dragging on;
        /// later inputs do nothing here.
        /// </summary>
        private void Sensor_SensorInput()
        {
            if (!mCamera.mIsDragPossible)
            {
                Render();
                mCamera.mIsDragPossible = true;
            }
        }

        #endregion

        /// <summary>
        /// Replaces the CNC position labels for one filter type. The label text comes from the
        /// node's "CNC_Pos" attribute, or "CNC_Pos_S" for the S type. Position stamps and marks are
        /// skipped, and nodes with an empty value get no label.
        /// </summary>
        public override void RefreshPosNumbers(MCppLink.NCTreeStructW tree, ePosMarkPosition Position, double Offset, int type, int treeID)
        {
            try
            {
                ClearCollisionObj(type);

                foreach (MBaseObj pObj in mMdi.D3DModelCache.objCollection)
                {
                    if (pObj.mIsActiveToView && pObj.mBoxTyp != eBoxTypes.mBoxModelAsPosStamp
                           && pObj.mBoxTyp != eBoxTypes.mBoxModelAsPosMark)
                    {
                        string name = "CNC_Pos";
                        if (type == (int)eFilterTypes.pageTypeCncPosS)
                        {
                            name = "CNC_Pos_S";
                        }

                        string strPosNum = tree.NODE_AttribGet(name, pObj.mTreeID);

                        if (!string.IsNullOrEmpty(strPosNum))
                        {
                            FormularCut cutForm = new FormularCut(tree, pObj.mTreeID, ePageTypes.cutTypeNC);
                            EqRay line = cutForm.GetAxis();

                            // The offset runs against the axis direction. With Offset 50 and Dir
                            // (200,0,0), normal is (-50,0,0): the right position gives
                            // Org-(50,0,0), the mid position Org+(100,0,0) ignoring the offset,
                            // and the default NewP2+(50,0,0).
                            VecXYZ normal = new VecXYZ(line.Dir);
                            normal.Normalize();
                            normal *= -Offset;

                            if (Position == ePosMarkPosition.PosAtRectRight)
                            {
                                normal += line.Org;
                            }
                            else if (Position == ePosMarkPosition.PosAtMid)
                            {
                                normal = line.Org + line.Dir * 0.5;
                            }
                            else
                            {
                                normal = line.NewP2 - normal;
                            }

                            // Positions are scaled by 0.01 to match the units of the rendered
                            // model. Colour follows the object's material by filter number, in
                            // 18-point Arial.
                            TextObj posCollisionObj = new TextObj(normal * 0.01, strPosNum, mMdi.project.MatDefs.getColor(pObj.mFilterNumber), 18, "Arial");
                            posCollisionObj.mFilterNumber = type;

                            mMdi.D3DModelCache.collisionObjCollection.Add(posCollisionObj);  
                        }
                    }
                }

                RefreshCollisionObj();
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        /// <summary>
        /// Each Discard* method removes only its own filter's labels and then redraws.
        /// </summary>
        public override void DiscardPosMarks(int type)
        {
            ClearCollisionObj(type);
            RefreshCollisionObj();
        }

        /// <summary>
        /// Same scheme as RefreshPosNumbers, using the "SLI_POS" attribute. Here the offset points
        /// along the axis, and the default position is NewP1 minus the offset: Offset 50 and Dir
        /// (200,0,0) give NewP1-(50,0,0).
        /// </summary>
        public override void RefreshSliNumbers(ePosNumTypes PosTyp, ePosMarkPosition Position, double Offset)
        {
            try
            {
                ClearCollisionObj((int)eFilterTypes.pageTypeSLI);

                foreach (MBaseObj pObj in mMdi.D3DModelCache.objCollection)
                {
                    if (pObj.mIsActiveToView)
                    {
                        string strPosNum = mMdi.NcTree.NODE_AttribGet("SLI_POS", pObj.mTreeID);

                        if (!string.IsNullOrEmpty(strPosNum))
                        {
                            FormularCut cutForm = new FormularCut(mMdi.NcTree, pObj.mTreeID, ePageTypes.cutTypeNC);
                            EqRay line = cutForm.GetAxis();

                            VecXYZ normal = new VecXYZ(line.Dir);
                            normal.Normalize();
                            normal *= Offset;

                            if (Position == ePosMarkPosition.PosAtRectRight)
                            {
                                normal += line.Org;
                            }
                            else if (Position == ePosMarkPosition.PosAtMid)
                            {
                                normal = line.Org + line.Dir * 0.5;
                            }
                            else
                            {
                                normal = line.NewP1 - normal;
                            }

                            TextObj posCollisionObj = new TextObj(normal * 0.01, strPosNum, mMdi.project.MatDefs.getColor(pObj.mFilterNumber), 18, "Arial");
                            posCollisionObj.mFilterNumber = (int)eFilterTypes.pageTypeSLI;

                            mMdi.D3DModelCache.collisionObjCollection.Add(posCollisionObj);
                        }
                    }
                }

                RefreshCollisionObj();
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        /// <summary>
        /// Labels roof edges with node name and axis length in red at the edge midpoint. Candidates
        /// are active objects in the roof filter range, and FilterValidRoofEdgeIds decides which of
        /// them get a label.
        /// </summary>
        public override void RefreshRoofEdgeLength()
        {
            try
            {
                ClearCollisionObj((int)eFilterTypes.pageTypeCncEdgeLength);

                // IDs are collected in a first pass so that the validity filter sees all
                // candidates at once; the second pass creates labels only for IDs it returned.
                longArrayW cncTreeIDs = new longArrayW();
                longArrayW validTreeIDs;

                foreach (MBaseObj pObj in mMdi.D3DModelCache.objCollection)
                {
                    if (pObj.mIsActiveToView && pObj.mFilterNumber >= (int)eFilterTypes.pageTypeBuildingRoofL1 && pObj.filterNumber <= (int)eFilterTypes.pageTypeBuildingRoofR15)
                    {
                        cncTreeIDs.Add(pObj.mTreeID);
                    }
                }

                validTreeIDs = FilterValidRoofEdgeIds(cncTreeIDs);

                // A null or empty result adds no labels, but the old ones are still cleared and
                // the view redrawn.
                if (validTreeIDs != null && validTreeIDs.Count != 0)
                {
                    foreach (MBaseObj pObj in mMdi.D3DModelCache.objCollection)
                    {
                        if (pObj.mIsActiveToView && pObj.mFilterNumber >= (int)eFilterTypes.pageTypeBuildingRoofL1 && pObj.filterNumber <= (int)eFilterTypes.pageTypeBuildingRoofR15
                                && validTreeIDs.Contains(pObj.mTreeID))
                        {
                            FormularCut cutForm = new FormularCut(mMdi.NcTree, pObj.mTreeID, ePageTypes.cutTypeNC);
                            EqRay line = cutForm.GetAxis();

                            // NODE_GetName reads the current node, so the node must be made
                            // current before the name is built.
                            mMdi.NcTree.NODE_SetCurrent(pObj.mTreeID);
                            TextObj posCollisionObj = new TextObj((line.Org + line.Dir * 0.5) * 0.01,
                                 mMdi.NcTree.NODE_GetName() + " " + ProjectData.ConvertToText(line.Dir.Length(), false),
                                Color.Red, 18, "Arial");
                            posCollisionObj.mFilterNumber = (int)eFilterTypes.pageTypeCncEdgeLength;

                            mMdi.D3DModelCache.collisionObjCollection.Add(posCollisionObj);
                        }
                    }
                }

                RefreshCollisionObj();
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        public override void DiscardRoofEdgeLength()
        {
            ClearCollisionObj((int)eFilterTypes.pageTypeCncEdgeLength);
            RefreshCollisionObj();
        }

        /// <summary>
        /// Labels each active CNC point with its node name and the cut matrix's M43 value, placed
        /// below the axis origin.
        /// </summary>
        public override void Refresh3DPointText()
        {
            try
            {
                ClearCollisionObj((int)eFilterTypes.pageTypeCncPointText);

                foreach (MBaseObj pObj in mMdi.D3DModelCache.objCollection)
                {
                    if (pObj.mIsActiveToView && pObj.mFilterNumber == (int)eFilterTypes.pageTypeCncPoint)
                    {
                        FormularCut cutForm = new FormularCut(mMdi.NcTree, pObj.mTreeID, ePageTypes.cutTypeNC);
                        EqRay line = cutForm.GetAxis();

                        mMdi.NcTree.NODE_SetCurrent(pObj.mTreeID);
                        // Lowering Z by 20 before the 0.01 scaling moves the label 0.2 units down
                        // in view space.
                        line.Org.Z -= 20.0;

                        TextObj posCollisionObj = new TextObj(line.Org * 0.01,
                            mMdi.NcTree.NODE_GetName() + " / " + ProjectData.ConvertToText(cutForm.matrix.M43, false),
                            Color.Red, 18, "Arial");
                        posCollisionObj.mFilterNumber = (int)eFilterTypes.pageTypeCncPointText;

                        mMdi.D3DModelCache.collisionObjCollection.Add(posCollisionObj);
                    }
                }

                RefreshCollisionObj();
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        public override void Discard3DPointText()
        {
            ClearCollisionObj((int)eFilterTypes.pageTypeCncPointText);
            RefreshCollisionObj();
        }

        /// <summary>
        /// The "CNC_Text" attribute is split on ";": field 0 is the label and field 2 is the
        /// distance along the axis from its origin. "Door;x;30" places "Door" 30 units along the
        /// axis.
        /// </summary>
        public override void RefreshCncText()
        {
            try
            {
                ClearCollisionObj((int)eFilterTypes.pageTypeCncText);

                foreach (MBaseObj pObj in mMdi.D3DModelCache.objCollection)
                {
                    if (pObj.mIsActiveToView)
                    {
                        string CNCText = mMdi.NcTree.NODE_AttribGet("CNC_Text", pObj.mTreeID);

                        if (!string.IsNullOrEmpty(CNCText))
                        {
                            FormularCut cutForm = new FormularCut(mMdi.NcTree, pObj.mTreeID, ePageTypes.cutTypeNC);
                            EqRay line = cutForm.GetAxis();
                            // Field 1 is not used. A value with fewer than three fields throws at
                            // props[2], and so does a field 2 that cannot be parsed. The catch
                            // logs it, remaining objects get no label, and the redraw is skipped.
                            string[] props = CNCText.Split(new string[] { ";" }, StringSplitOptions.None);

                            VecXYZ normal = new VecXYZ(line.Dir);
                            normal.Normalize();
                            normal *= double.Parse(props[2]);                 

                            TextObj posCollisionObj = new TextObj((line.Org + normal) * 0.01, props[0], mMdi.project.MatDefs.getColor(pObj.mFilterNumber), 18, "Arial");
                            posCollisionObj.mFilterNumber = (int)eFilterTypes.pageTypeCncText;

                            mMdi.D3DModelCache.collisionObjCollection.Add(posCollisionObj);
                        }
                    }
                }

                RefreshCollisionObj();
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        public override void DiscardCncText()
        {
            ClearCollisionObj((int)eFilterTypes.pageTypeCncText);
            RefreshCollisionObj();
        }

        /// <summary>
        /// Labels every active sheet-layer object with its grandparent-level node name, taken with
        /// NODE_GetParentID(id,1), at the axis midpoint.
        /// </summary>
        public override void RefreshRoofLabeling()
        {
            try
            {
                ClearCollisionObj((int)eFilterTypes.pageTypeRoof);

                foreach (MBaseObj pObj in mMdi.D3DModelCache.objCollection)
                {
                    if (pObj.mIsActiveToView && pObj.mFilterNumber == (int)eFilterTypes.pageTypeCutBlechLage)
                    {
                        FormularCut cutForm = new FormularCut(mMdi.NcTree, pObj.mTreeID, ePageTypes.cutTypeNC);
                        EqRay line = cutForm.GetAxis();

                        int parentId = mMdi.NcTree.NODE_GetParentID(pObj.mTreeID, 1);
                        mMdi.NcTree.NODE_SetCurrent(parentId);

                        string additional = "";

                        // When the parent node does not have exactly one client, the first client
                        // gets ".1" and any other gets ".2"; a single client gets no suffix.
                        if (mMdi.NcTree.NODE_ClientGetCnt() != 1)
                        {
                            if (pObj.mTreeID == mMdi.NcTree.NODE_ClientGetID(0))
                            {
                                additional = ".1";
                            }
                            else
                            {
                                additional = ".2";
                            }
                        }       

                        TextObj posCollisionObj = new TextObj((line.Org + line.Dir * 0.5) * 0.01,
                          mMdi.NcTree.NODE_GetName() + additional, Color.Red, 18, "Arial");
                        posCollisionObj.mFilterNumber = (int)eFilterTypes.pageTypeRoof;

                        mMdi.D3DModelCache.collisionObjCollection.Add(posCollisionObj);
                    }
                }

                RefreshCollisionObj();
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        public override void DiscardRoofLabeling()
        {
            ClearCollisionObj((int)eFilterTypes.pageTypeRoof);
            RefreshCollisionObj();
        }

        /// <summary>
        /// Labels profile assemblies with their node name, or in short form with a prefix string
        /// plus the last space-separated word. The two forms use different filter numbers, so each
        /// can be cleared separately.
        /// </summary>
        public override void RefreshWallProps(bool showShort)
        {
            try
            {
                if (showShort)
                {
                    ClearCollisionObj((int)eFilterTypes.pageTypeProfilAssemblyShort);
                }
                else
                {
                    ClearCollisionObj((int)eFilterTypes.pageTypeOutputModelNC);
                }

                foreach (MBaseObj pObj in mMdi.D3DModelCache.objCollection)
                {
                    if (pObj.mIsActiveToView && pObj.mFilterNumber == (int)eFilterTypes.pageTypeProfilAssembly)
                    {
                        FormularCut cutForm = new FormularCut(mMdi.NcTree, pObj.mTreeID, ePageTypes.cutTypeNC);
                        EqRay line = cutForm.GetAxis();

                        mMdi.NcTree.NODE_SetCurrent(pObj.mTreeID);
                        string nodeName = mMdi.NcTree.NODE_GetName();

                        if (showShort)
                        {
                            // For "Wall A 12", parts ends in "12", so the short label is the
                            // looked-up prefix followed by "12".
                            string[] parts = nodeName.Split(new char[]{ ' ' });

                            // The prefix key is "aw" when the current node's "AussenWand"
                            // attribute equals "true"; it is "iw" when the value differs or the
                            // attribute is missing.
                            if (mMdi.NcTree.NODE_AttribGet("AussenWand")?.cVal == "true")
                            {
                                nodeName = mMdi.StrMan.FindStringByKey("aw") + parts[parts.Length - 1];
                            }
                            else
                            {
                                nodeName = mMdi.StrMan.FindStringByKey("iw") + parts[parts.Length - 1];
                            }                          
                        }
                        
                        TextObj posCollisionObj = new TextObj((line.Org + line.Dir * 0.5) * 0.01, nodeName, Color.Red, 18, "Arial");

                        if (showShort)
                        {
                            posCollisionObj.mFilterNumber = (int)eFilterTypes.pageTypeProfilAssemblyShort;
                        }
                        else
                        {
                            posCollisionObj.mFilterNumber = (int)eFilterTypes.pageTypeOutputModelNC;
                        }

                        mMdi.D3DModelCache.collisionObjCollection.Add(posCollisionObj);
                    }
                }

                RefreshCollisionObj();
            }
            catch (System.Exception x)
            {
                Globals.AddError(x);
            }
        }

        /// <summary>
        /// The flag picks which of the two wall label sets is removed, matching the filter numbers
        /// RefreshWallProps gave them.
        /// </summary>
        public override void DiscardWallProps(bool isShort = false)
        {
            if (isShort)
            {
                ClearCollisionObj((int)eFilterTypes.pageTypeProfilAssemblyShort);
            }
            else
            {
                ClearCollisionObj((int)eFilterTypes.pageTypeOutputModelNC);
            }

            RefreshCollisionObj();
        }
    }
}
