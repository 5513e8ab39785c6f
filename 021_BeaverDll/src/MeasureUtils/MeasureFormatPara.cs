/*
 * Holds the settings that decide how a measurement length becomes text: chain or bund mode,
 * architectural or decimal style, unit, whether to show the unit, decimal places and the inch
 * fraction denominator. Other code copies these settings, stores them as string attributes on a
 * tree node and reads them back under the same attribute names, and uses them to convert
 * centimetre values into the chosen unit. The constructors, the tree reader and the textType
 * setter keep bund mode and the architectural flag from both staying set. The constructors and the
 * reader clear the flag when bund is chosen, and the setter switches bund back to chaining when
 * architectural text is chosen.
 */
using System;

namespace BeaverDll.MeasureUtils
{
	/// <summary>
	/// 测量格式参数
	/// </summary>
	[Serializable]
	public class MeasureFormatPara
	{
		/// <summary>
		/// 测量链/束
		/// </summary>
		public eMeasureTypes mMeasureChainType = eMeasureTypes.chaining;

		/// <summary>
		/// 是否是建筑学测量
		/// <para>建筑学测量时精确到1mm,退化为一般测量时精确到0.1mm</para>
		/// </summary>
		public bool mArchitectMeasure = false;

		/// <summary>
		/// 用建筑学测量时决定单位
		/// <para>退化为一般测量时决定带小数的</para>
		/// </summary>
		public eMeasureUnit mMeasureUnit;

		/// <summary>
		/// 正常测量时决定是否显示单位
		/// </summary>
		public bool mShowUnit = false;

		/// <summary>
		/// 小数点后几位
		/// </summary>
		public int mDecimalPlaces = 1;

		/// <summary>
		/// 英尺英寸的分度位数
		/// </summary>
		public int mDecimalInchFoot = 2;

		/// <summary>
		/// 默认文字格式
		/// </summary>
		public MeasureFormatPara()
		{
		}

		/// <summary>
		/// With bund false nothing is changed, so the field initializers stand. With bund true the
		/// chain type becomes bund and the architectural flag is cleared.
		/// </summary>
		public MeasureFormatPara(bool bund)
		{
			if (bund)
			{
				mMeasureChainType = eMeasureTypes.bund;
				mArchitectMeasure = false;
			}
		}

		/// <summary>
		/// 测量文字格式
		/// </summary>
		public MeasureFormatPara(MeasureFormatPara para)
		{
			mMeasureChainType = para.mMeasureChainType;
			mArchitectMeasure = para.mArchitectMeasure;
			mMeasureUnit = para.mMeasureUnit;
			mShowUnit = para.mShowUnit;
			mDecimalPlaces = para.mDecimalPlaces;
			mDecimalInchFoot = para.mDecimalInchFoot;
			// All fields are copied first, and then the bund rule is applied again, so a copied
			// source in bund mode never yields an architectural copy.
			if (para.mMeasureChainType == eMeasureTypes.bund)
			{
				mArchitectMeasure = false;
			}
		}

		public MeasureFormatPara(eMeasureTypes measureChainType, bool architectMeasure, eMeasureUnit measureUnit, bool showUnit, int decimalPlaces, int decimalInchFoot)
		{
			mMeasureChainType = measureChainType;
			mArchitectMeasure = architectMeasure;
			mMeasureUnit = measureUnit;
			mShowUnit = showUnit;
			mDecimalPlaces = decimalPlaces;
			mDecimalInchFoot = decimalInchFoot;
			if (measureChainType == eMeasureTypes.bund)
			{
				mArchitectMeasure = false;
			}
		}

		/// <summary>
		/// 获取或设置 文字类型
		/// </summary>
		public eMaesureTextTypes textType
		{
			get
			{
				// The text type is derived only from mArchitectMeasure; any other stored state has
				// no effect on it.
				if (mArchitectMeasure) return eMaesureTextTypes.Architecture_mm;
				return eMaesureTextTypes.Decimal;
			}
			set
			{
				// Setting any value other than Architecture_mm clears the flag but leaves the
				// chain type alone. Choosing architectural text while in bund mode switches to
				// chaining.
				mArchitectMeasure = value == eMaesureTextTypes.Architecture_mm;
				if (mArchitectMeasure)
				{
					if (mMeasureChainType == eMeasureTypes.bund)
					{
						mMeasureChainType = eMeasureTypes.chaining;
					}
				}
			}
		}

