/*
 * Serializable chamfer settings: default depth and length, an untyped edge list that starts null
 * until assigned, a position, an entry type and a flag.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using BeaverDll.Common;
using BeaverDll;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class ChamferDlg
	{
		public double mDepth = 2.0;

        public double mLength = 100.0;
 
        public ArrayList mEdges;
        
        public double mPosX;
        public int mEnterType;

		public bool mAdditional;
	}
}
