/*
 * Saves the building wizard settings to an XML file under the standard path and restores them from
 * it, and also defines a small record for tree nodes. Constructing with true copies the saved
 * values onto the new instance. SerializeMe writes the current instance back to the same file.
 * Errors in either direction go to Globals.AddError rather than being thrown.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Beaver.Common;
using BeaverDll.Common;
namespace Beaver.Forms.Generell
{
	[Serializable]
	public class BuildingWizardDef
	{
		public bool mIntegrateInStorey;

		public bool mCreateWalls = true;

		public bool mCreateBasPlate = true;

		public bool mCreateWallPartition = true;

		public WizardBuilding mBuilding = new WizardBuilding();

		public BuildingWizardDef()
		{
		}

		/// <summary>
		/// With false, or when the file is missing, the field defaults stay in place.
		/// </summary>
		public BuildingWizardDef(bool deserialize)
		{
			if (deserialize)
			{
				DeseriallizeMe();
			}
		}

		private void DeseriallizeMe()
		{
			FileStream fileStream = null;
			try
			{
				if (File.Exists(Globals.mStandardPath + "XmlFiles\\BuildingWizardDef.xml"))
				{
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(BuildingWizardDef));
					fileStream = new FileStream(Globals.mStandardPath + "XmlFiles\\BuildingWizardDef.xml", FileMode.Open);
					// Deserializing yields a separate instance, so its fields are copied onto this
					// one one by one, and any new field must also be copied here.
					BuildingWizardDef buildingWizardDef = (BuildingWizardDef)xmlSerializer.Deserialize(fileStream);
					mIntegrateInStorey = buildingWizardDef.mIntegrateInStorey;
					mCreateWalls = buildingWizardDef.mCreateWalls;
					mCreateBasPlate = buildingWizardDef.mCreateBasPlate;
					mCreateWallPartition = buildingWizardDef.mCreateWallPartition;
					mBuilding = buildingWizardDef.mBuilding;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				// Closing in finally releases the file even when deserialization throws.
				fileStream?.Close();
			}
		}

		public void SerializeMe()
		{
			StreamWriter streamWriter = null;
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(BuildingWizardDef));
				// Because append is false, any existing settings file is overwritten completely.
				streamWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\BuildingWizardDef.xml", append: false);
				xmlSerializer.Serialize(streamWriter, this);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				streamWriter?.Close();
			}
		}
	}
}
namespace Beaver.Forms.Generell
{
	public struct NodeDetails
	{
		public eTreeSection mSection;

		public string[] mListItems;

		public int mBasicID;

		public int mNodeID;

		public int mListIndex;

		public NodeDetails(eTreeSection section, int nodeID, int listIndex)
		{
			mSection = section;
			// Each node starts with five null list entries and a basic ID of zero.
			mListItems = new string[5];
			mBasicID = 0;
			mNodeID = nodeID;
			mListIndex = listIndex;
		}
	}
}
