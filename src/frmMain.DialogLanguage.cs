/*
 * Relabels the program's secondary dialogs from the active language table. Each helper takes an
 * already built dialog and overwrites its title, labels, check boxes and buttons with strings from
 * Language.GetValue, looked up by a section name and the Chinese caption as key. It then returns
 * the same instance, so a caller can translate a form where it creates it and keep using the
 * reference. The helpers share no state with one another. The dialog's controls must already
 * exist, because every assignment dereferences them.
 */
using DL_Logger;
using System.Windows.Forms;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 改变READLOG界面布局
        /// </summary>
        private frmReadLog Chang_RdLogLanguage(string sLngPath, frmReadLog frm)
        {
            // Read-log dialog: sets the window title, the start and abort captions, the storage
            // check boxes, the list buttons and the group box titles.
            frm.Text = Language.GetValue("拉取记录", "frmReadLogs");
            // The device-count and data-count captions are assigned through string properties on
            // frmReadLog, not through a control's Text.
            frm.labDeviceCountText = Language.GetValue("frmReadLogs", "转换器数");
            frm.labDataCountText = Language.GetValue("frmReadLogs", "数据笔数");
            // The key is passed exactly as written, including its inner spaces, so a language
            // entry has to use the same spacing to be found.
            frm.btStartText = Language.GetValue("frmReadLogs", "开  始");
            frm.btStartAbortText = Language.GetValue("frmReadLogs", "终 止");
            frm.chbMDBText = Language.GetValue("frmReadLogs", "连接 MS Access");
            frm.chbMySQLText = Language.GetValue("frmReadLogs", "frmMySQL");
            frm.btClear.Text = Language.GetValue("frmReadLogs", "清除列表");
            frm.btRecords.Text = Language.GetValue("frmReadLogs", "记  录");
            frm.gbLogs.Text = Language.GetValue("frmReadLogs", "日志");
            frm.gbReadLogs.Text = Language.GetValue("frmReadLogs", "存取至");
            frm.labR.Text= Language.GetValue("frmReadLogs", "读取进度");
           
            
            // Returning the argument lets this call wrap the form's construction.
            return frm;
        }


        /// <summary>
        /// Time语言
        /// </summary>
        private frmTime Chang_TimeLanguage(string sLngPath, frmTime frt)
        {
            // Time dialog: only the title, the device-count and system-time captions and the set
            // button change. All four are assigned through frmTime properties or its Text.
            frt.lbDeviceCountText = Language.GetValue("frmTime", "转换器数");
            frt.lbSysTimeText = Language.GetValue("frmTime", "系统时间");
            frt.btSetText = Language.GetValue("frmTime", "设置");
            frt.Text = Language.GetValue("frmTime", "时间更新");
            return frt;
        }

        /// <summary>
        /// 改变MySQL界面布局
        /// </summary>
        private frmMySQL Chang_MySQLLanguage(string sLngPath, frmMySQL frm)
        {
            // Only the three buttons of the MySQL dialog are translated here. Its title and any
            // other labels keep the text they already have.
            frm.btCancel.Text = Language.GetValue("frmMySQL", "取消");
            frm.btMySQLSet.Text = Language.GetValue("frmMySQL", "确定");
            frm.btLinkTest.Text = Language.GetValue("frmMySQL", "连接测试");
            return frm;
        }

        /// <summary>
        /// 改变SYSTEM界面布局
        /// </summary>
        private frmSystem Chang_SysLanguage(string sLngPath, frmSystem frmS)
        {
            // System dialog: one lookup per threshold label. Each gas has separate keys for its
            // limit and its upper-upper limit, so the two captions can be translated
            // independently.
            frmS.Text = Language.GetValue("拉取记录", "frmSys");
            frmS.chkDatabase.Text = Language.GetValue("frmSys", "自动存取");
            frmS.lbCO2HH.Text = Language.GetValue("frmSys", "二氧化碳浓度上上限");
            frmS.lbCO2H.Text = Language.GetValue("frmSys", "二氧化碳浓度上限");
            // The temperature keys include the degree-Celsius unit inside the key text, so a
            // language entry must carry the same suffix to match.
            frmS.lbTempAlarm.Text = Language.GetValue("frmSys", "温度过上限(℃)");
            frmS.lbTempWarn.Text = Language.GetValue("frmSys", "温度过下限(℃)");
            frmS.btOK.Text = Language.GetValue("frmSys", "确定");
            frmS.btCancel.Text = Language.GetValue("frmSys", "取消");
            frmS.lbCOHH.Text = Language.GetValue("frmSys", "一氧化碳浓度上上限");
            frmS.lbCOH.Text = Language.GetValue("frmSys", "一氧化碳浓度上限");
            frmS.lbPMH.Text = Language.GetValue("frmSys", "PM2.5浓度上限");
            frmS.lbPMHH.Text = Language.GetValue("frmSys", "PM2.5浓度上上限");
            frmS.lbH2SH.Text = Language.GetValue("frmSys", "硫化氢浓度上限");
            frmS.lbH2SHH.Text = Language.GetValue("frmSys", "硫化氢浓度上上限");
            frmS.lbTVOCH.Text = Language.GetValue("frmSys", "TVOC浓度上限");
            frmS.lbTVOCHH.Text = Language.GetValue("frmSys", "TVOC浓度上上限");
            frmS.lbO2H.Text = Language.GetValue("frmSys", "氧气浓度上限");
            frmS.lbO2HH.Text = Language.GetValue("frmSys", "氧气浓度上上限");
            // Oxygen is the only gas that also gets lower and lower-lower limit captions.
            frmS.lbO2L.Text = Language.GetValue("frmSys", "氧气浓度下限");
            frmS.lbO2LL.Text = Language.GetValue("frmSys", "氧气浓度下下限");
            frmS.chkMDB.Text = Language.GetValue("frmSys", "存储到MS ACCESS");
            frmS.chkMySQL.Text = Language.GetValue("frmSys", "存储到MySQL");
            frmS.lbPlotTime.Text = Language.GetValue("frmSys", "数据显示屏幕容量");
            frmS.lbPlotUnit.Text = Language.GetValue("frmSys", "(数据笔数)");
            frmS.lbPollDelay.Text = Language.GetValue("frmSys", "逐站通讯间隔");
            frmS.lbTimeout.Text = Language.GetValue("frmSys", "等待回应逾时");
            // Both millisecond unit labels use one key, so they always show identical text.
            frmS.lbPollUint.Text = Language.GetValue("frmSys", "(ms)");
            frmS.lbTimeOutUint.Text = Language.GetValue("frmSys", "(ms)");

            return frmS;
        }

        /// <summary>
        /// 改变组界面布局
        /// </summary>
        private frmGroupEdit Chang_GrpLanguage(string sLngPath, frmGroupEdit frm)
        {
            frm.Text = Language.GetValue("拉取记录", "frmGroupEdit");
            // The ampersand is part of the key. In WinForms, an ampersand in the returned text
            // marks the following character as the button's Alt access key.
            frm.btNew.Text = Language.GetValue("frmGroupEdit", "&新增");
            frm.btDelete.Text = Language.GetValue("frmGroupEdit", "&删除");
            frm.btOK.Text = Language.GetValue("frmGroupEdit", "确定");
            return frm;
        }

        /// <summary>
        /// 改变搜索框布局界面
        /// </summary>
        private frmSearchDevice Chang_SearchDevLng(string sLngPath, frmSearchDevice frm)
        {
            // Search dialog: title plus the add-device and cancel buttons, all taken from the
            // search section.
            frm.Text = Language.GetValue("搜寻", "frmSearchDevice");
            frm.btAddDevice.Text = Language.GetValue("搜寻", "加入转换器");
            frm.btCancel.Text = Language.GetValue("搜寻", "取消");
            return frm;
        }

        /// <summary>
        /// 改变SearchAddNew界面布局
        /// </summary>
        private frmSearchAddNewDev Chang_SearchAddNew(string sLngPath, frmSearchAddNewDev frm)
        {
            frm.Text = Language.GetValue("搜寻", "frmSearchAddNewDev");
            // A fixed " :" follows each field caption. For example, if the IP address entry
            // returned "IP Address", the label would read "IP Address :".
            frm.lbModuleType.Text = Language.GetValue("搜寻", "模块类型") +@" :";
            frm.lbIPaddr.Text = Language.GetValue("搜寻", "IP地址") + @" :";
            frm.lbMask.Text = Language.GetValue("搜寻", "子网掩码")+ @" :";
            frm.lbGate.Text = Language.GetValue("搜寻", "预设闸道")+ @" :";
            frm.lbMAC.Text = Language.GetValue("搜寻", "MAC位址")+ @" :";
            frm.lbAlias.Text = Language.GetValue("搜寻", "别名")+ @" :";
            // The description caption is the one network-panel label with no colon appended.
            frm.lbDes.Text = Language.GetValue("搜寻", "描述");
            frm.lbGroup.Text = Language.GetValue("搜寻", "群组")+ @" :";
            //Serial
            frm.lbModuleTypeCOM.Text = Language.GetValue("搜寻", "模块类型") + @" :";
            frm.lbCOM.Text = Language.GetValue("搜寻", "串口") + @" :";
            frm.lbBaud.Text = Language.GetValue("搜寻", "波特率") + @" :";
            frm.lbDatabit.Text = Language.GetValue("搜寻", "数据位")+ @" :";
            frm.lbParity.Text = Language.GetValue("搜寻", "校验码") + @" :";
            frm.lbStopbit.Text = Language.GetValue("搜寻", "停止位") + @" :";
            frm.lbSlaveID.Text = Language.GetValue("搜寻", "从站ID") + @" :";
            frm.lbDesCOM.Text = Language.GetValue("搜寻", "描述");
            frm.lbGroupCOM.Text = Language.GetValue("搜寻", "群组") + @" :";

            // OK and Cancel reuse the same search-section keys as the other dialogs in this
            // section.
            frm.btnOK.Text = Language.GetValue("搜寻", "确定");
            frm.btnCancel.Text = Language.GetValue("搜寻", "取消");
            return frm;
        }

        /// <summary>
        /// 改变DeviceProperty布局
        /// </summary>
        private frmDeviceProperty Chang_DevPropertyLanguage(string sLngPath, frmDeviceProperty frm)
        {
            // The network property dialog shares every key with its serial counterpart below, and
            // none of these captions gets a colon suffix.
            frm.Text = Language.GetValue("搜寻", "修改属性");
            frm.lbTypeName.Text = Language.GetValue("搜寻", "类名");
            frm.lbAlias.Text = Language.GetValue("搜寻", "别名");
            frm.lbMAC.Text = Language.GetValue("搜寻", "MAC位址");
            frm.lbIP.Text = Language.GetValue("搜寻", "IP地址");
            frm.lbMask.Text = Language.GetValue("搜寻", "子网掩码");
            frm.lbGty.Text = Language.GetValue("搜寻", "预设闸道");
            frm.lbSlaveID.Text = Language.GetValue("搜寻", "从站ID");
            frm.lbGroup.Text = Language.GetValue("搜寻", "群组");
            frm.lbDes.Text = Language.GetValue("搜寻", "描述");
            frm.btOK.Text = Language.GetValue("搜寻", "确定");
            frm.btCancel.Text = Language.GetValue("搜寻", "取消");
            return frm;
        }

        /// <summary>
        /// 改变DeviceProperty布局
        /// </summary>
        private frmDeviceProperty_COM Chang_COMDevPropertyLanguage(string sLngPath, frmDeviceProperty_COM frm)
        {
            // Serial property dialog: same title and shared captions as the network version, but
            // port, baud rate, data bits, parity and stop bits replace the MAC and IP address
            // fields.
            frm.Text = Language.GetValue("搜寻", "修改属性");
            frm.lbTypeName.Text = Language.GetValue("搜寻", "类名");
            frm.lbAlias.Text = Language.GetValue("搜寻", "别名");
            frm.lbCOM.Text = Language.GetValue("搜寻", "串口");
            frm.lbBaud.Text = Language.GetValue("搜寻", "波特率");
            frm.lbDatabit.Text = Language.GetValue("搜寻", "数据位");
            frm.lbParity.Text = Language.GetValue("搜寻", "校验码");
            frm.lbStopbit.Text = Language.GetValue("搜寻", "停止位");
            frm.lbGroup.Text = Language.GetValue("搜寻", "群组");
            frm.lbDes.Text = Language.GetValue("搜寻", "描述");
            frm.lbSlaveID.Text = Language.GetValue("搜寻", "从站ID");
            frm.btOK.Text = Language.GetValue("搜寻", "确定");
            frm.btCancel.Text = Language.GetValue("搜寻", "取消");
            // Like every helper here, it returns the dialog it received.
            return frm;
        }

    }
}
