/*
 * Holds the settings for one separated roof field: plane side, beam orientation, material, beam
 * section in cm, start and end positions, rotation and the inputs for structural calculation. The
 * class is serializable, but mAxisCol and mTemplateComponent are excluded from XML output. Copy
 * moves the values from one instance to another. Fieldbroad turns the stored start and end X
 * positions into a width. The virtual axis distance getters return null at this level.
 */
using System;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;
using Beaver.Commands;
using MaterialDlg;
using DoubleEdit;
using VelveRix;

namespace Beaver.Common.Roof
{
    /// <summary>
    /// アウトトリガー・インナートリガー部
    /// </summary>
    [Serializable()]
    public class FieldSeperateParam
    {
        public bool mPlaneIsOnTop = true;
        public Beaver.Commands.eBeamOrientation mBeamOrientation = Beaver.Commands.eBeamOrientation.right_angeled;
        public string mMaterial = "NH S 10";
        public bool mFixStart = true;
        public bool mFixEnd = true;
        public double mCntSep;//cm
        public double mBeamWidth = 10;//cm
        public double mBeamHeight = 20;//cm
        public double mEndPosCM = 400.0;//cm
        /// <summary>
        /// Protected, so code outside the class and its subclasses reaches it through AxisMeasure,
        /// and Copy carries it over with the other fields.
        /// </summary>
        protected double mAxisMeasure = 75.0;//cm

        //**************ダイアログ拡張用追加項目*******************
        public double mStartPosCM;//フィールド始点のX座標 cm
        public double mAngleZ; //フィールド正面図での回転角度

        //ダイアログで入力された水平方向の変形点座標を入れておくリスト
        //node.Xが屋根面上でのX位置。これをフィールド構築時にRayCollに落とし込む
        [System.Xml.Serialization.XmlIgnore]
        public BeaverDll.Common.EqRayCollection mAxisCol;

        public double AxisMeasure
        {
            get { return mAxisMeasure; }
            set { mAxisMeasure = value; }
        }
        //真ん丸ビームを配置するが、その配置するスパンのX方向距離リスト
        public virtual BeaverDll.Common.doubleCollection GetAxisDists()
        {
            // This level has no axis spans, so callers must be ready for a null collection.
            return null;
        }
        public virtual BeaverDll.Common.doubleCollection GetAxisDistsInTrapezoidWings()
        {
            return null;
        }
        public DoubleEdit.eComponentDimType mCompoDimType;

        //**************ダイアログ拡張用追加項目ここまで***********

        //**************構造計算入力用追加項目********************
        public double mCntBeams;//ビームの本数マクロ(=0は本数未定(0の時はマクロとして内部で設定するものとする))
        /// <summary>
        /// Because of XmlIgnore, an instance read back from XML has no template component until one
        /// is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BeaverDll.View3D.XModel.MBaseObj mTemplateComponent;
        public string mCompoDimTypeName = "BEAM";
        public double mSuppHeight;//フィールド上がりの高さ
        public double mOverhang1;//始点側オーバーハングの長さ
        public double mOverhang2;//終点側オーバーハングの長さ
        public double mChamber = 0.5;//角面とりサイズ(cm)
        public double mQuill = 0.8;//上端蹴込み(cm)
        //**************構造計算入力用追加項目ここまで********************
        #region コピー
        protected void Copy(FieldSeperateParam pDes, FieldSeperateParam pSrc)
        {
            // Each value is assigned field by field from pSrc to pDes, and pSrc itself is left
            // unchanged.
            pDes.mPlaneIsOnTop = pSrc.mPlaneIsOnTop;
            pDes.mBeamOrientation = pSrc.mBeamOrientation;
            pDes.mMaterial = pSrc.mMaterial;
            pDes.mFixStart = pSrc.mFixStart;
            pDes.mFixEnd = pSrc.mFixEnd;
            pDes.mCntSep = pSrc.mCntSep;
            pDes.mBeamWidth = pSrc.mBeamWidth;
            pDes.mBeamHeight = pSrc.mBeamHeight;
            pDes.mAxisMeasure = pSrc.mAxisMeasure;

            pDes.mStartPosCM = pSrc.mStartPosCM;
            pDes.mEndPosCM = pSrc.mEndPosCM;
            pDes.mAxisCol = pSrc.mAxisCol;

            pDes.mCntBeams = pSrc.mCntBeams;
            pDes.mAngleZ = pSrc.mAngleZ;
            pDes.mSuppHeight = pSrc.mSuppHeight;
            pDes.mOverhang1 = pSrc.mOverhang1;
            pDes.mOverhang2 = pSrc.mOverhang2;
            pDes.mBeamOrientation = pSrc.mBeamOrientation;
            pDes.mCompoDimType = pSrc.mCompoDimType;
            pDes.mCompoDimTypeName = pSrc.mCompoDimTypeName;
            pDes.mChamber = pSrc.mChamber;
            pDes.mQuill = pSrc.mQuill;
        }
        #endregion
        /// <summary>
        /// The width is the end position minus the start position, both in cm. For example, with
        /// start 0 and the default end of 400, the width is 400.
        /// </summary>
        public double Fieldbroad
        {
            get
            {
                return mEndPosCM - mStartPosCM;
            }
            set
            {
                // Start stays fixed and the end moves. With start 50, setting 300 gives end 350,
                // so set mStartPosCM first, or a later start change alters the width.
                mEndPosCM = mStartPosCM + value;
            }
        }
    }
}