		/// <summary>
		/// 将测量设置参数写入树
		/// </summary>
		public void WriteParameterToTree(MCppLink.NCTreeStructW tree)
		{
			//测量链
			int val = 0;
			if (this.mMeasureChainType == eMeasureTypes.bund)
			{
				val = 1;
			}
			// Booleans are stored as the strings "1" and "0", and the unit is stored as its
			// integer enum value; ReadParameterFromTree expects these forms.
			tree.NODE_AttribSet("IsBundType", val.ToString(), false);
			//是否为建筑格式
			val = 0;
			if (this.mArchitectMeasure)
			{
				val = 1;
			}
			tree.NODE_AttribSet("ArchMeasure", val.ToString(), false);
			//末段单位
			val = (int)this.mMeasureUnit;
			tree.NODE_AttribSet("Unit", val.ToString(), false);
			//现场测量时的单位
			val = 0;
			if (this.mShowUnit)
			{
				val = 1;
			}
			tree.NODE_AttribSet("ShowUnit", val.ToString(), false);
			//现场测量时的小数位数
			tree.NODE_AttribSet("DecPlaces", this.mDecimalPlaces.ToString(), false);
			//英尺英寸分数的位数
			tree.NODE_AttribSet("DecInchFoot", this.mDecimalInchFoot.ToString(), false);
		}

		/// <summary>
		/// 从树读取
		/// </summary>
		public void ReadParameterFromTree(MCppLink.NCTreeStructW tree)
		{
			//测量链
			bool isBundType = (BeaverDll.Common.NcTreeUtils.GetAttibuteString(tree,"IsBundType")) == "1";
			// Only the exact string "1" selects bund; a missing or different value falls back to
			// chaining.
			this.mMeasureChainType = eMeasureTypes.chaining;
			if (isBundType)
			{
				this.mMeasureChainType = eMeasureTypes.bund;
			}

			//测量格式
			int zIsArchitectMeasure = (int)BeaverDll.Common.NcTreeUtils.GetAttibuteLong(tree, "ArchMeasure");
			// A negative result keeps the architectural default of true. Any non-negative value
			// other than 1 turns it off.
			this.mArchitectMeasure = true;
			if (zIsArchitectMeasure >= 0)
			{
				this.mArchitectMeasure = zIsArchitectMeasure == 1;
			}

			//单位
			int zMeasureUnit = Convert.ToInt32(BeaverDll.Common.NcTreeUtils.GetAttibuteLong(tree, "Unit"));
			// A negative unit value falls back to cm; a non-negative value is cast straight to the
			// enum.
			this.mMeasureUnit = eMeasureUnit.cm;
			if (zMeasureUnit >= 0)
			{
				this.mMeasureUnit = (eMeasureUnit)zMeasureUnit;
			}

			//是否显示单位
			int zShowUnit = (int)BeaverDll.Common.NcTreeUtils.GetAttibuteLong(tree,"ShowUnit");
			this.mShowUnit = false;
			if (zShowUnit >= 0)
			{
				this.mShowUnit = (zShowUnit == 1);
			}

			//小数点后的位数
			int zDecPlaces = Convert.ToInt32(BeaverDll.Common.NcTreeUtils.GetAttibuteLong(tree, "DecPlaces"));
			// Negative decimal places fall back to 1 and a negative fraction denominator falls
			// back to 2. Zero and positive values are kept as read.
			this.mDecimalPlaces = zDecPlaces;
			if (zDecPlaces < 0)
			{
				this.mDecimalPlaces = 1;
			}

			//英尺英寸
			int zDecInchFoot = Convert.ToInt32(BeaverDll.Common.NcTreeUtils.GetAttibuteLong(tree, "DecInchFoot"));
			this.mDecimalInchFoot = zDecInchFoot;
			if (zDecInchFoot < 0)
			{
				this.mDecimalInchFoot = 2;
			}

			// This runs last so bund mode overrides whatever ArchMeasure held; for example, a node
			// with IsBundType "1" and ArchMeasure "1" reads as non-architectural.
			if (this.mMeasureChainType == eMeasureTypes.bund)
			{
				this.mArchitectMeasure = false;
			}
		}
		#region 单位换算
		/// <summary>
		/// 将以厘米为单位的测量值（小数）转换为前面规定的当前单位的测量值
		/// </summary>
		public double ConvertUnitFromCM87(double CMvalue)
		{
			try
			{
				double convertvalue = CMvalue;

				// For example, 254 cm becomes 2540 for mm, 2.54 for m and m_cm, 100 for inch and
				// about 8.33 for foot. cm and any unit without a case, such as inch_foot, return
				// the value unchanged.
				switch (this.mMeasureUnit)
				{
					case eMeasureUnit.mm:
						convertvalue = convertvalue * 10;
						break;
					case eMeasureUnit.dm:
						convertvalue = convertvalue * 0.1;
						break;
					case eMeasureUnit.m:
					case eMeasureUnit.m_cm:
						convertvalue = convertvalue * 0.01;
						break;
					case eMeasureUnit.inch:
						convertvalue = convertvalue / 2.54;
						break;
					case eMeasureUnit.foot:
						convertvalue = convertvalue / 30.48;
						break;
					case eMeasureUnit.yard:
						convertvalue = convertvalue / 91.44;
						break;
					case eMeasureUnit.cm:
					default:
						break;
				}

				return convertvalue;

			}
			catch (Exception exp)
			{
				// Failures are logged and reported as 0, so callers cannot tell an error from a
				// real zero length.
				Common.Globals.AddError(exp);
				return 0;
			}
		}


		#endregion
	}
}
