using System;
using System.Xml.Serialization;
using MCppLink;

namespace Beaver.Common
{
	/// <summary>
	/// parameters of the cogs of a log cabin, stored in XmlFiles\LogcabinCogParam.xml
	/// </summary>
	[Serializable]
	public class LogcabinCogParam
	{
		public eLogcabinCogTyp mTyp = eLogcabinCogTyp.plane;
		public bool mCogDiaSeperated = false;
		public double mOffsetInDepthCM = 0.0;
		public double mOffsetOnSideCM = 0.0;
		public bool mInvers = false;
		public LogcabinCogDepthParamW mDepthParams = new LogcabinCogDepthParamW();
		// Tiroler
		public double mTirolerLapLen = 0.0;
		public double mTirolerLapPitch = 0.0;
		public int mTirolerMachineSpeed = 0;
		public int mTirolerMachineTool = 0;
		public double mTirFrBr = 0.0;
		public double mTirFrTi = 0.0;
		public double mTirFrRa = 0.0;
		public bool mbTirDia = false;
		// Dichtung
		public double mSealDepth = 0.0;
		public double mSealWidth = 0.0;
		// Fasen
		public double mFBh = 0.0;
		public double mFBv = 0.0;
		public bool mCreateQuill = false;
		// Wetterfalz
		public bool mWeatherGroove = false;
		public double mWeatherGrooveDistance = 0.0;
		public double mWeatherGrooveDepth = 0.0;
		// Öffnungen
		[XmlIgnore]
		public LogcabinApertureParamW mApeParams = new LogcabinApertureParamW();
		public bool mLogcabinApertureParamFromDialog = false;

		/// <summary>
		/// machine numbers of the structures that penetrate the log layers
		/// </summary>
		[XmlIgnore]
		public longArrayW PenetratesFilter { get; set; }

		public bool IsWithStucturePenetrates
		{
			get { return PenetratesFilter != null && PenetratesFilter.Count > 0; }
		}

		public LogcabinCogParam()
		{
		}
	}
}
