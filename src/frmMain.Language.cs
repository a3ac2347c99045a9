/*
 * Relabels the main window after a language file is chosen. Change_Language hands the file path to
 * Language.Initial and then sets the Text, ToolTipText or HeaderText of toolbar buttons, grid
 * columns, radio buttons, labels, check boxes and menu items to the strings returned by
 * Language.GetValue. Each lookup takes a table name and a citation name, and many citation names
 * are read under several tables, such as the nickname key under the tree view, plot, group and
 * query tables. The query result grid is the only part handled conditionally: its headers depend
 * on how many columns it has when the method runs. The method also writes to controls of
 * readLogForm, so that form must exist first.
 */
#region usings

using System.Windows.Forms;

#endregion usings

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Sets captions only. It builds no controls and changes no data, so calling it again with
        /// another path relabels the same controls in place. sFilePath is used only through
        /// Language.Initial. Every assignment below is unconditional except the query result grid
        /// block.
        /// </summary>
        private void Change_Language(string sFilePath)
        {
            // This call must stay first. The GetValue calls below pass only a table and a
            // citation, never the path, so the chosen file can reach them only through whatever
            // Initial sets up in Language. A lookup moved above this line would not use the new
            // file.
            Language.Initial(sFilePath);

            #region menu: Main

            // Each toolbar button gets its Text and its ToolTipText from the same table and
            // citation pair, so the hover tip always matches the caption. To change one without
            // the other, give that property its own citation.
            tsb_ListAll.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_ListAll);
            tsb_ListAll.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_ListAll);
            tsb_Tread.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_Tread);
            tsb_Tread.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_Tread);
            // The citation name here is written Form_frmMainMenuMain_tsb_Group, without the
            // underscore its neighbours have. The entry must be found under that exact name.
            tsb_Group.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMainMenuMain_tsb_Group);
            tsb_Group.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMainMenuMain_tsb_Group);
            tsb_Alarm.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_Alarm);
            tsb_Alarm.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_Alarm);
            tsb_Qusery.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_Qusery);
            tsb_Qusery.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_Qusery);
            // The control is named tsbSetting, but the citation uses the tsb_Setting form. Search
            // by the citation name when tracing which entry labels this button.
            tsbSetting.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_Setting);
            tsbSetting.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_Setting);
            // tsmiMain, tsmiExit and tsbErrorLog get a Text only. Any tooltip they have is not
            // touched here.
            tsmiMain.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsmiMain);
            tsmiExit.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsmiExit);
            tsbErrorLog.Text = Language.GetValue(Language_TableName.Form_frmMain, Language_CitationName.Form_frmMain_MenuMain_tsb_ErrLog);

            #endregion menu: Main

            #region panelMain: Treeview

            // The main list grid takes its column headers from the Form_frmMain_Treeview table.
            // The citation names used here are reused as keys by the group, alarm, plot and query
            // sections further down, so renaming one affects all of them.
            dgvcAllNickname.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllNickname);
            dgvcAllStatus.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllStatus);
            dgvcAllCO2.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO2);
            dgvcAllCO.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO);
            dgvcAllPM25.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllPM25);
            dgvcAllTemperature.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllTemperature);
            dgvcAllH.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllH);
            dgvcAllDewPoint.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllDewPoint);
            dgvcAllDescription.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllDescription);
            dgvcAllGroup.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllGroup);
            dgvcAllIP.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllIP);
            // H2S, TVOC and O2 come after the IP column in this list. Only the headers are set
            // here, so the order of these lines has no effect on the display order of the columns.
            dgvcAllH2S.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllH2S);
            dgvcAllTVOC.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllTVOC);
            dgvcAllO2.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllO2);

            #endregion panelMain: Treeview

            #region panelMain: dgvDeviceInGroup

            // The name column of this grid reuses the main grid's nickname citation instead of
            // having its own. The two headers therefore always read the same.
            dgviKAN_Name.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllNickname);
            dgviKAN_Float.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgviKAN_Float);
            dgviKAN_Int.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgviKAN_Int);
            dgviKAN_Coil.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgviKAN_Coil);
            dgviKAN_Text.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgviKAN_Text);
            // The connection column borrows the status citation. The float, int, coil, text and
            // device columns above have citations of their own.
            dgviKAN_Connect.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllStatus);
            dgviKAN_Device.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgviKAN_Device);

            #endregion panelMain: dgvDeviceInGroup

            #region plot

            // The trend legend grid has four columns: checked, colour, nickname and value. They
            // are read from the Form_frmMain_Plot table.
            ColTrendChecked.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_dgvcPlotChecked);
            ColTrendColor.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_dgvcPlotColor);
            ColTrendNickN.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_dgvcPlotNickName);
            ColTrendValue.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_dgvcPlotValue);

            // The radio buttons that pick the plotted quantity use the tree view citation names
            // but look them up in the Form_frmMain_Plot table. The same key can therefore give a
            // different caption here than on the grid column. Dew point has no radio button in
            // this list.
            rbPlotCO2.Text = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO2);
            rbPlotCO.Text = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO);
            rbPlotPM25.Text = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Treeview_dgvcAllPM25);
            rbPlotT.Text = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Treeview_dgvcAllTemperature);
            rbPlotH.Text = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Treeview_dgvcAllH);
            rbPlotH2S.Text = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Treeview_dgvcAllH2S);
            rbPlotTVOC.Text = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Treeview_dgvcAllTVOC);
            rbPlotO2.Text = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Treeview_dgvcAllO2);

            // Only the tool bar buttons numbered 1, 2, 4, 5, 7, 8, 10, 11, 12, 19, 20 and 21 get a
            // tooltip from the language file. Buttons with other numbers keep whatever tooltip
            // they already had. A new button needs its own line and citation here.
            plotToolBarButton1.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton1);
            plotToolBarButton2.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton2);
            plotToolBarButton4.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton4);
            plotToolBarButton5.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton5);
            plotToolBarButton7.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton7);
            plotToolBarButton8.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton8);
            plotToolBarButton10.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton10);
            plotToolBarButton11.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton11);
            plotToolBarButton12.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton12);
            plotToolBarButton19.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton19);
            plotToolBarButton20.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton20);
            plotToolBarButton21.ToolTipText = Language.GetValue(Language_TableName.Form_frmMain_Plot, Language_CitationName.Form_frmMain_Plot_plotToolBarButton21);

            #endregion plot

            //panelGroup
            #region panelGroup: dgvDeviceInGroup

            dgvDeviceInGroupAlias.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllNickname);
            // The group panel grid reuses the tree view citation names, but all of its lookups go
            // to the Menu_Group table. The alias column uses the nickname key. Unlike the main
            // grid, this list has no group column.
            dgvDeviceInGroupStatus.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllStatus);
            dgvDeviceInGroupCO2.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO2);
            dgvDeviceInGroupCO.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO);
            dgvDeviceInGroupPM25.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllPM25);
            dgvDeviceInGroupT.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllTemperature);
            dgvDeviceInGroupH.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllH);
            // The description column is labelled from the same dgvcAllDescription citation as the
            // main grid's description column.
            dgvDeviceInGroupDewPoint.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllDewPoint);
            dgvDeviceInGroupDes.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllDescription);
            dgvDeviceInGroupIP.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllIP);
            dgvDeviceInGroupH2S.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllH2S);
            dgvDeviceInGroupTVOC.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllTVOC);
            dgvDeviceInGroupO2.HeaderText = Language.GetValue(Language_TableName.Menu_Group, Language_CitationName.Form_frmMain_Treeview_dgvcAllO2);

            #endregion panelGroup: dgvDeviceInGroup
            //panelAlarm

            #region panelAlarm

            dgvWarningNickName.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllNickname);
            // The warning grid looks up the tree view table directly with the tree view keys, so
            // its headers match the main list grid word for word. Unlike the main grid, no status
            // column is set.
            dgvWarningCO2.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO2);
            dgvWarningCO.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO);
            dgvWarningPM.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllPM25);
            dgvWarningT.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllTemperature);
            dgvWarningH.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllH);
            dgvWarningDewPoint.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllDewPoint);
            dgvWarningDescription.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllDescription);
            dgvWarningGroup.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllGroup);
            dgvWarningIP.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllIP);
            // The alarm column is the only warning column read from the Menu_Alarm table. It uses
            // the citation of the alarm toolbar button, so a different table still gives it a
            // separate caption.
            dgvWarningAlarm.HeaderText = Language.GetValue(Language_TableName.Menu_Alarm, Language_CitationName.Form_frmMain_MenuMain_tsb_Alarm);
            dgvWarningTVOC.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllTVOC);
            dgvWarningH2S.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllH2S);
            dgvWarningO2.HeaderText = Language.GetValue(Language_TableName.Form_frmMain_Treeview, Language_CitationName.Form_frmMain_Treeview_dgvcAllO2);

            #endregion panelAlarm

            //panelError
            #region panelError

            dgvcErrorLog.HeaderText = Language.GetValue(Language_TableName.Menu_ErrorLog, Language_CitationName.Menu_ErrorLog_dgvcErrorLog);
            // The error log grid has two columns, the message and its time. Both are read from the
            // Menu_ErrorLog table.
            dgvcErrorTime.HeaderText = Language.GetValue(Language_TableName.Menu_ErrorLog, Language_CitationName.Menu_ErrorLog_dgvcErrorTime);

            #endregion panelError
            //panelQuery

            #region panelQuery

            labStart.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_labStart);
            // The query panel labels, buttons and warning check boxes all come from the Menu_Query
            // table, each with its own citation. This differs from the query result grid below,
            // which borrows tree view citation names.
            labEndTime.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_labEndTime);
            btQuery.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_btQuery);
            btExportQuery.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_btExportQuery);
            // The check boxes follow the citation order CO2, temperature, CO, then PM2.5, H2S,
            // TVOC, O2 and O2L after the two buttons. O2 and O2L are separate entries.
            chkCO2Warning.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_chkCO2Warning);
            chkTempWarning.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_chkTempWarning);
            chkCOWarning.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_chkCOWarning);
            btExportTrend.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_btExportTrend);
            btQueryClear.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_btQueryClear);
            chkPM25Warning.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_chkPM25Warning);
            chkH2SWarning.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_chkH2SWarning);
            chkTVOCWarning.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_chkTVOCWarning);
            chkO2Warning.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_chkO2Warning);
            chkO2LWarning.Text = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_chkO2LWarning);

            // The result grid may have no columns when this runs, for example before any query. In
            // that case the whole block is skipped, and headers of columns added later are not set
            // by this method.
            if (dgvQueryResult.ColumnCount > 0)
            {
                // The layout is chosen by column count alone. In every branch, column 0 is never
                // relabelled and index 1 is the nickname. With 7 columns, the headers read
                // nickname, CO2, PM2.5, humidity, O2 and the dgv8 entry, for indices 1 to 6.
                if (dgvQueryResult.ColumnCount == 7)
                {
                    dgvQueryResult.Columns[1].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllNickname);
                    dgvQueryResult.Columns[2].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO2);
                    dgvQueryResult.Columns[3].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllPM25);
                    dgvQueryResult.Columns[4].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllH);
                    dgvQueryResult.Columns[5].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllO2);
                    dgvQueryResult.Columns[6].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_dgvQueryResult_dgv8);
                }
                else if (dgvQueryResult.ColumnCount == 8)
                {
                    // With 8 columns, the 7-column layout gets one extra column at index 3,
                    // labelled by the dgv9 entry. That pushes PM2.5, humidity, O2 and dgv8 one
                    // place to the right, ending at index 7.
                    dgvQueryResult.Columns[1].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllNickname);
                    dgvQueryResult.Columns[2].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO2);
                    // The dgv9 entry appears only in this 8-column branch. It is the only way to
                    // tell this layout apart from the 7-column one.
                    dgvQueryResult.Columns[3].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_dgvQueryResult_dgv9);
                    dgvQueryResult.Columns[4].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllPM25);
                    dgvQueryResult.Columns[5].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllH);
                    dgvQueryResult.Columns[6].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllO2);
                    dgvQueryResult.Columns[7].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_dgvQueryResult_dgv8);
                }
                else if (dgvQueryResult.ColumnCount == 4)
                {
                    // With 4 columns, only the nickname, humidity and O2 headers are written, at
                    // indices 1 to 3. No dgv8 column is labelled.
                    dgvQueryResult.Columns[1].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllNickname);
                    dgvQueryResult.Columns[2].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllH);
                    dgvQueryResult.Columns[3].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllO2);
                }
                else
                {
                    // Any other nonzero count takes this layout. It writes indices 1 to 5 as
                    // nickname, CO2, humidity, O2 and dgv8, which is the 7-column layout without
                    // PM2.5. A new result layout needs its own count branch above this one.
                    dgvQueryResult.Columns[1].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllNickname);
                    dgvQueryResult.Columns[2].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllCO2);
                    dgvQueryResult.Columns[3].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllH);
                    dgvQueryResult.Columns[4].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Form_frmMain_Treeview_dgvcAllO2);
                    dgvQueryResult.Columns[5].HeaderText = Language.GetValue(Language_TableName.Menu_Query, Language_CitationName.Menu_Query_dgvQueryResult_dgv8);
                }
            }

            #endregion panelQuery

            #region ToolStripMenu

            // The menu strip items are read from the Menu_Main table. The Getnow citation is also
            // used for the title of readLogForm further down, so the window and the menu item that
            // names it share one caption.
            ToolStripMenuItemnReadLogNow.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_toolStripMenu_Getnow);
            ToolStripMenuItemSystem.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_toolStripMenu_System);
            ToolStripMenuItemGroup.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_toolStripMenu_Group);
            ToolStripMenuItemDevice.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_toolStripMenu_Device);
            ToolStripMenuItemLanguage.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_toolStripMenu_Language);
            ToolStripMenuItemAbout.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_toolStripMenu_About);

            // The MySQL and time items are sub-entries with their own citations. Note that
            // toolStripMenuItemMySQL starts with a lower-case letter, unlike its neighbours.
            toolStripMenuItemMySQL.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_toolStripMenuItemMySQL);
            ToolStripMenuItemTime.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_ToolStripMenuItemTime);

            #endregion ToolStripMenu

            #region frmLog

            // This section writes straight into readLogForm and its labDeviceCount, labDataCount
            // and btStart controls. readLogForm must therefore be assigned before this method is
            // called, or the dereference throws.
            readLogForm.Text = Language.GetValue(Language_TableName.Menu_Main, Language_CitationName.Menu_Main_toolStripMenu_Getnow);
            // The device count label reuses the dgviKAN_Device citation from the grid section
            // above, but looks it up under the Form_frmLog table. The data count label and start
            // button have citations of their own.
            readLogForm.labDeviceCount.Text = Language.GetValue(Language_TableName.Form_frmLog, Language_CitationName.Form_frmMain_Treeview_dgviKAN_Device);
            readLogForm.labDataCount.Text = Language.GetValue(Language_TableName.Form_frmLog, Language_CitationName.Form_frmLog_labDataCount);
            readLogForm.btStart.Text = Language.GetValue(Language_TableName.Form_frmLog, Language_CitationName.Form_frmLog_btStart);

            #endregion frmLog

            #region frmEditDevice

            // The device editing grid and buttons are members of frmMain itself, even though they
            // are labelled from the Form_frmEditDevice table.
            dgvcEditName.HeaderText = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_dgvcEditName);
            dgvcEditNickname.HeaderText = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_dgvcEditNickname);
            dgvcEditIP.HeaderText = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_dgvcEditIP);
            dgvcEditDescription.HeaderText = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_dgvcEditDescription);
            dgvcEditGroup.HeaderText = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_dgvcEditGroup);
            btDeviceSearchNew.Text = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_btDeviceSearchNew);
            btDeviceDelete.Text = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_btDeviceDelete);
            btDeviceModify.Text = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_btDeviceModify);
            btSearchCOMDevice.Text = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_btSearchCOMDevice);
            // The add button is named btnDeviceAddNewIP, but it reads the btAddNewDevice citation.
            // This is the last lookup, so nothing after it depends on the new language.
            btnDeviceAddNewIP.Text = Language.GetValue(Language_TableName.Form_frmEditDevice, Language_CitationName.Form_frmEditDevice_btAddNewDevice);

            #endregion frmEditDevice
        }
    }
}
