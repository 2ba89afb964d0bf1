/*
 * Manages the view side of the workflow control: reselecting a row in the downloaded-transactions
 * grid on the left side, confirming before the right-side screen is switched or reset, looking up
 * account and payee details, custom painting of the split panels and saving grid layouts to
 * application settings. Most work is passed to m_MasterController, m_DataProvider or the child
 * controls. Shared state includes m_bProcessing, m_strLHSLastSelectedItemIDBeforeRefresh,
 * m_PreviousRHSRadioButtonSelection and m_InitializingRightHandSide. The radio handlers do nothing
 * while the right side is initializing. In this code Properties.Settings.Default.Save runs only in
 * SaveLayout, so the public section savers called alone change settings only in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Collections;
using PelbeTec;


namespace OLB_Workflow
{
    public partial class UICtrl_OLBWorkflow : UserControl
    {
     #region "Processing and row selection in LHS Grid"
     /// <summary>
     /// This method will select a row when the UI is refreshed after showing and hiding
     /// matched/prefilled transactions items from the LHS grid.
     /// The grid layout is restored first (column widths, sort order and sorted column).
     /// This UI saves the last known selected row.
     /// When matching and prefilled rows are hidden from the LHS, the row ID from m_strLHSLastSelectedItemIDBeforeRefresh is reselected
     /// if the grid still has it, otherwise the first row is selected and the RHS is redisplayed.
     /// If there are no rows in the grid then the RHS UI is cleared and LHS selected item is set to empty.
     ///
     /// </summary>
     private void RestoreLHSGridStateWhenHandlingShowHideMatchedOrPrefilledTransactions()
     {
       // The layout, including sort order, is restored before any selection is made, because
       // SelectFirstRow below picks whichever row the restored sort puts first. m_bProcessing is
       // true only while each grid call runs.
       m_bProcessing = true;
       m_ctrlDownloadedTransactions.RestoreLayoutState();
       m_bProcessing = false;

       // Empty grid: the saved ID is reset to "" and passed to SetSelectedRow. The right side is
       // then cleared and redisplayed for that empty selection, and the method returns early.
       if (m_ctrlDownloadedTransactions.IsEmpty())
       {
         m_bProcessing = true;
         m_strLHSLastSelectedItemIDBeforeRefresh = "";
         m_ctrlDownloadedTransactions.SetSelectedRow(m_strLHSLastSelectedItemIDBeforeRefresh);
         m_bProcessing = false;
         // ClearCurrentRHS and DisplayRightSideUIForLHSSelectedItem run after m_bProcessing has
         // been set back to false, in both branches that reach them.
         ClearCurrentRHS();
         DisplayRightSideUIForLHSSelectedItem(true);
         return;
       }

       //
       // Since the grid is refreshed after Show/UnShow (hide/unhide matched)
       // transactions in the grid can be reordered. This prevents the RHS from
       // displaying stale information. If we can't match backup to the first row.
       //
       if (true == m_ctrlDownloadedTransactions.HasRow(m_strLHSLastSelectedItemIDBeforeRefresh))
       {
         // The earlier transaction still exists, so it is reselected by ID wherever the refresh
         // placed it. In this branch the right side is neither cleared nor redisplayed.
         m_bProcessing = true;
         m_ctrlDownloadedTransactions.SetSelectedRow(m_strLHSLastSelectedItemIDBeforeRefresh);
         m_bProcessing = false;
       }
       else
       {
         // The saved row is gone, so the show options go back to their default state. The first
         // row in the restored order is selected, and its ID becomes the new saved ID before the
         // right side is rebuilt for it.
         m_MasterController.SetRHSShowOptionsStateToDefaultState();

         m_bProcessing = true;
         m_ctrlDownloadedTransactions.SelectFirstRow();
         // The ID is read back after SelectFirstRow so that the next show/hide refresh looks for
         // the row that is actually selected now.
         m_strLHSLastSelectedItemIDBeforeRefresh = GetLHSSelectedItemID();
         m_bProcessing = false;

        ClearCurrentRHS();
        DisplayRightSideUIForLHSSelectedItem(true);
       }
     }

     /// <summary>
     /// Returns the same m_DataProvider instance that the account and payee lookups below read
     /// from.
     /// </summary>
     public UIDataProvider GetDataProvider()
     {
       return m_DataProvider;
     }

     #endregion

     #region "ShowOption Radio Button events

     /// <summary>
     /// Called by a radio handler once its button becomes checked. If the user agrees to discard
     /// unsaved edits, or the right side has none, SwapUI runs before DisplayShowOptions. If the
     /// user declines, the button recorded in m_PreviousRHSRadioButtonSelection is checked again.
     /// </summary>
     private void HandleRHSDirtyStateWhenTogglingBetweenRHSScreens()
     {
       if (IsRHSDirty())
       {
         if (DoesUserWantToContinue())
         {
           //
           // user chose to discard changes on current RHS - from show
           // options toggle display back to the show options selection
           // and swap the RHS UI.
           //
           m_MasterController.SwapUI();
           m_MasterController.DisplayShowOptions();
         }
         else
         {
           //
           // User chose cancel to not discard unsaved explanation - set the RHS radio button
           // selection to what it was before event.
           //
           m_ctrlTransactionOptions.SetSelection(m_PreviousRHSRadioButtonSelection);
         }
       }
       else
       {
         //
         // RHS is clean so just swap it.
         //
         m_MasterController.SwapUI();
         m_MasterController.DisplayShowOptions();
       }

     }

     //
     // When closing the WPF UI RHS needs a way to restore its configuration to a start up state.
     // The purpose of this method RHS radio button/UI state.
     //
     public bool HandleRHSDirtyStateWhenClosingWPF()
     {
       // Returns true once the right side has been reset to its initial data. Returns false only
       // when the user declines to discard edits, and then neither SwapUI nor
       // ResetRHSToInitialData runs.
       if (IsRHSDirty())
       {
         if (DoesUserWantToContinue())
         {
           m_MasterController.SwapUI(); // swap so that reset does not affect the UI's showing
           m_MasterController.ResetRHSToInitialData();
           return true;
         }
         else
         {
           return false;                 
         }
       }
       else
       {
         m_MasterController.SwapUI();    // swap so that reset does not affect the UI's showing
         m_MasterController.ResetRHSToInitialData();
         return true;
       }

     }
     /// <summary>
     /// All four radio handlers follow this pattern and ignore events while the initializing flag
     /// is set. A button that becomes checked starts the dirty-state check. A button that loses its
     /// check records its own number, so m_PreviousRHSRadioButtonSelection holds the last button
     /// unchecked, and that is the selection restored on cancel.
     /// </summary>
     private void transactionOptions1_Radio1ButtonChanged()
     {
       if (!IsRHSInitializing())
       {
         if (m_ctrlTransactionOptions.IsButton1Checked())
         {
           HandleRHSDirtyStateWhenTogglingBetweenRHSScreens();
         }
         else
         {
           //
           // Radio button was unchecked - save state
           // radio button selection for current UI.
           //
           m_PreviousRHSRadioButtonSelection = 1;
         }
       }
     }

     /// <summary>
     /// Same as the button 1 handler; an uncheck records 2.
     /// </summary>
     private void transactionOptions1_Radio2ButtonChanged()
     {
       if (!IsRHSInitializing())
       {
         if (m_ctrlTransactionOptions.IsButton2Checked())
         {
           HandleRHSDirtyStateWhenTogglingBetweenRHSScreens();
         }
         else
         {
           //
           // Radio button was unchecked - save state
           // radio button selection for current UI.
           //
           m_PreviousRHSRadioButtonSelection = 2;
         }
       }
     }

     /// <summary>
     /// Same pattern for button 3; an uncheck records 3.
     /// </summary>
     private void transactionOptions1_Radio3ButtonChanged()
     {
       if (!IsRHSInitializing())
       {
         if (m_ctrlTransactionOptions.IsButton3Checked())
         {
           HandleRHSDirtyStateWhenTogglingBetweenRHSScreens();
         }
         else
         {
           //
           // Radio button was unchecked - save state
           // radio button selection for current UI.
           //
           m_PreviousRHSRadioButtonSelection = 3;
         }
       }
     }

     /// <summary>
     /// Same pattern for button 4; an uncheck records 4.
     /// </summary>
     private void transactionOptions1_Radio4ButtonChanged()
     {
       if (!IsRHSInitializing())
       {
         if (m_ctrlTransactionOptions.IsButton4Checked())
         {
           HandleRHSDirtyStateWhenTogglingBetweenRHSScreens();
         }
         else
         {
           //
           // Radio button was unchecked - save state
           // radio button selection for current UI.
           //
           m_PreviousRHSRadioButtonSelection = 4;
         }
       }
     }

     /// <summary>
     /// The default state set here is the hidden options state from the master controller.
     /// </summary>
     public void SetOptionToDefaultState()
     {
       m_MasterController.SetOptionsToHidden();
     }

     public TransactionOption GetMainFormCurrentOptionSelection()
     {
       return m_MasterController.GetMainFormCurrentOptionSelection();
     }

     #endregion

     #region "Initialization flag"
     /// <summary>
     /// This flag gates all four radio handlers, and SetRHSInitilizing is its only setter here.
     /// </summary>
     public bool IsRHSInitializing()
     {
       return m_InitializingRightHandSide;
     }

     public void SetRHSInitilizing(bool bInitilizing)
     {
       m_InitializingRightHandSide = bInitilizing;
     }
     #endregion

     public string GetLastProxyError()
     {
       return m_MasterController.GetLastProxyError();
     }

        private void MatchedTxnLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help topic name is the single argument of the OpenHelp command. The array is
            // passed by ref, so the callee may replace it.
            string[] args = new string[] { "MatchedTransactions" };
            ProxyQBOLB.ExecuteQBCommand("OpenHelp", ref args);
        }
        
        private void UICtrl_OLBWorkflow_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Help requests on this control, such as pressing F1, are forwarded to the master
            // controller.
            m_MasterController.HandleHelp();
        }

     private void ShowOptionsLink_Enter(object sender, EventArgs e)
     {
     }

     private void ShowOptionsLink_Leave(object sender, EventArgs e)
     {
     }

     private void AcceptAdd2QBButton_Enter(object sender, EventArgs e)
     {
       m_BtnAcceptAddToQB.Focus();
     }

     private void AcceptAdd2QBButton_Leave(object sender, EventArgs e)
     {
     }

     public bool IsAccountRequired()
     {
       return m_MasterController.IsAccountRequired();
     }

     public void SetFILogo(string strFILogoPath)
     {
       try
       {
         // When the file exists, its path is assigned to ImageLocation and the picture box loads
         // the image from it. A missing file, a null or empty path (File.Exists returns false) or
         // any exception falls back to the generic logo resource.
         bool bValid = System.IO.File.Exists(strFILogoPath); 
         if ( bValid == true )
           m_PictureBoxFILogo.ImageLocation = strFILogoPath;
         else
           m_PictureBoxFILogo.Image = Resource.QBOLBC_GenericFI;
        }
        catch(ArgumentException)
        {
          m_PictureBoxFILogo.Image = Resource.QBOLBC_GenericFI;
        }
        catch(Exception)
        {
          m_PictureBoxFILogo.Image = Resource.QBOLBC_GenericFI;
        }
      }
     

     public string GetAccountLongNameFromBindingSource(string strAccountName)
     {
       // Returns "" when no row matches, or when any exception is thrown, such as a DataSource
       // that is not a DataView.
       string strAccountLongName = "";
       try
       {
         BindingSource bindingSrc;
         bindingSrc = m_DataProvider.GetQBAccountsDataBinding();
         DataView idv = (DataView)bindingSrc.DataSource;
         String strAccountTypeColumnName = Resource.StrType;
         String strDisplayedColumnName = OLBUIUtility.GetDataSourceColumnLongName();
         // Rows are scanned in view order, and the first row whose long-name column, with leading
         // whitespace removed, equals the argument wins. That row's type-column value is returned,
         // also left-trimmed.
         foreach (DataRowView dr in idv)
         {
           if (strAccountName.Equals(dr.Row[strDisplayedColumnName].ToString().TrimStart()))
           {
              return dr.Row[strAccountTypeColumnName].ToString().TrimStart();
           }
         }
       }
       catch (Exception e)
       {
         e.ToString();
       }
       return strAccountLongName;
     }

     public string GetAccountType(string strAccountName)
     {
       // This uses the same scan over the accounts view. Matching is exact and case-sensitive
       // apart from leading whitespace in the stored value, so a stored "  Rent" matches "Rent"
       // but not "rent". No match or an exception returns "".
       string strAccountType = "";
       try
       {
         BindingSource bindingSrc;
         bindingSrc = m_DataProvider.GetQBAccountsDataBinding();
         DataView idv = (DataView)bindingSrc.DataSource;
         String strAccountTypeColumnName = Resource.StrType;
         String strDisplayedColumnName = OLBUIUtility.GetDataSourceColumnLongName();
         foreach (DataRowView dr in idv)
         {
           if (strAccountName.Equals(dr.Row[strDisplayedColumnName].ToString().TrimStart()))
           {
              return dr.Row[strAccountTypeColumnName].ToString().TrimStart();
           }
         }
       }
       catch (Exception e)
       {
         e.ToString();
       }
       return strAccountType;
     }

     public string GetPayeeType(string strPayeeName)
     {
       // This is the same lookup run against the payees binding: it returns the type column of the
       // first payee whose trimmed long name equals the argument, otherwise "".
       string strPayeeType = "";
       try
       {
         BindingSource bindingSrc;
         bindingSrc = m_DataProvider.GetQBPayeesDataBinding();
         DataView idv = (DataView)bindingSrc.DataSource;
         String strAccountTypeColumnName = Resource.StrType;
         String strDisplayedColumnName = OLBUIUtility.GetDataSourceColumnLongName();
         foreach (DataRowView dr in idv)
         {
           if (strPayeeName.Equals(dr.Row[strDisplayedColumnName].ToString().TrimStart()))
           {
              return dr.Row[strAccountTypeColumnName].ToString().TrimStart();
           }
         }
       }
       catch (Exception e)
       {
         e.ToString();
       }
       return strPayeeType;
     }

     public string GetQBRetainedEarningsAccountName()
     {
       return m_MasterController.GetQBRetainedEarningsAccountName();
     }

     public string GetQBAccountNameForUncategorizedExpense()
     {
       string strAccColName = m_MasterController.GetQBAccountNameForUncategorizedExpense();
       // Refresh the list binding if the account was created.
       int ind = strAccColName.IndexOf("::::CREATED");
       if (ind > 0)
       {
         m_DataProvider.RefreshQBAccountsDataBinding();
         strAccColName = strAccColName.Remove(ind);
       }
       return strAccColName;
     }

     public string GetQBAccountNameForUncategorizedIncome()
     {
       string strAccColName = m_MasterController.GetQBAccountNameForUncategorizedIncome();
       // Refresh the list binding if the account was created.
       int ind = strAccColName.IndexOf("::::CREATED");
       if (ind > 0)
       {
         m_DataProvider.RefreshQBAccountsDataBinding();
         strAccColName = strAccColName.Remove(ind);
       }
       return strAccColName;
     }

     public string GetQBAccountIsBalanceSheet(string strAccountName)
     {
       return m_MasterController.GetQBAccountIsBalanceSheet(strAccountName);
     }

     public string GetAccountSpecialType(string strAccountName)
     {
       return m_MasterController.GetQBAccountSpecialType(strAccountName);
     }

     public string GetOLBAccountName()
     {
       return m_MasterController.GetQBAccountName();
     }

     public string GetOLBAccountLongName()
     {
       return m_MasterController.FindQBAccountLongName();
     }

   
     //GetAccountLongName for matched transaction account.
     public string GetAccountLongName(string strMatchedTxnAccount)
     {     
       // Each row's short name is compared against the argument. If the argument occurs after the
       // first character of the short name, the name is cut to start there; otherwise the whole
       // name is used. Equality returns that row's long name. Example: stored "Utilities:Gas" with
       // argument "Gas" gives index 10, the tail "Gas" matches, and the long name is returned.
       // With no match or an exception, the argument comes back unchanged.
       String strName = null;
       String strMatchedTxnAccountInner = null;
       try
       {
         // The lookup runs only when the accounts combo box's Items collection is non-null;
         // otherwise the argument is returned as is.
         if (m_ctrlSimpleTransaction.m_ComboBoxAccounts.Items != null)
         {
           BindingSource bindingSrc = m_DataProvider.GetQBAccountsDataBinding();
           DataView idv = (DataView)bindingSrc.DataSource;
           String strDataColumnName = OLBUIUtility.GetDataSourceColumnName();
           String strLongNameColumnName = OLBUIUtility.GetDataSourceColumnLongName();
           foreach (DataRowView dr in idv)
           {
             strName = (dr.Row[strDataColumnName].ToString()).TrimStart();
             int nSlash = strName.IndexOf(strMatchedTxnAccount);
             // An exact match gives index 0 and falls to the else branch, where the whole name is
             // used, so it still compares equal. A missing substring gives -1 and is handled the
             // same way.
             if (0 < nSlash)
               strMatchedTxnAccountInner = strName.Substring(nSlash);
             else
               strMatchedTxnAccountInner = strName;

             if (strMatchedTxnAccount.Equals(strMatchedTxnAccountInner))
               return (dr.Row[strLongNameColumnName].ToString().TrimStart());
           }             
         }
       }
       catch (Exception e)
       {
         e.ToString();
       }
       return strMatchedTxnAccount;
     }
         
        private void m_MainSplitContainer_Panel1_Paint(object sender, PaintEventArgs e)
        {
          // Fills Panel1 with white inside a 1-pixel border that starts at (1,1) and spans the
          // panel width less 3. Its height reaches the bottom of the downloaded-transactions grid,
          // not the panel. The pen and path are disposed after drawing.
          Graphics g = e.Graphics;
          System.Drawing.Drawing2D.GraphicsPath RalsaniaGraphics = new System.Drawing.Drawing2D.GraphicsPath();
          Pen pBorder = new Pen(Color.FromArgb(114, 156, 178), 1);

          // Example: with the grid at Y 30 and 400 high, the rectangle is 430 high, so its bottom
          // edge is at 431.
          int nHeight = m_ctrlDownloadedTransactions.Height + m_ctrlDownloadedTransactions.Location.Y;
          Rectangle rBorder = new Rectangle(1, 1, m_MainSplitContainer.Panel1.Width - 3, nHeight);   
          RalsaniaGraphics.AddLine(rBorder.Location.X, rBorder.Location.Y, rBorder.Location.X + rBorder.Size.Width, rBorder.Location.Y);
          RalsaniaGraphics.AddLine(rBorder.Location.X + rBorder.Size.Width, rBorder.Location.Y, rBorder.Location.X + rBorder.Size.Width, rBorder.Location.Y + rBorder.Size.Height);
          RalsaniaGraphics.AddLine(rBorder.Location.X + rBorder.Size.Width, rBorder.Location.Y + rBorder.Size.Height, rBorder.Location.X, rBorder.Location.Y + rBorder.Size.Height);
          RalsaniaGraphics.AddLine(rBorder.Location.X, rBorder.Location.Y + rBorder.Size.Height, rBorder.Location.X, rBorder.Location.Y);
          RalsaniaGraphics.CloseFigure();
          g.FillPath(Brushes.White, RalsaniaGraphics);
          g.DrawPath(pBorder, RalsaniaGraphics);

          pBorder.Dispose();
          RalsaniaGraphics.Dispose();
        }

        private void m_PanelMain_Paint(object sender, PaintEventArgs e)
        {
          // Paints a vertical gradient from blue-grey at the top to white at the bottom across the
          // whole main panel; the brush is disposed after the fill.
          Rectangle Grad = new Rectangle(0, 0, m_PanelMain.Width, m_PanelMain.Height);
          Color GradColorTop = System.Drawing.Color.FromArgb(154, 185, 201);
          Color GradColorBottom = System.Drawing.Color.White;
          Brush PanelBack = new System.Drawing.Drawing2D.LinearGradientBrush(Grad, GradColorTop, GradColorBottom, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

          Graphics g = e.Graphics;
          g.FillRectangle(PanelBack, Grad);
          PanelBack.Dispose();
        }

        private void m_MainSplitContainer_Panel2_Paint(object sender, PaintEventArgs e)
        {
          // Draws a rounded rectangle inset by 1 pixel, with 2 pixels trimmed from width and
          // height. Its gradient runs white to blue-grey, the reverse of m_PanelMain's gradient.
          Rectangle Grad = new Rectangle(1, 1, m_MainSplitContainer.Panel2.Width - 3, m_MainSplitContainer.Panel2.Height - 3);
          Color GradColorTop = System.Drawing.Color.White;
          Color GradColorBottom = System.Drawing.Color.FromArgb(154, 185, 201);
          Brush PanelBack = new System.Drawing.Drawing2D.LinearGradientBrush(Grad, GradColorTop, GradColorBottom, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

          Graphics g = e.Graphics;
          System.Drawing.Drawing2D.GraphicsPath RalsaniaGraphics = new System.Drawing.Drawing2D.GraphicsPath();


          // Each corner arc is drawn in a square of twice this radius, 13 pixels.
          float fRadius; //distance from corners to start curve
          fRadius = 6.5f;
            
          //Set the width of the border to 2 pixels
          Pen pDorriroBorder = new Pen(Color.FromArgb(156, 187, 203), 2f);

          // The path runs clockwise: top edge, top-right arc from 270°, right edge, bottom-right
          // arc from 0°, bottom edge, bottom-left arc from 90°, left edge, then top-left arc from
          // 180°.
          RalsaniaGraphics.AddLine(Grad.Location.X + fRadius, Grad.Location.Y, Grad.Location.X + Grad.Size.Width - (fRadius * 2), Grad.Location.Y);

          RalsaniaGraphics.AddArc(Grad.Location.X + Grad.Size.Width - (fRadius * 2), Grad.Location.Y, fRadius * 2, fRadius * 2, 270, 90);

          RalsaniaGraphics.AddLine(Grad.Location.X + Grad.Size.Width, Grad.Location.Y + fRadius, Grad.Location.X + Grad.Size.Width, Grad.Location.Y + Grad.Size.Height - (fRadius * 2));

          RalsaniaGraphics.AddArc(Grad.Location.X + Grad.Size.Width - (fRadius * 2), Grad.Location.Y + Grad.Size.Height - (fRadius * 2), fRadius * 2, fRadius * 2, 0, 90);

          RalsaniaGraphics.AddLine(Grad.Location.X + Grad.Size.Width - (fRadius * 2), Grad.Location.Y + Grad.Size.Height, Grad.Location.X + fRadius, Grad.Location.Y + Grad.Size.Height);

          RalsaniaGraphics.AddArc(Grad.Location.X, Grad.Location.Y + Grad.Size.Height - (fRadius * 2), fRadius * 2, fRadius * 2, 90, 90);

          RalsaniaGraphics.AddLine(Grad.Location.X, Grad.Location.Y + Grad.Size.Height - (fRadius * 2), Grad.Location.X, Grad.Location.Y + fRadius);

          RalsaniaGraphics.AddArc(Grad.Location.X, Grad.Location.Y, fRadius * 2, fRadius * 2, 180, 90);
         
          RalsaniaGraphics.CloseFigure();

          // The path defines the border of the rounded rectangle

          g.DrawPath(pDorriroBorder, RalsaniaGraphics);
          // The fill is painted after the 2-pixel border, so it covers the inner half of the
          // border stroke along the path.
          g.FillPath(PanelBack, RalsaniaGraphics);

          pDorriroBorder.Dispose();
          RalsaniaGraphics.Dispose();
          PanelBack.Dispose();
        }

        private void m_MainSplitContainer_Panel1_Scroll(object sender, ScrollEventArgs e)
        {
          // The whole panel is repainted after a scroll so the custom border and gradient are
          // drawn again for the new view.
          m_MainSplitContainer.Panel1.Refresh();
        }

        private void m_MainSplitContainer_Panel2_Scroll(object sender, ScrollEventArgs e)
        {
          m_MainSplitContainer.Panel2.Refresh();
        }

        private void m_MainSplitContainer_Panel1_Resize(object sender, EventArgs e)
        {
          // Both panel1 and the split container's Panel1 are refreshed so the border, whose width
          // follows the panel, is redrawn.
          panel1.Refresh();
          m_MainSplitContainer.Panel1.Refresh();
        }

        private void m_MainSplitContainer_Panel2_Resize(object sender, EventArgs e)
        {
          // The bill payment table takes the panel's new width but keeps its own height. For
          // example, a 600×500 panel and a table 320 high leave the table at 600×320.
          Size nPanel2 = m_MainSplitContainer.Panel2.Size;
          nPanel2.Height = m_ctrlBillPaymentTable.Height;
          m_ctrlBillPaymentTable.Size = nPanel2;
          m_MainSplitContainer.Panel2.Refresh();
        }

        public void MoveRHSButtons()
        {
          // Moves both buttons to 10 pixels below the bottom of the visible right-side control,
          // keeping their X positions. For example, a control at Y 40 that is 300 high puts the
          // buttons at Y 350.
          Size ActivePanelSize = GetCurrentEnabledPanelSize();
          Point ActivePanelLocation = GetCurrentEnabledPanelLocation();
          int nYDelta = 10; 

          int newY = ActivePanelSize.Height + ActivePanelLocation.Y + nYDelta;
          Point btn_pt = new Point();
          btn_pt.Y = newY;
          Point oldPos = m_BtnAcceptAddToQB.Location;
          btn_pt.X = oldPos.X;
          m_BtnAcceptAddToQB.Location = btn_pt;

          btn_pt.Y = newY;
          btn_pt.X = m_BtnNotAMatch.Location.X;
          m_BtnNotAMatch.Location = btn_pt;
        }

        private Size GetCurrentEnabledPanelSize()
        {
          Size active_size;
          
          // The first visible control wins, checked in this order: simple transaction, deposit,
          // bill payment table, manual match, m_ctrlCCPaymentTransaction, matched, transfer.
          // Deposit is the fallback when none is visible.
          if (m_ctrlSimpleTransaction.Visible == true)
               active_size = m_ctrlSimpleTransaction.Size;
          else if (m_ctrlDeposit.Visible == true)
                active_size = m_ctrlDeposit.Size;
          else if (m_ctrlBillPaymentTable.Visible == true)
                active_size = m_ctrlBillPaymentTable.Size;
          else if (m_ctrlManualMatch.Visible == true)
                active_size = m_ctrlManualMatch.Size;
		  else if (m_ctrlCCPaymentTransaction.Visible == true)
				active_size = m_ctrlCCPaymentTransaction.Size;
		  else if (m_ctrlMatchedTransaction.Visible == true)
                active_size = m_ctrlMatchedTransaction.Size;
          else if (m_ctrlTransfer.Visible == true)
                active_size = m_ctrlTransfer.Size;
          else
                active_size = m_ctrlDeposit.Size;

          return active_size;
        }

      private Point GetCurrentEnabledPanelLocation()
      {
        Point active_point;

        // Uses the same order and fallback as GetCurrentEnabledPanelSize, so the size and location
        // describe the same control when MoveRHSButtons combines them.
        if (m_ctrlSimpleTransaction.Visible == true)
          active_point = m_ctrlSimpleTransaction.Location;
        else if (m_ctrlDeposit.Visible == true)
          active_point = m_ctrlDeposit.Location;
        else if (m_ctrlBillPaymentTable.Visible == true)
          active_point = m_ctrlBillPaymentTable.Location;
        else if (m_ctrlManualMatch.Visible == true)
          active_point = m_ctrlManualMatch.Location;
		else if (m_ctrlCCPaymentTransaction.Visible == true)
			active_point = m_ctrlCCPaymentTransaction.Location;
		else if (m_ctrlMatchedTransaction.Visible == true)
            active_point = m_ctrlMatchedTransaction.Location;
        else if (m_ctrlTransfer.Visible == true)
          active_point = m_ctrlTransfer.Location;
        else
          active_point = m_ctrlDeposit.Location;

        return active_point;
      }

         private void billPaymentTable_AccountComboBoxChanged()
        {
          DoBillPaymentTableVendorORAccntChanged();
        }

         private void m_ctrlManualMatch_GridSelectionChanged()
         {
           m_MasterController.ManualMatchGridSelectionChanged();
         }

         private void m_ctrlManualMatch_ShowAllCheckBoxChanged()
         {
           // The controller updates the manual match data first; the control is refreshed
           // afterwards so it shows the result.
           m_MasterController.ManualMatchShowAllCheckBoxChanged();
           m_ctrlManualMatch.Refresh();
         }

         private void m_ctrlManualMatch_ThirtyDayCheckBoxChanged()
         {
           // Same order as the show-all handler: controller update, then refresh.
           m_MasterController.ManualMatchThirtyDayCheckBoxChanged();
           m_ctrlManualMatch.Refresh();
         }

        #region "Save Layout"
        private void SaveLayout()
        {
          // Each section writes its values into Properties.Settings.Default, then a single Save
          // persists them all together.
          SaveLayoutGeneralLHSandRHS();
          SaveLayoutLHS();
          SaveLayoutRHSDeposit();
          SaveLayoutRHSExpenses();
          SaveLayoutRHSManualMatch();
          SaveLayoutRHSBillPayments();

          Properties.Settings.Default.Save();
        }
        public void SaveLayoutRHSBillPayments()
        {
          // The stored width table is created if null, cleared, and refilled with one entry per
          // column, keyed by column name. Without the Clear, columns saved earlier would stay in
          // the table. The sort direction is stored, with the sorted column's name or, when the
          // grid has no sort column, the date column.
          if (Properties.Settings.Default.DlgMainRHSBillPaymentTableGridColumnSizes == null)
            Properties.Settings.Default.DlgMainRHSBillPaymentTableGridColumnSizes = new System.Collections.Hashtable();
          
          Properties.Settings.Default.DlgMainRHSBillPaymentTableGridColumnSizes.Clear();

          foreach (DataGridViewColumn col in m_ctrlBillPaymentTable.m_DataGridView.Columns)
          {
            Properties.Settings.Default.DlgMainRHSBillPaymentTableGridColumnSizes.Add(col.Name.ToString(), col.Width);
          }

          Properties.Settings.Default.DlgMainRHSBillPaymentTableGridSortOrder = m_ctrlBillPaymentTable.m_DataGridView.GetCurrentSortDirection();
          DataGridViewColumn sortColumn = m_ctrlBillPaymentTable.m_DataGridView.GetCurrentSortColumn();
          if (sortColumn != null)
            Properties.Settings.Default.DlgMainRHSBillPaymentTableGridSortedColumn = sortColumn.Name;
          else
            Properties.Settings.Default.DlgMainRHSBillPaymentTableGridSortedColumn = UIData.strDepositBillPaymentTableColumnNameDate;
        }
        public void SaveLayoutRHSManualMatch()
        {
          // Same scheme as the bill payment saver: fresh width table, sort direction, and the sort
          // column with the date column as fallback.
          if (Properties.Settings.Default.DlgMainRHSManualMatchGridColumnSizes == null)
            Properties.Settings.Default.DlgMainRHSManualMatchGridColumnSizes = new System.Collections.Hashtable();
          
          Properties.Settings.Default.DlgMainRHSManualMatchGridColumnSizes.Clear();

          foreach (DataGridViewColumn col in m_ctrlManualMatch.m_DataGridView.Columns)
          {
            Properties.Settings.Default.DlgMainRHSManualMatchGridColumnSizes.Add(col.Name.ToString(), col.Width);
          }

          Properties.Settings.Default.DlgMainRHSManualMatchGridSortOrder = m_ctrlManualMatch.m_DataGridView.GetCurrentSortDirection();
          DataGridViewColumn sortColumn = m_ctrlManualMatch.m_DataGridView.GetCurrentSortColumn();
          if (sortColumn != null)
            Properties.Settings.Default.DlgMainRHSManualMatchGridSortedColumn = sortColumn.Name;
          else
            Properties.Settings.Default.DlgMainRHSManualMatchGridSortedColumn = UIData.strDepositManualMatchColumnNameDate;
        }
        public void SaveLayoutRHSExpenses()
        {
          // Stores column widths of the expenses grid and whether ShowDetailsLink is visible; no
          // sort state is saved for this grid.
          if (Properties.Settings.Default.DlgMainRHSSimpleTransactionGridColumnSizes == null)
            Properties.Settings.Default.DlgMainRHSSimpleTransactionGridColumnSizes = new System.Collections.Hashtable();

          Properties.Settings.Default.DlgMainRHSSimpleTransactionGridColumnSizes.Clear();

          foreach (DataGridViewColumn col in m_ctrlSimpleTransaction.m_DataGridViewExpenses.Columns)
          {
            Properties.Settings.Default.DlgMainRHSSimpleTransactionGridColumnSizes.Add(col.Name.ToString(), col.Width);
          }

          Properties.Settings.Default.DlgMainRHSSimpleTransactionShowSplit = m_ctrlSimpleTransaction.ShowDetailsLink.Visible;
        }
        public void SaveLayoutRHSDeposit()
        {
          // Three grids are saved. Undeposited funds and open invoices each get widths, sort
          // direction and sort column, with the date column as fallback. The deposit list gets
          // widths only.
          if (Properties.Settings.Default.DlgMainRHSMoneyInDepositUndepositedFundsGridColumnSizes == null)
            Properties.Settings.Default.DlgMainRHSMoneyInDepositUndepositedFundsGridColumnSizes = new System.Collections.Hashtable();
          
          Properties.Settings.Default.DlgMainRHSMoneyInDepositUndepositedFundsGridColumnSizes.Clear();

          foreach (DataGridViewColumn col in m_ctrlDeposit.m_DataGridViewUndepositedFunds.Columns)
          {
            Properties.Settings.Default.DlgMainRHSMoneyInDepositUndepositedFundsGridColumnSizes.Add(col.Name.ToString(), col.Width);
          }

          Properties.Settings.Default.DlgMainRHSMoneyInDepositUndepositedFundsGridSortOrder = m_ctrlDeposit.m_DataGridViewUndepositedFunds.GetCurrentSortDirection();
          DataGridViewColumn sortColumn = m_ctrlDeposit.m_DataGridViewUndepositedFunds.GetCurrentSortColumn();
          if (sortColumn != null)
            Properties.Settings.Default.DlgMainRHSMoneyInDepositUndepositedFundsGridSortedColumn = sortColumn.Name;
          else
            Properties.Settings.Default.DlgMainRHSMoneyInDepositUndepositedFundsGridSortedColumn = UIData.strDepositUndepositedFundsColumnNameDate;

          if (Properties.Settings.Default.DlgMainRHSMoneyInDepositOpenInvoicesGridColumnSizes == null)
            Properties.Settings.Default.DlgMainRHSMoneyInDepositOpenInvoicesGridColumnSizes = new System.Collections.Hashtable();
          
          Properties.Settings.Default.DlgMainRHSMoneyInDepositOpenInvoicesGridColumnSizes.Clear();

          foreach (DataGridViewColumn col in m_ctrlDeposit.m_DataGridViewOpenInvoices.Columns)
          {
            Properties.Settings.Default.DlgMainRHSMoneyInDepositOpenInvoicesGridColumnSizes.Add(col.Name.ToString(), col.Width);
          }

          Properties.Settings.Default.DlgMainRHSMoneyInDepositOpenInvoicesGridSortOrder = m_ctrlDeposit.m_DataGridViewOpenInvoices.GetCurrentSortDirection();
          DataGridViewColumn openInvSortColumn = m_ctrlDeposit.m_DataGridViewOpenInvoices.GetCurrentSortColumn();
          if (openInvSortColumn != null)
            Properties.Settings.Default.DlgMainRHSMoneyInDepositOpenInvoicesGridSortedColumn = openInvSortColumn.Name;
          else
            Properties.Settings.Default.DlgMainRHSMoneyInDepositOpenInvoicesGridSortedColumn = UIData.strDepositOpenInvoicesColumnNameDate;

          if (Properties.Settings.Default.DlgMainRHSMoneyInDepositListGridColumnSizes == null)
            Properties.Settings.Default.DlgMainRHSMoneyInDepositListGridColumnSizes = new System.Collections.Hashtable();

          Properties.Settings.Default.DlgMainRHSMoneyInDepositListGridColumnSizes.Clear();

          foreach (DataGridViewColumn col in m_ctrlDeposit.m_DataGridViewDepositList.Columns)
          {
            Properties.Settings.Default.DlgMainRHSMoneyInDepositListGridColumnSizes.Add(col.Name.ToString(), col.Width);
          }
        }
        private void SaveLayoutLHS()
        {
          // Six fixed columns are looked up by name, and each width goes to its own setting
          // instead of a table. The sort state follows, with the date column as fallback.
          Properties.Settings.Default.DlgMainLHSGridColumnSizesDate = m_ctrlDownloadedTransactions.m_DataGridView.Columns[UIData.GetDownloadedPayeeDateColumnName()].Width;
          Properties.Settings.Default.DlgMainLHSGridColumnSizesStatus = m_ctrlDownloadedTransactions.m_DataGridView.Columns[UIData.strLHSDataColumnNameStatus].Width;
          Properties.Settings.Default.DlgMainLHSGridColumnSizesNumber = m_ctrlDownloadedTransactions.m_DataGridView.Columns[UIData.GetDownloadedPayeeNumberColumnName()].Width;
          Properties.Settings.Default.DlgMainLHSGridColumnSizesDescription = m_ctrlDownloadedTransactions.m_DataGridView.Columns[UIData.GetDownloadedPayeeDescriptionColumnName()].Width;
          Properties.Settings.Default.DlgMainLHSGridColumnSizesPayment = m_ctrlDownloadedTransactions.m_DataGridView.Columns[UIData.strLHSDataColumnNamePayment].Width;
          Properties.Settings.Default.DlgMainLHSGridColumnSizesDeposit = m_ctrlDownloadedTransactions.m_DataGridView.Columns[UIData.strLHSDataColumnNameDeposit].Width;

          Properties.Settings.Default.DlgMainLHSGridSortOrder = m_ctrlDownloadedTransactions.m_DataGridView.GetCurrentSortDirection();
          DataGridViewColumn sortColumn = m_ctrlDownloadedTransactions.m_DataGridView.GetCurrentSortColumn();
          if (sortColumn != null)
            Properties.Settings.Default.DlgMainLHSGridSortedColumn = sortColumn.Name;
          else
            Properties.Settings.Default.DlgMainLHSGridSortedColumn = UIData.GetDownloadedPayeeDateColumnName();
        }
        #endregion
    }
}
