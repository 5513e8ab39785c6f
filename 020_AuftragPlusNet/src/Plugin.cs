/*
 * Adds an export button to the host's menu; clicking it turns dialog choices into an XML order
 * file, records its path in an ini file and starts an external program on it. Initialize creates
 * the shared XMLManager that the click handler passes to the options dialog and writes through, so
 * Initialize must succeed first. CreateInterfaceFile runs the host's export object and hands the
 * writer to WriteXmlFile, which emits an address block and one Section per checked tree node.
 * After the writer is closed, a SoundControl check decides whether OutputV replaces the file with
 * a DES-encrypted copy.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Drawing;
using System.Diagnostics;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using VelveRix;
using BeaverDll;
using BeaverDll.Common;

using AuftragPlusNet.Forms;
using AuftragPlusNet.Options;

namespace AuftragPlusNet
{
	public class Plugin : RaltaliaInterface
	{
		/// <summary>
		/// Recreated on every click and handed to the options dialog, so no text state carries over
		/// between exports.
		/// </summary>
		private ListsStringManager		mStrMan;
		/// <summary>
		/// Set once in Initialize. Each click both hands it to the options dialog and writes the
		/// second XML file through it, so a click before a successful Initialize finds it null and
		/// only logs the exception.
		/// </summary>
		private XMLManager				mXmlMan;

		/// <summary>
		/// Filled in Initialize from the host's path interface.
		/// </summary>
		private string mWindowsSystemPath = string.Empty;
		private string mWabIniFile = string.Empty;
		private string mWabProcessCommand = string.Empty;
		private string mWabProcessParameter = string.Empty;
		private string mWabInstallPath = string.Empty;
		/// <summary>
		/// FoundWab reads this value; while it is none, SetWabIni leaves the ini untouched and
		/// returns false.
		/// </summary>
		private eWabArt mWabArt = eWabArt.none;
		
		private bool FoundWab { get { return mWabArt != eWabArt.none; } }
		
		public Plugin()
		{
		}
		
		/// <summary>
		/// Registers the export button with the host and then returns the base result. Any
		/// exception is logged and reported as false, so a failure after AddNewMenuItem can leave
		/// the button registered although false is returned.
		/// </summary>
		public override bool Initialize()
		{
			try
			{
				IPath PathInterface = null;
				PathInterface = Raltalia.getPath();
				
				// Besten Pfad ermitteln.
				mWindowsSystemPath = PathInterface.GetWindowsSystemPath();
				
				// Setup continues only if at least one of these sound ids is listed. When none is,
				// false is returned before any menu entry or XMLManager exists.
				if( !BeaverDll.Sounds.SoundControl.s_IsSoundListed( 7000 )
					&& !BeaverDll.Sounds.SoundControl.s_IsSoundListed( 7001 )
					&& !BeaverDll.Sounds.SoundControl.s_IsSoundListed( 7002 )
					&& !BeaverDll.Sounds.SoundControl.s_IsSoundListed( 7022 )
					&& !BeaverDll.Sounds.SoundControl.s_IsSoundListed( 7003 )
					&& !BeaverDll.Sounds.SoundControl.s_IsSoundListed( 7004 )
					&& !BeaverDll.Sounds.SoundControl.s_IsSoundListed( 7005 )
					&& !BeaverDll.Sounds.SoundControl.s_IsSoundListed( 7006 ) )
					return false;
				
				// The menu bitmap and the button icon both load the same embedded resource,
				// resolved relative to the Plugin type's namespace.
				Bitmap OutputTypeIcon = new Bitmap( typeof( Plugin ), "Images.Elsavia.ico");
				ButtonItem OutputTypeButto = new ButtonItem("Export ElsaVia alt", "Export ElsaVia alt");
				OutputTypeButto.Icon =	new System.Drawing.Icon( typeof( Plugin ), "Images.Elsavia.ico" );
				OutputTypeButto.Click += new EventHandler( this.Click_OutputXml );
				
				Raltalia.AddNewMenuItem("menuItemProgrammSettings", true, OutputTypeButto, OutputTypeIcon);
				// Must exist before any click, because Click_OutputXml passes it to the dialog and
				// writes through it.
				mXmlMan = new XMLManager();
				return base.Initialize();
			}
			catch(Exception e)
			{
				Globals.AddError( e );
			}
			return false;
		}
		
		//////////////////////////////////////////////////////////////////////
		// Klick in Raltalia - VISK / Elsavia
		//////////////////////////////////////////////////////////////////////
		public void Click_OutputXml( Object sender, EventArgs args )
		{
			// Chains the options dialog, the target file choice, the interface file, the XML
			// written through mXmlMan and the program start. Cancelling either dialog or an empty
			// project path ends it silently, and exceptions are logged.
			try
			{
				mStrMan = new ListsStringManager();
				OptionsDlg dlg = new OptionsDlg( Raltalia, mStrMan, mXmlMan );
				
				// Any result other than OK, including closing the window, ends the export before
				// anything is written.
				if( DialogResult.OK != dlg.ShowDialog())	{ return; }

				string SaveName = dlg.getSaveName;
				// An empty name from the dialog falls back to a fixed default name.
				if( SaveName.Length < 1 ) { SaveName = "Raltalia"; }


				//Bauvorhaben-Pfad von Raltalia
				string AbbundPath = base.Raltalia.getPath().GetRaltaliaFile();
				// Without a current project file there is no directory to propose, so the export
				// stops here.
				if( AbbundPath.Length < 1 ) { return; }

				// For example, a project file C:\P\Haus.x and the name Test propose C:\P\Test.vsk;
				// the user may still change it in the save dialog.
				string OutputFile = Path.GetDirectoryName( AbbundPath ) + "\\" + SaveName + ".vsk";

				SaveFileDialog ExportFileDialog = new SaveFileDialog();
				ExportFileDialog.ShowHelp = true;
				// Both filter entries match only *.vsk files.
				ExportFileDialog.Filter="Elsaviaexportdateien (*.vsk)|*.vsk|Alle Dateien (*.vsk)|*.vsk";
				ExportFileDialog.FileName = OutputFile;
				if(ExportFileDialog.ShowDialog() != DialogResult.OK) { return; }
				OutputFile = ExportFileDialog.FileName;

				// Written before the second XML and the launch, so both files exist when the
				// program starts. CreateInterfaceFile swallows its own failures, so the remaining
				// steps still run when no file was written.
				CreateInterfaceFile( OutputFile, dlg );
				string ElsaviaPath = dlg.GetElsaviaPath();
				mXmlMan.WriteElsaviaXml( ElsaviaPath, OutputFile );

				// The bool result is ignored, so a failed start goes unreported here.
				StartElsavia( ElsaviaPath, OutputFile );
			}
			catch(Exception e)
			{
				Globals.AddError( e );
			}
		}
		
		//////////////////////////////////////////////////////////////////////
		private void CreateInterfaceFile( string filename, OptionsDlg dlg )
		{
			StreamWriter	writeStream = null;
			// Opened only after the export has started. The finally block flushes and closes it,
			// and this has to happen before OutputV rereads the file for encryption.
			XmlTextWriter	writeXml = null;

			try
			{
				////////////////////////////
				//// Export-Klasse aus Raltalia holen.
				BeaverLists.ListExports.WAuf_Export export = new BeaverLists.ListExports.WAuf_Export();
				// Combines the host's current storey, build section and layer with the four
				// material choices from the dialog.
				BeaverLists.ListExports.ProjectInfoParam ProjectInfo = new BeaverLists.ListExports.ProjectInfoParam(
					Raltalia.getCurrentStorey.StoreyID,
					Raltalia.getCurrentBulidSection.Id,
					Raltalia.getCurrentLayer.LayerNumber,
					dlg.getMaterialNH,
					dlg.getMaterialBSH,
					dlg.getMaterialKVH,
					dlg.getMaterialPROFIL );
				
				// When the export cannot start, no writer is created, so no file is created and
				// finally skips the encryption step.
				if( !export.StartExport( Raltalia.getNCTreeStruct, dlg.TreeViewNodeCollection, ProjectInfo, dlg.getIsLayer, true ) ) { return; }

				////////////////////////////
				// Ausgabestrom zum Speichern
				writeXml = new XmlTextWriter( filename, System.Text.Encoding.Unicode );

				// The result is ignored; whatever was written is still closed and possibly
				// encrypted in finally.
				WriteXmlFile( filename, writeXml, export, dlg );
				
				return;
			}
			catch
			{
			}
			finally
			{
				if( writeStream != null ) { writeStream.Flush(); writeStream.Close(); }
				if( writeXml != null )
				{
					try
					{
						// Closing first puts the complete document on disk before OutputV reads it
						// back.
						writeXml.Flush(); writeXml.Close();
						// ab 26.08.2013 versuchen wir mal die 7014 in dieser Datei abzufangen.
						if( !BeaverDll.Sounds.SoundControl.s_IsSoundAvailable( true, 7014 ) )
						{
							// A relative name, so the temporary file is placed in the process's
							// current directory.
							string InputFile = "vkTemp.xml";
							
							// OutputV writes the encrypted form of the export into the temporary
							// file. After a half-second pause that copy overwrites the export and
							// the temporary file is deleted, so only the encrypted form stays at
							// filename.
							OutputV( filename, InputFile );
							System.Threading.Thread.Sleep( 500 );
							System.IO.File.Copy( InputFile, filename, true );
							System.IO.File.Delete( InputFile );
						}
					}
					catch(Exception e)
					{
						Globals.AddError( e );
					}
				}
			}
		}
		
		//////////////////////////////////////////////////////////////////////
		private bool WriteXmlFile( string filename, XmlTextWriter writeXml, BeaverLists.ListExports.WAuf_Export export, OptionsDlg dlg )
		{
			try
			{
				// Writes the AuftragPlusExp root with a version, the address block and one Section
				// per exported unit. It then records filename in the ini, and SetWabIni's result
				// becomes the return value. An exception shows a message box and returns false.
				if( writeXml != null )
				{
					if( Raltalia.getNCTreeStruct == null ) { return false; }
					
					// Hier werden die dynamischen Daten per Export_Klasse gezogen und als Xml-File gespeichert.
					writeXml.WriteStartDocument();			 //Xml-Header ausgeben...
					writeXml.WriteStartElement( "AuftragPlusExp" );
					writeXml.WriteElementString( "Version", "1.0" );
					if( !WriteAdressXml( writeXml, dlg ) ) { return false; }
					// Numbers the written sections from 1 in output order across all storeys.
					// Storey A with two checked sections and storey B with one checked section
					// gives 1, 2, 3.
					int HSNR = 1;
					// Unchecked top-level nodes are skipped together with all their children.
					foreach( TreeNode Storeies in dlg.TreeViewNodeCollection )
					{
						if( Storeies != null && Storeies.Nodes != null && Storeies.Checked )
						{
							// In storey mode each checked child becomes its own Section labelled
							// with the storey text. In layer mode the checked top-level node
							// itself is one Section with an empty storey label.
							if( !dlg.getIsLayer )
							{
								foreach( TreeNode BuildSections in Storeies.Nodes )
								{
									if( BuildSections != null && BuildSections.Checked )
									{
										writeXml.WriteStartElement( "Section" );
										// A failing section returns false at once, leaving the
										// remaining sections and closing elements unwritten.
										if( !WriteBuildsDataXml( writeXml, Storeies.Text, BuildSections, export, HSNR ) ) { return false; }
										HSNR++;
										writeXml.WriteEndElement();
									}
								}
							}
							else
							{
								writeXml.WriteStartElement( "Section" );
								if( !WriteBuildsDataXml( writeXml, "", Storeies, export, HSNR ) ) { return false; }
								HSNR++;
								writeXml.WriteEndElement();
							}
						}
					}
					writeXml.WriteEndElement(); //Ende AuftragPlusExp
					writeXml.WriteEndDocument();
				}
				
				// Reached even when writeXml is null, so the ini is updated whether or not XML was
				// written here.
				return SetWabIni( filename );
			}
			catch(Exception e)
			{
				MessageBox.Show( e.ToString(), "Die Datei konnte nicht erstellt werden!" );
				return false;
			}
		}

		//////////////////////////////////////////////////////////////////////
		private bool WriteAdressXml( XmlTextWriter writeXml, OptionsDlg dlg )
		{
			try
			{
				// A null dialog yields false before anything is written, and WriteXmlFile then
				// stops the document.
				if( dlg == null ) { return false; }

				writeXml.WriteStartElement( "Adresse" );
				writeXml.WriteElementString( "Anrede",		dlg.getTitle );
				// Surname and first name are joined by a space, so Muster and Max give "Muster
				// Max"; Ort joins postcode and town the same way.
				writeXml.WriteElementString( "Name",		dlg.getName + " " + dlg.getFirstName );
				writeXml.WriteElementString( "Strasse",		dlg.getStreet );
				writeXml.WriteElementString( "Land",		dlg.getCountry );
				writeXml.WriteElementString( "Ort",			dlg.getPLZ + " " + dlg.getTown);
				writeXml.WriteEndElement();
				
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Writes the fields of one section. The node's Tag must hold a boxed int section id;
		/// anything else makes the cast throw, and false is returned.
		/// </summary>
		private bool WriteBuildsDataXml( XmlTextWriter writeXml, string StoryName, TreeNode BuildsNode, BeaverLists.ListExports.WAuf_Export export, int HSNR )
		{
			//schreibt die Daten
			try
			{
				if( writeXml == null || BuildsNode == null || export == null ) { return false; }
				
				// All three data sets are looked up by the same section id taken from the node's
				// Tag.
				BeaverLists.ListExports.CarpenterValues carpenter = export.CarpenterFromBSec( (int)BuildsNode.Tag );
				BeaverLists.ListExports.RoofData        roof      = export.RoofDataFromBSec( (int)BuildsNode.Tag );
				BeaverLists.ListExports.HRBData         HrbData   = export.HrbDataFromBSec( (int)BuildsNode.Tag );
				
				writeXml.WriteElementString( "HSNR",				HSNR.ToString() );
				// Node "EG-1" under storey "EG" gives "EG-1 [EG]". In layer mode the storey text
				// is empty, which gives "Name []".
				writeXml.WriteElementString( "GRUNDRISS",			BuildsNode.Text + " [" + StoryName + "]" );
				// Always written with empty content.
				writeXml.WriteElementString( "REFERENZHOEHE",		"" );
				// The call order fixes the element order inside a Section, and the first writer
				// that fails stops the rest.
				if( !WriteCarpenterDataXml( writeXml, carpenter ) ) return false;
				if( !WriteRoofDataXml(      writeXml, roof ) )      return false;
				if( !WriteHRBDataXml(       writeXml, HrbData ) )   return false;
				if( !WriteJointsDataXml(    writeXml ) )            return false;
				
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Writes one block of fields for the totals in mNothing, then the same block for each of
		/// the four timber groups. The order is fixed, and each value is written through its
		/// parameterless ToString.
		/// </summary>
		private bool WriteCarpenterDataXml( XmlTextWriter writeXml, BeaverLists.ListExports.CarpenterValues carpenter )
		{
			// A null carpenter or a null group throws on first access, and false is returned.
			try
			{
				//---- Summenwerte=> Nothing ---
				writeXml.WriteElementString( "VolumenZimmerer",			carpenter.mNothing.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeZimmerer",		carpenter.mNothing.mdLfm.ToString() );

				writeXml.WriteElementString( "Schifterlängen",			carpenter.mNothing.mdShiftersLen.ToString() );
				writeXml.WriteElementString( "Pfettenlängen",			carpenter.mNothing.mdPurlinLen.ToString() );
				writeXml.WriteElementString( "Zangenlängen",			carpenter.mNothing.mdCollarLen.ToString() );
				writeXml.WriteElementString( "Sparrenlängen",			carpenter.mNothing.mdRafterLen.ToString() );
				writeXml.WriteElementString( "Sonstigelängen",			carpenter.mNothing.mdOtherLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlänge",		carpenter.mNothing.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "Ständerlänge",			carpenter.mNothing.mdStudLen.ToString() );
				writeXml.WriteElementString( "SchwellenRähmlänge",		carpenter.mNothing.mdSummerStillLen.ToString() );
				writeXml.WriteElementString( "BrüstungSturzlänge",		carpenter.mNothing.mdParapetHintelLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlänge",		carpenter.mNothing.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "VolumenSägewerk",			carpenter.mNothing.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeSägewerk",		carpenter.mNothing.mdLfm.ToString() );
				
				//---- Holzart = "NH; nadelholz" ---
				writeXml.WriteElementString( "VolumenZimmererNadelholz",		carpenter.mNH.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeZimmererNadelholz",	carpenter.mNH.mdLfm.ToString() );
				writeXml.WriteElementString( "SchifterlängenNadelholz",			carpenter.mNH.mdShiftersLen.ToString() );
				writeXml.WriteElementString( "PfettenlängenNadelholz",			carpenter.mNH.mdPurlinLen.ToString() );
				writeXml.WriteElementString( "ZangenlängenNadelholz",			carpenter.mNH.mdCollarLen.ToString() );
				writeXml.WriteElementString( "SparrenlängenNadelholz",			carpenter.mNH.mdRafterLen.ToString() );
				writeXml.WriteElementString( "SonstigelängenNadelholz",			carpenter.mNH.mdOtherLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlängeNadelholz",		carpenter.mNH.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "StänderlängeNadelholz",			carpenter.mNH.mdStudLen.ToString() );
				writeXml.WriteElementString( "SchwellenRähmlängeNadelholz",		carpenter.mNH.mdSummerStillLen.ToString() );
				writeXml.WriteElementString( "BrüstungSturzlängeNadelholz",		carpenter.mNH.mdParapetHintelLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlängeNadelholz",		carpenter.mNH.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "VolumenSägewerkNadelholz",		carpenter.mNH.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeSägewerkNadelholz",	carpenter.mNH.mdLfm.ToString() );

				//---- Holzart = "BSH; Brettschichtholz" ---
				writeXml.WriteElementString( "VolumenZimmererBSH",		carpenter.mBSH.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeZimmererBSH",	carpenter.mBSH.mdLfm.ToString() );
			
				writeXml.WriteElementString( "SchifterlängenBSH",		carpenter.mBSH.mdShiftersLen.ToString() );
				writeXml.WriteElementString( "PfettenlängenBSH",		carpenter.mBSH.mdPurlinLen.ToString() );
				writeXml.WriteElementString( "ZangenlängenBSH",			carpenter.mBSH.mdCollarLen.ToString() );
				writeXml.WriteElementString( "SparrenlängenBSH",		carpenter.mBSH.mdRafterLen.ToString() );
				writeXml.WriteElementString( "SonstigelängenBSH",		carpenter.mBSH.mdOtherLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlängeBSH",	carpenter.mBSH.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "StänderlängeBSH",			carpenter.mBSH.mdStudLen.ToString() );
				writeXml.WriteElementString( "SchwellenRähmlängeBSH",	carpenter.mBSH.mdSummerStillLen.ToString() );
				writeXml.WriteElementString( "BrüstungSturzlängeBSH",	carpenter.mBSH.mdParapetHintelLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlängeBSH",	carpenter.mBSH.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "VolumenSägewerkBSH",		carpenter.mBSH.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeSägewerkBSH",	carpenter.mBSH.mdLfm.ToString() );

				//---- Holzart = "KVH; KonstruktionsVollHolz" ---
				writeXml.WriteElementString( "VolumenZimmererKVH",		carpenter.mKVH.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeZimmererKVH",	carpenter.mKVH.mdLfm.ToString() );
				
				writeXml.WriteElementString( "SchifterlängenKVH",		carpenter.mKVH.mdShiftersLen.ToString() );
				writeXml.WriteElementString( "PfettenlängenKVH",		carpenter.mKVH.mdPurlinLen.ToString() );
				writeXml.WriteElementString( "ZangenlängenKVH",			carpenter.mKVH.mdCollarLen.ToString() );
				writeXml.WriteElementString( "SparrenlängenKVH",		carpenter.mKVH.mdRafterLen.ToString() );
				writeXml.WriteElementString( "SonstigelängenKVH",		carpenter.mKVH.mdOtherLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlängeKVH",	carpenter.mKVH.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "StänderlängeKVH",			carpenter.mKVH.mdStudLen.ToString() );
				writeXml.WriteElementString( "SchwellenRähmlängeKVH",	carpenter.mKVH.mdSummerStillLen.ToString() );
				writeXml.WriteElementString( "BrüstungSturzlängeKVH",	carpenter.mKVH.mdParapetHintelLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlängeKVH",	carpenter.mKVH.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "VolumenSägewerkKVH",		carpenter.mKVH.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeSägewerkKVH",	carpenter.mKVH.mdLfm.ToString() );

				//---- Holzart = "Profilholz" ---
				writeXml.WriteElementString( "VolumenZimmererProfilholz",		carpenter.mPROFIL.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeZimmererProfilholz",	carpenter.mPROFIL.mdLfm.ToString() );
				
				writeXml.WriteElementString( "SchifterlängenProfilholz",		carpenter.mPROFIL.mdShiftersLen.ToString() );
				writeXml.WriteElementString( "PfettenlängenProfilholz",			carpenter.mPROFIL.mdPurlinLen.ToString() );
				writeXml.WriteElementString( "ZangenlängenProfilholz",			carpenter.mPROFIL.mdCollarLen.ToString() );
				writeXml.WriteElementString( "SparrenlängenProfilholz",			carpenter.mPROFIL.mdRafterLen.ToString() );
				writeXml.WriteElementString( "SonstigelängenProfilholz",		carpenter.mPROFIL.mdOtherLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlängeProfilholz",		carpenter.mPROFIL.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "StänderlängeProfilholz",			carpenter.mPROFIL.mdStudLen.ToString() );
				writeXml.WriteElementString( "SchwellenRähmlängeProfilholz",	carpenter.mPROFIL.mdSummerStillLen.ToString() );
				writeXml.WriteElementString( "BrüstungSturzlängeProfilholz",	carpenter.mPROFIL.mdParapetHintelLen.ToString() );
				writeXml.WriteElementString( "GesamtBalkenlängeProfilholz",		carpenter.mPROFIL.mdTimberworkLen.ToString() );

				writeXml.WriteElementString( "VolumenSägewerkProfilholz",		carpenter.mPROFIL.mdVol.ToString() );
				writeXml.WriteElementString( "GesamtlängeSägewerkProfilholz",	carpenter.mPROFIL.mdLfm.ToString() );
				
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Edge lengths, areas and batten lengths are each queried by an enum value; a null roof
		/// throws on the first query and yields false.
		/// </summary>
		private bool WriteRoofDataXml( XmlTextWriter writeXml, BeaverLists.ListExports.RoofData roof )
		{
			try
			{
				writeXml.WriteElementString( "OrtgangRechts",			roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_END_RIGHT ).ToString() );
				writeXml.WriteElementString( "OrtgangLinks",			roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_END_LEFT ).ToString() );
				writeXml.WriteElementString( "OrtgangSchräg",			roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_END_OBLIQUE ).ToString() );
				writeXml.WriteElementString( "Trauflänge",				roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_EAVES ).ToString() );
				writeXml.WriteElementString( "Firstlänge",				roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_RIDGE ).ToString() );
				writeXml.WriteElementString( "Gratlänge",				roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_HIP ).ToString() );
				writeXml.WriteElementString( "Kehllänge",				roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_VALLEY ).ToString() );
				writeXml.WriteElementString( "Aufschiebunglänge",		roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_PERSON_DOOR_OUT ).ToString() );
				writeXml.WriteElementString( "Dachbruchlänge",			roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_BREAK ).ToString() );
				// The sum of the hip and valley queries, so 12.5 and 4 give 16.5.
				writeXml.WriteElementString( "GratKehllänge",			(roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_HIP ) + roof.GetEdgesLen( BeaverLists.ListExports.eRoofEdgesTyp.ROOF_VALLEY )).ToString() );
				
				writeXml.WriteElementString( "Rauhfläche",				roof.GetArea( BeaverLists.ListExports.eRoofArea.AREA_SURFACE ).ToString());
				writeXml.WriteElementString( "Sichtfläche",				roof.GetArea( BeaverLists.ListExports.eRoofArea.AREA_VISUAL_SIDE ).ToString());
				writeXml.WriteElementString( "Gesamtfläche",			roof.GetArea( BeaverLists.ListExports.eRoofArea.AREA_ROOF ).ToString());
				writeXml.WriteElementString( "Isolierfläche",			roof.GetArea( BeaverLists.ListExports.eRoofArea.AREA_INSULATION ).ToString());
				writeXml.WriteElementString( "Ziegelfläche",			roof.GetArea( BeaverLists.ListExports.eRoofArea.AREA_TILE ).ToString());
				writeXml.WriteElementString( "Öffnungen",				roof.GetArea( BeaverLists.ListExports.eRoofArea.AREA_OPENING ).ToString());
				
				writeXml.WriteElementString( "Lattung",					roof.GetBattenLen( BeaverLists.ListExports.eRoofBatten.BATTEN ).ToString());
				writeXml.WriteElementString( "Konterlattung",			roof.GetBattenLen( BeaverLists.ListExports.eRoofBatten.CNTR_BATTEN ).ToString());
				
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Outer walls supply perimeter, area and void values, inner walls only area and voids.
		/// Window and door areas, window and door counts and the CNT_RAFTERS count follow.
		/// </summary>
		private bool WriteHRBDataXml( XmlTextWriter xmlWrite, BeaverLists.ListExports.HRBData HrbData )
		{
			try
			{
				xmlWrite.WriteElementString( "UmfangAussenwände",		HrbData.GetOutWallData( BeaverLists.ListExports.eWallData.PERIMETER).ToString());
				xmlWrite.WriteElementString( "FlächeAussenwände",		HrbData.GetOutWallData( BeaverLists.ListExports.eWallData.SURFACE_AREA).ToString());
				xmlWrite.WriteElementString( "HohlraumAW",				HrbData.GetOutWallData( BeaverLists.ListExports.eWallData.VOIDS_LEN).ToString());
				xmlWrite.WriteElementString( "HohlFlächeAW",			HrbData.GetOutWallData( BeaverLists.ListExports.eWallData.VOIDS_AREA).ToString());
				xmlWrite.WriteElementString( "FlächeInnenwände",		HrbData.GetInnerWallData( BeaverLists.ListExports .eWallData.SURFACE_AREA).ToString());
				xmlWrite.WriteElementString( "HohlraumIW",				HrbData.GetInnerWallData( BeaverLists.ListExports.eWallData.VOIDS_LEN).ToString());
				xmlWrite.WriteElementString( "HohlFlächeIW",			HrbData.GetInnerWallData( BeaverLists.ListExports.eWallData.VOIDS_AREA).ToString());
				xmlWrite.WriteElementString( "FlächeFenster",			HrbData.GetAreaWindowDoorData( BeaverLists.ListExports.eAreaWindowDoor.T_WINDOW).ToString());
				xmlWrite.WriteElementString( "FlächeTüren",             HrbData.GetAreaWindowDoorData( BeaverLists.ListExports.eAreaWindowDoor.T_DOOR).ToString());
				xmlWrite.WriteElementString( "Fensteranzahl",			HrbData.GetCountData( BeaverLists.ListExports.eCounts.T_WINDOW).ToString());
				xmlWrite.WriteElementString( "Türenanzahl",				HrbData.GetCountData( BeaverLists.ListExports.eCounts.T_DOOR).ToString());
				xmlWrite.WriteElementString( "Schifterschnitte",		HrbData.GetCountData( BeaverLists.ListExports.eCounts.CNT_RAFTERS).ToString());
				
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Writes four count elements with empty content, so every Section carries the same element
		/// set. It only fails if the writer throws.
		/// </summary>
		private bool WriteJointsDataXml( XmlTextWriter xmlWrite )
		{
			try
			{
				xmlWrite.WriteElementString( "AnzahlVerbindungen",		"" );
				xmlWrite.WriteElementString( "AnzahlZapfen",			"" );
				xmlWrite.WriteElementString( "AnzahlBohrungen",			"" );
				xmlWrite.WriteElementString( "AnzahlBlatt",				"" );
				
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Rewrites the ini so that its [ABBWSR] section holds only a DateiABB entry for filename,
		/// keeping all other lines. It returns false when FoundWab is false or on any I/O error.
		/// </summary>
		private bool SetWabIni( string filename )
		{
			try
			{
				if( !FoundWab ) return false;
				
				// Gesamten Inhalt in ein Dynamisches Array übergeben.
				StringCollection WabIni = new StringCollection();
				bool FoundSection = false;
				// The whole file is read into memory first, because the same path is recreated for
				// writing below.
				using( StreamReader sRead = File.OpenText( mWabIniFile ) )
				{
					string sOut = "";
					while( (sOut=sRead.ReadLine()) != null )
					{
						// The match uses StartsWith, so a line such as "[ABBWSR]x" is treated as
						// the section header too.
						if( sOut.StartsWith( "[ABBWSR]" ) )
						{
							WabIni.Add( "[ABBWSR]" );
							WabIni.Add( "DateiABB=" + filename ); // Pfad zur Auftragsdatei setzen.
							FoundSection = true;
							
							// Old section lines are dropped up to the next header, which is kept.
							// For example, "[ABBWSR]", "Y=2", "[B]" become "[ABBWSR]",
							// "DateiABB=<filename>", "[B]". If the section is last, reading ends
							// at end of file.
							while( (sOut=sRead.ReadLine()) != null  )
							{
								if( sOut.StartsWith( "[" ) ) {  WabIni.Add( sOut ); break; }
							}
						}
						else
						{
							WabIni.Add( sOut );
						}
					}
				}

				// A file without the section gets it appended at the end.
				if( !FoundSection )
				{
					WabIni.Add( "[ABBWSR]" );
					WabIni.Add( "DateiABB=" + filename ); // Pfad zur Auftragsdatei setzen.
				}
							
				// Gesamten Inhalt in eine Datei schreiben.
				using( StreamWriter sWrite = File.CreateText( mWabIniFile ) )
				{
					for( int i=0; i<WabIni.Count; i++ )
					{
						sWrite.WriteLine( WabIni[i] );
					}
					return true;
				}
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Starts the program at sElsaviaPath maximized. The project path is passed in double
		/// quotes so a path with spaces arrives as one argument, and false is returned if the start
		/// throws.
		/// </summary>
		private bool StartElsavia( string sElsaviaPath, string sElsaviaProject )
		{
			try
			{
				ProcessStartInfo info = new ProcessStartInfo( sElsaviaPath, "\"" + sElsaviaProject + "\"" );
				info.WindowStyle = ProcessWindowStyle.Maximized;
				Process.Start(info);
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Finds the first section whose header starts with FindStream, then a line in it starting
		/// with FindString. It returns that line's value with its last 11 characters cut off. A
		/// missing file, section or key yields an empty string, and so does a value shorter than 11
		/// characters, because Substring throws.
		/// </summary>
		private string FindAuftragsStartPath( string wabiniFile, string FindStream, string FindString )
		{
			try
			{
				if( !File.Exists( wabiniFile ) ) { return string.Empty; }
				
				using( StreamReader sRead = File.OpenText( wabiniFile ) )
				{
					string sOut = "";
					while( (sOut=sRead.ReadLine()) != null )
					{
						if( sOut.StartsWith( FindStream ) )
						{
							while( (sOut=sRead.ReadLine()) != null  )
							{
								if( sOut.StartsWith( FindString ) ) {

									// The value is everything after the key prefix itself.
									int iWertStart = FindString.Length;
									string sPath = sOut.Substring( iWertStart );
									
									int iLen = sPath.Length;
									
									//!!! 11 = \assoc.mdb Pfad bis ins Verzeichnis abschneiden
									
									return ( sPath.Substring( 0, iLen - 11 ) ) ;
								}
								
								// A new header ends the search in this section, and the outer loop
								// keeps looking for another matching section.
								if( sOut.StartsWith( "[" ) ) { break; }
							}
						}
					}
				}
				return string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}
		
		//////////////////////////////////////////////////////////////////////
		internal static void OutputV( string sInputFilename, string sOutputFilename )
		{
			try
			{
				// Supplies the fixed key and IV to OutV and logs any exception that escapes it.
				byte[] k  = { 1, 2, 3, 4, 5, 6, 7, 8 };
				byte[] iv = { 28, 4, 06, 05, 86, 91, 26, 43 };

				OutV( sInputFilename, sOutputFilename, k, iv );
			}
			catch(Exception e)
			{
				Globals.AddError( e );
			}
		}

		/// <summary>
		/// Encrypts the whole input file with DES using the given 8-byte key and IV, in the
		/// provider's default CBC mode with PKCS7 padding. The result goes to the output file,
		/// which is created or truncated; OutV swallows its own errors.
		/// </summary>
		internal static void OutV( string sInputFilename, string sOutputFilename, Byte[] k, Byte[] iv )
		{
			FileStream			fin    = null;
			FileStream			fout   = null;
			CryptoStream		encStream = null;

			try
			{
				// The input is opened before the output is created, so a missing input leaves an
				// existing output file untouched.
				fin = new FileStream( sInputFilename, FileMode.Open, FileAccess.Read );
				fout = new FileStream( sOutputFilename, FileMode.Create, FileAccess.Write );
				System.Security.Cryptography.DESCryptoServiceProvider DES = new System.Security.Cryptography.DESCryptoServiceProvider();
				DES.Key  = k;
				DES.IV = iv;
				System.Security.Cryptography.ICryptoTransform desencrypt = DES.CreateEncryptor();
				encStream = new CryptoStream( fout, desencrypt, System.Security.Cryptography.CryptoStreamMode.Write );

				// The file is read into one buffer sized to its length, so memory use grows with
				// the file.
				byte[] bin = new byte[fin.Length];
				fin.Read( bin, 0, bin.Length );
				encStream.Write( bin, 0, bin.Length );
			}
			catch( Exception )
			{}
			finally
			{
				// The crypto stream closes first, which writes the final padded block into fout
				// and closes fout as well.
				if( encStream != null )	encStream.Close();
				if( fin != null )		fin.Close();
				if( fout != null )		fout.Close();
			}
		}
	}
}
