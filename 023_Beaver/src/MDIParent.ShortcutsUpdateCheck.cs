/*
 * Extends the main MDI form with toolbar and menu helpers, the keyboard, view and update handling,
 * and attribute editing. Button images are rescaled to the project button size, and shortcuts
 * stored as strings in two lists (user and fixed) are attached to menu buttons by name and fired
 * from detached views by walking the menu bar. A view can be split off into a top-level window,
 * which is tracked in ExportedViews and wired to handlers that keep mActiveView and the toolbars
 * in step. The update check runs in three steps: btnCheckForUpdates_Click downloads
 * info_server.txt, client_DownloadFileCompletedTXT compares it with the local info.txt, and
 * DoUpdate starts Update.exe. The attribute dialogs fill lists that SetAttributes and
 * SetAttributeMarco then write, as ';'-joined strings, onto each given tree node.
 */
#region .Net Namespaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Linq;
using System.Diagnostics.Eventing.Reader;
using System.Resources;

#endregion // .Net Namespaces

#region Additional Namespaces

using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using Newtonsoft.Json;

using MCppLink;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using BeaverTBar;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Xml.Serialization;
using BeaverDll.Common;

#endregion // Additional Namespaces

namespace Beaver
{
   public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
   {
      #region Images resizing

		/// <summary>
		/// adapt image-size to mProject.defaultValues.ButtonSize
		/// </summary>
		/// <param name="bItem">(sub-) item for processing</param>
		public void updateImageSize( ButtonItem bItem )
      {
         // Any exception while scaling this item or its sub-items is logged through
         // Globals.AddError and not rethrown, so the rest of the menu build continues.
         try
         {
			   // A Bitmap kept in Tag serves as the unscaled source, so every call scales from
			   // that original rather than from an image that was already resized.
			   if( (bItem.Tag != null) && (bItem.Tag is Bitmap) )
			   {
				   Bitmap b2;

				   Bitmap bI = (bItem.Tag as Bitmap);
				   // The inner Bitmap copies the Tag image, and the outer constructor then
				   // produces a new image at ButtonSize. Tag keeps the original.
				   b2 = new Bitmap(new Bitmap(bI), mProject.defaultValues.ButtonSize);

				   bItem.Image = b2;
			   }
			   else
			   {
                  // Without a Tag bitmap, the current Image (or, failing that, the Icon) is the
                  // source. Repeated calls therefore scale the previous result again.
                  if( bItem.Image != null ) // Bitmap?
                  {
					         // create scaled copy
					         bItem.Image = new Bitmap(bItem.Image, mProject.defaultValues.ButtonSize);
				         }
				         else if( bItem.Icon != null ) // Icon?
				         {
					         // create scaled copy as bitmap (in DotNetBar, Image works and Icon not ...)
					         bItem.Image = new Bitmap( bItem.Icon.ToBitmap(), mProject.defaultValues.ButtonSize );
				         }
				         if( bItem.Icon != null )
				         {
					         // delete old Icon - so Image will be shown !
					         bItem.Icon = null;
				         }
			   }
            // Both the fixed image size and the item size are set to the same ButtonSize, so the
            // button frame matches the scaled image.
            bItem.ImageFixedSize = mProject.defaultValues.ButtonSize;
            bItem.Size = mProject.defaultValues.ButtonSize;

            // do it also in sub-items
            foreach (ButtonItem sitem in bItem.SubItems)
				   updateImageSize( sitem );
         }
         catch( Exception ex )
         {
            Globals.AddError( ex );
         }
      }

      #endregion // Images resizing

      #region Shortcuts

      /****************************/
      /*      Shortcuts           */
      /****************************/
      private void btnDelMoreLayer_Click(object sender, EventArgs e)
      {
         try
         {
            // The dialog is modal, so the view updates below run only after the user closes it.
            Beaver.Forms.Generell.DeleteLayerDlg dlg = new Beaver.Forms.Generell.DeleteLayerDlg(this);
            dlg.ShowDialog();

            ChildViewBase ActChild = (ChildViewBase)ActiveChild;
            // With no active child there is no view to refresh, so the sight-property toggle is
            // cleared and the method stops.
            if(ActChild == null)
            {
               btnSightProperty.Checked = false;
               return;
            }
            // When the first layer entry is the localized "Kein-Layer" text, the child switches
            // from layer visibility to project visibility and the storey combo boxes are refilled.
            if(comboBoxLayer.Items[0].ToString() == StrMan.FindStringByKey("Kein-Layer"))
            {
               ActChild.mProjectVis = true;
               ActChild.mLayerVis = false;
               project.StoreysFillCombobox(this.comboBoxStoreys, this.comboBoxBuildingSection, true );
            }

            // With layer visibility off, the visible-layer selection is dropped so that it no
            // longer filters the view.
            if(ActChild.mLayerVis == false)
            {
               ActChild.mVisibleLayers = null;
            }

            // The solid model is rebuilt first so that the automatic texts are refreshed against
            // the updated geometry. The refresh is then permitted again.
            this.view.UpdateSolidModel(false);
            this.view.RefreshTheAutomaticTexts( ActChild );

            this.view.mPermitToRefresh = true;
         }
         catch(Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      // Tastenkombination konfigurieren
      private void btnShortCuts_Click(object sender, EventArgs e)
      {
         try
         {
            Beaver.Forms.Generell.DlgShortCuts dlg = new Beaver.Forms.Generell.DlgShortCuts(this);

            // The shortcut list is written out only when the dialog ends with OK. On cancel,
            // nothing is saved.
            if(dlg.ShowDialog() == DialogResult.OK)
                    MyListShortCuts.SaveShortCuts(mListMyShortCuts);
         }
         catch(Exception ex)
         {
            Globals.AddError(ex);
         }
      }


      /// <summary>
      /// Matches by comparing the enum's string form with each stored ShortCut string, because the
      /// list keeps shortcuts as text. Returns true on the first hit.
      /// </summary>
      public bool isShortCutInList(DevComponents.DotNetBar.eShortcut key)
      {
               for (int i = 0; i < mListMyShortCuts.List.Count; i++)
               {
            
                  if (mListMyShortCuts.List[i].ShortCut == key.ToString())
                  {
                        
                     return true;
                  }
               }
            return false;
        }



        /// <summary>
        /// Same linear string match as isShortCutInList, but run against the fixed shortcut list
        /// instead of the user list.
        /// </summary>
        public bool isShortCutInFixList(DevComponents.DotNetBar.eShortcut key)
        {
                for (int i = 0; i < mListFixShortCuts.List.Count; i++)
                {

                    if (mListFixShortCuts.List[i].ShortCut == key.ToString())
                    {

                        return true;
                    }
                }
            return false;
        }

        public eShortcut getShortcutFromString(string str )
        {
            try
            {
                // First tries to parse the stored text as an eShortcut member name.
                return (eShortcut)Enum.Parse(typeof(eShortcut), str);
            }
            catch(Exception ex)
            {
                // this parse only works for Key_... and VK.... shortcuts !!

                // parse more combinations too !!
                return (eShortcut)(System.Windows.Forms.Keys)new System.Windows.Forms.KeysConverter().ConvertFrom(str);
            }
        }
        /// <summary>
        /// Removes only the first entry whose ShortCut string equals the key's name. Later
        /// duplicates remain, and nothing happens when there is no match.
        /// </summary>
        public void delShortCutFromList(DevComponents.DotNetBar.eShortcut key )
        {
            for (int i = 0; i < mListMyShortCuts.List.Count; i++)
            {
                if (mListMyShortCuts.List[i].ShortCut == key.ToString())
                {
                    mListMyShortCuts.List.RemoveAt(i);
                    return;
                }
            }
        }
        /// <summary>
        /// Returns the shortcut of the first entry whose ButtonName matches. An entry with an empty
        /// shortcut string is removed from the user list as a side effect and yields None. A parse
        /// failure is logged and also yields None.
        /// </summary>
        private eShortcut getShortCutFromButtonName(string bName)
      {
            try
            {
                for (int i = 0; i < mListMyShortCuts.List.Count; i++)
                {
                    if (mListMyShortCuts.List[i].ButtonName == bName)
                    {
                        if (mListMyShortCuts.List[i].ShortCut == "")
                        {
                            mListMyShortCuts.List.RemoveAt(i);
                            return eShortcut.None;
                        }
                        else
                            return getShortcutFromString(mListMyShortCuts.List[i].ShortCut);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return DevComponents.DotNetBar.eShortcut.None;
      }

      /// <summary>
      /// Alle Unterbuttons des MenüButtons bekommen die Tastenkombination falls vorhanden aus der Xml-Datei
      /// </summary>
      /// <param name="subItem"></param>
      private void setShortCutsToButtons(ButtonItem subItem)
      {
          // Walks the menu tree depth-first. Items that have children are only descended into, so
          // only leaf items receive a shortcut, and only when their lookup is not None.
          try
          {
              for (int i = 0; i < subItem.SubItems.Count; i++)
              {
                  // The lookup runs before the leaf test, so an empty-shortcut entry for a parent
                  // item is still removed from the list, even though parents never get a shortcut.
                  eShortcut ss = getShortCutFromButtonName(subItem.SubItems[i].Name);
                  if (subItem.SubItems[i].SubItems.Count > 0)
                  {
                      setShortCutsToButtons((ButtonItem)subItem.SubItems[i]);
                  }
                  else if (ss != DevComponents.DotNetBar.eShortcut.None)
                  {
                      subItem.SubItems[i].Shortcuts.Add(ss);
                  }
              }
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
          }
      }
      #endregion // Shortcuts

      #region Tooltips

      /// <summary>
      /// Diese Methode belegt die Buttons mit einem Tooltip aus der Xml-Datei
      /// </summary>
      /// <param name="subItem"></param>
      public void setToolTipToButton(ButtonItem subItem, string parentName)
      {
          // There are two modes. A leaf item is looked up by its own name and handled by the block
          // after the else branch. An item with children has each child handled inside the loop,
          // and the method returns before reaching that block.
          try
          {
              ButtonItem buttonItem = null;
              Common.MyLinks myLink = null;
              if (subItem.SubItems.Count == 0)
              {
                  myLink = mMyToolTipLinks.getFromButtonName(subItem.Name);
                  if (myLink != null && subItem != null)
                      buttonItem = subItem;
              }
              else
              {
                  for (int i = 0; i < subItem.SubItems.Count; i++)
                  {
                      // A child with a tooltip link gets its tooltip directly and is not descended
                      // into. Only children without a link but with sub-items are handled by
                      // recursion.
                      myLink = mMyToolTipLinks.getFromButtonName(subItem.SubItems[i].Name);

                      if (myLink != null)
                      {
                          if (subItem.SubItems[i] is ButtonItem)
                              buttonItem = subItem.SubItems[i] as ButtonItem;

                          if (buttonItem != null)
                          {
                              // If the first match belongs to a different bar than parentName, the
                              // lookup is repeated with the bar name, so buttons that share a name
                              // on several bars get the entry for this bar.
                              if (myLink.mBar.ToString() != parentName)
                                  myLink = mMyToolTipLinks.getFromButtonName(subItem.SubItems[i].Name, parentName);
                              if (myLink != null)
                              {
                                  // An existing super tooltip only has its header (the button
                                  // text) and footer (the link footer) replaced. Otherwise a new
                                  // one is created with an empty body and the default tooltip
                                  // colour.
                                  SuperTooltipInfo superTooltipinfo = sTooltip.GetSuperTooltip(buttonItem);
                                  if (superTooltipinfo != null)
                                  {
                                      superTooltipinfo.HeaderText = buttonItem.Text;
                                      superTooltipinfo.FooterText = myLink.mFooter;
                                  }
                                  else
                                  {
                                      sTooltip.SetSuperTooltip(buttonItem, new SuperTooltipInfo(buttonItem.Text, myLink.mFooter, "", null, null, sTooltip.DefaultTooltipSettings.Color));
                                  }
                              }
                          }
                          // Reset on every matched child, so a later child that is not a
                          // ButtonItem cannot reuse the previous child's button.
                          buttonItem = null;
                      }
                      else if (subItem.SubItems[i].SubItems.Count > 0)
                          setToolTipToButton(((ButtonItem)subItem.SubItems[i]), parentName);
                  }
                  return;
              }

              if (buttonItem != null)
              {
                  // The leaf case repeats the bar check and the tooltip update from the loop for
                  // the item itself. myLink is non-null here, because buttonItem was only set
                  // after a successful lookup.
                  if (myLink.mBar.ToString() != parentName)
                      myLink = mMyToolTipLinks.getFromButtonName(subItem.Name, parentName);
                  if (myLink != null)
                  {
                      SuperTooltipInfo superTooltipinfo = sTooltip.GetSuperTooltip(buttonItem);
                      if (superTooltipinfo != null)
                      {
                          superTooltipinfo.HeaderText = buttonItem.Text;
                          superTooltipinfo.FooterText = myLink.mFooter;
                      }
                      else
                      {
                          sTooltip.SetSuperTooltip(buttonItem, new SuperTooltipInfo(buttonItem.Text, myLink.mFooter, "", null, null, sTooltip.DefaultTooltipSettings.Color));
                      }
                  }
              }
          }
          catch (Exception ex)
          {
              Globals.AddError(ex);
          }
      }
      #endregion // Tooltips

      private void menuItemHelpNew_Click( object sender, EventArgs e )
      {
         try
         {
            // The PDF name comes from the localized string for "manualNews", in the Manual folder
            // next to the program folder. The file is opened through the shell only if it exists,
            // so a missing file does nothing.
            string fName = Globals.mProgramPath + "..\\Manual\\" + StrMan.FindStringByKey("manualNews") + ".pdf";
            if(System.IO.File.Exists(fName))
               System.Diagnostics.Process.Start(fName);
         }
         catch(Exception ex)
         {
            Globals.AddError(ex);
         }
      }
      /// <summary>
      /// Löst die aktive Ansicht als eigenes Fenster aus dem Hauptfenster heraus
      /// </summary>
      public void unlockActiveChild()
      {
         try
         {
            // At most five views can be detached at once. A sixth request only shows a message.
            if(ExportedViews.Count == 5)
            {
               System.Windows.Forms.MessageBox.Show(StrMan.FindStringByKey("MsgExpViews"));
               return;
            }

            List<System.Windows.Forms.Form> MDIViews = new List<System.Windows.Forms.Form>(MdiChildren);
      
            // The last remaining MDI child cannot be detached, so at least one view stays inside
            // the main window.
            if(MDIViews.Count == 1)
            {
               System.Windows.Forms.MessageBox.Show(StrMan.FindStringByKey("MsgOnlyOneView"));
               return;
            }

            int idx = MDIViews.IndexOf(ActiveChild);
            ChildViewBase childView = (ChildViewBase)MDIViews[idx];
            childView.mMdi = this;
            childView.Size = this.Size;
            // SetParent(null) takes the view out of the MDI container. It gets the main window's
            // size and becomes ActiveChild before it is shown.
            childView.SetParent(null);
            ActiveChild = childView;

            // A detached window is subscribed to the form's activation, mouse, key and close
            // handlers, so that shortcuts, view switching and the ExportedViews bookkeeping work
            // for it as well.
            childView.Activated += new EventHandler(Child_Activated);
            childView.MouseDown += new MouseEventHandler(Child_OnMouseDown);
            childView.KeyDown += new KeyEventHandler(Child_KeyDown);
            childView.FormClosed += new FormClosedEventHandler(ChildClosed);
            childView.Show();
            childView.ChildViewBase_Activated(true);
            childView.ZoomAll();

            if(childView is ChildView2D)
               ExportedViews.Add((ChildViewBase)(ChildView2D)MDIViews[idx]);
            else
               ExportedViews.Add((ChildViewBase)(ChildView3D)MDIViews[idx]);

            // Growing the height by one pixel after Show raises a resize, so the view lays itself
            // out once as a separate window.
            childView.Size = new Size(childView.Size.Width, childView.Size.Height+1);
         }
         catch(Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      private void Child_KeyDown(object sender, KeyEventArgs e)
      {
         try
         {
            string zKey;
            int ListIndex;
            int ListFIndex;
            // KeyData, with its modifier bits, is cast straight to eShortcut, and its enum name is
            // the key string used in both shortcut lists. A negative index means the key is not in
            // that list.
            eShortcut key = (eShortcut)e.KeyData;
            zKey = key.ToString();
            ListIndex = mListMyShortCuts.isShortCutInList(zKey);
            ListFIndex = mListFixShortCuts.isShortCutInList(zKey);



            // Only keys present in the user list trigger anything. If that entry has no button
            // name, the entry at the fixed-list index supplies it.
            if (ListIndex >= 0)
            {
                  string btnName = mListMyShortCuts.List[ListIndex].ButtonName;
                  if (btnName == "")
                     btnName = mListFixShortCuts.List[ListFIndex].ButtonName;

                  if (btnName != "")
                  {
                     // Searches every top-level menu bar item except btnReturn. A failure in one
                     // item's search (for example, an item that is not a ButtonItem) is swallowed
                     // so the other items are still searched.
                     for (int i = 0; i < menuBar.Items.Count; i++)
                     {
                        if (menuBar.Items[i].Name != "btnReturn")
                        {
                           try
                           {
                              clickButtonByName(btnName, (ButtonItem)menuBar.Items[i]);
                           }
                           catch (Exception ex2)
                           {
                           }
                        }
                     }
                  }
                  // The key is left unhandled, so normal key processing continues after the button
                  // click.
                  e.Handled = false;
            }
         }
         catch(Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// A depth-first search by Name. A match raises that button's Click and returns from the
      /// current level only, so the caller's loop and any other top-level item keep searching.
      /// </summary>
      private void clickButtonByName(string btnName, ButtonItem subItem)
      {
         for (int j = 0; j<subItem.SubItems.Count; j++)
         {
            if (subItem.SubItems[j].Name == btnName)
            {
               ((ButtonItem)subItem.SubItems[j]).RaiseClick();
               return;
            }
            else if (subItem.SubItems[j].SubItems.Count > 0)
            {
               clickButtonByName(btnName, ((ButtonItem)subItem.SubItems[j]));
            }
         }
      }
      /// <summary>
      /// Activation is routed through the mouse handler with a synthetic left click at (0,0), so
      /// focusing a window switches the active view the same way a click does.
      /// </summary>
      private void Child_Activated(object sender, EventArgs e)
      {
         Child_OnMouseDown(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
      }

      private void Child_OnMouseDown( object sender, MouseEventArgs e )
      {
         if(e.Button == MouseButtons.Left)
         {
            ChildViewBase child = sender as ChildViewBase;
            // A view switch is detected by comparing window captions. If the caption is unchanged,
            // the toolbar sync below is skipped.
            if(child.Text != mActiveView.Text)
            {
               mActiveView = child;
               if(mActiveView is ChildView2D)
               {
                  // For a 2D view, the partial objects of its graphics are activated, and the
                  // title block, layout and page border flags are copied to both the toolbar
                  // buttons and the matching menu items.
                  activate2DView(((BeaverDll.View2D.D2DGraphics)((ChildViewBase2D)child).mGraphics).thePartialObjs);
                  btnSchriftfeld.Checked = ((BeaverDll.View2D.D2DGraphics)((ChildViewBase2D)mActiveView).mGraphics).drawTitleBlock;
                  btnLayout.Checked = ((BeaverDll.View2D.D2DGraphics)((ChildViewBase2D)mActiveView).mGraphics).mIsLayout;
                  btnBlattrand.Checked = ((BeaverDll.View2D.D2DGraphics)((ChildViewBase2D)mActiveView).mGraphics).drawPageBorder;
                  menuItemBlattrand.Checked = btnBlattrand.Checked;
                  menuItemLayout.Checked = btnLayout.Checked;
                  menuItemTitle.Checked = btnSchriftfeld.Checked;
               }
               else
               {
                  deactivate2DView();
               }

               // SetButtons runs only after mActiveView has been updated, so the button states
               // follow the newly active view.
               SetButtons();
            }
         }

         // A 3D view starts its camera timer. Any other view is treated as 2D and receives the
         // click position.
         if(mActiveView is ChildView3D)
         {
            ((mActiveView as ChildView3D) as ChildView3D).startCameraTimer();
         }
         else
            (mActiveView as ChildView2D).setMousePoint( e.X, e.Y );

         // Plug-ins receive the mouse-down event only when a plug-in manager exists and no command
         // is pending in commandList.
         if( PlugInMan != null )
            if( commandList.Count < 1 )
               PlugInMan.Trigger_IMouseDown( sender, e );
      }

      private void ChildClosed(object sender, FormClosedEventArgs arg)
      {
         // The closed window is taken out of ExportedViews, which frees a slot under the limit of
         // five.
         if(sender is ChildView2D)
            ExportedViews.Remove((ChildViewBase)(ChildView2D)sender);
         else
            ExportedViews.Remove((ChildViewBase)(ChildView3D)sender);

         // mActiveView is cleared so the next activation or click sets it again. The remaining MDI
         // child, if any, is then reactivated.
         mActiveView = null;

         if(ActiveChild != null)
            ((ChildViewBase)(ActiveChild)).ChildViewBase_Activated(true);
      }


      private void btnCheckForUpdates_Click(object sender, EventArgs e)
        {
            try
            {
                // A null sender marks an automatic, silent check. Only a real button click sets
                // mShowMessage, which allows the "no update" message.
                if ( null == sender )
                    mShowMessage = false;
                else
                    mShowMessage = true;

              // Without Update.exe in the program folder there is nothing to run an update with,
              // so no check is made.
              if (!System.IO.File.Exists(Globals.mProgramPath + "Update.exe"))
                  return;
 
              if (mClient == null)
                    mClient = new WebClient();

                // One WebClient is reused across checks. A leftover info_server.exe in the program
                // folder is deleted before each check.
                if (File.Exists(Globals.mProgramPath + "info_server.exe"))
                    File.Delete(Globals.mProgramPath + "info_server.exe");

                // The setting "UpdateServer" in raltaLia.exe.config replaces the server's root.
                string server = System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] ?? "https://downloads.example/updates/";
                // The worker only starts an asynchronous download, so the UI thread is not
                // blocked. The completion handler does the real work. It is subscribed again on
                // every check and removes itself when it runs, so it stays attached once per
                // download.
                var bw = new BackgroundWorker { WorkerReportsProgress = true };
                bw.DoWork += (o, args) =>
                               {
                                   mClient.DownloadFileCompleted += client_DownloadFileCompletedTXT;
                                    // The server folder depends on the process bitness
                                    // (IntPtr.Size 8 means 64-bit) and on the project culture
                                    // name. The file is saved as info_server.txt in the parent of
                                    // the program folder.
                                    if (IntPtr.Size == 8) // 64 Bit
                                    {
                                        mClient.DownloadFileAsync(new Uri(server + "v16_64_" + mProject.defaultValues.mCultureName + "/info_server.txt"), Globals.mProgramPath + @"..\info_server.txt");
                                    }
                                    else
                                    {
                                        mClient.DownloadFileAsync(new Uri(server + "v16_" + mProject.defaultValues.mCultureName + "/info_server.txt"), Globals.mProgramPath + @"..\info_server.txt");
                                    } 
                               };
                bw.RunWorkerCompleted += (o, args) =>
                               {
                               };
                bw.RunWorkerAsync();
            }
            catch (Exception)
            {
            }
        } // private void btnCheckForUpdates_Click( object sender, EventArgs e )
        private void DoUpdate()
        {
            try
            {
                // Answering No ends the update and deletes the downloaded server info file.
                if (MessageBox.Show(StrMan.FindStringByKey("NewUpdateExistInstall"), StrMan.FindStringByKey("Update"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    if (File.Exists(Globals.mProgramPath + @"..\info_server.txt"))
                        File.Delete(Globals.mProgramPath + @"..\info_server.txt");
                    return;
                }

                bool activationTool = false;
                // Only lines containing ActivationTool= matter. The rest of such a line is read
                // with Convert.ToBoolean, and if several lines match, the last one wins.
                using (var sr = new StreamReader(Globals.mProgramPath + "..\\info_server.txt"))
                {
                    //   Wenn letzte Zeile leer, dann darf sr.ReadLine() in split nicht benutzt werden !!!!!
                    string readtxt = sr.ReadLine();
                    while (readtxt != null)
                    {
                        if (readtxt.Contains("ActivationTool="))
                            activationTool = Convert.ToBoolean(readtxt.Replace("ActivationTool=", ""));

                        readtxt = sr.ReadLine();
                    }
                }
                string version = mVersion.TrimStart(' ');
                // The first two characters of the trimmed version are replaced with "16". For
                // example, "15.3.1" becomes "16.3.1".
                version = "16" + version.Remove(0, 2);

                if (IntPtr.Size == 8)
                {
                    // Update.exe gets one quoted argument of ';'-separated fields: the first
                    // program name, the version, the culture, the activation flag as 1 or 0, and a
                    // final bitness flag that is 1 for 64-bit and 0 otherwise.
                    Process.Start(Globals.mProgramPath + "Update.exe", "\"" + progName[0] + ";" + version + ";" + mProject.defaultValues.mCultureName + ";" + (activationTool ? 1 : 0) + ";1\"");
                }
                else
                {
                    Process.Start(Globals.mProgramPath + "Update.exe", "\"" + progName[0] + ";" + version + ";" + mProject.defaultValues.mCultureName + ";" + (activationTool ? 1 : 0) + ";0\"");
                }
               }
            catch (Exception)
            {
            }
        } // private void DoUpdate()
        private void client_DownloadFileCompletedTXT(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                string VersionTest = "";
                string UpdateVersTest = "";
                // The handler unsubscribes itself first, so the subscription added on the next
                // check does not pile up.
                this.mClient.DownloadFileCompleted -= new System.ComponentModel.AsyncCompletedEventHandler(this.client_DownloadFileCompletedTXT);
                string readtxt;
                using (var sr = new StreamReader(Globals.mProgramPath + "..\\info_server.txt"))
                {
                    //   Wenn letzte Zeile leer, dann darf sr.ReadLine() in split nicht benutzt werden !!!!!
                    readtxt = sr.ReadLine();
                    while (readtxt != null)
                    {
                        // Lines are matched with Contains, and for each key the last matching line
                        // wins. The TEST= value is kept apart from Version=.
                        if (readtxt.Contains("Version="))
                        {
                           mNewVersNumTXT = readtxt.Replace("Version=", "");
                        }
                        if (readtxt.Contains("TEST="))
                        {
                           VersionTest = readtxt.Replace("TEST=", "");
                        }
                        readtxt = sr.ReadLine();
                    }
                }

                // If the server file gives no version, or there is no local info.txt to compare
                // with, the check ends here.
                if (mNewVersNumTXT == "")
                    return;

                if (!File.Exists(Globals.mProgramPath + "..\\info.txt"))
                    return;

              using (var sr2 = new StreamReader(Globals.mProgramPath + "..\\info.txt"))
              {
                 readtxt = sr2.ReadLine();
                 while (readtxt != null)
                 {
                    if (readtxt.Contains("Version="))
                    {
                       mUpdateVers = readtxt.Replace("Version=", "");
                    }
                    if (readtxt.Contains("TEST="))
                    {
                       UpdateVersTest = readtxt.Replace("TEST=", "");
                    }
                    readtxt = sr2.ReadLine();
                 }
              }

              // The TEST= values replace both version numbers only when both the local file and
              // the server file have one. Otherwise the Version= values are compared.
              if (UpdateVersTest != "" && VersionTest != "")
              {
                 mUpdateVers = UpdateVersTest;
                 mNewVersNumTXT = VersionTest;
              }

              // Appends every path segment except the last two to mUpdateDir. For example,
              // "C:\A\B\" splits into "C:", "A", "B" and "", which gives "C:\A\".
              var arr = Globals.mProgramPath.Split('\\');
                for (int i = 0; i < arr.Length - 2; i++)
                {
                    mUpdateDir += arr[i] + "\\";
                }


              // A local info.txt that has no version is treated as out of date, and the update is
              // offered at once.
              if (mUpdateVers == "")
              {
                 DoUpdate();
              }
              else if (mUpdateVers != mNewVersNumTXT)
              {
                 // Dots are removed and the shorter digit string is padded with zeros to equal
                 // length before both are parsed as numbers. For example, local "2.1" and server
                 // "2.0.3" become 210 and 203, so no update is offered, while server "2.1.5"
                 // becomes 215 and an update is offered.
                 string actVers = mUpdateVers.Replace(".", "");
                 string serVers = mNewVersNumTXT.Replace(".", "");
                 while (actVers.Length < serVers.Length)
                 {
                    actVers += "0";
                 }
                 while (serVers.Length < actVers.Length)
                 {
                    serVers += "0";
                 }

                 long actV = long.Parse(actVers);
                 long serV = long.Parse(serVers);
                 

                 if (serV <= actV)
                 {
                    return;
                 }
                 DoUpdate();
                 return;
              }
              else if(mShowMessage)
              {
                 // Equal versions show the "no update" message only for a manual check.
                 MessageBox.Show(StrMan.FindStringByKey("NoUpdate"));
              }

            }
            catch (Exception ex)
            {
               Globals.AddError(ex);
            }

         // The downloaded info file is deleted both after the normal paths and after a logged
         // exception.
         if (File.Exists(Globals.mProgramPath + "..\\info_server.txt"))
            File.Delete(Globals.mProgramPath + "..\\info_server.txt");

        } // void client_DownloadFileCompletedTXT( object sender, AsyncCompletedEventArgs e )

      private void btnLegend_Click(object sender, EventArgs e)
      {
         Beaver.Forms.LegendeSettingsDlg dlg = new Beaver.Forms.LegendeSettingsDlg(this);
         dlg.ShowDialog();
      }

      private void gBarBtnEditPoly_MouseDown(object sender, MouseEventArgs e)
      {
         // Any current how-buttons are dropped before the whatbar is rebuilt.
         if(currentHowBtns != null)
         {
            currentHowBtns = null;
         }

         beginPrepareWhatbar();

         ButtonItem i = (ButtonItem)sender;
         
         // A new edit-poly whatbar is built between beginPrepareWhatbar and endPrepareWhatbar, and
         // endPrepareWhatbar is given the pressed button.
         currentWhatbar = new Beaver.Whatbars.EditPolyWhatbarContent(this, whatToolbar, sTooltip);
         currentWhatbar.addButtons();
         currentWhatbar.CheckBarVisibility(mSounder);

         endPrepareWhatbar( i );

         // The first entry is preselected: 0 if the 7006 check succeeds, else 1 if the 7013 check
         // succeeds, else 2.
         if (mSounder.IsSoundAvailable(7006))
             ((Beaver.Whatbars.EditPolyWhatbarContent)currentWhatbar).whatbar_Click(0);
         else if (mSounder.IsSoundAvailable(7013))
             ((Beaver.Whatbars.EditPolyWhatbarContent)currentWhatbar).whatbar_Click(1);
         else
             ((Beaver.Whatbars.EditPolyWhatbarContent)currentWhatbar).whatbar_Click(2);
      }



      public void btnCopyAttributes_Click(object sender, EventArgs e)
        {
            try
            {
                // Any pending command is cleared before a new one starts.
                CommandsClear();
                var btnItem = sender as DevComponents.DotNetBar.ButtonItem;
                // When called from the button itself, the general copy bar is opened, the button's
                // check is cleared, and the howbar entry with that name is selected and run,
                // instead of adding a command directly.
                if (btnItem != null && btnItem.Name == "btnCopyAttributes")
                {
                    genBar_Click(gBarBtnCopy, null);
                    if (sender != null)
                    {
                        ((ButtonItem)sender).Checked = false;
                    }
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar("btnCopyAttributes");
                    currentWhatbar.Whatbar_Click();
                }
                else if ((sender == null) && (D3DModelCache.boxCollection.Count > 0))
                {
                    mCommands.Add(new Commands.Edit.CmdCopyAttribute(this, 2));
                }
                else
                {
                    mCommands.Add(new Commands.Edit.CmdCopyAttribute(this, 1));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public void btnSetWallValues(object sender, EventArgs e)
        {
            CommandsClear();
            // Uses the same mode choice as btnCopyAttributes_Click: mode 2 for a call without a
            // sender while the 3D box cache is non-empty, otherwise mode 1.
            if ((sender == null) && (D3DModelCache.boxCollection.Count > 0))
            {
                mCommands.Add(new Commands.Wall.CmdSetValuesWall(this, 2));
            }
            else
            {
                mCommands.Add(new Commands.Wall.CmdSetValuesWall(this, 1));
            }
        }
        public void GetChangeAttributeMacros(ref List<Forms.Edit.AttributeMacro> attribGroup)
        {
            try
            {
                // A null list is replaced with an empty one, so the dialog always gets a list. On
                // cancel, the caller keeps that list unchanged.
                if (attribGroup == null)
                    attribGroup = new List<Forms.Edit.AttributeMacro>();

                Forms.Edit.AttributesSetDlg dlg = new Forms.Edit.AttributesSetDlg(
                    this,
                    attribGroup);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    attribGroup = dlg.mAttribGroup;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public void SetAttributeMarco(List<int> ids, List <Forms.Edit.AttributeMacro> attribGroup )
        {
            // Each node id becomes the current tree node in turn, and every attribute row of every
            // macro is written to it.
            for( int i = 0; i < ids.Count; i++ )
            {
                NcTree.NODE_SetAsCurrent( ids[i] );

                for( int ii = 0; ii < attribGroup.Count; ii++ )
                {
                    for( int iii = 0; iii < attribGroup[ii].mListAttribute.Count; iii++ )
                    {
                        List<object> currentListAttrib = ( ( attribGroup[ii] ).mListAttribute[iii] );

                        // Each row is positional. Element 5 holds ';'-separated command names, of
                        // which only the first is used. Element 2 must be a Units member name.
                        // Element 1 is appended to the attribute name after " / ".
                        String currentCommandName = ( (List<object>)currentListAttrib )[5].ToString();
                        var commandArray = currentCommandName.Split( ';' );
                        var commandNames = commandArray[0];

                        Units thisUnit_ = (Units)Enum.Parse( typeof( Units ), ( (List<object>)currentListAttrib )[2].ToString() );

                        String parameters = "";

                        // Every element is joined with ';' into the value string, and null
                        // elements add nothing. For example, six elements a to f give
                        // "a;b;c;d;E;f", where E is the key for element 4.
                        for( int iv = 0; iv < ( (List<object>)currentListAttrib ).Count; iv++ )
                        {
                            // Wert des Listenelementes bestimmen

                            if( iv == 4 )
                            {
                                // Element 4 holds the localized display text of a calculation base
                                // or CNC key, which is mapped back to its key. Text that matches
                                // no case is written as "nothing".
                                if( ( (List<object>)currentListAttrib )[iv]
                                    == StrMan.FindStringByKey(
                                        Forms.Edit.eCalculationBase.nothing.ToString() ) )
                                {
                                    parameters +=
                                        Forms.Edit.eCalculationBase.nothing.ToString();
                                }
                                else if( ( (List<object>)currentListAttrib )[iv]
                                         == StrMan.FindStringByKey(
                                             Forms.Edit.eCalculationBase.volume.ToString() ) )
                                {
                                    parameters +=
                                        Forms.Edit.eCalculationBase.volume.ToString();
                                }
                                else if( ( (List<object>)currentListAttrib )[iv]
                                         == StrMan.FindStringByKey(
                                             Forms.Edit.eCalculationBase.length.ToString() ) )
                                {
                                    parameters +=
                                        Forms.Edit.eCalculationBase.length.ToString();
                                }
                                else if( ( (List<object>)currentListAttrib )[iv]
                                         == StrMan.FindStringByKey(
                                             Forms.Edit.eCalculationBase.area.ToString() ) )
                                {
                                    parameters +=
                                        Forms.Edit.eCalculationBase.area.ToString();
                                }
                                else if( ( (List<object>)currentListAttrib )[iv]
                                         == StrMan.FindStringByKey( "SOLID_CNC_KERVE" ) )
                                {
                                    parameters +=
                                        "SOLID_CNC_KERVE";
                                }
                                else if( ( (List<object>)currentListAttrib )[iv]
                                         == StrMan.FindStringByKey( "SOLID_CNC_FIRSTBLATT" ) )
                                {
                                    parameters +=
                                        "SOLID_CNC_FIRSTBLATT";
                                }
                                else if( ( (List<object>)currentListAttrib )[iv]
                                         == StrMan.FindStringByKey( "SOLID_CNC_HOBELN" ) )
                                {
                                    parameters +=
                                        "SOLID_CNC_HOBELN";
                                }
                                else if( ( (List<object>)currentListAttrib )[iv]
                                         == StrMan.FindStringByKey( "SOLID_CNC_BOHRUNG" ) )
                                {
                                    parameters +=
                                        "SOLID_CNC_BOHRUNG";
                                }
                                else if( ( (List<object>)currentListAttrib )[iv]
                                         == StrMan.FindStringByKey( "SOLID_CNC_SW_ZAPFEN" ) )
                                {
                                    parameters +=
                                        "SOLID_CNC_SW_ZAPFEN";
                                }
                                else
                                {
                                    parameters +=
                                        Forms.Edit.eCalculationBase.nothing.ToString();
                                }
                            }
                            else
                            {
                                parameters += ( (List<object>)currentListAttrib )[iv]
                                    ?.ToString();
                            }

                            if( iv + 1 < ( (List<object>)currentListAttrib ).Count )
                            {
                                parameters += ";";
                            }
                        }

                        //Ein Attribut auch als SCALAR
                        NcTree.NODE_AttribSet(
                            commandNames + " / " + ( (List<object>)currentListAttrib )[1],
                            parameters,
                            false,
                            true,
                            (int)thisUnit_ );
                    }
                }
            }
        }
        /// <summary>
        /// Like GetChangeAttributeMacros, but the dialog is switched to list-filling mode before it
        /// opens, and on OK the selected rows come back through mSelAttribs.
        /// </summary>
        public void GetChangeAttribute(ref List<List<object>> attrib)
        {
            try
            {
                if(attrib == null)
                    attrib = new List<List<object>>();
               Forms.Edit.AttributesSetDlg dlg = new Forms.Edit.AttributesSetDlg(
                    this, 
                    attrib);
               dlg.mIsFillList = true;
               if(dlg.ShowDialog() == DialogResult.OK)
               {
                   attrib = dlg.mSelAttribs;
               }
            }
            catch(Exception ex)
            {
               Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes each row to every node exactly as SetAttributeMarco does (same positional layout,
        /// ';'-joined values and " / " name), but with no translation of element 4.
        /// </summary>
        public void SetAttributes(List<int> ids, List<List<object>> attrib)
        {
           try
           {
               for( int i = 0; i < ids.Count; i++ )
               {
                   NcTree.NODE_SetAsCurrent( ids[i] );

                   for (int ii = 0; ii < attrib.Count; ii++)
                   {
                       List<object> currentListAttrib = ( attrib[ii]);

                       String currentCommandName = ( currentListAttrib)[5].ToString();
                        var commandArray = currentCommandName.Split(';');
                        var commandNames = commandArray[0];

                        // Element 2 must parse as a Units name. A failure raises an exception that
                        // is logged and stops any remaining nodes and rows.
                        Units thisUnit_ = (Units)Enum.Parse(typeof(Units), ((List<object>)currentListAttrib)[2].ToString());

                        String parameters = "";

                       for( int iii = 0; iii < ( currentListAttrib ).Count; iii++ )
                       {
                           // Wert des Listenelementes bestimmen
                           parameters += ( currentListAttrib )[iii]
                               ?.ToString();


                           if( iii + 1 < ( currentListAttrib ).Count )
                           {
                               parameters += ";";
                           }
                       }

                       //Ein Attribut auch als SCALAR
                       NcTree.NODE_AttribSet(
                           commandNames + " / " + ( currentListAttrib )[1],
                           parameters,
                           false,
                           true,
                           (int)thisUnit_ );
                   }
               }
            }
           catch(Exception ex)
           {
               Globals.AddError(ex);
           }
        }

        #region Stockwerksnotizen

        /// <summary>
        /// Aufruf des Notizdialogs: Stockwerksnotizen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStoryNotiz_Click(object sender, EventArgs e)
        {
            Forms.NotizDlg dlg = new Forms.NotizDlg(this,true);


            dlg.ShowDialog();
        }

        /// <summary>
        /// Aufruf des Notizdialogs: Gebäudenotizen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBuildingNotiz_Click(object sender, EventArgs e)
        {
            Forms.NotizDlg dlg = new Forms.NotizDlg(this, false);
            dlg.ShowDialog();
        }

      #endregion Stockwerksnotizen
   }//  MDIParent class
}//namespace Beaver
