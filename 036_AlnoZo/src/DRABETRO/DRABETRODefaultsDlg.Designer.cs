using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace DRABETRO
{
	public partial class DRABETRODefaultsDlg : Office2007Form
	{
		private ImportDRABETRO mDRABETRO;

		internal DRABETRODefaultValues Values { get; } = DRABETRODefaultValues.Desirialize();

		public DRABETRODefaultsDlg(ImportDRABETRO aktDRABETRO)
		{
			this.InitializeComponent();
			this.mDRABETRO = aktDRABETRO;

			this.cboMittelPfette_CheckedChanged(null, null);
			this.dbInpWallPlateHeight.dValue = Values.mInfPurlinHeight;
			this.dbInpWallPlateWidth.dValue = Values.mInfPurlinWidth;
			this.dbInpWallPlateDimension.dValue = Values.mInfPurlinGround;
			this.dbSpareHeight.dValue = Values.mRafterHeight;
			this.dbSpareWidth.dValue = Values.mRafterWidth;
			this.dbSpareAxisDimesion.dValue = Values.mMaxRafterDis;
			this.dbWidthMPfette.dValue = Values.mPurlinWidth;
			this.dbHeightMPfette.dValue = Values.mPurlinHeight;
			this.dbPadHeightMPfette.dValue = Values.mPurlinPadHeight;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.mDRABETRO != null)
			{
				this.mDRABETRO.SetDefaultDataFromDlg(this.dbInpWallPlateHeight.dValue, this.dbInpWallPlateWidth.dValue, this.dbInpWallPlateDimension.dValue, this.cbMakeWalls.Checked, this.cbMakeSpares.Checked, this.dbSpareHeight.dValue, this.dbSpareWidth.dValue, this.dbSpareAxisDimesion.dValue);
				if (this.cboMittelPfette.Checked)
				{
					this.mDRABETRO.SetDataMittelpfette(this.dbHeightMPfette.dValue, this.dbWidthMPfette.dValue, this.dbPadHeightMPfette.dValue);
				}
				else
				{
					this.mDRABETRO.SetDataMittelpfette(-1.0, -1.0, -1.0);
				}
			}
			else
			{
				Values.mInfPurlinHeight = this.dbInpWallPlateHeight.dValue;
				Values.mInfPurlinWidth = this.dbInpWallPlateWidth.dValue;
				Values.mInfPurlinGround = this.dbInpWallPlateDimension.dValue;
				Values.mRafterHeight = this.dbSpareHeight.dValue;
				Values.mRafterWidth = this.dbSpareWidth.dValue;
				Values.mMaxRafterDis = this.dbSpareAxisDimesion.dValue;
				Values.mPurlinWidth = this.dbWidthMPfette.dValue;
				Values.mPurlinHeight = this.dbHeightMPfette.dValue;
				Values.mPurlinPadHeight = this.dbPadHeightMPfette.dValue;
				Values.mCreateRafter = this.cbMakeSpares.Checked;
				Values.mCreateInfPurlin = true;
				Values.mCreatePurlin = this.cboMittelPfette.Checked;
				Values.mCreateWalls = this.cbMakeWalls.Checked;
				Values.SerializeMe();
			}
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void btnCancle_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Abort;
			base.Close();
		}

		private void cboMittelPfette_CheckedChanged(object sender, EventArgs e)
		{
			if (this.cboMittelPfette.Checked)
			{
				this.dbHeightMPfette.Enabled = true;
				this.dbWidthMPfette.Enabled = true;
				this.dbPadHeightMPfette.Enabled = true;
				return;
			}
			this.dbHeightMPfette.Enabled = false;
			this.dbWidthMPfette.Enabled = false;
			this.dbPadHeightMPfette.Enabled = false;
		}

		private void cbMakeSpares_CheckedChanged(object sender, EventArgs e)
		{
			if (this.cbMakeSpares.Checked)
			{
				this.dbSpareHeight.Enabled = true;
				this.dbSpareWidth.Enabled = true;
				this.dbSpareAxisDimesion.Enabled = true;
				return;
			}
			this.dbSpareHeight.Enabled = false;
			this.dbSpareWidth.Enabled = false;
			this.dbSpareAxisDimesion.Enabled = false;
		}
	}
}
