/*
 * Gives every list type in eListTypes a shared set of static helpers for C1FlexGrid grids: tagging
 * columns with units, opening or locking columns for editing, inserting and removing rows through
 * dialogs, and computing and writing sum rows. Row UserData tells row kinds apart: TagObject marks
 * data rows, intObj marks sum rows made by AddSumRowToGridWithIntObj, and renderer objects mark
 * rows built from an ISummarizer. Column UserData holds an eMeasureUnits value, which the factor
 * and measure methods read, so CreateUserDataForEachGridColumn or the shifter and wall component
 * unit setters must run before any calculation. Several methods expect grid.Tag to hold the list
 * type. Sums are either recalculated from grid cells (CreateSum, CreateGidSumSawlist87, the
 * subtraction in RemoveLineFromGrid) or written from a summarizer (the CreateSumRow family). Most
 * methods catch exceptions, log them through ListError and return a neutral value such as false,
 * -1, 1.0 or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using BeaverDll.Common;


using BeaverLists.Printing;

using MaterialDlg;

namespace BeaverLists.CommonList {
  // The idea behind the class is, to put some functions, which looked heavily doubled up in code, into one place,
  //  so maintaining is easier in this form
  public class ListGridManager {


    /// <summary>
    /// The class holds no state and every method is static, so none of the shown methods needs an
    /// instance created by this constructor.
    /// </summary>
    public ListGridManager( ) {
    }

    /// <summary>
    /// Scans from the bottom row upward and returns the index of the last row whose UserData is a
    /// TagObject, the marker for data rows, as opposed to intObj sum rows or untagged spacer rows.
    /// Any exception, for example from a null grid, is logged and also gives -1, so a caller cannot
    /// tell an error from a grid without data rows.
    /// </summary>
    public static int GetLastDataRowIndex( C1FlexGrid grid ) {
      try {
        // The loop goes down to row Rows.Fixed itself, so a data row right below the header is
        // found too.
        for ( int i = grid.Rows.Count - 1; i >= grid.Rows.Fixed; --i ) {
          // return first occurance of a valid grid row
          if ( grid.Rows[i].UserData is TagObject )
            return i;
        }
        // -1 means no row from the first data position on carries a TagObject.
        return -1;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return -1;
      }
    }

    /// <summary>
    /// The goal was to create a function, which is non-reliant on any translation
    ///   of the sum-keys, but also cross checks with any possibrle translation of such key.
    ///   It simply searches for the UserData in the row beeing the extended class 
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    public static int GetSumRowIndex( C1FlexGrid grid ) {
      // Because the scan runs upward, the last intObj row wins. Rows get an intObj from
      // AddSumRowToGridWithIntObj or from CreateSumRow<T> with addTag, so the test matches sum
      // rows whatever language their captions are in. There is no try block, so an exception here
      // reaches the caller.
      for ( int i = grid.Rows.Count - 1; i > grid.Rows.Fixed; --i ) {
        // return first occurance of a valid grid row
        object nameObj = grid.Rows[i].UserData;
        if ( nameObj != null &&
              nameObj is intObj )
          return i;
      }
      // -1 means no intObj row exists; changeNetValueResetSum then falls back to finding the sum
      // row by caption text.
      return -1;
    }

    /// <summary>
    /// Builds a number mask with as many zeros after the point as deciPoints asks for, from 1 to 5.
    /// For example 3 gives "0.000" and 5 gives "0.00000". Zero, negative values and anything above
    /// 5 go to the default branch and get "0.00", the same mask as 2.
    /// </summary>
    public static string FormatMask( int deciPoints ) {
      try {
        // The initial value is also the result of the default branch, which returns it unchanged.
        string resString = "0.00";  // is used for maxDeviation
        switch ( deciPoints ) {
          case 1:
            resString = "0.0";
            break;
          case 2:
            resString = "0.00";
            break;
          case 3:
            resString = "0.000";
            break;
          case 4:
            resString = "0.0000";
            break;
          case 5:
            resString = "0.00000";
            break;
          default:
            return resString;
        }
        return resString;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        // The fallback in the catch block has one decimal, unlike the two decimals of the default
        // branch.
        return "0.0";
      }
    }

    /// <summary>
    /// Made for the boxes, because you can not combined columns in C1Grid at first glance by simple merging
    /// </summary>
    /// <param name="gr"></param>
    /// <param name="sMan"></param>
    /// <param name="ColOne"></param>
    /// <param name="ColTwo"></param>
    /// <param name="text"></param>
    /// <param name="mergeSub1"></param>
    /// <param name="mergeSub2"></param>
    public static void MergeTwoCols( C1FlexGrid gr, ListsStringManager sMan, int ColOne, int ColTwo, string text, string mergeSub1, string mergeSub2 ) {
      // Header row 0 receives the group caption across both columns and header row 1 the two
      // sub-captions, so the grid needs rows 0 and 1 to exist. All three texts are translated
      // through sMan, but the columns are named with the raw keys, so code that later looks up
      // columns by key still finds them in any display language.
      try {
        // create another header-caption lines in a grid
        CellRange cr = gr.GetCellRange( 0, ColOne, 0, ColTwo );
        // Centring is set on the whole range, so the shared caption sits in the middle of both
        // columns.
        cr.StyleDisplay.TextAlign = TextAlignEnum.CenterCenter;
        cr.Data = sMan.FindStringByKey( text );
        gr[1, ColOne] = sMan.FindStringByKey( mergeSub1 );
        gr[1, ColTwo] = sMan.FindStringByKey( mergeSub2 );
        // Naming the columns after the untranslated keys lets calls such as grid.Cols[mergeSub1]
        // work whatever the display language.
        gr.Cols[ColOne].Name = mergeSub1;
        gr.Cols[ColTwo].Name = mergeSub2;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// bvecause in the shifter grid, additional measures are added when added by a dil first, those need to be combined
    /// in grid initialization
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="flexRow"></param>
    /// <param name="sMan"></param>
    /// <param name="unit"></param>
    public static void SetShifterGridMeasureUnits( C1FlexGrid grid, Row flexRow, ListsStringManager sMan, eMeasureUnits[] units ) {
      // The unit array is read at positions 4, 5, 7, 8, 10, 11, 13 and 14, one pair for each pair
      // of named columns, so it needs at least 15 entries. A shorter array throws inside the try
      // block: the error is logged, and the columns handled before the failing position keep the
      // units they just received.
      try {
        int i = 4;
        SetIndividualShifterMeasures( grid, flexRow, "Right", units[i], sMan );
        // The pre-increment takes effect before indexing, so after i = 4 this reads units[5]; each
        // later pair follows the same pattern.
        SetIndividualShifterMeasures( grid, flexRow, "Left", units[++i], sMan );
        i = 7;
        SetIndividualShifterMeasures( grid, flexRow, "Level", units[i], sMan );
        SetIndividualShifterMeasures( grid, flexRow, "InPitch", units[++i], sMan );
        i = 10;
        SetIndividualShifterMeasures( grid, flexRow, "Top", units[i], sMan );
        SetIndividualShifterMeasures( grid, flexRow, "Side", units[++i], sMan );
        i = 13;
        SetIndividualShifterMeasures( grid, flexRow, "Top_", units[i], sMan );
        SetIndividualShifterMeasures( grid, flexRow, "Side_", units[++i], sMan );
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// bvecause in the wallcomp grid, additional measures are added when added by a dil first, those need to be combined
    /// in grid initialization
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="flexRow"></param>
    /// <param name="sMan"></param>
    /// <param name="unit"></param>
    public static void SetWallCompGridMeasureUnits( C1FlexGrid grid, Row flexRow, ListsStringManager sMan, eMeasureUnits[] units ) {
      // Same pairing as the shifter version, but it reads positions 5, 6, 8, 9, 11 and 12 for the
      // Right/Left, Top/Bottom and Top_/Bottom_ columns, so at least 13 entries are needed. It
      // reuses SetIndividualShifterMeasures, which ignores any column the grid lacks.
      try {
        int i = 5;
        SetIndividualShifterMeasures( grid, flexRow, "Right", units[i], sMan );
        SetIndividualShifterMeasures( grid, flexRow, "Left", units[++i], sMan );
        i = 8;
        SetIndividualShifterMeasures( grid, flexRow, "Top", units[i], sMan );
        SetIndividualShifterMeasures( grid, flexRow, "Bottom", units[++i], sMan );
        i = 11;
        SetIndividualShifterMeasures( grid, flexRow, "Top_", units[i], sMan );
        SetIndividualShifterMeasures( grid, flexRow, "Bottom_", units[++i], sMan );
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    // Fills individual buildelement parts with measure unit if available
    private static void SetIndividualShifterMeasures(
                                            C1FlexGrid grid,
                                            Row flex,
                                            string colIndexer,
                                            eMeasureUnits unit,
                                            ListsStringManager sMan ) {
      // Writes the translated unit text into the given row and stores the enum in the column's
      // UserData. GetUnitDoubleFactorFromGridColumn and the GetMeasuresFromGrid overloads later
      // read the unit from that UserData.
      try {
        //if its not in the grid ignore it
        if ( !grid.Cols.Contains( colIndexer ) )
          return;
        // The text is for display only; calculations use the enum stored on the next line.
        flex[colIndexer] = ListDefaults.BabylonStringFrom_eMeasureUnit( sMan, unit );
        // add measure unit to column
        grid.Cols[colIndexer].UserData = unit;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }


    /// <summary>
    /// Creates user data in columns for each measureable column, signed by measure unit 
    /// </summary>
    public static bool CreateUserDataForEachGridColumn( C1FlexGrid grid, XmlManager xMan ) {
      // Gives every column an eMeasureUnits value taken from the XML settings for the grid's list
      // type, which must be stored in grid.Tag. Without such a tag the method returns false and no
      // column changes. It returns true once all columns are tagged; after an exception it returns
      // whatever ListError.AddErrorToList returns.
      try {
        if ( grid.Tag == null ||
            grid.Tag.GetType() != typeof( eListTypes ) )
          return false;
        eListTypes type = (eListTypes) grid.Tag;

        // get measure unit for current column
        Printing.UserDataColumn uDataC = new BeaverLists.Printing.UserDataColumn();

        // A grid with fewer than two columns, or a missing XmlManager, is left untouched and
        // reported as false.
        if ( grid == null ||
             grid.Cols == null ||
             grid.Cols.Count < 2 || xMan == null )
          return false;

        // One UserDataColumn object serves every column; RetrieveValuesFromXml fills it from the
        // list type and the column name before mMeasure is read.
        foreach ( Column theCol in grid.Cols ) {
          if ( theCol.Name == null ||
                theCol.Name.Length < 1 ||
                theCol.Name == "Nil" ) {
            // Unnamed columns and the "Nil" column have no measure, so they get
            // eMeasureUnits.nothing instead of staying null.
            theCol.UserData = eMeasureUnits.nothing;
          } else {
            uDataC.RetrieveValuesFromXml( xMan, type, theCol.Name );
            theCol.UserData = uDataC.mMeasure;
          }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Shorthand that always asks for the factor towards metres.
    /// </summary>
    public static double GetUnitDoubleFactorFromGridColumn( C1FlexGrid grid, string colIndexer ) {
      return GetUnitDoubleFactorFromGridColumn( grid, colIndexer, true );
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="colIndexer"></param>
    /// <param name="valueIsMetre">Specifies, if the used intension is to get the fact to meters or to centimetres</param>
    /// <returns></returns>
    public static double GetUnitDoubleFactorFromGridColumn( C1FlexGrid grid, string colIndexer, bool valueIsMetre ) {
      // Returns 1.0, meaning no scaling, when the column is missing, has no UserData, or its
      // UserData is not an eMeasureUnits value; a logged exception also gives 1.0. Otherwise the
      // stored unit selects a factor from ListDefaults, towards metres or towards centimetres.
      try {
        double resDoub = 1.0;
        Column theCol = grid.Cols[colIndexer];
        if ( theCol == null )
          return resDoub;
        if ( theCol.UserData == null )
          return resDoub;
        // The test compares exact types, so a column whose UserData holds the unit as text counts
        // as unitless and scales by 1.0.
        if ( !theCol.UserData.GetType().Equals( typeof( eMeasureUnits ) ) )
          return resDoub;
        if ( valueIsMetre ) {
          return ListDefaults.MeasureFactorFromUnitForMeters( (eMeasureUnits) theCol.UserData );
        } else {
          return ListDefaults.CreateFactorFromUnitForCm( (eMeasureUnits) theCol.UserData );
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return 1.0;
      }
    }

    public static bool ChangeMaterial( C1FlexGrid grid, int col, int row, int r1, int r2 ) {
      // Opens the material dialog with the current cell text and, on OK, writes the dialog's short
      // material name into column col of every row from r1 to r2, and of row itself. Cancelling
      // returns false and changes no cell.
      try {
        ShowMaterialDlg matDlg = new ShowMaterialDlg();
        if ( grid.GetData( row, col ) != null ) {
          matDlg.materialName = grid.GetData( row, col ).ToString();
        } else {
          // An empty cell passes the fixed name "NH II" to the dialog instead.
          matDlg.materialName = "NH II";
        }
        // TopMost keeps the modal dialog above other windows while it waits for input.
        matDlg.TopMost = true;
        if ( matDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }
        // When r1 is greater than r2 this loop writes nothing, and only row is updated below.
        for ( int i = r1; i <= r2; ++i ) {
          grid.SetData( i, col, matDlg.msMatNameKurz );
        }
        grid.SetData( row, col, matDlg.msMatNameKurz );
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    public static bool SetAllowEditingByListe( eListTypes eType, C1FlexGrid grid, ListsStringManager sMan, Starting.ListProjekt proj ) {
      // Locks every column first and then lets the list-type helper open its editable columns, so
      // any column the helper does not name stays read-only. Types without a case in the switch
      // keep every column locked apart from Remark and Sign.
      try {
        for ( int i = 0; i < grid.Cols.Count; ++i ) {
          grid.Cols[i].AllowEditing = false;
        }

        switch ( eType ) {
          case eListTypes.carpenter:
            SetCarpenterColsAllowEditing( grid, sMan, proj );
            break;
          case eListTypes.sawList:
          case eListTypes.steels:
            SetSawListColsAllowEditing( grid, sMan );
            break;
          case eListTypes.threeDArea:
            Set3DAreaListColsAllowEditing( grid, sMan );
            break;
          case eListTypes.wallList:
          case eListTypes.coverList:
            SetWallListColsAllowEditing( grid, sMan );
            break;
          case eListTypes.wallComp:
            SetWallCompColsAllowEditing( grid, sMan );
            break;
          case eListTypes.shifters:
            SetShifterColsAllowEditing( grid, sMan );
            break;
          case eListTypes.massesHRB:
          case eListTypes.fittings:
          case eListTypes.roofTiles:
          case eListTypes.roofLen:
          case eListTypes.roofArea:
            SetRoofColsAllowEditing( grid, sMan );
            break;
        }

        // This runs after the type-specific step, so Remark stays editable even if a helper locked
        // it.
        if ( grid.Cols["Remark"] != null ) {
          grid.Cols["Remark"].AllowEditing = true;
        }
        // Any grid with a Sign column also gets the 3D area editing rules, whatever eType says;
        // Set3DAreaListColsAllowEditing does nothing for grids whose first column name starts with
        // "Att".
        if ( grid.Cols["Sign"] != null ) {
          Set3DAreaListColsAllowEditing( grid, sMan );
          grid.Cols["Sign"].AllowEditing = true;
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    public static bool DisableAllowEditingByListe( eListTypes eType, C1FlexGrid grid, ListsStringManager sMan, Starting.ListProjekt proj ) {
      // Counterpart that locks a grid. After all columns are locked, the type helper runs, but the
      // sign and optimize combo columns come out editable again, because SetStyleToAllDataRows
      // enables every column it styles. Here wallList and coverList share the roof helper, unlike
      // in SetAllowEditingByListe, and Sign gets no extra handling.
      try {
        for ( int i = 0; i < grid.Cols.Count; ++i ) {
          grid.Cols[i].AllowEditing = false;
        }

        switch ( eType ) {
          case eListTypes.carpenter:
            DisableCarpenterColsAllowEditing( grid, sMan, proj );
            break;
          case eListTypes.sawList:
          case eListTypes.steels:
            DisableSawListColsAllowEditing( grid, sMan );
            break;
          case eListTypes.threeDArea:
            Disable3DAreaListColsAllowEditing( grid, sMan );
            break;
          case eListTypes.wallComp:
            DisableWallCompColsAllowEditing( grid, sMan );
            break;
          case eListTypes.shifters:
            DisableShifterColsAllowEditing( grid, sMan );
            break;
          case eListTypes.massesHRB:
          case eListTypes.fittings:
          case eListTypes.roofTiles:
          case eListTypes.wallList:
          case eListTypes.coverList:
          case eListTypes.roofLen:
          case eListTypes.roofArea:
            DisableRoofListColsAllowEditing( grid, sMan );
            break;
        }

        // Remark stays editable even in the locked state.
        if ( grid.Cols["Remark"] != null ) {
          grid.Cols["Remark"].AllowEditing = true;
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    public static bool RemoveLineFromGrid( C1FlexGrid grid, eListTypes eType, ListsStringManager sMan ) {
      // Hands every list type in the switch to the private overload; any other value, such as
      // eListTypes.error, returns false and leaves the grid untouched.
      try {
        switch ( eType ) {
          case eListTypes.carpenter:
          case eListTypes.sawList:
          case eListTypes.steels:
          case eListTypes.shifters:
          case eListTypes.massesHRB:
          case eListTypes.fittings:
          case eListTypes.threeDArea:
          case eListTypes.roofTiles:
          case eListTypes.wallList:
          case eListTypes.coverList:
          case eListTypes.wallComp:
          case eListTypes.roofLen:
          case eListTypes.roofArea:
          case eListTypes.areaList:
            return RemoveLineFromGrid( grid, sMan );
        }
        return false;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    public static bool InsertLineToGrid( C1FlexGrid grid, eListTypes eType, Starting.ListProjekt proj ) {
      // Each list type gets a new CreateGridRowDlg built from the project and the type, and then a
      // type-specific method that shows it and inserts the row. List types without a case, such as
      // areaList, return false. The result is whatever the chosen method returns.
      try {
        switch ( eType ) {
          case eListTypes.carpenter:
            return InsertLineToCarpenterGrid( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults, proj );
          case eListTypes.sawList:
            return InsertLineToSawGrid( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ) );
          case eListTypes.threeDArea:
            return InsertLineTo3DAreaGrid( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.steels:
            return InserLineToSteelGrid( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.massesHRB:
            return InsertLineToMassesHRB( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.roofLen:
            return InsertLineToRoofLen( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.roofArea:
            return InsertLineToRoofArea( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.shifters:
            return InsertLineToShifters( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.wallComp:
            return InsertLineToWallComp( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.roofTiles:
            return InsertLineToRoofTiles( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.fittings:
            return InsertLineToFittings( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.wallList:
            return InsertLineToWallList( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
          case eListTypes.coverList:
            return InsertLineToCoverList( grid, new ListForms.GenerellDialogs.CreateGridRowDlg( proj, eType ), proj.ProjDefaults );
        }
        return false;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    public static bool ChangeProfileNameForSelection( C1FlexGrid grid, Starting.ListProjekt proj ) {
      // Finds the first selected row with a non-empty Opitmiztn cell and opens the profile dialog
      // with that profile. On OK it writes the chosen profile into every selected row whose
      // Opitmiztn cell is not empty; empty cells stay empty. It returns false when no selected row
      // has a profile, and true when the dialog is cancelled, because then nothing has to change.
      try {
        CellRange selRanges = grid.Selection;
        // find first profile name available, open profile selection dialog, then assign name to all optimipe indices
        int iFindMe = -1;

        // find first Profile
        for ( int i = selRanges.r1; i <= selRanges.r2; ++i ) {
          // Only the first match is needed to seed the dialog; the scan ends at the next match.
          if ( grid.Rows[i]["Opitmiztn"] != null &&
              grid.Rows[i]["Opitmiztn"].ToString().Length >= 1 ) {
            if ( iFindMe > 0 )
              break;
            else
              iFindMe = i;
          }
        }
        if ( iFindMe < 0 )
          return false;

        ListForms.GenerellDialogs.SelectProfDlg selDlg = new ListForms.GenerellDialogs.SelectProfDlg( proj,
                                                                                  grid.Rows[iFindMe]["Opitmiztn"].ToString() );
        selDlg.TopMost = true;
        if ( DialogResult.OK != selDlg.ShowDialog() ) {
          // if it was canceled or somehow canceled, no changes need be made!
          return true;
        }

        // The second pass covers the whole selection again, so every selected profile cell
        // changes, not only the first one.
        for ( int i = selRanges.r1; i <= selRanges.r2; ++i ) {
          // if there is a value set to change => change it
          if ( grid.Rows[i]["Opitmiztn"] != null &&
              grid.Rows[i]["Opitmiztn"].ToString().Length >= 1 ) {
            grid.Rows[i]["Opitmiztn"] = selDlg.TheProfile;
          }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Finds each material used in grid and creates a new row for each material
    /// containing the volume, lfm, area...
    /// </summary>
    /// <param name="grid"></param>
    public static bool CreateSumX( C1FlexGrid grid, int rowIDx, eListTypes type,
                                   ListDefaults defs, ListsStringManager StrMan ) {
      // Thin wrapper around CreateSum that always asks for sum rows.
      return CreateSum( grid, rowIDx, type, defs, true, StrMan );
    }

    /// <summary>
    /// Finds each material used in grid and creates a new row for each material
    /// containing the volume, lfm, area...
    /// </summary>
    /// <param name="grid"></param>
    public static bool CreateSumX( C1FlexGrid grid, int rowIDx, eListTypes type,
                                   ListDefaults defs, bool createSumRow, ListsStringManager StrMan ) {
      // Passes createSumRow on unchanged to CreateSum.
      return CreateSum( grid, rowIDx, type, defs, createSumRow, StrMan );
    }

    public static bool CreateSumX( C1FlexGrid grid, int rowIDx, eListTypes type,
                       ListDefaults defs, ISummarizer summerizer, DataTable baseDataTable, bool createSumRow ) {
      // Forwards to the summarizer-based CreateSum, which recalculates a changed row as carpenter
      // data whatever the type.
      return CreateSum( grid, rowIDx, type, defs, summerizer, baseDataTable, createSumRow );
    }

    public static bool CreateGidSumSawlist87( C1FlexGrid grid, ListsStringManager sMan ) {
      // Adds up running metres, surface area and volume over all data rows and rebuilds the block
      // of sum rows below the last data row. It needs Length, Width and Hight columns whose
      // UserData names a unit. It returns false when a column or unit is missing, a unit factor is
      // below 0.9, or no data row exists. On success every row below the last data row is deleted
      // first, so anything there is lost.
      if ( sMan == null ||
           grid == null ||
           grid.Cols == null ||
           grid.Cols.Count < 5 ) {
        return false;
      }
      try {

        if ( grid.Cols["Length"] == null ||
             grid.Cols["Width"] == null ||
             grid.Cols["Hight"] == null ) {
          return false;
        }
        if ( grid.Cols["Length"].UserData == null ||
             grid.Cols["Width"].UserData == null ||
             grid.Cols["Hight"].UserData == null ) {
          return false;
        }

        // The stored unit is turned into text and read back through StringToEnumMeasureUnits, so
        // the unit is identified by its name.
        eMeasureUnits lenUnit = ListDefaults.StringToEnumMeasureUnits( grid.Cols["Length"].UserData.ToString() );
        eMeasureUnits widUnit = ListDefaults.StringToEnumMeasureUnits( grid.Cols["Width"].UserData.ToString() );
        eMeasureUnits hiUnit = ListDefaults.StringToEnumMeasureUnits( grid.Cols["Hight"].UserData.ToString() );

        // Each cell value is divided by its factor below; the check that follows rejects any
        // factor under 0.9, which also rules out dividing by zero.
        double miFactLen = ListDefaults.MeasureFactorFromUnitForMeters( lenUnit );
        double miFactWid = ListDefaults.MeasureFactorFromUnitForMeters( widUnit );
        double miFactHi = ListDefaults.MeasureFactorFromUnitForMeters( hiUnit );

        if ( miFactLen < 0.9 ||
            miFactWid < 0.9 ||
            miFactHi < 0.9 ) {
          return false;
        }

        double sumArea = 0;
        double sumVol = 0;
        double sumLfm = 0;

        // These names are reused: vol holds the scaled height and area the scaled width of the
        // current row.
        double lfm, area, vol;
        int pieces;
        int lastDataRowIdx = 0;
        // Only rows past the fixed rows that carry a TagObject and have non-null Length, Pieces,
        // Width and Hight cells are added up.
        foreach ( Row rw in grid.Rows ) {
          if ( rw.Index >= grid.Rows.Fixed &&
              rw.UserData is TagObject &&
              rw["Length"] != null && rw["Pieces"] != null &&
              rw["Width"] != null && rw["Hight"] != null ) {
            try {
              // The index is recorded before the conversions. A row that fails to convert still
              // counts as the last data row but adds nothing to the sums, because every conversion
              // runs before any sum changes.
              lastDataRowIdx = rw.Index;
              pieces = Convert.ToInt32( rw["Pieces"] );
              vol = Convert.ToDouble( rw["Hight"] ) / miFactHi;
              area = Convert.ToDouble( rw["Width"] ) / miFactWid;
              lfm = Convert.ToDouble( rw["Length"] ) / miFactLen;
              sumLfm += ( lfm * pieces );
              // Example with all factors 1.0: Pieces 2, Length 3, Width 0.2 and Hight 0.1 add 6
              // running metres, a surface of (1.2 + 0.6 + 0.04) * 2 = 3.68 for the full box, and a
              // volume of 3 * 0.2 * 0.1 * 2 = 0.12.
              sumArea += ( 2 * ( lfm * area ) + 2 * ( lfm * vol ) + 2 * ( area * vol ) ) * pieces;
              sumVol += ( lfm * area * vol * pieces );
            } catch {
              ListError.AddErrorToList( "ERROR in: CreateGidSumSawlist87(..)!!!" );
            }
          }
        }
        // if at least one row with data was found
        if ( lastDataRowIdx > grid.Rows.Fixed - 1 ) {

          // deletes all sum values seen by caption
          for ( int i = grid.Rows.Count - 1; i > lastDataRowIdx; --i ) {
            // Rows are removed from the bottom up, so indices still to be visited do not shift.
            // The surrounding guard relies on lastDataRowIdx starting at 0, which passes only when
            // a data row was found, provided the grid has at least one fixed row.
            grid.Rows.Remove( i );
          }

          // An empty spacer row separates the data rows from the sums.
          grid.Rows.Add();
          // volume row (m)³
          Row rw = AddSumRowToGridWithIntObj( grid, 2 );
          // The intObj values 2, 3 and 4 mark the volume, area and running-metre rows;
          // GetSumRowIndex recognises them by the intObj type, not by the value.
          rw.AllowEditing = true;
          string oneSpace = " ";
          FillRowColWithEmptyString( rw, new string[] { "Num", "Pieces" } );
          // Columns 2, 3 and 4 hold the Total caption, the quantity caption with its unit, and the
          // number; Num and Pieces are blanked so no null text shows.
          rw[2] = sMan.FindStringByKey( "Total" ) + ":";
          rw[3] = sMan.FindStringByKey( "Volume" ) + oneSpace + sMan.FindStringByKey( "VolMtr" );
          rw[4] = sumVol;
          // area row (m)²
          rw = AddSumRowToGridWithIntObj( grid, 3 );
          FillRowColWithEmptyString( rw, new string[] { "Num", "Pieces", "Length" } );
          rw[3] = sMan.FindStringByKey( "Area" ) + oneSpace + sMan.FindStringByKey( "SqMtr" );
          rw[4] = sumArea;
          // running meter row
          rw = AddSumRowToGridWithIntObj( grid, 4 );
          FillRowColWithEmptyString( rw, new string[] { "Num", "Pieces", "Length" } );
          rw[3] = sMan.FindStringByKey( "RngMtrCaptl" );
          rw[4] = sumLfm;
          // Only the running-metre row is coloured and locked here; the volume row was left
          // editable above.
          rw.StyleNew.BackColor = Color.Wheat;
          rw.AllowEditing = false;

          // and after that an empty row again
          grid.Rows.Add();
          // Columns are resized to fit the new captions and numbers.
          grid.AutoSizeCols();
          return true;
        }
        return false;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// fills multiple rows with empty string to prevent displaying null strings
    /// </summary>
    /// <param name="rw"></param>
    /// <param name="colIndexers"></param>
    public static void FillRowColWithEmptyString( Row rw, string[] colIndexers ) {
      // An unknown column name throws inside the loop, so the error is logged and the remaining
      // names in the array are not cleared.
      try {
        foreach ( string index in colIndexers ) {
          rw[index] = "";
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Finds each material used in grid and creates a new row for each material
    /// containing the volume, lfm, area...
    /// </summary>
    /// <param name="grid"></param>
    public static bool CreateSum( C1FlexGrid grid, int rowIDx, eListTypes type,
                                  ListDefaults defs, bool createSumsRows, ListsStringManager StrMan ) {
      // Grids whose first column name contains "Att" or is empty, or calls without defaults,
      // return false. For carpenter and steel lists, a positive rowIDx first recalculates that one
      // row; then Listhelper rebuilds the material sums for carpenter, 3D area and steel lists.
      // For other types nothing changes, but true is still returned.
      try {
        if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ||
            grid.Cols[0].Name == "" || defs == null ) {
          return false;
        }
        // A rowIDx of 0 or less means no single row changed, so only the material sums are
        // refreshed.
        if ( rowIDx > 0 && type == eListTypes.carpenter ) {
          Row rw = grid.Rows[rowIDx];
          double lfmVal = 0.0;
          double volVal = 0.0;
          double areaVal = 0.0;
          // The values returned already carry the units of the target columns; this method only
          // rounds them to the project's decimal places.
          if ( !CalculateRowVolAreaAndLfm87( grid, rw,
                                            ref volVal, ref areaVal, ref lfmVal, defs.XmlMan.StrMan ) ) {
            return false;
          }
          // The row's cells are written only when the running metres come out positive, so a row
          // with zero length or zero pieces keeps its old values.
          if ( lfmVal > 0.0 ) {
            rw["RngMtrSmall"] = Math.Round( lfmVal, defs.DecimalPoints );
            rw["Volume"] = Math.Round( volVal, defs.DecimalPoints );
            rw["Area"] = Math.Round( areaVal, defs.DecimalPoints );
          }
        } else if ( rowIDx > 0 && type == eListTypes.steels ) {
          Row rw = grid.Rows[rowIDx];
          double lfmVal = 0.0;
          // Steel rows keep only running metres, so the one-column variant is used.
          if ( !CalculateLfm87( grid, rw,
                                           ref lfmVal, defs.XmlMan.StrMan ) ) {
            return false;
          }
          if ( lfmVal > 0.0 ) {
            rw["RngMtrSmall"] = Math.Round( lfmVal, defs.DecimalPoints );
          }
        }
        if ( type == eListTypes.carpenter ) {
          Listhelper.CollectMaterialsSumsFromAndCreateRowsCarpenter( grid, defs, null, null, createSumsRows );
        } else if ( type == eListTypes.threeDArea ) {
          Listhelper.CollectMaterialsSumsFromAndCreateRowsThreeDArea( grid, defs, null, null, createSumsRows );
          // After Listhelper has rebuilt the sums, the changed row's values are added to every
          // total row, to the matching material total row and to the first matching subtotal row
          // below it.
          Row rw = grid.Rows[rowIDx];
          // change all subtotal rows with more rows into one
          string subtotalCaption = StrMan.FindStringByKey( "subTotal" ) + ":";
          string totalCaption = StrMan.FindStringByKey( "Total" ) + ":";
          string materialCaption = StrMan.FindStringByKey( "TotalMat" ) + ":";
          bool hasfoundSub = false;
          // Rows are found by caption text, so these translated captions must match the ones
          // Listhelper wrote.
          for ( int i = rowIDx + 1; i < grid.Rows.Count; ++i ) {
            Row rw1 = grid.Rows[i];
            if ( rw1.Caption == totalCaption ) {
              // Each total row adds the changed row's BRTFL, NETFL, Circumf and Apert. The cells
              // are parsed from text, so an empty cell throws and the error is logged.
              rw1["BRTFL"] = double.Parse( rw1["BRTFL"].ToString() ) + double.Parse( rw["BRTFL"].ToString() );
              rw1["NETFL"] = double.Parse( rw1["NETFL"].ToString() ) + double.Parse( rw["NETFL"].ToString() );
              rw1["Circumf"] = double.Parse( rw1["Circumf"].ToString() ) + double.Parse( rw["Circumf"].ToString() );
              rw1["Apert"] = double.Parse( rw1["Apert"].ToString() ) + double.Parse( rw["Apert"].ToString() );
              continue;
            }
            if ( rw1.Caption == materialCaption ) {
              // This inner loop shares i with the outer one. It moves on to the first row whose
              // Material equals the changed row's, and the outer loop carries on after it.
              for ( ; i < grid.Rows.Count; ++i ) {
                rw1 = grid.Rows[i];
                // Material cells are compared by value, so equal text held in two different
                // string objects matches.
                if ( object.Equals( rw1["Material"], rw["Material"] ) ) {
                  // A non-empty Apert cell has the row's value added; an empty one simply takes
                  // the row's Apert value.
                  if ( rw1["Apert"] != null && rw1["Apert"].ToString() != "" ) {
                    rw1["Apert"] = double.Parse( rw1["Apert"].ToString() ) + double.Parse( rw["Apert"].ToString() );
                    break;
                  }
                  rw1["Apert"] = rw["Apert"];
                  break;
                }
              }
              continue;
            }
            // hasfoundSub limits this update to the first subtotal block after the changed row.
            if ( rw1.Caption == subtotalCaption && !hasfoundSub ) {
              for ( ; i < grid.Rows.Count; ++i ) {
                rw1 = grid.Rows[i];
                if ( object.Equals( rw1["Material"], rw["Material"] ) ) {
                  if ( rw1["Apert"] != null && rw1["Apert"].ToString() != "" ) {
                    rw1["Apert"] = double.Parse( rw1["Apert"].ToString() ) + double.Parse( rw["Apert"].ToString() );
                    break;
                  }
                  rw1["Apert"] = rw["Apert"];
                  break;
                }
              }
              hasfoundSub = true;
            }
          }
        } else if ( type == eListTypes.steels ) {
          Listhelper.CollectMaterialsSumsFromAndCreateRowsSteels( grid, defs, createSumsRows );
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Finds each material used in grid and creates a new row for each material
    /// containing the volume, lfm, area...
    /// </summary>
    /// <param name="grid"></param>
    public static bool CreateSum( C1FlexGrid grid, int rowIDx, eListTypes type,
                            ListDefaults defs, ISummarizer summerizer, DataTable baseDataTable, bool createSumsRows ) {
      // Unlike the other overload, any positive rowIDx is recalculated as a carpenter row, and its
      // results are written even when they are zero. Listhelper then rebuilds the material sums
      // from the summarizer and the base table.
      try {
        if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ||
            grid.Cols[0].Name == "" || defs == null ) {
          return false;
        }
        if ( rowIDx > 0 ) {
          Row rw = grid.Rows[rowIDx];
          double lfmVal = 0.0;
          double volVal = 0.0;
          double areaVal = 0.0;
          if ( !CalculateRowVolAreaAndLfm87( grid, rw,
                                            ref volVal, ref areaVal, ref lfmVal, defs.XmlMan.StrMan ) ) {
            return false;
          }
          rw["RngMtrSmall"] = Math.Round( lfmVal, defs.DecimalPoints );
          rw["Volume"] = Math.Round( volVal, defs.DecimalPoints );
          rw["Area"] = Math.Round( areaVal, defs.DecimalPoints );
        }
        Listhelper.CollectMaterialsSumsFromAndCreateRowsCarpenter( grid, defs, summerizer, baseDataTable, createSumsRows );
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// This method updates all values covered by the materials in materials-section.
    /// It should be called, when a row was modified.
    /// </summary>
    /// <param name="grid"></param>
    public static void UpdateLfmAreaVolume( C1FlexGrid grid, ListDefaults defs ) {

      // Precondition: the grid has Length, Width, Hight, RngMtrSmall, Area and Volume columns
      // whose UserData is an eMeasureUnits value. Otherwise the cast throws, and with no try block
      // here the exception reaches the caller.
      eMeasureUnits fromUnitLng = (eMeasureUnits) grid.Cols["Length"].UserData;
      eMeasureUnits fromUnitWid = (eMeasureUnits) grid.Cols["Width"].UserData;
      eMeasureUnits fromUnitHt = (eMeasureUnits) grid.Cols["Hight"].UserData;
      eMeasureUnits toUnitLng = (eMeasureUnits) grid.Cols["RngMtrSmall"].UserData;
      eMeasureUnits toUnitArea = (eMeasureUnits) grid.Cols["Area"].UserData;
      eMeasureUnits unitVol = (eMeasureUnits) grid.Cols["Volume"].UserData;

      double length;
      double width;
      double height;
      double lfm;
      double area;
      double volume;

      // Every row whose PosNum parses as an integer is recalculated; header, spacer and sum rows
      // have no such number and are skipped.
      foreach ( Row rw in grid.Rows ) {
        // only rows with an integer position number
        if ( rw["PosNum"] != null &&
            hasIntValue( rw["PosNum"] ) ) {
          // determine measure
          length = Convert.ToDouble( rw["Length"] ) * ListDefaults.CreateFactorFromUnitForCm( fromUnitLng ) / 100.0;
          // Each input is scaled by its column's centimetre factor and divided by 100; a null cell
          // converts to 0.
          width = Convert.ToDouble( rw["Width"] ) * ListDefaults.CreateFactorFromUnitForCm( fromUnitWid ) / 100.0;
          height = Convert.ToDouble( rw["Hight"] ) * ListDefaults.CreateFactorFromUnitForCm( fromUnitHt ) / 100.0;
          int pieces = Convert.ToInt32( rw["Pieces"] );

          // Example with all factors 1.0: Length 400, Width 10, Hight 20 and Pieces 3 give length
          // 4, width 0.1 and height 0.2, so lfm 12, volume 0.24 and area (1.6 + 0.8 + 0.04) * 3 =
          // 7.32.
          lfm = length * pieces;
          volume = length * height * width * pieces;
          area = ( 2 * length * height + 2 * length * width + 2 * height * width ) * pieces;

          // The results are then scaled by the metre factor of each output column's own unit.
          lfm *= ListDefaults.MeasureFactorFromUnitForMeters( toUnitLng );
          volume *= ListDefaults.MeasureFactorFromUnitForMeters( unitVol );
          area *= ListDefaults.MeasureFactorFromUnitForMeters( toUnitArea );

          // create rounded values and fill values
          rw["RngMtrSmall"] = Math.Round( lfm, defs.DecimalPoints );
          rw["Volume"] = Math.Round( volume, defs.DecimalPoints );
          rw["Area"] = Math.Round( area, defs.DecimalPoints );
        }
      }
    }

    public static bool SetRowObjectValue( Row rw, string colIndex, double val, ref double sum ) {
      // Writes val into the cell and adds it to the caller's running sum. A null row returns false
      // and leaves sum unchanged. If the write throws, sum is not increased, because the addition
      // comes after the write.
      if ( rw == null )
        return false;
      try {
        rw[colIndex] = val;
        sum += val;
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// returns the highest integer value in the grid within given column indexer
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="indexer"></param>
    /// <returns></returns>
    public static int GetHighestIntFromGrid( C1.Win.C1FlexGrid.C1FlexGrid grid, string indexer ) {
      // Only TagObject rows count, so sum and spacer rows never raise the maximum. int.MinValue
      // comes back when there is no data row or a cell cannot be converted, and callers test for
      // it as a negative result. Example: PosNum values 3, 7 and 5 give 7.
      try {
        int highest = int.MinValue;
        foreach ( Row i in grid.Rows ) {
          if ( i.UserData is TagObject ) {
            // Convert.ToInt32 turns a null cell into 0 but throws on empty or non-numeric text,
            // which sends the method to its catch block.
            int temp = Convert.ToInt32( i[indexer] );
            if ( temp > highest )
              highest = temp;
          }
        }
        return highest;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return int.MinValue;
      }
    }

    /// <summary>
    /// This function gets the measures and converts them into centimetre factors.
    /// if not succesfull, it gives an errormessage
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="fact1"></param>
    /// <param name="fact2"></param>
    /// <param name="fact3"></param>
    /// <returns></returns>
    public static bool GetMeasuresFromGrid( C1FlexGrid grid, ListsStringManager sMan, ref double wid, ref double hi, ref double len ) {
      // The three ref values are reset to 0 first, so callers never get stale factors after a
      // failure. A grid without a Width column returns false with no message. Missing units show a
      // translated error box with the NoMeasures text. A failed cast, or any factor under 0.09,
      // shows a shorter error box and returns false.
      try {
        wid = hi = len = 0.0;

        Column xCol = grid.Cols["Width"];
        Column yCol = grid.Cols["Hight"];
        Column zCol = grid.Cols["Length"];

        if ( xCol != null ) {
          // control if there is a user data to work with
          if ( xCol.UserData == null ||
              yCol.UserData == null ||
              zCol.UserData == null ) {
            sMan.ShowMessageBox( new string[] { "ErrorOccrd", "NoMeasures" }, "Error", 2, 2 );
            return false;
          }
          bool isBroken = false;
          try {
            eMeasureUnits localUnit = (eMeasureUnits) xCol.UserData;
            wid = ListDefaults.CreateFactorFromUnitForCm( localUnit );
            localUnit = (eMeasureUnits) yCol.UserData;
            hi = ListDefaults.CreateFactorFromUnitForCm( localUnit );
            localUnit = (eMeasureUnits) zCol.UserData;
            len = ListDefaults.CreateFactorFromUnitForCm( localUnit );

            // control if measure factors are available!!
            double testVal = 0.09;
            if ( wid < testVal || hi < testVal || len < testVal ) {
              // Throwing here sends a too-small factor into the same catch block as a failed cast,
              // so both end with one message and a false result.
              throw new Exception( "Some measurement cannot be retrieved " );
            }
          } catch {
            sMan.ShowMessageBox( "ErrorOccrd", "Error", 2, 2 );
            isBroken = true;
          }
          return !isBroken;
        }
        return false;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// This function gets the measures and converts them into centimetre factors.
    /// if not succesfull, i gives an errormessage
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="fact1"></param>
    /// <param name="fact2"></param>
    /// <param name="fact3"></param>
    /// <returns></returns>
    public static bool GetMeasuresFromGridThreeDArea( C1FlexGrid grid, ListsStringManager sMan, ref double brtfl, ref double netfl, ref double umf, ref double apert ) {
      // Same scheme for BRTFL, NETFL, Circumf and Apert. All four factors are reset to 0, each
      // column must carry an eMeasureUnits value, and a failed cast or any factor under 0.09 shows
      // an error box and gives false.
      try {
        brtfl = netfl = umf = apert = 0.0;

        Column xCol = grid.Cols["BRTFL"];
        Column yCol = grid.Cols["NETFL"];
        Column zCol = grid.Cols["Circumf"];
        Column aCol = grid.Cols["Apert"];

        // control if there is a user data to work with
        if ( xCol.UserData == null || yCol.UserData == null || zCol.UserData == null || aCol.UserData == null ) {
          sMan.ShowMessageBox( new string[] { "ErrorOccrd", "NoMeasures" }, "Error", 2, 2 );
          return false;
        }
        bool isBroken = false;
        try {
          eMeasureUnits localUnit = (eMeasureUnits) xCol.UserData;
          brtfl = ListDefaults.CreateFactorFromUnitForCm( localUnit );
          localUnit = (eMeasureUnits) yCol.UserData;
          netfl = ListDefaults.CreateFactorFromUnitForCm( localUnit );
          localUnit = (eMeasureUnits) zCol.UserData;
          umf = ListDefaults.CreateFactorFromUnitForCm( localUnit );
          localUnit = (eMeasureUnits) aCol.UserData;
          apert = ListDefaults.CreateFactorFromUnitForCm( localUnit );

          // control if measure factors are available!!
          double testVal = 0.09;
          if ( brtfl < testVal || netfl < testVal || umf < testVal || apert < testVal ) {
            throw new Exception( "Some measurement cannot be retrieved " );
          }
        } catch {
          sMan.ShowMessageBox( "ErrorOccrd", "Error", 2, 2 );
          isBroken = true;
        }
        return !isBroken;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// This function gets the measures and converts them into centimetre factors.
    /// if not succesfull, i gives an errormessage
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="fact1"></param>
    /// <param name="fact2"></param>
    /// <param name="fact3"></param>
    /// <returns></returns>
    public static bool GetMeasuresFromGrid( C1FlexGrid grid, ListsStringManager sMan,
                                            ref double wid, ref double hi, ref double len,
                                            ref double singleLen, ref double remainLen ) {
      // Adds the SingleLen and Remains factors to the three-factor overload. The base overload
      // runs first, and its message boxes and false result end this call early. All five outputs
      // are reset to 0 up front.
      try {
        wid = hi = len = singleLen = remainLen = 0.0;
        if ( !GetMeasuresFromGrid( grid, sMan, ref wid, ref hi, ref len ) )
          return false;

        Column yCol = grid.Cols["SingleLen"];
        Column zCol = grid.Cols["Remains"];
        if ( yCol.UserData == null || zCol.UserData == null ) {
          sMan.ShowMessageBox( new string[] { "ErrorOccrd", "NoMeasures" }, "Error", 2, 2 );
          return false;
        }
        try {
          eMeasureUnits localUnit = (eMeasureUnits) yCol.UserData;
          singleLen = ListDefaults.CreateFactorFromUnitForCm( localUnit );
          localUnit = (eMeasureUnits) zCol.UserData;
          remainLen = ListDefaults.CreateFactorFromUnitForCm( localUnit );

          // control if measure factors are available!!
          double testVal = 0.09;
          if ( singleLen < testVal || remainLen < testVal ) {
            throw new Exception( "Some measurement cannot be retrieved " );
          }
        } catch {
          sMan.ShowMessageBox( "ErrorOccrd", "Error", 2, 2 );
          return false;
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }


    /// <summary>
    /// Returns the metre factors of three columns in one ThreeDoublesObject. It returns null when
    /// any column is missing, has no UserData, holds something other than eMeasureUnits, or gives a
    /// factor of 0 or less; only the last case is logged. Unlike the GetMeasuresFromGrid overloads
    /// with ref parameters, it shows no message box.
    /// </summary>
    public static ThreeDoublesObject GetMeasuresFromGrid( C1FlexGrid grid, string colIdx1, string colIdx2, string colIdx3 ) {
      try {
        Column xCol = grid.Cols[colIdx1];
        Column yCol = grid.Cols[colIdx2];
        Column zCol = grid.Cols[colIdx3];
        if ( xCol == null || yCol == null || zCol == null ) {
          return null;
        }
        // control if there is a user data to work with
        if ( xCol.UserData == null || yCol.UserData == null || zCol.UserData == null )
          return null;
        // eMeasureUnits.mtr is used only to get the enum type for the comparison.
        if ( !xCol.UserData.GetType().Equals( eMeasureUnits.mtr.GetType() ) ||
            !yCol.UserData.GetType().Equals( eMeasureUnits.mtr.GetType() ) ||
            !zCol.UserData.GetType().Equals( eMeasureUnits.mtr.GetType() ) )
          return null;

        // get first value, second value and third
        eMeasureUnits localUnit = (eMeasureUnits) xCol.UserData;
        double val1 = ListDefaults.MeasureFactorFromUnitForMeters( localUnit );
        localUnit = (eMeasureUnits) yCol.UserData;
        double val2 = ListDefaults.MeasureFactorFromUnitForMeters( localUnit );
        localUnit = (eMeasureUnits) zCol.UserData;
        double val3 = ListDefaults.MeasureFactorFromUnitForMeters( localUnit );
        // control if measure factors are available!!
        if ( val1 <= 0.0 || val2 <= 0.0 || val3 <= 0.0 ) {
          throw new Exception( "Some measurement cannot be retrieved, getMeasureFromGrid::ThreeDblObj" );
        }

        return new ThreeDoublesObject( val1, val2, val3 );
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return null;
      }
    }

    /// <summary>
    /// Single-column variant: the one factor fills all three slots, so callers can read mdVal1 just
    /// as with the three-column form.
    /// </summary>
    public static ThreeDoublesObject GetMeasuresFromGridOneCol( C1FlexGrid grid, string colIdx1 ) {
      try {
        Column xCol = grid.Cols[colIdx1];
        if ( xCol == null ) {
          return null;
        }
        // control if there is a user data to work with
        if ( xCol.UserData == null )
          return null;
        if ( !xCol.UserData.GetType().Equals( eMeasureUnits.mtr.GetType() ) )
          return null;

        eMeasureUnits localUnit = (eMeasureUnits) xCol.UserData;
        double val1 = ListDefaults.MeasureFactorFromUnitForMeters( localUnit );

        // control if measure factors are available!!
        if ( val1 <= 0.0 ) {
          throw new Exception( "Some measurement cannot be retrieved, getMeasureFromGrid::ThreeDblObj" );
        }

        return new ThreeDoublesObject( val1, val1, val1 );
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return null;
      }
    }

    public static bool SetGridColumnsVisibleWhereDoubleValuesNil( C1FlexGrid grid, bool visible ) {
      // For every non-fixed column except Description and Remark, checks whether any data row
      // holds a positive number. Columns without one get Visible set to the visible argument, so
      // false hides empty columns and true shows them again. Columns that hold a positive value
      // are left as they are.
      try {
        foreach ( Column currCol in grid.Cols ) {
          bool setColVisible = false;
          if ( currCol.Index >= grid.Cols.Fixed &&
              currCol.Name != "Description" &&
              currCol.Name != "Remark" ) {
            foreach ( Row rw in grid.Rows ) {
              if ( rw.Index >= grid.Rows.Fixed ) {
                // The search stops at the first positive value; one such cell is enough to leave
                // the column untouched.
                setColVisible = IsDoubleValueNotNil( rw, currCol.Index );
                if ( setColVisible ) {
                  break;
                }
              }
            }
            if ( !setColVisible ) {
              // make sure, column gets invisible
              currCol.Visible = visible;
            }
          }
        }
        return false;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// This method calculates rows volume, by multiplicating it with it stored length.
    /// The length is adjusted by giving the measure factors with GetMeasuresFromGrid.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="rw"></param>
    /// <param name="vol"></param>
    /// <param name="area"></param>
    /// <param name="lfm"></param>
    /// <returns></returns>
    public static bool CalculateRowVolAreaAndLfm87( C1FlexGrid grid, Row rw,
                                                    ref double vol, ref double area, ref double lfm, ListsStringManager sMan ) {
      // Needs two sets of factors: the centimetre factors of the Length, Width and Hight input
      // columns and the metre factors of the RngMtrSmall, Area and Volume output columns. If
      // either cannot be obtained, it returns false and leaves vol, area and lfm untouched.
      try {
        double miFactLen = 1.0;
        double miFactWid = 1.0;
        double miFactHi = 1.0;
        // On a false result GetMeasuresFromGrid has already shown its message box, or the Width
        // column was missing.
        if ( !GetMeasuresFromGrid( grid, sMan, ref miFactWid, ref miFactHi, ref miFactLen ) ) {
          return false;
        }
        ThreeDoublesObject threeObj = GetMeasuresFromGrid( grid, "RngMtrSmall", "Area", "Volume" );
        if ( threeObj == null ) {
          return false;
        }

        // Inputs become metres after scaling by the centimetre factor and dividing by 100; null
        // cells convert to 0.
        double len = Convert.ToDouble( rw["Length"] ) * miFactLen;
        double wid = Convert.ToDouble( rw["Width"] ) * miFactWid;
        double ht = Convert.ToDouble( rw["Hight"] ) * miFactHi;

        len /= 100.0;
        wid /= 100.0;
        ht /= 100.0;

        int anzBoards = Convert.ToInt32( rw["Pieces"] );
        // Example with all factors 1.0: Length 250, Width 8, Hight 16 and Pieces 2 give lfm 5,
        // volume 2.5 * 0.16 * 0.08 * 2 = 0.064 and area (0.8 + 0.4 + 0.0256) * 2 = 2.4512.
        lfm = len * anzBoards;
        vol = len * ht * wid * anzBoards;
        area = ( 2 * len * ht + 2 * len * wid + 2 * ht * wid ) * anzBoards;

        // The output factors follow the order of the GetMeasuresFromGrid call: mdVal1 from
        // RngMtrSmall, mdVal2 from Area and mdVal3 from Volume.
        lfm *= threeObj.mdVal1;
        area *= threeObj.mdVal2;
        vol *= threeObj.mdVal3;
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Running-metre-only variant for steel rows. It still needs the Width, Hight and Length unit
    /// factors and reads Width and Hight, but only length and pieces affect the result. Example
    /// with all factors 1.0: Length 600 and Pieces 4 give lfm 24.
    /// </summary>
    public static bool CalculateLfm87( C1FlexGrid grid, Row rw,
                                                    ref double lfm, ListsStringManager sMan ) {
      try {
        double miFactLen = 1.0;
        double miFactWid = 1.0;
        double miFactHi = 1.0;
        if ( !GetMeasuresFromGrid( grid, sMan, ref miFactWid, ref miFactHi, ref miFactLen ) ) {
          return false;
        }
        ThreeDoublesObject threeObj = GetMeasuresFromGridOneCol( grid, "RngMtrSmall" );
        if ( threeObj == null ) {
          return false;
        }

        double len = Convert.ToDouble( rw["Length"] ) * miFactLen;
        double wid = Convert.ToDouble( rw["Width"] ) * miFactWid;
        double ht = Convert.ToDouble( rw["Hight"] ) * miFactHi;

        len /= 100.0;
        wid /= 100.0;
        ht /= 100.0;

        int anzBoards = Convert.ToInt32( rw["Pieces"] );
        lfm = len * anzBoards;

        lfm *= threeObj.mdVal1;
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// This method calculates rows volume, by multiplicating it with it stored length.
    /// The length is adjusted by giving the measure factors with GetMeasuresFromGrid.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="rw"></param>
    /// <param name="vol"></param>
    /// <param name="area"></param>
    /// <param name="lfm"></param>
    /// <returns></returns>
    public static bool CalculateRowVolThreeDArea( C1FlexGrid grid, Row rw, ref double brtfl, ref double netfl, ref double umf, ref int sign, ref double apert, ListsStringManager sMan ) {
      // Reads BRTFL, Apert and Circumf from one row, converts each with its centimetre factor,
      // then scales by the metre factors of the BRTFL, NETFL and Circumf columns. Area values are
      // divided by 10000 and the circumference by 100. Apert is returned without the second
      // scaling.
      try {
        double brtflFact = 1.0;
        double netflFact = 1.0;
        double umfFact = 1.0;
        double apertFact = 1.0;
        if ( !GetMeasuresFromGridThreeDArea( grid, sMan, ref brtflFact, ref netflFact, ref umfFact, ref apertFact ) ) {
          return false;
        }
        ThreeDoublesObject threeObj = GetMeasuresFromGrid( grid, "BRTFL", "NETFL", "Circumf" );
        if ( threeObj == null ) {
          return false;
        }

        double brtflVal = Convert.ToDouble( rw["BRTFL"] ) * brtflFact;
        double apertVal = Convert.ToDouble( rw["Apert"] ) * apertFact;
        double umfVal = Convert.ToDouble( rw["Circumf"] ) * umfFact;
        // Example with all factors 1.0: BRTFL 20000, Apert 5000 and Circumf 600 give brtfl 2,
        // apert 0.5, netfl 1.5 and umf 6.
        brtflVal /= 10000.0;
        apertVal /= 10000.0;
        umfVal /= 100.0;
        // Sign maps "+" to 1, a single space to 0, and any other text, "-" included, to -1. A null
        // Sign cell throws and is logged.
        sign = rw["Sign"].ToString() != "+" ? -1 : 1;
        if ( rw["Sign"].ToString() == " " )
          sign = 0;
        brtfl = brtflVal;
        // NETFL is not read from the row; it is always derived as the gross value minus the
        // opening.
        netfl = brtflVal - apertVal;
        umf = umfVal;
        brtfl *= threeObj.mdVal1;
        netfl *= threeObj.mdVal2;
        umf *= threeObj.mdVal3;
        apert = apertVal;
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    public static bool ColumnGetsFormatMask( Column theCol ) {
      // The listed counter and name columns, the "Nil" column and unnamed columns get no number
      // mask; every other named column gets one.
      try {
        if ( theCol == null ||
            theCol.Name == null ||
            theCol.Name.Length < 1 ) {
          return false;
        } else {
          switch ( theCol.Name ) {
            case "Num":
            case "PosNum":
            case "LayerNum":
            case "CncNum":
            case "Nil":
            case "Amount":
            case "Pieces":
            case "Name":
              return false;
          }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// This function fills the array with 
    ///   - texts
    ///   - the widths in inch of the printed grid columns
    ///   - and the measure unit in string leters for the columns, to print out measures as well
    /// </summary>
    /// <param name="gridTag"></param>
    /// <param name="xMan"></param>
    /// <returns></returns>
    public static stringCollection GetAllPrintingCollectionsFromGrid( C1FlexGrid grid, XmlManager xMan, ref doubleCollection widths, ref stringCollection measures ) {
      // Builds three parallel collections for printing, in column order: the column names are
      // returned, their widths in inches go out through widths, and their unit texts through
      // measures. Only columns that the XML settings mark visible are included, so position k in
      // each collection describes the same column. Without a list-type tag, or for the error type,
      // null is returned and widths and measures stay as they were.
      try {
        if ( xMan == null || grid == null ||
            grid.Tag == null || grid.Tag.GetType() != typeof( eListTypes ) ) {
          return null;
        }
        eListTypes type = (eListTypes) grid.Tag;
        if ( type == eListTypes.error )
          return null;
        // Both out collections are replaced with new ones, so anything the caller passed in is
        // dropped.
        widths = new doubleCollection();
        measures = new stringCollection();
        // get texts to print as table header

        stringCollection searchedIndexers = new stringCollection();
        Printing.UserDataColumn uDataC = new BeaverLists.Printing.UserDataColumn();
        foreach ( Column col in grid.Cols ) {
          if ( col.Name == null || col.Name == "Nil" || col.Name.Length < 1 )
            continue;
          // Columns without a matching XML record are skipped.
          if ( uDataC.RetrieveValuesFromXml( xMan, type, col.Name ) ) {
            if ( uDataC.mColVisble ) {
              // Widths are stored in pixels and converted first to centimetres, then to inches.
              widths.Add( ListDefaults.CentimetresToInch( ListDefaults.PixelToCm( uDataC.mColWidhtPixel ) ) );
              searchedIndexers.Add( uDataC.mColName );
              measures.Add( ListDefaults.BabylonStringFrom_eMeasureUnit( xMan.StrMan, uDataC.mMeasure ) );
            }
          }
        }
        return searchedIndexers;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return null;
      }
    }

    public static Row AddSumRowToGridWithIntObj( C1FlexGrid grid, int iObjVal ) {
      // The intObj in UserData is what GetSumRowIndex looks for to recognise sum rows. If that
      // step fails, a plain untagged row is still added and returned, so callers still receive a
      // row.
      try {
        Row rw = grid.Rows.Add();
        rw.UserData = new intObj( iObjVal );
        return rw;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return grid.Rows.Add();
      }
    }

    private static bool IsDoubleValueNotNil( Row rw, int colIDx ) {
      // Returns true for a cell that holds a double, or text that parses as one, with a value
      // above zero. Null, empty, zero, negative and non-numeric cells give false: "2.5" gives
      // true, while "0" and "-1" give false.
      try {
        if ( rw[colIDx] == null )
          return false;
        string val = rw[colIDx].ToString();
        double dval;
        if ( val.Length == 0 )
          return false;
        if ( rw[colIDx].GetType().Equals( typeof( double ) ) ||
            double.TryParse( val, out dval ) ) {
          if ( Convert.ToDouble( rw[colIDx] ) <= 0.0 )
            return false;
          else
            return true;
        } else
          return false;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Sets allow editing to all cols within carpenter grid, if the carpenter grid was created
    /// by hand.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="StrMan"></param>
    private static void SetCarpenterColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan, Starting.ListProjekt proj ) {
      // Grids whose first column name contains "Att" stay locked. Otherwise the part, piece and
      // dimension columns are opened, plus the optimize combo column and the material button
      // column when present. A missing named column throws, which is logged and skips the
      // remaining steps.
      try {
        if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ) {
          return;
        }
        grid.Cols["PartName"].AllowEditing = true;
        grid.Cols["Pieces"].AllowEditing = true;
        grid.Cols["Width"].AllowEditing = true;
        grid.Cols["Hight"].AllowEditing = true;
        grid.Cols["Length"].AllowEditing = true;
        int i = SetGridOptimizeComboBoxes( grid, sMan, proj );
        // SetGridOptimizeComboBoxes returns Int32.MinValue or -1 when no usable column exists, so
        // only a positive index is opened.
        if ( i > 0 ) {
          grid.Cols[i].AllowEditing = true;
        }
        i = 0;
        i = SetGridCellButton( grid );
        if ( i > 0 ) {
          grid.Cols[i].AllowEditing = true;
        }

      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    private static void DisableCarpenterColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan, Starting.ListProjekt proj ) {
      // Mirror of the set variant. The optimize combo column still ends up editable, because
      // SetStyleToAllDataRows enables it, while the material button column is locked again.
      try {
        if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ) {
          return;
        }
        grid.Cols["PartName"].AllowEditing = false;
        grid.Cols["Pieces"].AllowEditing = false;
        grid.Cols["Width"].AllowEditing = false;
        grid.Cols["Hight"].AllowEditing = false;
        grid.Cols["Length"].AllowEditing = false;
        int i = SetGridOptimizeComboBoxes( grid, sMan, proj );
        if ( i > 0 ) {
          grid.Cols[i].AllowEditing = true;
        }
        i = 0;
        i = SetGridCellButton( grid );
        if ( i > 0 ) {
          grid.Cols[i].AllowEditing = false;
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Sets allow editing to all cols within shifter grid, if the shifter grid was created
    /// by hand.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="StrMan"></param>
    private static void SetShifterColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Opens the part name, the eight offset columns and RoofPrtlNameShort; a missing column
      // throws, the error is logged and the remaining columns are skipped.
      try {
        if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ) {
          return;
        }
        grid.Cols["PartName"].AllowEditing = true;
        grid.Cols["Right"].AllowEditing = true;
        grid.Cols["Left"].AllowEditing = true;
        grid.Cols["Level"].AllowEditing = true;
        grid.Cols["InPitch"].AllowEditing = true;
        grid.Cols["Top"].AllowEditing = true;
        grid.Cols["Side"].AllowEditing = true;
        grid.Cols["Top_"].AllowEditing = true;
        grid.Cols["Side_"].AllowEditing = true;
        grid.Cols["RoofPrtlNameShort"].AllowEditing = true;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    private static void DisableShifterColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // With no try block here, a missing column throws to the caller, DisableAllowEditingByListe,
      // which logs it.
      if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ) {
        return;
      }
      grid.Cols["PartName"].AllowEditing = false;
      grid.Cols["Right"].AllowEditing = false;
      grid.Cols["Left"].AllowEditing = false;
      grid.Cols["Level"].AllowEditing = false;
      grid.Cols["InPitch"].AllowEditing = false;
      grid.Cols["Top"].AllowEditing = false;
      grid.Cols["Side"].AllowEditing = false;
      grid.Cols["Top_"].AllowEditing = false;
      grid.Cols["Side_"].AllowEditing = false;
      grid.Cols["RoofPrtlNameShort"].AllowEditing = false;
    }

    /// <summary>
    /// Sets allow editing to all cols within wallcomp grid, if the wallcomp grid was created
    /// by hand.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="StrMan"></param>
    private static void SetWallCompColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Opens part name, pieces, the six edge columns and WallPrtlNameShort, then the material
      // button column when it exists.
      try {
        if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ) {
          return;
        }
        grid.Cols["PartName"].AllowEditing = true;
        grid.Cols["Pieces"].AllowEditing = true;
        grid.Cols["Right"].AllowEditing = true;
        grid.Cols["Left"].AllowEditing = true;
        grid.Cols["Top"].AllowEditing = true;
        grid.Cols["Bottom"].AllowEditing = true;
        grid.Cols["Top_"].AllowEditing = true;
        grid.Cols["Bottom_"].AllowEditing = true;
        grid.Cols["WallPrtlNameShort"].AllowEditing = true;
        int i = SetGridCellButton( grid );
        if ( i > 0 ) {
          grid.Cols[i].AllowEditing = true;
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    private static void DisableWallCompColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Locks the same columns that SetWallCompColsAllowEditing opens, but leaves the material
      // button column as it is; exceptions reach the caller.
      if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ) {
        return;
      }
      grid.Cols["PartName"].AllowEditing = false;
      grid.Cols["Pieces"].AllowEditing = false;
      grid.Cols["Right"].AllowEditing = false;
      grid.Cols["Left"].AllowEditing = false;
      grid.Cols["Top"].AllowEditing = false;
      grid.Cols["Bottom"].AllowEditing = false;
      grid.Cols["Top_"].AllowEditing = false;
      grid.Cols["Bottom_"].AllowEditing = false;
      grid.Cols["WallPrtlNameShort"].AllowEditing = false;
    }

    /// <summary>
    /// Sets allow editing to all cols within sawlist grid, if the sawlist grid was created
    /// by hand.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="StrMan"></param>
    private static void SetSawListColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Opens pieces and the three dimension columns, then the material button column if the grid
      // has one.
      try {
        if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ) {
          return;
        }
        grid.Cols["Pieces"].AllowEditing = true;
        grid.Cols["Width"].AllowEditing = true;
        grid.Cols["Hight"].AllowEditing = true;
        grid.Cols["Length"].AllowEditing = true;
        int i = SetGridCellButton( grid );
        if ( i > 0 ) {
          grid.Cols[i].AllowEditing = true;
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    private static void DisableSawListColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // The material button column stays editable in the locked state too, because the returned
      // index is opened again.
      try {
        if ( grid.Cols[0].Name.IndexOf( "Att" ) >= 0 ) {
          return;
        }
        grid.Cols["Pieces"].AllowEditing = false;
        grid.Cols["Width"].AllowEditing = false;
        grid.Cols["Hight"].AllowEditing = false;
        grid.Cols["Length"].AllowEditing = false;
        int i = SetGridCellButton( grid );
        if ( i > 0 ) {
          grid.Cols[i].AllowEditing = true;
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }
    
    /// <summary>
    /// Sets allow editing to all cols within 3Darea grid, if the sawlist grid was created
    /// by hand.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="StrMan"></param>
    private static void Set3DAreaListColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Opens Sign, Name, BRTFL, Circumf and Apert, plus the material button and sign combo
      // columns. NETFL and Picture stay read-only; CalculateRowVolThreeDArea derives NETFL as
      // BRTFL minus Apert.
      if ( !gridHasColumnIndexers( grid ) ) {
        return;
      }
      grid.Cols["Sign"].AllowEditing = true;
      int i = 0;
      i = SetGridCellButton( grid );
      if ( i > 0 ) {
        grid.Cols[i].AllowEditing = true;
      }
      // The sign combo offers a blank, "+" and "-", the three values that
      // CalculateRowVolThreeDArea and changeNetValueResetSum understand.
      i = SetGridPosNegComboBoxes( grid, sMan );
      if ( i > 0 ) {
        grid.Cols[i].AllowEditing = true;
      }
      grid.Cols["Name"].AllowEditing = true;
      grid.Cols["BRTFL"].AllowEditing = true;
      grid.Cols["NETFL"].AllowEditing = false;
      grid.Cols["Circumf"].AllowEditing = true;
      grid.Cols["Apert"].AllowEditing = true;
      grid.Cols["Picture"].AllowEditing = false;
    }

    private static void Disable3DAreaListColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Sign is locked first and then opened again by the combo setup, since the combo targets the
      // same Sign column and SetStyleToAllDataRows enables it. The material button column and the
      // value columns end up locked.
      if ( !gridHasColumnIndexers( grid ) ) {
        return;
      }
      grid.Cols["Sign"].AllowEditing = false;
      int i = SetGridPosNegComboBoxes( grid, sMan );
      if ( i > 0 ) {
        grid.Cols[i].AllowEditing = true;
      }
      i = 0;
      i = SetGridCellButton( grid );
      if ( i > 0 ) {
        grid.Cols[i].AllowEditing = false;
      }
      grid.Cols["Name"].AllowEditing = false;
      grid.Cols["BRTFL"].AllowEditing = false;
      grid.Cols["NETFL"].AllowEditing = false;
      grid.Cols["Circumf"].AllowEditing = false;
      grid.Cols["Apert"].AllowEditing = false;
    }


    /// <summary>
    /// Sets allow editing to all cols within wall/coverlist grid, if the sawlist grid was created
    /// by hand.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="StrMan"></param>
    private static void SetWallListColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Opens every column from index 1 on, then locks Picture, BRTFL and NETFL where they exist.
      // Column 0 keeps the locked state set by SetAllowEditingByListe.
      try {
        for ( int i = 1; i < grid.Cols.Count; ++i ) {
          grid.Cols[i].AllowEditing = true;
        }
        int index = 0;
        index = SetGridCellButton( grid );
        if ( index > 0 ) {
          grid.Cols[index].AllowEditing = true;
        }
        if ( grid.Cols["Picture"] != null ) {
          grid.Cols["Picture"].AllowEditing = false;
        }
        if ( grid.Cols["BRTFL"] != null ) {
          grid.Cols["BRTFL"].AllowEditing = false;
        }
        if ( grid.Cols["NETFL"] != null ) {
          grid.Cols["NETFL"].AllowEditing = false;
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Sets allow editing to all cols within wall/coverlist grid, if the sawlist grid was created
    /// by hand.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="StrMan"></param>
    private static void SetRoofColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Like the wall list variant, but it locks Area and NETFL, and opens column 0 as well when
      // the grid has no fixed columns.
      try {
        for ( int i = 1; i < grid.Cols.Count; ++i ) {
          grid.Cols[i].AllowEditing = true;
        }
        int index = 0;
        index = SetGridCellButton( grid );
        if ( index > 0 ) {
          grid.Cols[index].AllowEditing = true;
        }
        if ( grid.Cols["Area"] != null ) {
          grid.Cols["Area"].AllowEditing = false;
        }
        if ( grid.Cols.Fixed == 0 ) {
          grid.Cols[0].AllowEditing = true;
        }
        if ( grid.Cols["NETFL"] != null ) {
          grid.Cols["NETFL"].AllowEditing = false;
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    private static void DisableRoofListColsAllowEditing( C1FlexGrid grid, ListsStringManager sMan ) {
      // Locks every column from index 1 on; column 0 keeps the state the caller set.
      try {

        for ( int i = 1; i < grid.Cols.Count; ++i ) {
          grid.Cols[i].AllowEditing = false;
        }

      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Returns false for grids whose first column name starts with "Att". Several other helpers
    /// test the same prefix with IndexOf, which also matches "Att" anywhere in the name.
    /// </summary>
    private static bool gridHasColumnIndexers( C1FlexGrid grid ) {
      // only allow editing if cols where created by hand!!
      if ( grid.Cols[0].Name.StartsWith( "Att" ) ) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// removes grid rows in between. If there is only one single row posing between two total sum rows,
    /// after removing that row, the superfluent total sum row gets removed
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool RemoveLineFromGrid( C1FlexGrid grid, ListsStringManager StrMan ) {
      // Rows 0 and 1 are never removed. For roof area, roof length, wall and cover lists, a single
      // selected row has its values subtracted from the sum rows below it before it is removed. A
      // multi-row selection is handled row by row from the bottom, and there only roof area and
      // roof length lists adjust their sums.
      if ( grid.Selection.r1 <= 1 )
        return false;
      try {
        CellRange cr = grid.Selection;
        if ( cr.r2 - cr.r1 <= 0 ) {
          // grid.Tag is compared as text, so it must hold the list type or its name.
          if ( grid.Tag.ToString() == eListTypes.roofArea.ToString() || grid.Tag.ToString() == eListTypes.roofLen.ToString()
            || grid.Tag.ToString() == eListTypes.wallList.ToString() || grid.Tag.ToString() == eListTypes.coverList.ToString() ) {
            // firstRun
            String subtotalCaption = StrMan.FindStringByKey( "subTotal" ) + ":";
            String totalCaption = StrMan.FindStringByKey( "Total" );
            String materialCaption = StrMan.FindStringByKey( "TotalMat" ) + ":";
            bool subtoGot = false;
            // removeMe keeps a reference to the row removed at the end, so its values stay
            // readable while sum rows are edited and possibly deleted.
            Row removeMe = grid.Rows[cr.r2];
            for ( int i = cr.r1; i < grid.Rows.Count; ++i ) {
              // Roof lists keep their captions in the Description column. The first subtotal row
              // and the first total row after the removed row lose its values in columns 2 up to
              // the second-to-last column, and the search ends at the total row.
              if ( grid.Tag.ToString() == eListTypes.roofArea.ToString() || grid.Tag.ToString() == eListTypes.roofLen.ToString() ) {
                if ( grid[i, "Description"] != null ) {
                  if ( grid[i, "Description"].ToString().Contains( subtotalCaption ) && !subtoGot ) {
                    for ( int q = 2; q < grid.Cols.Count - 1; ++q ) {
                      // Example: a subtotal cell of 12.5 minus a removed cell of 2.5 leaves 10.
                      // The cells are parsed from text, so an empty cell throws and is logged.
                      grid[i, q] = double.Parse( grid[i, q].ToString() ) - double.Parse( removeMe[q].ToString() );
                    }
                    subtoGot = true;
                    continue;
                  }
                  if ( grid[i, "Description"].ToString().Contains( totalCaption ) ) {
                    for ( int q = 2; q < grid.Cols.Count - 1; ++q ) {
                      grid[i, q] = double.Parse( grid[i, q].ToString() ) - double.Parse( removeMe[q].ToString() );
                    }
                    break;
                  }
                }
                continue;
              }
              // Wall and cover lists keep captions in column 0 and handle three kinds of sum rows:
              // total rows, the first subtotal block and the material total block.
              if ( grid[i, 0] != null ) {
                double val = 0.0;
                // Each total row loses the removed row's value in every column from 1 to the
                // second-to-last whose cell parses as a number, except LayerWidth.
                if ( grid[i, 0].ToString().Contains( totalCaption + ":" ) ) {
                  for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                    if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) ) {
                      grid[i, q] = val - double.Parse( removeMe[q].ToString() );
                    }
                  }
                  continue;
                } else if ( grid[i, 0].ToString().Contains( subtotalCaption ) && !subtoGot ) {
                  bool equals = true;
                  // Moves i down to the row whose Material and LayerWidth both equal the removed
                  // row's; the loop ends only when such a row is found.
                  while ( equals ) {
                    if ( grid[i, "Material"].ToString().Equals( removeMe["Material"].ToString() ) ) {
                      if ( grid[i, "LayerWidth"].ToString().Equals( removeMe["LayerWidth"].ToString() ) ) {
                        equals = false;
                      } else {
                        ++i;
                      }
                    } else {
                      ++i;
                    }
                  }
                  for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                    if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) ) {
                      grid[i, q] = val - double.Parse( removeMe[q].ToString() );
                    }
                  }
                  // When every numeric cell of that row is now zero, the row is deleted. If it
                  // carried the subtotal caption, the caption first moves to the next row so the
                  // block keeps its heading.
                  bool empty = true;
                  for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                    if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) && val != 0.0 ) {
                      empty = false;
                    }
                  }
                  if ( empty ) {
                    if ( grid[i, 0] != null && grid[i, 0].ToString().Contains( subtotalCaption ) ) {
                      grid[i + 1, 0] = subtotalCaption;
                    }
                    grid.RemoveItem( i );
                    // Steps the index back, because RemoveItem moved the following rows up by one.
                    --i;
                  }
                  subtoGot = true;
                  continue;
                } else if ( grid[i, 0] != null && grid[i, 0].ToString().Contains( materialCaption ) ) {
                  // The material total block works like the subtotal block, but processing ends
                  // here: if the matching row still holds values the loop stops, otherwise the row
                  // passes on its caption and is removed.
                  bool equals = true;
                  while ( equals ) {
                    if ( grid[i, "Material"].ToString().Equals( removeMe["Material"].ToString() ) ) {
                      if ( grid[i, "LayerWidth"].ToString().Equals( removeMe["LayerWidth"].ToString() ) ) {
                        equals = false;
                      } else {
                        ++i;
                      }
                    } else {
                      ++i;
                    }
                  }
                  for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                    if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) ) {
                      grid[i, q] = val - double.Parse( removeMe[q].ToString() );
                    }
                  }
                  bool empty = true;
                  for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                    if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) && val != 0.0 ) {
                      empty = false;
                    }
                  }
                  if ( empty == false ) {
                    break;
                  }
                  if ( grid[i, 0] != null && grid[i, 0].ToString().Contains( materialCaption ) ) {
                    grid[i + 1, 0] = materialCaption;
                  }
                  grid.RemoveItem( i );
                  break;
                }
              }
            }
          }
          // The selected row itself is removed last, after all sum rows were adjusted with its
          // values.
          grid.Rows.Remove( cr.r2 );
        } else {
          // Rows go from cr.r2 up to cr.r1, so removing one does not shift the indices still to
          // come.
          for ( int j = cr.r2; j >= cr.r1; --j ) {
            if ( grid.Tag.ToString() == eListTypes.roofArea.ToString() || grid.Tag.ToString() == eListTypes.roofLen.ToString() ) {
              // Captions and the subtotal flag are set again for each row, so every removed row
              // updates the first subtotal block below it.
              String subtotalCaption = StrMan.FindStringByKey( "subTotal" ) + ":";
              String totalCaption = StrMan.FindStringByKey( "Total" );
              String materialCaption = StrMan.FindStringByKey( "TotalMat" ) + ":";
              bool subtoGot = false;
              Row removeMe = grid.Rows[j];
              for ( int i = j; i < grid.Rows.Count; ++i ) {
                if ( grid.Tag.ToString() == eListTypes.roofArea.ToString() || grid.Tag.ToString() == eListTypes.roofLen.ToString() ) {
                  if ( grid[i, "Description"] != null ) {
                    if ( grid[i, "Description"].ToString().Contains( subtotalCaption ) && !subtoGot ) {
                      for ( int q = 2; q < grid.Cols.Count - 1; ++q ) {
                        grid[i, q] = double.Parse( grid[i, q].ToString() ) - double.Parse( removeMe[q].ToString() );
                      }
                      subtoGot = true;
                      continue;
                    }
                    if ( grid[i, "Description"].ToString().Contains( totalCaption ) ) {
                      for ( int q = 2; q < grid.Cols.Count - 1; ++q ) {
                        grid[i, q] = double.Parse( grid[i, q].ToString() ) - double.Parse( removeMe[q].ToString() );
                      }
                      break;
                    }
                  }
                  continue;
                }
                if ( grid[i, 0] != null ) {
                  double val = 0.0;
                  if ( grid[i, 0].ToString().Contains( totalCaption + ":" ) ) {
                    for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                      if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) ) {
                        grid[i, q] = val - double.Parse( removeMe[q].ToString() );
                      }
                    }
                    continue;
                  } else if ( grid[i, 0].ToString().Contains( subtotalCaption ) && !subtoGot ) {
                    bool equals = true;
                    while ( equals ) {
                      if ( grid[i, "Material"].ToString().Equals( removeMe["Material"].ToString() ) ) {
                        if ( grid[i, "LayerWidth"].ToString().Equals( removeMe["LayerWidth"].ToString() ) ) {
                          equals = false;
                        } else {
                          ++i;
                        }
                      } else {
                        ++i;
                      }
                    }
                    for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                      if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) ) {
                        grid[i, q] = val - double.Parse( removeMe[q].ToString() );
                      }
                    }
                    bool empty = true;
                    for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                      if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) && val != 0.0 ) {
                        empty = false;
                      }
                    }
                    if ( empty ) {
                      if ( grid[i, 0].ToString().Contains( subtotalCaption ) ) {
                        grid[i + 1, 0] = subtotalCaption;
                      }
                      grid.RemoveItem( i );
                      --i;
                    }
                    subtoGot = true;
                    continue;
                  } else if ( grid[i, 0].ToString().Contains( materialCaption ) ) {
                    bool equals = true;
                    while ( equals ) {
                      if ( grid[i, "Material"].ToString().Equals( removeMe["Material"].ToString() ) ) {
                        if ( grid[i, "LayerWidth"].ToString().Equals( removeMe["LayerWidth"].ToString() ) ) {
                          equals = false;
                        } else {
                          ++i;
                        }
                      } else {
                        ++i;
                      }
                    }
                    for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                      if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) ) {
                        grid[i, q] = val - double.Parse( removeMe[q].ToString() );
                      }
                    }
                    bool empty = true;
                    for ( int q = 1; q < grid.Cols.Count - 1; ++q ) {
                      if ( grid[i, q] != null && double.TryParse( grid[i, q].ToString(), out val ) && !grid.Cols[q].Name.Equals( "LayerWidth" ) && val != 0.0 ) {
                        empty = false;
                      }
                    }
                    if ( empty == false ) {
                      break;
                    }
                    if ( grid[i, 0].ToString().Contains( materialCaption ) ) {
                      grid[i + 1, 0] = materialCaption;
                    }
                    grid.RemoveItem( i );
                    break;
                  }
                }
              }
            }
            // Every row in the selection is removed, whether or not its list type adjusted any
            // sums.
            grid.Rows.Remove( j );
          }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }


    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToCarpenterGrid( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs, Starting.ListProjekt proj ) {
      // Shared insert pattern of the InsertLineTo methods: choose a data row as template, show the
      // dialog for it, insert a new row after the selection, fill it from the dialog, and copy the
      // TagObject from a neighbour. A cancel, or a failed fill, leaves the grid without a new row.
      // For carpenter rows the new PosNum is one above the highest, and running metres, volume and
      // area are computed for the new row.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        // Selections inside the fixed header rows cannot serve as a template.
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          // When the selected row is not a data row, such as a sum or spacer row, the row above is
          // tried once; above records that the template lies before the selection.
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        // The same array goes to SetDialogRow and to SetRowValuesByDialog, so both calls work on
        // the same set of columns.
        string[] forbiddenIndexers = { "PartName", "Pieces", "Length", "Width", "Hight", "Material" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        // The new row goes directly below the last selected row, cr.r2, not below the template
        // row.
        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          // A row the dialog could not fill is removed again, so the failed insert leaves no empty
          // row.
          grid.Rows.Remove( theRow );
          return false;
        }

        // The TagObject comes from the row above the new one, or from the row below when the
        // template was taken from above the selection; when that row has none, the row before it
        // is tried.
        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }

        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        // A new TagObject with the same field values is created, so the two rows do not share one
        // TagObject instance.
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        // Example: with PosNum values up to 17 the new row gets 18. A negative result means no
        // data row could be read, and the method returns false.
        int idx = GetHighestIntFromGrid( grid, "PosNum" );
        if ( idx < 0 ) {
          return false;
        }
        theRow["PosNum"] = ++idx;

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        // rowIDx now holds the column index returned by the combo setup, and the template row's
        // optimize profile is copied into the new row.
        rowIDx = SetGridOptimizeComboBoxes( grid, cRDlg.ListDefs.XmlMan.StrMan, proj );
        if ( rowIDx > 0 ) {
          string focus = rw[rowIDx].ToString();
          theRow[rowIDx] = focus;
        }

        double lfmVal = 0.0;
        double volVal = 0.0;
        double areaVal = 0.0;
        // The values are calculated from the new row.
        if ( !CalculateRowVolAreaAndLfm87( grid, theRow,
                                          ref volVal, ref areaVal, ref lfmVal, defs.XmlMan.StrMan ) ) {
          return false;
        }
        // Values are rounded to the project's decimal places, as in CreateSum.
        theRow["RngMtrSmall"] = Math.Round( lfmVal, defs.DecimalPoints );
        theRow["Volume"] = Math.Round( volVal, defs.DecimalPoints );
        theRow["Area"] = Math.Round( areaVal, defs.DecimalPoints );
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineTo3DAreaGrid( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Follows the carpenter pattern with the 3D area columns. The new row gets a Num one above
      // the highest, the sign "+", and the template row's picture.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = { "Name", "BRTFL", "NETFL", "Circumf", "Material", "Apert" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }
        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        int idx = GetHighestIntFromGrid( grid, "Num" );
        if ( idx < 0 ) {
          return false;
        }
        theRow["Num"] = ++idx;

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        rowIDx = SetGridPosNegComboBoxes( grid, cRDlg.ListDefs.XmlMan.StrMan );
        if ( rowIDx > 0 ) {
          grid.Cols[rowIDx].AllowEditing = true;
        }
        rowIDx = 0;
        rowIDx = SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          grid.Cols[rowIDx].AllowEditing = true;
        }
        // With "+" the new row counts positively in CalculateRowVolThreeDArea.
        theRow["Sign"] = "+";
        // copy image to new row
        grid.SetCellImage( theRow.Index, grid.Cols["Picture"].Index, grid.GetCellImage( rw.Index, grid.Cols["Picture"].Index ) );
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToMassesHRB( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for the masses list, with its own set of dialog columns; the new row
      // gets no position number and no measure calculation.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = { "Part", "Pieces", "Width", "Hight", "Length", "RngMtrSmall", "Material" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index + 1;
        if ( above ) {
          idxIdx = theRow.Index - 1;
        }
        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToCoverList( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for cover lists, with the layer, area, opening and material columns in
      // the dialog set; the template row's picture is copied into the new row.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = { "LayerNum", "Name", "BRTFL", "NETFL", "InsulAreaShort", "InsulVolShort", "Circumf",
                                        "Apert", "Material", "LayerWidth" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }

        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        // copy image to new row
        grid.SetCellImage( theRow.Index, grid.Cols["Picture"].Index, grid.GetCellImage( rw.Index, grid.Cols["Picture"].Index ) );
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToWallList( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern as the cover list, with the wall list's opening and flashing columns
      // in the dialog set; the template row's picture is copied too.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = { "LayerNum", "Name", "BRTFL", "NETFL", "InsulAreaShort", "ApertWin", "ApertDoor", "WinFlashShort",
                      "AperFree", "DoorFlashShort", "Material", "LayerWidth" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }

        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        // copy image to new row
        grid.SetCellImage( theRow.Index, grid.Cols["Picture"].Index, grid.GetCellImage( rw.Index, grid.Cols["Picture"].Index ) );
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToFittings( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for fittings. A missing TagObject does not stop the insert here; the
      // new row simply gets none.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          if ( rw.Style != null ) {
            rw = grid.Rows[--rowIDx];
            // if still nothing in data
            if ( rw == null ||
              !( rw.UserData is TagObject ) ) {
              return false;
            }
          }
          above = true;
        }

        string[] forbiddenIndexers = { "Description", "Value", "Unit", "Size", "Material",
                                  "OtherSpecifictn" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index + 1;
        if ( above ) {
          idxIdx = theRow.Index - 1;
        }
        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 2].UserData as TagObject;
        }

        if ( tag != null ) {
          theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );
        }

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToRoofTiles( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for roof tiles, with the Name, Amount, Ridge and Hip columns in the
      // dialog set.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = { "Name", "Amount", "Ridge", "Hip" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }

        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToWallComp( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for wall components, with the position number, CNC number and edge
      // columns in the dialog set.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = {"", "PosNum", "PartName", "Pieces", "CncNum", "Right", "Left", "Top", "Bottom",
                                  "Top_", "Bottom_", "WallPrtlNameShort"};

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }

        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToShifters( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for shifters, with the shifter offset columns in the dialog set.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = {"", "PosNum", "PartName", "CncNum", "Right", "Left", "Level", "InPitch", "Top", "Side",
                  "Top_", "Side_", "RoofPrtlNameShort"};

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }

        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToRoofArea( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for roof areas, except that no TagObject is assigned to the new row.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = { "Description", "Rough", "Sight", "InsulAreaShort", "InsulAreaWithoutBeam", "InsulCollarsAreaShort", "InsulCollarsAreaWithoutBeam", "Tile", "sightRoof",
        "Apert", "Total", "DormerSide" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }


    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToRoofLen( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for roof lengths, with the verge, eave, ridge, hip, valley and batten
      // columns in the dialog set.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }

        string[] forbiddenIndexers = { "Description", "VergeLShort", "VergeRShort", "AngleVergeLShort", "AngleVergeRShort", "Eaves",
          "AngleEaveLShort", "AngleEaveRShort", "Ridge", "PentRidge", "Hip", "Valley", "Rip", "Suspens",
          "BattenShort", "CounterBatShort", "WallJoint" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index - 1;
        if ( above ) {
          idxIdx = theRow.Index + 1;
        }

        TagObject tag = grid.Rows[theRow.Index - 1].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 1].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          try {
            string fies = rw[rowIDx].ToString();
            theRow[rowIDx] = fies;
          } catch ( Exception ) { }
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InserLineToSteelGrid( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg, ListDefaults defs ) {
      // Same insert pattern for steel lists; afterwards the material button column is opened
      // again. Running metres are not computed here.
      try {
        bool above = false;
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        Row rw = grid.Rows[rowIDx];
        // if whole line was selected
        if ( rw == null ||
            !( rw.UserData is TagObject ) ) {

          rw = grid.Rows[--rowIDx];
          // if still nothing in data
          if ( rw == null ||
            !( rw.UserData is TagObject ) ) {
            return false;
          }
          above = true;
        }



        string[] forbiddenIndexers = { "Description", "Pieces", "Width", "Hight", "Length", "Material" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        int idxIdx = theRow.Index + 1;
        if ( above ) {
          idxIdx = theRow.Index - 1;
        }
        TagObject tag = grid.Rows[idxIdx].UserData as TagObject;
        if ( tag == null ) {
          tag = grid.Rows[idxIdx - 2].UserData as TagObject;
        }

        if ( tag == null )
          return false;
        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );

        rowIDx = 0;
        rowIDx = SetGridCellButton( grid );
        if ( rowIDx > 0 ) {
          grid.Cols[rowIDx].AllowEditing = true;
        }
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }


    /// <summary>
    /// Inserts a new line to the grid 'grid' with similar information as in the line above
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static bool InsertLineToSawGrid( C1FlexGrid grid, ListForms.GenerellDialogs.CreateGridRowDlg cRDlg ) {
      // Saw list variant. The template is the nearest data row at or above the selection, found by
      // GetRowBefore, and the insert is refused when no Num of 1 or more exists. The new row takes
      // the template's TagObject and the next Num, and CreateGidSumSawlist87 then rebuilds the sum
      // block.
      try {
        CellRange cr = grid.Selection;
        int rowIDx = cr.r1;
        if ( rowIDx < grid.Rows.Fixed ) {
          return false;
        }
        int idx = GetHighestIntFromGrid( grid, "Num" );
        Row rw = GetRowBefore( grid, rowIDx );
        // is only applicable if there was a line before the new one
        if ( rw == null ||
             !( rw.UserData is TagObject ) || idx < 1 ) {
          return false;
        }


        string[] forbiddenIndexers = { "Pieces", "Length", "Width", "Hight", "Material" };

        cRDlg.SetDialogRow( rw, forbiddenIndexers );

        cRDlg.TopMost = true;
        if ( cRDlg.ShowDialog() != DialogResult.OK ) {
          return false;
        }

        Row theRow = grid.Rows.Insert( cr.r2 + 1 );
        if ( theRow == null ) {
          return false;
        }
        if ( !cRDlg.SetRowValuesByDialog( ref theRow, forbiddenIndexers ) ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        // The template was already checked for a TagObject; this test guards the cast and removes
        // the new row if it fails.
        TagObject tag = rw.UserData as TagObject;
        if ( tag == null ) {
          grid.Rows.Remove( theRow );
          return false;
        }

        theRow.UserData = new TagObject( tag.miVal, tag.miPos, tag.isBoard, tag.mIDs );
        theRow["Num"] = ++idx;

        // SET the buttons agai, changed row made everything uneditable again
        SetGridCellButton( grid );
        // Rebuilding the sums deletes and recreates every row below the last data row, so the new
        // row is counted.
        CreateGidSumSawlist87( grid, cRDlg.StringMan );
        return true;
      } catch ( Exception ex ) {
        return ListError.AddErrorToList( ex );
      }
    }

    /// <summary>
    /// entry skipped because of invalid type (empty space between total sums is skipped)
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="rIdx"></param>
    /// <returns></returns>
    private static Row GetRowBefore( C1FlexGrid grid, int rIdx ) {
      // Walks up from rIdx, including that row, to the first non-fixed row and returns the first
      // row tagged with a TagObject; returns null when none is found or after a logged error.
      try {
        for ( int i = rIdx; i > grid.Rows.Fixed - 1 && i >= 0; --i ) {
          if ( grid.Rows[i].UserData != null && grid.Rows[i].UserData is TagObject ) {
            return grid.Rows[i];
          }
        }
        return null;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return null;
      }
    }

    /// <summary>
    /// Returns Column Index, which was given the material-buttons... so initialisaition can start from there
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private static int SetGridCellButton( C1FlexGrid grid ) {
      // Gives the Material cell of every data row the shared "MatBtn" style and returns the
      // Material column index, or -1 when the grid has no such column. The style is created on
      // first use and reused afterwards, so repeated calls add no new styles.
      try {
        int result = -1;
        Column col = grid.Cols["Material"];
        if ( col == null ) {
          return result;
        }
        result = col.Index;
        // In C1FlexGrid a ComboList of "|..." shows an ellipsis button in the cell and keeps the
        // text editable.
        string colsWithComboBox = "|...";
        CellStyle stl = null;
        if ( grid.Styles.Contains( "MatBtn" ) ) {
          stl = (CellStyle) grid.Styles["MatBtn"];
        } else {
          stl = (CellStyle) grid.Styles.Add( "MatBtn" );
        }
        stl.ComboList = colsWithComboBox;
        // The helper's result is returned, so callers get -1 if styling failed.
        return SetStyleToAllDataRows( grid, result, stl );
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return -1;
      }
    }

    private static int SetGridOptimizeComboBoxes( C1FlexGrid grid, ListsStringManager sMan, Starting.ListProjekt proj ) {
      // Gives the Opitmiztn cells of all data rows a drop-down of the translated None entry
      // followed by the project's profile names, and returns the column index. It returns
      // Int32.MinValue when the column is missing and -1 when it is column 0, so callers test for
      // a positive result.
      try {
        int result = Int32.MinValue;
        Column col = grid.Cols["Opitmiztn"];
        if ( col == null ) {
          return result;
        }
        result = col.Index;
        if ( result < 1 )
          return -1;
        // C1FlexGrid separates ComboList items with "|"; the profile string is appended right
        // after the None text.
        string colsWithComboBox = sMan.FindStringByKey( "None" ) + proj.ProjDefaults.XmlMan.GetAllProfileNames_As_C1_ComboString();
        CellStyle stl = null;
        if ( grid.Styles.Contains( "OptiBox" ) ) {
          stl = (CellStyle) grid.Styles["OptiBox"];
        } else {
          stl = (CellStyle) grid.Styles.Add( "OptiBox" );
        }
        stl.ComboList = colsWithComboBox;
        return SetStyleToAllDataRows( grid, result, stl );
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return -1;
      }
    }

    private static int SetGridPosNegComboBoxes( C1FlexGrid grid, ListsStringManager sMan ) {
      // Same scheme for the Sign column, with the fixed choices blank, "+" and "-" kept in the
      // shared "PosNegBox" style.
      try {
        int result = Int32.MinValue;
        Column col = grid.Cols["Sign"];
        if ( col == null ) {
          return result;
        }
        result = col.Index;
        if ( result < 1 )
          return -1;
        string colsWithComboBox = " |+|-";
        CellStyle stl = null;
        if ( grid.Styles.Contains( "PosNegBox" ) ) {
          stl = (CellStyle) grid.Styles["PosNegBox"];
        } else {
          stl = (CellStyle) grid.Styles.Add( "PosNegBox" );
        }
        stl.ComboList = colsWithComboBox;
        return SetStyleToAllDataRows( grid, result, stl );
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return -1;
      }
    }

    private static int SetStyleToAllDataRows( C1FlexGrid grid, int colIDx, CellStyle mystyle ) {
      // Every row with any UserData gets the style, so intObj sum rows are styled along with
      // TagObject data rows. Styling any row makes the whole column editable; with no such row the
      // column keeps its editing state. On success the column index comes back unchanged, after a
      // logged error -1.
      try {
        for ( int j = grid.Rows.Fixed; j < grid.Rows.Count; j++ ) {
          Row rw = grid.Rows[j];
          if ( rw.UserData != null ) {
            grid.SetCellStyle( rw.Index, colIDx, mystyle );
            grid.Cols[colIDx].AllowEditing = true;
          }
        }
        return colIDx;
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
        return -1;
      }
    }

    // recalculates the sums of the 3D area grid, when the sign of a row was changed
    public static void changeNetValueResetSum( C1FlexGrid grid, int rowIdx, string cellvalue, string total, bool findByName, string oldValue ) {
      // Adjusts the sum row for one 3D area row after its sign changed, using the row's own values
      // held in a TagObjectDouble; rows without one are ignored. howmuch is the step between the
      // old and the new sign weight, where "+" weighs 1, blank 0 and "-" -1.
      try {
        Row rw;
        rw = grid.Rows[rowIdx];
        TagObjectDouble tod = rw.UserData as TagObjectDouble;
        if ( tod == null ) {
          return;
        }
        // An intObj sum row takes priority; only when there is none is the sum row searched by
        // caption.
        int sumRowIndexer = GetSumRowIndex( grid );
        if ( sumRowIndexer == -1 ) {
          // find the total sum row
          bool hasPassedSubs = false;
          // Starting at the changed row, the first row whose caption contains total is chosen.
          // With findByName, a total row counts only if its Material matches, and once any total
          // row has been passed, the first row with the same Material is taken.
          String materialName = rw["Material"].ToString();
          for ( int i = rowIdx; i < grid.Rows.Count; ++i ) {
            Row temp = grid.Rows[i];
            if ( grid.Rows[i].Caption.Contains( total ) ) {
              sumRowIndexer = i;
              hasPassedSubs = true;
              if ( !findByName )
                break;
              else {
                if ( !temp["Material"].ToString().Equals( materialName ) )
                  continue;
                else
                  break;
              }
            } else if ( temp["Material"] != null ) {
              if ( hasPassedSubs && temp["Material"].ToString().Equals( materialName ) ) {
                sumRowIndexer = i;
                break;
              }
            }
          }
          if ( sumRowIndexer == -1 ) {
            return;
          }
        }
        Row sumRow = grid.Rows[sumRowIndexer];

        if ( sumRow.UserData == null ) {
          return;
        }
        // Cases: blank to "+" adds once, "-" to "+" adds twice, "+" to "-" subtracts twice.
        // Example: with mdVal 2.5 and a change from "+" to "-", BRTFL in the sum row drops by 5.
        int howmuch = 1;
        if ( oldValue == " " ) {
          if ( cellvalue == "+" ) {
            howmuch = 1;
          } else if ( cellvalue == "-" ) {
            howmuch = -1;
          }
        } else if ( oldValue == "-" ) {
          if ( cellvalue == " " ) {
            howmuch = 1;
          } else if ( cellvalue == "+" ) {
            howmuch = 2;
          }
        } else if ( oldValue == "+" ) {
          if ( cellvalue == " " ) {
            howmuch = -1;
          } else if ( cellvalue == "-" ) {
            howmuch = -2;
          }
        }

        double brtfl = Convert.ToDouble( sumRow["BRTFL"] );
        double netfl = Convert.ToDouble( sumRow["NETFL"] );
        double apert = Convert.ToDouble( sumRow["Apert"] );
        double umf = Convert.ToDouble( sumRow["Circumf"] );

        // find input values stored in TagObjectDouble
        sumRow["BRTFL"] = brtfl + tod.mdVal * howmuch;
        // mdVal2, mdVal3 and mdVal4 carry the row's NETFL, Apert and Circumf contributions, in
        // that order.
        sumRow["NETFL"] = netfl + tod.mdVal2 * howmuch;
        sumRow["Apert"] = apert + tod.mdVal3 * howmuch;
        sumRow["Circumf"] = umf + tod.mdVal4 * howmuch;

      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
    }

    // this creates a sum row out of a list of field Names and a list of according values
    public static void CreateSumRow<T>( C1FlexGrid grid, string columnIndexSumText, string sumText, List<string> listColumnIndexer, List<T> listValues, bool addTag, int dezimals ) {
      // The two lists are paired by position, so lists of different length are logged as an
      // ArgumentOutOfRangeException and no row is added.
      if ( listColumnIndexer.Count != listValues.Count ) {
        ListError.AddErrorToList( new ArgumentOutOfRangeException( "Lists to combine differ in field length! at ListGridmanager.CreateSumRow<T>!!" ) );
        return;
      }
      //create new line in grid
      Row rw = addTag ? ListGridManager.AddSumRowToGridWithIntObj( grid, grid.Rows.Count ) : grid.Rows.Add();

      // With addTag the row is marked as a sum row by an intObj holding the grid's row count
      // before the add; otherwise it gets a TileSumRowRenderer.
      if ( !addTag ) {
        rw.UserData = new TileSumRowRenderer();
      }
      rw.StyleNew.BackColor = Color.Wheat;
      //create all value fields of the new row
      try {
        rw[columnIndexSumText] = sumText;
        int runner = 0;
        foreach ( string indexer in listColumnIndexer ) {
          string theString = "";
          // Empty values stay empty, numeric text is rounded to dezimals places ("3.14159" with 2
          // gives "3.14"), and any other text is written as it is.
          if ( listValues[runner].ToString() != "" ) {
            try {
              double doubleVal = Math.Round( double.Parse( listValues[runner].ToString() ), dezimals );
              theString = doubleVal.ToString();
            } catch ( Exception ) { // do not worry, than it wasnt a double value
              theString = listValues[runner].ToString();
            }
          }
          rw[indexer] = theString;
          ++runner;
        }
      } catch ( Exception ex ) {
        ListError.AddErrorToList( ex );
      }
      // The row is locked even when filling it failed part way through.
      rw.AllowEditing = false;
    }

    public static void CreateSumRow<T>( C1FlexGrid grid, string columnIndexSumText, string sumText, List<string> listColumnIndexer, List<T> listValues, int dezimals ) {
      // Tags the row with an intObj by default.
      CreateSumRow<T>( grid, columnIndexSumText, sumText, listColumnIndexer, listValues, true, dezimals );
    }

    /// <summary>
    /// True when the cell's text parses as a double; null gives false.
    /// </summary>
    private static bool hasDoubleValue( object rowCellContent ) {
      if ( rowCellContent == null )
        return false;
      double val = 0.0;

      return double.TryParse( rowCellContent.ToString(), out val );

    }

    /// <summary>
    /// UpdateLfmAreaVolume uses this to pick rows whose PosNum is an integer: "12" gives true,
    /// while "12.5" and "" give false.
    /// </summary>
    private static bool hasIntValue( object obj ) {
      if ( obj == null )
        return false;
      int val = 0;
      return int.TryParse( obj.ToString(), out val );
    }

    // ONLY FOR SUMMERIZER/BABYSUMMERIZER!!!
    // creates a one single row grid which sums up everything
    public static Row CreateSumRow( C1FlexGrid flexGrid, ISummarizer summerizer, int storyId, int buildSecId ) {
      // Adds one row holding, for every name the summarizer reports, its value for storyId and
      // buildSecId multiplied by the column's metre factor; columns without a unit use 1.0. The
      // values are not rounded, and no UserData is assigned here, so GetSumRowIndex does not find
      // this row.
      List<string> indexerOfSummary = summerizer.getNames();
      Row rw1 = flexGrid.Rows.Add();
      foreach ( string colIndexer in indexerOfSummary ) {
        double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, colIndexer );
        rw1[colIndexer] = summerizer.getValue( storyId, buildSecId, colIndexer ) * measure;
      }
      rw1.StyleNew.BackColor = Color.Wheat;
      rw1.AllowEditing = false;
      return rw1;
    }

    /// <summary>
    /// Same as the overload above, but with the summarizer's overall values instead of a storyId
    /// and buildSecId pair.
    /// </summary>
    public static Row CreateSumRow( C1FlexGrid flexGrid, ISummarizer summerizer ) {
      List<string> indexerOfSummary = summerizer.getNames();
      Row rw1 = flexGrid.Rows.Add();
      foreach ( string colIndexer in indexerOfSummary ) {
        double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, colIndexer );
        rw1[colIndexer] = summerizer.getValue( colIndexer ) * measure;
      }
      rw1.StyleNew.BackColor = Color.Wheat;
      rw1.AllowEditing = false;
      return rw1;
    }

    /// <summary>
    /// Rounds raw summarizer values without applying any column unit factor, and marks the row with
    /// a CarpentersSummaryRenderer.
    /// </summary>
    public static Row CreateSumRowOld( C1FlexGrid flexGrid, ISummarizer summerizer, int decimalPoints, int storyId, int buildSecId ) {
      List<string> indexerOfSummary = summerizer.getNames();
      Row rw1 = flexGrid.Rows.Add();
      foreach ( string colIndexer in indexerOfSummary ) {
        rw1[colIndexer] = Math.Round( summerizer.getValue( storyId, buildSecId, colIndexer ), decimalPoints );
      }
      rw1.UserData = new CarpentersSummaryRenderer();
      rw1.StyleNew.BackColor = Color.Wheat;
      rw1.AllowEditing = false;
      return rw1;
    }

    // ONLY FOR SUMMERIZER/BABYSUMMERIZER!!!
    // creates a one single row grid which sums up everything
    public static void CreateSubTotalRow( C1FlexGrid flexGrid, ISummarizer summerizer, int decimalPoints, int storyId, int buildSecId, string caption ) {
      // Adds one rounded, unit-scaled row for the storyId and buildSecId pair and writes the
      // caption into the Nil column.
      List<string> indexerOfSummary = summerizer.getNames();
      Row rw1 = flexGrid.Rows.Add();
      foreach ( string colIndexer in indexerOfSummary ) {
        double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, colIndexer );
        rw1[colIndexer] = Math.Round( summerizer.getValue( storyId, buildSecId, colIndexer ) * measure, decimalPoints );
      }
      // String.Format with "{0}" turns a null caption into an empty string.
      rw1["Nil"] = String.Format( "{0}", caption );
      rw1.StyleNew.BackColor = Color.Wheat;
      rw1.AllowEditing = false;
      rw1.UserData = new CarpentersSummaryRenderer();
    }

    // ONLY FOR SUMMERIZER/BABYSUMMERIZER!!!
    // creates a one single row grid which sums up everything
    public static void CreateSubTotalRowsCarpenterMaterial( C1FlexGrid flexGrid, ISummarizer summerizer, int decimalPoints, int storyId, int buildSecId, string caption ) {
      // Adds one row for each material the summarizer lists for the storyId and buildSecId pair,
      // each holding that material's unit-scaled, rounded values; only the first row gets the
      // caption. With no material, no row is added.
      List<string> indexerOfSummary = summerizer.getNames();
      List<string> materials = summerizer.getMaterials( storyId, buildSecId );
      int captionRow = -1;
      foreach ( string material in materials ) {
        Row rw1 = flexGrid.Rows.Add();
        // captionRow serves only as a first-row flag; its index is not used afterwards.
        if ( captionRow < 0 ) {
          captionRow = rw1.Index;
          rw1["Nil"] = String.Format( "{0}", caption );
        }
        foreach ( string colIndexer in indexerOfSummary ) {
          double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, colIndexer );
          rw1[colIndexer] = Math.Round( summerizer.getValue( storyId, buildSecId, colIndexer, material ) * measure, decimalPoints );
        }
        rw1["Material"] = material;
        rw1.StyleNew.BackColor = Color.Wheat;
        rw1.AllowEditing = false;
        rw1.UserData = new CarpentersSummaryRenderer();
      }
    }

    // ONLY FOR SUMMERIZER/BABYSUMMERIZER!!!
    // creates a one single row grid which sums up everything
    public static Row CreateSumRow( C1FlexGrid flexGrid, int decimalPoints, ISummarizer summerizer ) {
      // Overall values again, this time rounded, with a CarpentersSummaryRenderer set as UserData.
      List<string> indexerOfSummary = summerizer.getNames();
      Row rw1 = flexGrid.Rows.Add();
      foreach ( string colIndexer in indexerOfSummary ) {
        double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, colIndexer );
        // The unit factor is applied and the values are rounded.
        rw1[colIndexer] = Math.Round( summerizer.getValue( colIndexer ) * measure, decimalPoints );
      }
      rw1.UserData = new CarpentersSummaryRenderer();
      rw1.StyleNew.BackColor = Color.Wheat;
      rw1.AllowEditing = false;
      return rw1;
    }

    // ONLY FOR SUMMERIZER/BABYSUMMERIZER!!!
    // creates a one single row grid which sums up everything
    public static void CreateTotalSumRowsCarpenterMaterial( C1FlexGrid flexGrid, ISummarizer summerizer, int decimalPoints, string captionTotal, string captionMaterialTotal ) {
      // Writes the overall total row first and the per-material rows below it; the first material
      // row gets captionMaterialTotal followed by a colon.
      CreateTotalSumRowCarpenterMaterial( flexGrid, summerizer, decimalPoints, captionTotal );
      List<string> indexerOfSummary = summerizer.getNames();
      List<string> materials = summerizer.getMaterials();
      int captionRow = -1;
      foreach ( string material in materials ) {
        Row rw1 = flexGrid.Rows.Add();
        if ( captionRow < 0 ) {
          captionRow = rw1.Index;
          rw1["Nil"] = String.Format( "{0}:", captionMaterialTotal );
        }
        foreach ( string colIndexer in indexerOfSummary ) {
          double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, colIndexer );
          rw1[colIndexer] = Math.Round( summerizer.getValue( colIndexer, material ) * measure, decimalPoints );
        }
        rw1["Material"] = material;
        rw1.StyleNew.BackColor = Color.Wheat;
        rw1.AllowEditing = false;
        rw1.UserData = new CarpentersSummaryRenderer();
      }
    }

    // ONLY FOR SUMMERIZER/BABYSUMMERIZER!!!
    // creates a one single row grid which sums up everything
    public static void CreateTotalSumRowsAreaMaterial( C1FlexGrid flexGrid, ISummarizer summerizer, int decimalPoints, string captionTotal, string captionMaterialTotal ) {
      // Area counterpart with the same order, but the material caption has no colon and two empty
      // rows follow the block.
      CreateTotalSumRowAreaMaterial( flexGrid, summerizer, decimalPoints, captionTotal );
      List<string> indexerOfSummary = summerizer.getNames();
      List<string> materials = summerizer.getMaterials();
      int captionRow = -1;
      foreach ( string material in materials ) {
        Row rw1 = flexGrid.Rows.Add();
        if ( captionRow < 0 ) {
          captionRow = rw1.Index;
          rw1["Nil"] = String.Format( "{0}", captionMaterialTotal );
        }
        foreach ( string colIndexer in indexerOfSummary ) {
          double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, colIndexer );
          rw1[colIndexer] = Math.Round( summerizer.getValue( colIndexer, material ) * measure, decimalPoints );
        }
        rw1["Material"] = material;
        rw1.StyleNew.BackColor = Color.Wheat;
        rw1.AllowEditing = false;
        rw1.UserData = new CarpentersSummaryRenderer();
      }
      flexGrid.Rows.Add();
      flexGrid.Rows.Add();
    }

    // ONLY FOR SUMMERIZER/BABYSUMMERIZER!!!
    // creates a one single row grid which sums up everything
    private static void CreateTotalSumRowCarpenterMaterial( C1FlexGrid flexGrid, ISummarizer summerizer, int decimalPoints, string caption ) {
      // Computes the overall total for each column by adding up every material's value instead of
      // asking the summarizer for a total. Example: two materials with Volume 1.2 and 0.8 give
      // 2.0, which is then scaled by the Volume column's metre factor and rounded.
      List<string> indexerOfSummary = summerizer.getNames();
      List<string> materials = summerizer.getMaterials();
      Row rw1 = flexGrid.Rows.Add();
      List<KeyValuePair_> totalNamesValues = new List<KeyValuePair_>();
      foreach ( string material in materials ) {
        foreach ( string colIndexer in indexerOfSummary ) {
          // getKeyValuePair searches the list one entry at a time by name, so the first material
          // creates each entry and later materials add to it.
          KeyValuePair_ kvp = getKeyValuePair( totalNamesValues, colIndexer );
          if ( kvp == null ) {
            totalNamesValues.Add( new KeyValuePair_( colIndexer, summerizer.getValue( colIndexer, material ) ) );
          } else {
            // Values are stored as objects and parsed back from text before each addition.
            double cumulatedValue = double.Parse( kvp.mValueObj.ToString() );
            cumulatedValue += summerizer.getValue( colIndexer, material );
            kvp.mValueObj = cumulatedValue;
          }
        }
      }
      foreach ( KeyValuePair_ kvp in totalNamesValues ) {
        double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, kvp.mKeyObj.ToString() );
        rw1[kvp.mKeyObj.ToString()] = Math.Round( double.Parse( kvp.mValueObj.ToString() ) * measure, decimalPoints );
      }
      rw1["Nil"] = String.Format( "{0}", caption );
      rw1.StyleNew.BackColor = Color.Wheat;
      rw1.AllowEditing = false;
      rw1.UserData = new CarpentersSummaryRenderer();
    }

    /// <summary>
    /// Same totalling as the carpenter version, inside a try block that reports failures through
    /// Globals.AddError instead of ListError.
    /// </summary>
    private static void CreateTotalSumRowAreaMaterial( C1FlexGrid flexGrid, ISummarizer summerizer, int decimalPoints, string caption ) {
      try {
        List<string> indexerOfSummary = summerizer.getNames();
        List<string> materials = summerizer.getMaterials();
        Row rw1 = flexGrid.Rows.Add();
        List<KeyValuePair_> totalNamesValues = new List<KeyValuePair_>();
        foreach ( string material in materials ) {
          foreach ( string colIndexer in indexerOfSummary ) {
            KeyValuePair_ kvp = getKeyValuePair( totalNamesValues, colIndexer );
            if ( kvp == null ) {
              totalNamesValues.Add( new KeyValuePair_( colIndexer, summerizer.getValue( colIndexer, material ) ) );
            } else {
              double cumulatedValue = double.Parse( kvp.mValueObj.ToString() );
              cumulatedValue += summerizer.getValue( colIndexer, material );
              kvp.mValueObj = cumulatedValue;
            }
          }
        }
        foreach ( KeyValuePair_ kvp in totalNamesValues ) {
          double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, kvp.mKeyObj.ToString() );
          rw1[kvp.mKeyObj.ToString()] = Math.Round( double.Parse( kvp.mValueObj.ToString() ) * measure, decimalPoints );
        }
        rw1["Nil"] = String.Format( "{0}", caption );
        rw1.StyleNew.BackColor = Color.Wheat;
        rw1.AllowEditing = false;
        rw1.UserData = new CarpentersSummaryRenderer();
      } catch ( Exception ex ) {
        Globals.AddError( ex );
      }
    }

    /// <summary>
    /// Finds key value pair by key inside given list
    /// </summary>
    /// <param name="totalNamesValues"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    private static KeyValuePair_ getKeyValuePair( List<KeyValuePair_> totalNamesValues, string key ) {
      // Returns the first pair whose key text equals key, or null; the string comparison is
      // ordinal and case-sensitive.
      KeyValuePair_ kvp = null;
      foreach ( KeyValuePair_ pair in totalNamesValues ) {
        if ( pair.mKeyObj.ToString() == key ) {
          kvp = pair;
          break;
        }
      }
      return kvp;
    }

    // ONLY FOR SUMMERIZER/BABYSUMMERIZER!!!
    // creates a one single row grid which sums up everything
    public static void CreateTotalSumRowCarpenter( C1FlexGrid flexGrid, ISummarizer summerizer, int decimalPoints, string caption ) {
      // Uses the summarizer's overall value for each name directly, scaled by the column unit and
      // rounded, with the caption in the Nil column.
      List<string> indexerOfSummary = summerizer.getNames();
      Row rw1 = flexGrid.Rows.Add();
      foreach ( string colIndexer in indexerOfSummary ) {
        double measure = GetUnitDoubleFactorFromGridColumn( flexGrid, colIndexer );
        rw1[colIndexer] = Math.Round( summerizer.getValue( colIndexer ) * measure, decimalPoints );
      }
      rw1["Nil"] = String.Format( "{0}", caption );
      rw1.StyleNew.BackColor = Color.Wheat;
      rw1.AllowEditing = false;
      rw1.UserData = new CarpentersSummaryRenderer();
    }


  }
}
