/*
 * Lets the user pick a component type from a combo box and then its dimensions: either free width,
 * height, quill and chamber values, or a type and size taken from the XML catalogues Joists.xml,
 * Steels.xml and Sheets.xml under Globals.mStandardPath. Picking an entry runs SetControls, which
 * shows the matching panel and records the type. For catalogue types it also loads the XML and
 * refills the type and size combos through FillTypeBox and FillSizeBox. Callers set the type with
 * SetComponentDimType, which selects the matching entry so the same SelectedIndexChanged path
 * runs, and read it back through GetComponentDimType, ComponentTypeName and ComponentName.
 * refreshAllowed is cleared around nested selection changes so that DoRefreshPreview is raised
 * once per change of a combo, not once per combo refilled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using BeaverDll.Common;

namespace DoubleEdit
{
	/// <summary>
	/// Non-layer instances keep the chosen type in a static field shared by all of them, so a
	/// change in one changes what every other non-layer instance reports; layer instances keep
	/// their own copy in mComponentType.
	/// </summary>
	public class ucCompentTypeSelection : UserControl
	{
		/// <summary>
		/// Must be set before Load. It trims the type list to timber, joist, steel and at most one
		/// free type, selects per-instance storage of the type, and makes any entry past index 2
		/// mean free.
		/// </summary>
		public bool IsLayer = false;
		/// <summary>
		/// When false, selection handlers skip DoRefreshPreview; handlers that refill combos save
		/// it, clear it and restore it afterwards, so nested selection changes raise no preview of
		/// their own.
		/// </summary>
		public bool refreshAllowed = true;


		private IContainer components;

		private static eComponentDimType sComponentType;

        private eComponentDimType mComponentType;


        /// <summary>
        /// Holds the XmlDocument loaded by SetControls for joist, steel or sheet; it is reset to
        /// null on each SetControls call so a catalogue never outlives its type.
        /// </summary>
        private object mXMLDoc;

		/// <summary>
		/// Parallel to cboTimberType.Items: entry i is the strongName attribute of item i (for
		/// sheets, the name itself), and ComponentTypeName indexes it with mTimberTypeIndex.
		/// </summary>
		private List<string> mStrongNames;

		/// <summary>
		/// Last type index handled by cboTimberType_SelectedIndexChanged; the handler refills the
		/// size list only when the combo's index differs from it.
		/// </summary>
		private int mTimberTypeIndex;

		/// <summary>
		/// Must be set before Load; when false, Load removes the sheet entry at index 3, which
		/// moves the log profiles down by one.
		/// </summary>
		public bool WithProfileSheets;
		/// <summary>
		/// Type_size name to restore, stored by SetComponentTypToCBO; the fill methods fall back to
		/// it when their own default is not found. Example: "AB_120" picks the type whose text
		/// without spaces is "AB" and the size "120".
		/// </summary>
		private string mDefaultToSet = "";

		private DevComponents.DotNetBar.LabelX lblType;
		public DevComponents.DotNetBar.Controls.ComboBoxEx cboComponentType;
		private DevComponents.Editors.ComboItem iTimber;
		private DevComponents.Editors.ComboItem iJoist;
		private DevComponents.Editors.ComboItem iSteel;
		private DevComponents.Editors.ComboItem iLogCabin1;
		private DevComponents.Editors.ComboItem iLogCabin2;
		private DevComponents.Editors.ComboItem iLogCabin3;
		private DevComponents.Editors.ComboItem iLogCabin4;
		private DevComponents.DotNetBar.LabelX lblWidth;
		private DevComponents.DotNetBar.LabelX lblHeight;
		private DevComponents.DotNetBar.Controls.GroupPanel gpTypeParams;
		private DevComponents.DotNetBar.Controls.GroupPanel gpSteelJoistDim;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.Controls.GroupPanel gpTimberDim;
		private DevComponents.DotNetBar.LabelX lblChamber;
		private DevComponents.DotNetBar.LabelX lblQuill;
		public DevComponents.DotNetBar.Controls.ComboBoxEx cboTimberHeight;
		public DevComponents.DotNetBar.Controls.ComboBoxEx cboTimberType;
		public DoubleBox dbQuill;
		public DoubleBox dbChamber;
		public DoubleBox dbHeight;
		public DoubleBox dbWidth;
		private DevComponents.Editors.ComboItem iLogCabinR;
		private DevComponents.Editors.ComboItem iSheet;

		/// <summary>
		/// Raised at most once per selection change of the type, timber type or height combo, and
		/// only while refreshAllowed is true.
		/// </summary>
		public event EventHandler DoRefreshPreview;

		/// <summary>
		/// These pass the Leave events of the four DoubleBox inputs and the changes of the two
		/// catalogue combos on to the host; they are raised whatever refreshAllowed is.
		/// </summary>
		public event EventHandler DBWidth_Leave;
		public event EventHandler DBHeight_Leave;
		public event EventHandler DBQuill_Leave;
		public event EventHandler DBChamber_Leave;
		public event EventHandler CBOTimberType_SelectedIndexChanged;
		public event EventHandler CBOTimberHeight_SelectedIndexChanged;

        /// <summary>
        /// Writes to the per-instance field for layers and to the static field shared by all
        /// non-layer instances otherwise.
        /// </summary>
        private void SetComponentTypeToMember(eComponentDimType typ)
        {
            if (IsLayer)
                mComponentType = typ;
            else
                sComponentType = typ;
        }
        public ucCompentTypeSelection()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs once, when the control is first loaded, so IsLayer and WithProfileSheets must
		/// already be set.
		/// </summary>
		private void ucCompentTypeSelection_Load(object sender, EventArgs e)
		{
			try
			{
				if (IsLayer)
				{
					// Keeps timber, joist and steel, adds the free types, then keeps only the
					// first of them. A layer therefore offers four entries, or three when the free
					// types file adds nothing.
					while (cboComponentType.Items.Count > 3)
						cboComponentType.Items.RemoveAt(cboComponentType.Items.Count - 1);

					AddFreeTimber();

					while (cboComponentType.Items.Count > 4)
						cboComponentType.Items.RemoveAt(cboComponentType.Items.Count - 1);
					
				}
				else
				{
					// Index 3 is the sheet entry, since InitializeComponent adds it fourth.
					if (WithProfileSheets == false)
						cboComponentType.Items.RemoveAt(3);

					// For non-layers, free types follow the log profiles. SetControls counts the
					// items as in the full list, where any index above 8 is free.
					AddFreeTimber();

				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// SetControls changes other combos whose handlers would raise DoRefreshPreview themselves.
		/// Clearing the flag around it suppresses those, and restoring the saved value also undoes
		/// any change SetControls made to the flag.
		/// </summary>
		private void cboComponentType_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool oldrefreshAllowed = refreshAllowed;
			refreshAllowed = false;
			SetControls();
			refreshAllowed = oldrefreshAllowed;


				// The preview is raised once here, after the panels and lists have been rebuilt.
				if (this.DoRefreshPreview != null && refreshAllowed)
					this.DoRefreshPreview(sender, e);
		}

		/// <summary>
		/// Refills the size list only when the type index really changed, then forwards
		/// CBOTimberType_SelectedIndexChanged in every case, even when nothing changed or the
		/// refill threw.
		/// </summary>
		private void cboTimberType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
                    eComponentDimType dimType = IsLayer ? mComponentType : sComponentType;
                // FillTypeBox sets mTimberTypeIndex before selecting a type, so this check lets it
                // select without a refill.
                if (this.mTimberTypeIndex != this.cboTimberType.SelectedIndex)
				{
					this.mTimberTypeIndex = this.cboTimberType.SelectedIndex;

					bool rLock = refreshAllowed;
					refreshAllowed = false;

					// Sheet sizes are listed as "name bb:value" and other sizes as the nh
					// attribute, so the stored type picks the fill method. With a null default,
					// the fill looks only for the size in mDefaultToSet.
					if (dimType == eComponentDimType.sheet)
						FillSizeBoxSheet(null);
					else
						FillSizeBox(null);

					refreshAllowed = rLock;

					if (this.DoRefreshPreview != null && refreshAllowed)
						this.DoRefreshPreview(sender, e);
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			if (this.CBOTimberType_SelectedIndexChanged != null)
				this.CBOTimberType_SelectedIndexChanged(sender, e);

		}

		/// <summary>
		/// Raises the preview only while refreshAllowed is true, but always forwards the event to
		/// the host.
		/// </summary>
		private void cboTimberHeight_SelectedIndexChanged(object sender, EventArgs e)
		{

			if (this.DoRefreshPreview != null && refreshAllowed)
					this.DoRefreshPreview(sender, e);

			if (this.CBOTimberHeight_SelectedIndexChanged != null)
				this.CBOTimberHeight_SelectedIndexChanged(sender, e);

		}

		private void dbChamber_Leave(object sender, EventArgs e)
		{
			if (this.DBChamber_Leave != null)
				this.DBChamber_Leave(sender, e);
		}

		private void dbHeight_Leave(object sender, EventArgs e)
		{
			if (this.DBHeight_Leave != null)
				this.DBHeight_Leave(sender, e);
		}

        private void dbQuill_Leave(object sender, EventArgs e)
        {
            if (this.DBQuill_Leave != null)
                this.DBQuill_Leave(sender, e);
        }

        private void dbWidth_Leave(object sender, EventArgs e)
		{
			if (this.DBWidth_Leave != null)
				this.DBWidth_Leave(sender, e);
		}

        /// <summary>
        /// Maps the selected index to a dimension type, shows the free or the catalogue panel, and
        /// enables quill and chamber as each type uses them. For catalogue types the type is
        /// recorded before the XML is read, so a failed load is logged and leaves the new type
        /// stored, mXMLDoc null and the catalogue combos unchanged.
        /// </summary>
        private void SetControls()
        {
            try
            {
                // Cleared first so that only a branch that loads a catalogue leaves one in place.
                mXMLDoc = null;

                switch (cboComponentType.SelectedIndex)
                {
                    // Balken
                    case 0:
                        this.gpSteelJoistDim.Visible = false;
                        this.gpTimberDim.Visible = true;

                        // Plain beams use only width and height.
                        this.dbQuill.Enabled = false;
                        this.dbChamber.Enabled = false;

                        lblQuill.Enabled = false;
                        lblChamber.Enabled = false;
                        SetComponentTypeToMember(eComponentDimType.timber);
                        break;
                    // Holzbalkendecke
                    case 1:
                        gpSteelJoistDim.Visible = true;
                        this.gpTimberDim.Visible = false;
                        SetComponentTypeToMember(eComponentDimType.joist);


                        {
                            var doc = new XmlDocument();
                            string filePath = Globals.mStandardPath + "Joists.xml";
                            doc.Load(filePath);
                            this.mXMLDoc = doc;

                            // The empty default matches no item unless one has empty text, so both
                            // fills fall back to mDefaultToSet.
                            this.FillTypeBox("");
                            this.FillSizeBox("");
                        }
                        break;
                    // Stahlbalkendecke
                    case 2:
                        gpSteelJoistDim.Visible = true;
                        gpTimberDim.Visible = false;
                        SetComponentTypeToMember(eComponentDimType.steel);

                        {
                            var doc = new XmlDocument();
                            string filePath = Globals.mStandardPath + "Steels.xml";
                            doc.Load(filePath);
                            this.mXMLDoc = doc;

                            this.FillTypeBox("");
                            this.FillSizeBox("");
                        }
                        break;
                    default:
                        // In a layer, the only entry past steel is the single free type added by
                        // Load.
                        if (IsLayer)
                        {
                            this.gpSteelJoistDim.Visible = false;
                            this.gpTimberDim.Visible = true;
                            this.dbQuill.Enabled = true;
                            this.dbChamber.Enabled = true;
                            this.lblChamber.Enabled = true;
                            this.lblQuill.Enabled = true;
                            SetComponentTypeToMember(eComponentDimType.free);
                        }
                        else
                        {
                            // Once Load has removed the sheet item, every later item is counted one
                            // higher, as in the full list.
                            int itemIndex = this.cboComponentType.SelectedIndex + (this.cboComponentType.Items.Contains(this.iSheet) ? 0 : 1);
                            // Tests the raw index, which is the sheet entry only while
                            // WithProfileSheets kept it in the list.
                            if (this.cboComponentType.SelectedIndex == 3 && this.WithProfileSheets)
                            {
                                this.gpSteelJoistDim.Visible = true;
                                this.gpTimberDim.Visible = false;
                                SetComponentTypeToMember(eComponentDimType.sheet);

                                {
                                    var doc = new XmlDocument();
                                    string filePath = Globals.mStandardPath + "Sheets.xml";
                                    doc.Load(filePath);
                                    this.mXMLDoc = doc;

                                    this.FillTypeBoxSheet("");
                                    this.FillSizeBoxSheet("");
                                }
                            }
                            else
                            {
                                // Example: without the sheet entry, SelectedIndex 3 gives
                                // itemIndex 4 and the first log profile; with it, SelectedIndex 4
                                // gives the same.
                                if (itemIndex == 4)
                                {
                                    this.gpSteelJoistDim.Visible = false;
                                    this.gpTimberDim.Visible = true;
                                    this.dbQuill.Enabled = false;
                                    this.dbChamber.Enabled = true;
                                    this.lblChamber.Enabled = true;
                                    this.lblQuill.Enabled = false;
                                    SetComponentTypeToMember(eComponentDimType.logCabin1);
                                }
                                else
                                {
                                    if (itemIndex == 5)
                                    {
                                        this.gpSteelJoistDim.Visible = false;
                                        this.gpTimberDim.Visible = true;
                                        this.dbQuill.Enabled = true;
                                        this.dbChamber.Enabled = true;
                                        this.lblChamber.Enabled = true;
                                        this.lblQuill.Enabled = true;
                                        SetComponentTypeToMember(eComponentDimType.logCabin2);
                                    }
                                    else
                                    {
                                        if (itemIndex == 6)
                                        {
                                            this.gpSteelJoistDim.Visible = false;
                                            this.gpTimberDim.Visible = true;
                                            this.dbQuill.Enabled = true;
                                            this.dbChamber.Enabled = true;
                                            this.lblChamber.Enabled = true;
                                            this.lblQuill.Enabled = true;
                                            SetComponentTypeToMember(eComponentDimType.logCabin3);
                                        }
                                        else
                                        {
                                            if (itemIndex == 7)
                                            {
                                                this.gpSteelJoistDim.Visible = false;
                                                this.gpTimberDim.Visible = true;
                                                this.dbQuill.Enabled = true;
                                                this.dbChamber.Enabled = true;
                                                this.lblChamber.Enabled = true;
                                                this.lblQuill.Enabled = true;
                                                SetComponentTypeToMember(eComponentDimType.logCabin4);
                                            }
                                            else
                                            {
                                                // The round log uses neither quill nor chamber.
                                                if (itemIndex == 8)
                                                {
                                                    this.gpSteelJoistDim.Visible = false;
                                                    this.gpTimberDim.Visible = true;
                                                    this.dbQuill.Enabled = false;
                                                    this.dbChamber.Enabled = false;
                                                    this.lblChamber.Enabled = false;
                                                    this.lblQuill.Enabled = false;
                                                    SetComponentTypeToMember(eComponentDimType.logCabinR);
                                                }
                                                else if (itemIndex > 8)
                                                {
                                                    this.gpSteelJoistDim.Visible = false;
                                                    this.gpTimberDim.Visible = true;
                                                    this.dbQuill.Enabled = true;
                                                    this.dbChamber.Enabled = true;
                                                    this.lblChamber.Enabled = true;
                                                    this.lblQuill.Enabled = true;
                                                    this.SetComponentTypeToMember(eComponentDimType.free);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #region Komponenten-Parameter

        /// <summary>
        /// Builds the identifier of the current selection: fixed names for beams and log profiles,
        /// strong name plus size for catalogue types, and the combo text for free types. The
        /// catalogue cases throw if no size is selected or the type lists were never filled.
        /// </summary>
        public string ComponentTypeName
        {
            get
            {
                var dimType = IsLayer ? mComponentType : sComponentType;
                switch (dimType)
                {
                    case eComponentDimType.timber:
                        {
                            return "BEAM";
                        }
                    case eComponentDimType.joist:
                        {
                            return mStrongNames[mTimberTypeIndex] + "_" + cboTimberHeight.SelectedItem.ToString();
                        }
                    case eComponentDimType.steel:
                        {
                            return mStrongNames[mTimberTypeIndex] + "_" + cboTimberHeight.SelectedItem.ToString();
                        }
                    case eComponentDimType.sheet:
                        {
                            // Selecting index 0 raises cboTimberHeight_SelectedIndexChanged, which
                            // can raise DoRefreshPreview from inside this getter; an empty size
                            // list throws here.
                            if (cboTimberHeight.SelectedItem == null)
                                this.cboTimberHeight.SelectedIndex = 0;


                            string name = cboTimberHeight.SelectedItem.ToString();
                            // Cuts off the " bb:value" suffix added by FillSizeBoxSheet, stopping
                            // one character before "bb" to drop the space. Example: in "S1 bb:30",
                            // "bb" is at index 3, so the name is "S1".
                            name = name.Substring(0, name.IndexOf("bb") - 1);
                            return mStrongNames[mTimberTypeIndex] + "_" + name;
                        }
                    case eComponentDimType.logCabin1:
                        {
                            return "LogCabin";
                        }
                    case eComponentDimType.logCabin2:
                        {
                            return "LogCabin_2";
                        }
                    case eComponentDimType.logCabin3:
                        {
                            return "LogCabin_3";
                        }
                    case eComponentDimType.logCabin4:
                        {
                            return "LogCabin_4";
                        }
                    case eComponentDimType.logCabinR:
                        {
                            return "RoundLog";
                        }
                    case eComponentDimType.free:
                        {
                            return cboComponentType.SelectedItem.ToString();
                        }
                    default:
                        return "BEAM";
                }
            }
        }

        /// <summary>
        /// Like ComponentTypeName but uses the displayed type text instead of the strong name, and
        /// returns "Balken" for every non-catalogue type.
        /// </summary>
        public string ComponentName
        {
            get
            {
                var dimType = IsLayer ? mComponentType : sComponentType;
                if (dimType == eComponentDimType.joist || dimType == eComponentDimType.steel)
                {
                    return cboTimberType.SelectedItem.ToString() + "_" + cboTimberHeight.SelectedItem.ToString();
                }
                if (dimType == eComponentDimType.sheet)
                {
                    string name = cboTimberHeight.SelectedItem.ToString();
                    name = name.Substring(0, name.IndexOf("bb") - 1);
                    return cboTimberType.SelectedItem.ToString() + "_" + name;
                }
                return "Balken";
            }
        }
        #endregion

        #region Holz-Typen-Anzeige


        /// <summary>
        /// Rebuilds cboTimberType and mStrongNames from the children of the catalogue's first node;
        /// each child needs both a name and a strongName attribute. It then picks the type:
        /// defaultName if found, else the type part of mDefaultToSet, else index 0.
        /// </summary>
        private void FillTypeBox(string defaultName)
		{
			try
			{
				this.cboTimberType.Items.Clear();
				this.mStrongNames = new List<string>();
				// FirstChild is taken as the root, so the catalogue must begin with its root
				// element; an XML declaration would be the first child and yield no entries.
				XmlNode node = (this.mXMLDoc as XmlDocument).FirstChild;
				if (node != null)
				{
					foreach (XmlNode item in node.ChildNodes)
					{

						// A child missing either attribute throws; the exception is logged and
						// both lists stay as filled so far.
						XmlNode nameAttr = item.Attributes.GetNamedItem("name");
						XmlNode strongNameAttr = item.Attributes.GetNamedItem("strongName");
						this.cboTimberType.Items.Add(nameAttr.InnerText);
						this.mStrongNames.Add(strongNameAttr.InnerText);
					}
					if (defaultName != null)
					{
						int selectedTimberTypeIndex = FindTextItem(this.cboTimberType, defaultName);
						if (selectedTimberTypeIndex >= 0)
							this.mTimberTypeIndex = selectedTimberTypeIndex;
						else
						{


							selectedTimberTypeIndex = GetSelectedTimberTypeIndex(mDefaultToSet);
							if (selectedTimberTypeIndex >= 0)
							{
								// Because mTimberTypeIndex is set before SelectedIndex, the change
								// handler sees no change and skips its refill; the explicit call
								// then only forwards CBOTimberType_SelectedIndexChanged.
								this.mTimberTypeIndex = selectedTimberTypeIndex;
								this.cboTimberType.SelectedIndex = this.mTimberTypeIndex;
								cboTimberType_SelectedIndexChanged(null, null);

								// GetSelectedHeightIndex selects the height itself when found;
								// when it is not found this assigns -1, which clears the height
								// selection.
								cboTimberHeight.SelectedIndex = GetSelectedHeightIndex(mDefaultToSet);

								return;

							}
							else
								this.mTimberTypeIndex = 0;

						}
					}
					else
					{
						int selectedTimberTypeIndex = GetSelectedTimberTypeIndex(mDefaultToSet);
						if (selectedTimberTypeIndex >= 0)
						{
							this.mTimberTypeIndex = selectedTimberTypeIndex;
							this.cboTimberType.SelectedIndex = this.mTimberTypeIndex;
							cboTimberType_SelectedIndexChanged(null, null);

							cboTimberHeight.SelectedIndex = GetSelectedHeightIndex(mDefaultToSet);


							return;

						}
						else
						this.mTimberTypeIndex = 0;
					}
					this.cboTimberType.SelectedIndex = this.mTimberTypeIndex;
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}
		/// <summary>
		/// Same as FillTypeBox, except that sheet catalogues have only a name attribute, which
		/// serves as both the shown text and the strong name.
		/// </summary>
		private void FillTypeBoxSheet(string defaultName)
		{
			try
			{
				this.cboTimberType.Items.Clear();
				this.mStrongNames = new List<string>();
				XmlNode node = (this.mXMLDoc as XmlDocument).FirstChild;
				if (node != null)
				{
					foreach (XmlNode item in node.ChildNodes)
					{

						XmlNode nameAttr = item.Attributes.GetNamedItem("name");
						this.cboTimberType.Items.Add(nameAttr.InnerText);
						this.mStrongNames.Add(nameAttr.InnerText);
					}
					if (defaultName != null)
					{
						int selectedTimberTypeIndex = FindTextItem(this.cboTimberType, defaultName);
						if (selectedTimberTypeIndex >= 0)
							this.mTimberTypeIndex = selectedTimberTypeIndex;
						else
						{
							selectedTimberTypeIndex = GetSelectedTimberTypeIndex(mDefaultToSet);
							if (selectedTimberTypeIndex >= 0)
							{
								this.mTimberTypeIndex = selectedTimberTypeIndex;
								this.cboTimberType.SelectedIndex = this.mTimberTypeIndex;
								cboTimberType_SelectedIndexChanged(null, null);

								cboTimberHeight.SelectedIndex = GetSelectedHeightIndex(mDefaultToSet);


								return;

							}
							else
								this.mTimberTypeIndex = 0;

						}
					}
					else
					{
						int selectedTimberTypeIndex = GetSelectedTimberTypeIndex(mDefaultToSet);
						if (selectedTimberTypeIndex >= 0)
						{
							this.mTimberTypeIndex = selectedTimberTypeIndex;
							this.cboTimberType.SelectedIndex = this.mTimberTypeIndex;
							cboTimberType_SelectedIndexChanged(null, null);

							cboTimberHeight.SelectedIndex = GetSelectedHeightIndex(mDefaultToSet);

							return;

						}
					else
						this.mTimberTypeIndex = 0;
					}
					this.cboTimberType.SelectedIndex = this.mTimberTypeIndex;
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// Returns the first catalogue child whose name attribute equals typName. It returns null
		/// when none matches or the lookup throws, as it does while mXMLDoc is null.
		/// </summary>
		private XmlNode FindTypeNode(string typName)
		{
			try
			{
				XmlNode rootNode = (this.mXMLDoc as XmlDocument).FirstChild;
				if (rootNode != null)
				{
					foreach (XmlNode item in rootNode.ChildNodes)
					{
						if (item.Attributes.GetNamedItem("name").InnerText.CompareTo(typName) == 0)
							return item;
					}
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			return null;
		}

		/// <summary>
		/// Returns the index of the first item whose text equals text, or -1.
		/// </summary>
		private int FindTextItem(ComboBox cmb, string text)
		{
			int result = 0;

			foreach (var item in cmb.Items)
			{
				if (item.ToString().CompareTo(text) == 0)
					return result;
				result++;
			}

			return -1;
		}

		/// <summary>
		/// Lists the nh attribute of each child of the selected type's node, skipping children
		/// without one. It then selects defaultSizeText, else the size in mDefaultToSet, else index
		/// 0. If no type node matches, the list is left empty with nothing selected.
		/// </summary>
		private void FillSizeBox(string defaultSizeText)
		{
			try
			{
				this.cboTimberHeight.Items.Clear();
				XmlNode typeNode = this.FindTypeNode(this.cboTimberType.Text);
				if (typeNode != null)
				{
					foreach (XmlNode item in typeNode.ChildNodes)
					{
						XmlNode heightAttr = item.Attributes.GetNamedItem("nh");
						if (heightAttr != null)
						{
							this.cboTimberHeight.Items.Add(heightAttr.InnerText);
						}
					}
					if (defaultSizeText != null)
					{
						int i = FindTextItem(cboTimberHeight, defaultSizeText);
						// A match at index 0 is not taken here. It falls through to the
						// mDefaultToSet lookup, and index 0 is chosen only if that gives 0 or -1;
						// on an empty list selecting 0 throws, and the exception is logged.
						if (i > 0)
							this.cboTimberHeight.SelectedIndex = i;
						else
						{

							i = GetSelectedHeightIndex(mDefaultToSet);
							if (i > 0)
								this.cboTimberHeight.SelectedIndex = i;
							else
							this.cboTimberHeight.SelectedIndex = 0;
						}
					}
					else
					{
						int i = GetSelectedHeightIndex(mDefaultToSet);
						if (i > 0)
							this.cboTimberHeight.SelectedIndex = i;
						else
						this.cboTimberHeight.SelectedIndex = 0;
					}
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}
		/// <summary>
		/// Lists each child with a name attribute as "name bb:value", with nothing after "bb:" when
		/// the bb attribute is missing; ComponentTypeName relies on the " bb" marker to cut the
		/// name back out. Selection follows the same order as FillSizeBox.
		/// </summary>
		private void FillSizeBoxSheet(string defaultSizeText)
		{
			try
			{
				this.cboTimberHeight.Items.Clear();
				XmlNode typeNode = this.FindTypeNode(this.cboTimberType.Text);
				if (typeNode != null)
				{
					foreach (XmlNode item in typeNode.ChildNodes)
					{
						XmlAttributeCollection attributes = item.Attributes;
						XmlNode nameAttr = attributes.GetNamedItem("name");
						XmlNode bbAttr = attributes.GetNamedItem("bb");
						if (nameAttr != null)
						{
							this.cboTimberHeight.Items.Add(nameAttr.InnerText + " bb:" + ((bbAttr != null) ? bbAttr.InnerText : null));
						}
					}
					if (defaultSizeText != null)
					{
						int i = FindTextItem(cboTimberHeight, defaultSizeText);
						if (i > 0)
							this.cboTimberHeight.SelectedIndex = i;
						else
						{


							i = GetSelectedHeightIndex(mDefaultToSet);
							if (i > 0)
								this.cboTimberHeight.SelectedIndex = i;
							else
							this.cboTimberHeight.SelectedIndex = 0;
						}
					}
					else
					{

						int i = GetSelectedHeightIndex(mDefaultToSet);
						if (i > 0)
							this.cboTimberHeight.SelectedIndex = i;
						else
						this.cboTimberHeight.SelectedIndex = 0;
					}
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}
		#endregion

		/// <summary>
		/// Selects the combo entry for the stored type, and the change then runs SetControls
		/// through cboComponentType_SelectedIndexChanged. Assigning the index that is already
		/// selected raises no change event, so SetControls does not run again.
		/// </summary>
		private void SetComponentTypToCBO(string freeTypeName)
		{
            // Once Load has removed the sheet item, the log profiles sit one lower.
            int shift = cboComponentType.Items.Contains(iSheet) ? 0 : 1;
            switch (IsLayer ? mComponentType : sComponentType)
            {
                case eComponentDimType.timber:
                    if (cboComponentType.SelectedIndex != 0)
                        cboComponentType.SelectedIndex = 0;
                    break;
                case eComponentDimType.joist:
                    // Stored before the selection changes, because the SetControls run this
                    // triggers reads it in the fill methods.
                    mDefaultToSet = freeTypeName;
                    cboComponentType.SelectedIndex = 1;
                    break;
                case eComponentDimType.steel:
                    mDefaultToSet = freeTypeName;
                    cboComponentType.SelectedIndex = 2;
                    break;
                case eComponentDimType.sheet:
                    mDefaultToSet = freeTypeName;
                    cboComponentType.SelectedIndex = 3;
                    break;
                case eComponentDimType.logCabin1:
                    cboComponentType.SelectedIndex = 4 - shift;
                    break;
                case eComponentDimType.logCabin2:
                    cboComponentType.SelectedIndex = 5 - shift;
                    break;
                case eComponentDimType.logCabin3:
                    cboComponentType.SelectedIndex = 6 - shift;
                    break;
                case eComponentDimType.logCabin4:
                    cboComponentType.SelectedIndex = 7 - shift;
                    break;
                case eComponentDimType.logCabinR:
                    cboComponentType.SelectedIndex = 8 - shift;
                    break;
                case eComponentDimType.free:
                    {
                        // A layer has a single free entry at index 3; the loop below cannot run
                        // for it, because a layer list holds at most four items.
                        if (IsLayer)
                            cboComponentType.SelectedIndex = 3;

                        // Starting at 8 covers free types with and without the sheet entry, whose
                        // first free type sits at 9 or 8. If no name matches, a non-layer keeps
                        // its current selection.
                        for (int i = 8; i < cboComponentType.Items.Count; i++)
                        {
                            if (freeTypeName == cboComponentType.Items[i].ToString())
                            {
                                cboComponentType.SelectedIndex = i;
                                return;
                            }
                        }


                        break;
                    }
            }
		}

        /// <summary>
        /// Compares the part of typeName before the first '_' with each type text after removing
        /// its spaces. Example: "AB_120" gives "AB", which matches an item "A B"; the result is -1
        /// when nothing matches.
        /// </summary>
        private int GetSelectedTimberTypeIndex(string typeName)
		{
			int index = 0;
			bool rLock = this.refreshAllowed;
			string name = typeName.Split('_')[0];
			foreach (var item in this.cboTimberType.Items)
			{
				string name2 = item.ToString().Replace(" ", "");
				if (name.Equals(name2))
				{
					return index;
				}
				index++;
			}
			refreshAllowed = rLock;
			return -1;
		}
		/// <summary>
		/// Removes the selected type text (without spaces) and every '_' from typeName, then
		/// compares the rest with each size text. Example: with type "A B", "AB_120" leaves "120".
		/// On a match it also selects that size and clears refreshAllowed until a caller restores
		/// its saved value; with no type selected it throws.
		/// </summary>
		private int GetSelectedHeightIndex(string typeName)
		{

			int index = 0;
			string s = typeName.Replace(cboTimberType.SelectedItem.ToString().Replace(" ", ""), "").Replace("_", "");
			foreach (var item in this.cboTimberHeight.Items)
			{
				if (s == item.ToString())
				{
					this.refreshAllowed = false;
					this.cboTimberHeight.SelectedIndex = index;
				
					return index;
				}
				index++;
			}


			return -1;
		}


		/// <summary>
		/// Reads the same field that SetComponentTypeToMember writes.
		/// </summary>
		public eComponentDimType GetComponentDimType()
		{
			if (IsLayer)
				return mComponentType;
			return sComponentType;
		}

        /// <summary>
        /// Stores value in the field for this kind of instance and updates the combo only when the
        /// type changed, when a free type's name differs from the selected text, or when nothing is
        /// selected yet. For non-layers the field is static, so if another instance already stored
        /// the same value, this one updates its combo only while it has no selection.
        /// </summary>
        public void SetComponentDimType(eComponentDimType value, string freeTypeName)
		{
			bool setToCtrl = false;

            if (IsLayer)
            {
                if (mComponentType != value)
                {
                    setToCtrl = true;
                    mComponentType = value;
                }
            }
            else
            {
                if (sComponentType != value)
                {
                    setToCtrl = true;
                    sComponentType = value;
                }
            }

                if (!setToCtrl && this.cboComponentType.SelectedIndex != -1 && value == eComponentDimType.free
                    && freeTypeName != null && freeTypeName != string.Empty && this.cboComponentType.SelectedItem.ToString() != freeTypeName)
                    setToCtrl = true;

            if (setToCtrl || this.cboComponentType.SelectedIndex == -1)
				SetComponentTypToCBO(freeTypeName);




		}
		/// <summary>
		/// Reads the free types file line by line in UTF-16 and, after each "[Bauteiltyp]" line,
		/// adds the next line minus its first five characters as a type entry. A missing file adds
		/// nothing. A following line shorter than five characters, or a header on the last line,
		/// throws and stops the reading but keeps the entries already added.
		/// </summary>
		private void AddFreeTimber()
		{
			try
			{
				if (File.Exists(Globals.mStandardPath + "Deu_Achsbauteile.wbt"))
				{
					using (StreamReader stream = new StreamReader(Globals.mStandardPath + "Deu_Achsbauteile.wbt", Encoding.Unicode))
					{
						while (!stream.EndOfStream)
						{
							string line = stream.ReadLine();
							if (line == "[Bauteiltyp]")
							{
								line = stream.ReadLine();
								line = line.Substring(5);
								this.cboComponentType.Items.Add(line);
								continue;
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		public void SetComponentTypeEnable(bool enable)
		{
			this.cboComponentType.Enabled = enable;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Adds the type entries in the order timber, joist, steel, sheet, four log profiles and
		/// round log; Load, SetControls and SetComponentTypToCBO all depend on these indexes.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCompentTypeSelection));
            lblType = new DevComponents.DotNetBar.LabelX();
            cboComponentType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.iTimber = new DevComponents.Editors.ComboItem();
            this.iJoist = new DevComponents.Editors.ComboItem();
            this.iSteel = new DevComponents.Editors.ComboItem();
            this.iLogCabin1 = new DevComponents.Editors.ComboItem();
            this.iLogCabin2 = new DevComponents.Editors.ComboItem();
            this.iLogCabin3 = new DevComponents.Editors.ComboItem();
            this.iLogCabin4 = new DevComponents.Editors.ComboItem();
            this.iSheet = new DevComponents.Editors.ComboItem();
            this.iLogCabinR = new DevComponents.Editors.ComboItem();
            lblWidth = new DevComponents.DotNetBar.LabelX();
            lblHeight = new DevComponents.DotNetBar.LabelX();
            gpTypeParams = new DevComponents.DotNetBar.Controls.GroupPanel();
            gpSteelJoistDim = new DevComponents.DotNetBar.Controls.GroupPanel();
            cboTimberHeight = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            cboTimberType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            gpTimberDim = new DevComponents.DotNetBar.Controls.GroupPanel();
            dbQuill = new DoubleBox();
            dbChamber = new DoubleBox();
            lblChamber = new DevComponents.DotNetBar.LabelX();
            lblQuill = new DevComponents.DotNetBar.LabelX();
            dbHeight = new DoubleBox();
            dbWidth = new DoubleBox();
            gpTypeParams.SuspendLayout();
            gpSteelJoistDim.SuspendLayout();
            gpTimberDim.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblType
            // 
            // 
            // 
            // 
            this.lblType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            this.lblType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cboComponentType
            // 
            this.cboComponentType.DisplayMember = "Text";
            this.cboComponentType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboComponentType.FormattingEnabled = true;
            resources.ApplyResources(this.cboComponentType, "cboComponentType");
            this.cboComponentType.Items.AddRange(new object[] {
            this.iTimber,
            this.iJoist,
            this.iSteel,
            this.iSheet,
            this.iLogCabin1,
            this.iLogCabin2,
            this.iLogCabin3,
            this.iLogCabin4,
            this.iLogCabinR});
            this.cboComponentType.Name = "cboComponentType";
            this.cboComponentType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboComponentType.SelectedIndexChanged += new System.EventHandler(this.cboComponentType_SelectedIndexChanged);
            // 
            // iTimber
            // 
            resources.ApplyResources(this.iTimber, "iTimber");
            // 
            // iJoist
            // 
            resources.ApplyResources(this.iJoist, "iJoist");
            // 
            // iSteel
            // 
            resources.ApplyResources(this.iSteel, "iSteel");
            // 
            // iLogCabin1
            // 
            resources.ApplyResources(this.iLogCabin1, "iLogCabin1");
            // 
            // iLogCabin2
            // 
            resources.ApplyResources(this.iLogCabin2, "iLogCabin2");
            // 
            // iLogCabin3
            // 
            resources.ApplyResources(this.iLogCabin3, "iLogCabin3");
            // 
            // iLogCabin4
            // 
            resources.ApplyResources(this.iLogCabin4, "iLogCabin4");
            // 
            // iSheet
            // 
            resources.ApplyResources(this.iSheet, "iSheet");
            // 
            // iLogCabinR
            // 
            resources.ApplyResources(this.iLogCabinR, "iLogCabinR");
            // 
            // lblWidth
            // 
            // 
            // 
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblHeight
            // 
            // 
            // 
            // 
            this.lblHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeight, "lblHeight");
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpTypeParams
            // 
            // 
            // 
            // 
            this.gpTypeParams.Style.BackColorGradientAngle = 90;
            this.gpTypeParams.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpTypeParams.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpTypeParams.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTypeParams.Style.BorderBottomWidth = 1;
            this.gpTypeParams.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpTypeParams.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTypeParams.Style.BorderLeftWidth = 1;
            this.gpTypeParams.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTypeParams.Style.BorderRightWidth = 1;
            this.gpTypeParams.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTypeParams.Style.BorderTopWidth = 1;
            this.gpTypeParams.Style.CornerDiameter = 4;
            this.gpTypeParams.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpTypeParams.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpTypeParams.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpTypeParams.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpTypeParams.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpTypeParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpTypeParams.Controls.Add(this.gpSteelJoistDim);
            this.gpTypeParams.Controls.Add(this.gpTimberDim);
            this.gpTypeParams.Controls.Add(this.cboComponentType);
            this.gpTypeParams.Controls.Add(this.lblType);
            this.gpTypeParams.DrawTitleBox = false;
            resources.ApplyResources(this.gpTypeParams, "gpTypeParams");
            this.gpTypeParams.Name = "gpTypeParams";
            // 
            // 
            // 
            this.gpTypeParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpTypeParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpSteelJoistDim
            // 
            // 
            // 
            // 
            this.gpSteelJoistDim.Style.BackColorGradientAngle = 90;
            this.gpSteelJoistDim.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSteelJoistDim.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSteelJoistDim.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSteelJoistDim.Style.BorderBottomWidth = 1;
            this.gpSteelJoistDim.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSteelJoistDim.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSteelJoistDim.Style.BorderLeftWidth = 1;
            this.gpSteelJoistDim.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSteelJoistDim.Style.BorderRightWidth = 1;
            this.gpSteelJoistDim.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSteelJoistDim.Style.BorderTopWidth = 1;
            this.gpSteelJoistDim.Style.CornerDiameter = 4;
            this.gpSteelJoistDim.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSteelJoistDim.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSteelJoistDim.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSteelJoistDim.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpSteelJoistDim.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSteelJoistDim.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpSteelJoistDim.Controls.Add(this.cboTimberHeight);
            this.gpSteelJoistDim.Controls.Add(this.cboTimberType);
            this.gpSteelJoistDim.Controls.Add(this.labelX3);
            this.gpSteelJoistDim.Controls.Add(this.labelX4);
            resources.ApplyResources(this.gpSteelJoistDim, "gpSteelJoistDim");
            this.gpSteelJoistDim.Name = "gpSteelJoistDim";
            // 
            // 
            // 
            this.gpSteelJoistDim.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpSteelJoistDim.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cboTimberHeight
            // 
            this.cboTimberHeight.DisplayMember = "Text";
            this.cboTimberHeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTimberHeight.FormattingEnabled = true;
            resources.ApplyResources(this.cboTimberHeight, "cboTimberHeight");
            this.cboTimberHeight.Name = "cboTimberHeight";
            this.cboTimberHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboTimberHeight.SelectedIndexChanged += new System.EventHandler(this.cboTimberHeight_SelectedIndexChanged);
            // 
            // cboTimberType
            // 
            this.cboTimberType.DisplayMember = "Text";
            this.cboTimberType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTimberType.FormattingEnabled = true;
            resources.ApplyResources(this.cboTimberType, "cboTimberType");
            this.cboTimberType.Name = "cboTimberType";
            this.cboTimberType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboTimberType.SelectedIndexChanged += new System.EventHandler(this.cboTimberType_SelectedIndexChanged);
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpTimberDim
            // 
            // 
            // 
            // 
            this.gpTimberDim.Style.BackColorGradientAngle = 90;
            this.gpTimberDim.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpTimberDim.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpTimberDim.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTimberDim.Style.BorderBottomWidth = 1;
            this.gpTimberDim.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpTimberDim.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTimberDim.Style.BorderLeftWidth = 1;
            this.gpTimberDim.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTimberDim.Style.BorderRightWidth = 1;
            this.gpTimberDim.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTimberDim.Style.BorderTopWidth = 1;
            this.gpTimberDim.Style.CornerDiameter = 4;
            this.gpTimberDim.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpTimberDim.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpTimberDim.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpTimberDim.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpTimberDim.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpTimberDim.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpTimberDim.Controls.Add(this.dbQuill);
            this.gpTimberDim.Controls.Add(this.dbChamber);
            this.gpTimberDim.Controls.Add(this.lblChamber);
            this.gpTimberDim.Controls.Add(this.lblQuill);
            this.gpTimberDim.Controls.Add(this.dbHeight);
            this.gpTimberDim.Controls.Add(this.dbWidth);
            this.gpTimberDim.Controls.Add(this.lblWidth);
            this.gpTimberDim.Controls.Add(this.lblHeight);
            resources.ApplyResources(this.gpTimberDim, "gpTimberDim");
            this.gpTimberDim.Name = "gpTimberDim";
            // 
            // 
            // 
            this.gpTimberDim.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpTimberDim.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbQuill
            // 
            this.dbQuill.CreateMeasureText = true;
            this.dbQuill.decimalPlaces = 0;
            this.dbQuill.dValue = 0D;
            resources.ApplyResources(this.dbQuill, "dbQuill");
            this.dbQuill.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbQuill.Name = "dbQuill";
            this.dbQuill.Leave += new System.EventHandler(this.dbQuill_Leave);
            // 
            // dbChamber
            // 
            this.dbChamber.CreateMeasureText = true;
            this.dbChamber.decimalPlaces = 0;
            this.dbChamber.dValue = 0D;
            resources.ApplyResources(this.dbChamber, "dbChamber");
            this.dbChamber.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbChamber.Name = "dbChamber";
            this.dbChamber.Leave += new System.EventHandler(this.dbChamber_Leave);
            // 
            // lblChamber
            // 
            // 
            // 
            // 
            this.lblChamber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblChamber, "lblChamber");
            this.lblChamber.Name = "lblChamber";
            this.lblChamber.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblQuill
            // 
            // 
            // 
            // 
            this.lblQuill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblQuill, "lblQuill");
            this.lblQuill.Name = "lblQuill";
            this.lblQuill.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dbHeight
            // 
            this.dbHeight.CreateMeasureText = true;
            this.dbHeight.decimalPlaces = 0;
            this.dbHeight.dValue = 0D;
            resources.ApplyResources(this.dbHeight, "dbHeight");
            this.dbHeight.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbHeight.Name = "dbHeight";
            this.dbHeight.Leave += new System.EventHandler(this.dbHeight_Leave);
            // 
            // dbWidth
            // 
            this.dbWidth.CreateMeasureText = true;
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0D;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbWidth.Name = "dbWidth";
            this.dbWidth.Leave += new System.EventHandler(this.dbWidth_Leave);
            // 
            // ucCompentTypeSelection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gpTypeParams);
            this.Name = "ucCompentTypeSelection";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ucCompentTypeSelection_Load);
            gpTypeParams.ResumeLayout(false);
            gpSteelJoistDim.ResumeLayout(false);
            gpTimberDim.ResumeLayout(false);
            gpTimberDim.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
