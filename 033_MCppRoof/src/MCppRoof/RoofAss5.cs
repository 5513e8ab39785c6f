// Stand-in for the native roof assistant RoofAss5.dll, which the program reaches through
// ProjectData (its callbacks for battens, roof layers, walls, materials, sounds, profiles and
// partial roofs). The assistant is not part of this source; this plain stand-in keeps what the
// program hands it, so that the assistant's dialogs open and the code runs on, and calls no
// callback back, as no native assistant dialog is there to ask for one.
using System;

namespace MCppRoof
{
    public class RoofAss5
    {
        private static MulticastDelegate sBattenCallBack, sRoofLayerCallBack, sWallCallBack, sMaterialCallBack, sSounderCallBack, sProfilCallBack, sRoofPartialCallBack, sStartRoofProfileCallBack;
        private static string[] sCallBackStrings = new string[3];
        private static string sMaterialCallBackString;
        private static IntPtr sRoofProfileCallBackPtr;

        protected RoofAss5()
        {
        }

        public static void SetBattenCallBack(MulticastDelegate callback) { sBattenCallBack = callback; }
        public static void SetRoofLayerCallBack(MulticastDelegate callback) { sRoofLayerCallBack = callback; }
        public static void SetWallCallBack(MulticastDelegate callback) { sWallCallBack = callback; }
        public static void SetMaterialCallBack(MulticastDelegate callback) { sMaterialCallBack = callback; }
        public static void SetSounderCallBack(MulticastDelegate callback) { sSounderCallBack = callback; }
        public static void SetProfilCallBack(MulticastDelegate callback) { sProfilCallBack = callback; }
        public static void SetRoofPartialCallBack(MulticastDelegate callback) { sRoofPartialCallBack = callback; }
        public static void SetStartRoofProfileCallBack(MulticastDelegate callback) { sStartRoofProfileCallBack = callback; }

        /// <summary>
        /// The values a callback hands back to the assistant (tile, ridge or layer name, material,
        /// index).
        /// </summary>
        public static void SetCallBackStrings(string first, string second, string third) { sCallBackStrings = new[] { first, second, third }; }
        public static void SetMaterialCallBackString(string material) { sMaterialCallBackString = material; }
        public static void SetRoofProfileCallBackPtr(IntPtr ptr) { sRoofProfileCallBackPtr = ptr; }

        /// <summary>
        /// The helper always starts; releasing it drops the callbacks and values it was given.
        /// </summary>
        public static bool InitCallBackHelper() { return true; }

        public static void ReleaseCallBackHelper()
        {
            sBattenCallBack = sRoofLayerCallBack = sWallCallBack = sMaterialCallBack = sSounderCallBack = sProfilCallBack = sRoofPartialCallBack = sStartRoofProfileCallBack = null;
            sCallBackStrings = new string[3];
            sMaterialCallBackString = null;
            sRoofProfileCallBackPtr = IntPtr.Zero;
        }
    }
}
