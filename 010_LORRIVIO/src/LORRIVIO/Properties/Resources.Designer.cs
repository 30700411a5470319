namespace LORRIVIO.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LORRIVIO.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        public static string IDS_BALOON_IJUPDATE_DESC {
            get {
                return ResourceManager.GetString("IDS_BALOON_IJUPDATE_DESC", resourceCulture);
            }
        }
        public static string IDS_BALOON_RSS_DESC {
            get {
                return ResourceManager.GetString("IDS_BALOON_RSS_DESC", resourceCulture);
            }
        }
        public static string IDS_CIGLOGINDLG_TITLE {
            get {
                return ResourceManager.GetString("IDS_CIGLOGINDLG_TITLE", resourceCulture);
            }
        }
        public static string IDS_CONNECTINGDLG_DESC {
            get {
                return ResourceManager.GetString("IDS_CONNECTINGDLG_DESC", resourceCulture);
            }
        }
        public static string IDS_DLG_FONT_NAME {
            get {
                return ResourceManager.GetString("IDS_DLG_FONT_NAME", resourceCulture);
            }
        }
        public static string IDS_DLG_PREFERENCES_TITLE {
            get {
                return ResourceManager.GetString("IDS_DLG_PREFERENCES_TITLE", resourceCulture);
            }
        }
        public static string IDS_ECOMONITOR_CALCBASISDLG_DESC {
            get {
                return ResourceManager.GetString("IDS_ECOMONITOR_CALCBASISDLG_DESC", resourceCulture);
            }
        }
        public static string IDS_ECOMONITOR_CALCBASISDLG_TITLE {
            get {
                return ResourceManager.GetString("IDS_ECOMONITOR_CALCBASISDLG_TITLE", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_CALC_BASIS {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_CALC_BASIS", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_CO2REDUCED {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_CO2REDUCED", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_COPY {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_COPY", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_OTHER {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_OTHER", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_PAPERSAVED {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_PAPERSAVED", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_PRINT {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_PRINT", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_TOTAL {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_TOTAL", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_UINT_CO2 {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_UINT_CO2", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_UINT_PAPER {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_UINT_PAPER", resourceCulture);
            }
        }
        public static string IDS_ECOMONITORWND_UPDATE {
            get {
                return ResourceManager.GetString("IDS_ECOMONITORWND_UPDATE", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_CANNOTSTARTAPP {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_CANNOTSTARTAPP", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_CIG_AUTHORI {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_CIG_AUTHORI", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_CIG_FAILEDTOCONNECT {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_CIG_FAILEDTOCONNECT", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_CIG_TANDC {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_CIG_TANDC", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_DEVICE_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_DEVICE_NOT_FOUND", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_ECOMONITORERR {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_ECOMONITORERR", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_PLEASE_WAIT {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_PLEASE_WAIT", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_REMOVEDRIVER {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_REMOVEDRIVER", resourceCulture);
            }
        }
        public static string IDS_ERRDLG_DESC_PRINTEROFFLINE {
            get {
                return ResourceManager.GetString("IDS_ERRDLG_DESC_PRINTEROFFLINE", resourceCulture);
            }
        }
        public static string IDS_FUNCBTN_MENU_EXECAPP {
            get {
                return ResourceManager.GetString("IDS_FUNCBTN_MENU_EXECAPP", resourceCulture);
            }
        }
        public static string IDS_FUNCBTN_MENU_REGSHORTCUT {
            get {
                return ResourceManager.GetString("IDS_FUNCBTN_MENU_REGSHORTCUT", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_CONFIRMDLG_DESC {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_CONFIRMDLG_DESC", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_DISKSIZEERR_DESC {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_DISKSIZEERR_DESC", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_DOWNLOADING_DESC {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_DOWNLOADING_DESC", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_DOWNLOADING_MB {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_DOWNLOADING_MB", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_INSTALLEDDLG_DESC {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_INSTALLEDDLG_DESC", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_INSTALLEDDLG_FAIL {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_INSTALLEDDLG_FAIL", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_INSTALLEDDLG_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_INSTALLEDDLG_SUCCESS", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_INSTALLINGDLG_DESC {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_INSTALLINGDLG_DESC", resourceCulture);
            }
        }
        public static string IDS_IJUPDATE_RESTARTOSDLG_DESC {
            get {
                return ResourceManager.GetString("IDS_IJUPDATE_RESTARTOSDLG_DESC", resourceCulture);
            }
        }
        public static string IDS_IJUPDATEWND_DESC {
            get {
                return ResourceManager.GetString("IDS_IJUPDATEWND_DESC", resourceCulture);
            }
        }
        public static string IDS_IJUPDATEWND_MB {
            get {
                return ResourceManager.GetString("IDS_IJUPDATEWND_MB", resourceCulture);
            }
        }
        public static string IDS_IJUPDATEWND_SELECTALL {
            get {
                return ResourceManager.GetString("IDS_IJUPDATEWND_SELECTALL", resourceCulture);
            }
        }
        public static string IDS_IJUPDATEWND_SETTINGFILES {
            get {
                return ResourceManager.GetString("IDS_IJUPDATEWND_SETTINGFILES", resourceCulture);
            }
        }
        public static string IDS_IJUPDATEWND_TITLE {
            get {
                return ResourceManager.GetString("IDS_IJUPDATEWND_TITLE", resourceCulture);
            }
        }
        public static string IDS_IJUPDATEWND_UPDATE {
            get {
                return ResourceManager.GetString("IDS_IJUPDATEWND_UPDATE", resourceCulture);
            }
        }
        public static string IDS_INFOMSG_DESC {
            get {
                return ResourceManager.GetString("IDS_INFOMSG_DESC", resourceCulture);
            }
        }
        public static string IDS_INFOMSG_DEV_NOT_SELECTED {
            get {
                return ResourceManager.GetString("IDS_INFOMSG_DEV_NOT_SELECTED", resourceCulture);
            }
        }
        public static string IDS_INKINFOERRMSG_DESC {
            get {
                return ResourceManager.GetString("IDS_INKINFOERRMSG_DESC", resourceCulture);
            }
        }
        public static string IDS_INKINFOMSG_DESC {
            get {
                return ResourceManager.GetString("IDS_INKINFOMSG_DESC", resourceCulture);
            }
        }
        public static string IDS_LCDLG_PLEASEWAIT {
            get {
                return ResourceManager.GetString("IDS_LCDLG_PLEASEWAIT", resourceCulture);
            }
        }
        public static string IDS_MSG_USER_NOT_ADMIN {
            get {
                return ResourceManager.GetString("IDS_MSG_USER_NOT_ADMIN", resourceCulture);
            }
        }
        public static string IDS_PROXYAUTH_CREDDLG_DESC {
            get {
                return ResourceManager.GetString("IDS_PROXYAUTH_CREDDLG_DESC", resourceCulture);
            }
        }
        public static string IDS_RSS_DESCDLG_SITEJUMP {
            get {
                return ResourceManager.GetString("IDS_RSS_DESCDLG_SITEJUMP", resourceCulture);
            }
        }
        public static string IDS_RSS_NOINFODLG_DESC {
            get {
                return ResourceManager.GetString("IDS_RSS_NOINFODLG_DESC", resourceCulture);
            }
        }
        public static string IDS_RSSWND_DESC {
            get {
                return ResourceManager.GetString("IDS_RSSWND_DESC", resourceCulture);
            }
        }
        public static string IDS_RSSWND_TITLE {
            get {
                return ResourceManager.GetString("IDS_RSSWND_TITLE", resourceCulture);
            }
        }
        public static string IDS_SCUTBTN_MENU_DELETE {
            get {
                return ResourceManager.GetString("IDS_SCUTBTN_MENU_DELETE", resourceCulture);
            }
        }
        public static string IDS_SELECTDEVDLG_DESC {
            get {
                return ResourceManager.GetString("IDS_SELECTDEVDLG_DESC", resourceCulture);
            }
        }
        public static string IDS_TASKTRAY_MENU_CLOSEAPP {
            get {
                return ResourceManager.GetString("IDS_TASKTRAY_MENU_CLOSEAPP", resourceCulture);
            }
        }
        public static string IDS_TASKTRAY_MENU_SHOWSETTINGDLG {
            get {
                return ResourceManager.GetString("IDS_TASKTRAY_MENU_SHOWSETTINGDLG", resourceCulture);
            }
        }
        public static string IDS_VERSIONINFO {
            get {
                return ResourceManager.GetString("IDS_VERSIONINFO", resourceCulture);
            }
        }
        public static string IDS_WND_TITLE_FORMAT {
            get {
                return ResourceManager.GetString("IDS_WND_TITLE_FORMAT", resourceCulture);
            }
        }
        public static string IDS_TEXT_FORMATTER_MODE {
            get {
                return ResourceManager.GetString("IDS_TEXT_FORMATTER_MODE", resourceCulture);
            }
        }
        public static string RESX_ADD_DISPLAYICON {
            get {
                return ResourceManager.GetString("RESX_ADD_DISPLAYICON", resourceCulture);
            }
        }
        public static string RESX_ADD_DISPLAYICON_MIG {
            get {
                return ResourceManager.GetString("RESX_ADD_DISPLAYICON_MIG", resourceCulture);
            }
        }
        public static string RESX_CANCEL {
            get {
                return ResourceManager.GetString("RESX_CANCEL", resourceCulture);
            }
        }
        public static string RESX_CONFIRM_START_WHEN_WIN_STARTS_OFF {
            get {
                return ResourceManager.GetString("RESX_CONFIRM_START_WHEN_WIN_STARTS_OFF", resourceCulture);
            }
        }
        public static string RESX_DELETE_BUTTON_TOOLTIP {
            get {
                return ResourceManager.GetString("RESX_DELETE_BUTTON_TOOLTIP", resourceCulture);
            }
        }
        public static string RESX_DISPLAY_SOFTWARENAME {
            get {
                return ResourceManager.GetString("RESX_DISPLAY_SOFTWARENAME", resourceCulture);
            }
        }
        public static string RESX_DISPLAY_STRING {
            get {
                return ResourceManager.GetString("RESX_DISPLAY_STRING", resourceCulture);
            }
        }
        public static string RESX_DLGCIGLOIN_BTN_OPEN_LOGIN {
            get {
                return ResourceManager.GetString("RESX_DLGCIGLOIN_BTN_OPEN_LOGIN", resourceCulture);
            }
        }
        public static string RESX_DLGCIGLOIN_LITERAL_FORGET_PWD {
            get {
                return ResourceManager.GetString("RESX_DLGCIGLOIN_LITERAL_FORGET_PWD", resourceCulture);
            }
        }
        public static string RESX_DLGCIGLOIN_LITERAL_REMEMBER_INFO {
            get {
                return ResourceManager.GetString("RESX_DLGCIGLOIN_LITERAL_REMEMBER_INFO", resourceCulture);
            }
        }
        public static string RESX_DLGCIGLOIN_LOGIN_NAME {
            get {
                return ResourceManager.GetString("RESX_DLGCIGLOIN_LOGIN_NAME", resourceCulture);
            }
        }
        public static string RESX_DLGCIGLOIN_LOGIN_PASSWORD {
            get {
                return ResourceManager.GetString("RESX_DLGCIGLOIN_LOGIN_PASSWORD", resourceCulture);
            }
        }
        public static string RESX_DLGCIGLOIN_LOGINMSG {
            get {
                return ResourceManager.GetString("RESX_DLGCIGLOIN_LOGINMSG", resourceCulture);
            }
        }
        public static string RESX_DLGCIGLOIN_REMEMBER_INFO {
            get {
                return ResourceManager.GetString("RESX_DLGCIGLOIN_REMEMBER_INFO", resourceCulture);
            }
        }
        public static string RESX_DLGERROR_ERR_OCCURRED {
            get {
                return ResourceManager.GetString("RESX_DLGERROR_ERR_OCCURRED", resourceCulture);
            }
        }
        public static string RESX_DLGERROR_FAILTOCONNECT_NET {
            get {
                return ResourceManager.GetString("RESX_DLGERROR_FAILTOCONNECT_NET", resourceCulture);
            }
        }
        public static string RESX_DLGERROR_NOTINSTALLED {
            get {
                return ResourceManager.GetString("RESX_DLGERROR_NOTINSTALLED", resourceCulture);
            }
        }
        public static string RESX_DLGERROR_NOTSUPPORT_OS {
            get {
                return ResourceManager.GetString("RESX_DLGERROR_NOTSUPPORT_OS", resourceCulture);
            }
        }
        public static string RESX_DLGERROR_RETRYMSG {
            get {
                return ResourceManager.GetString("RESX_DLGERROR_RETRYMSG", resourceCulture);
            }
        }
        public static string RESX_DLGINITDELETE_ALERT_MSG {
            get {
                return ResourceManager.GetString("RESX_DLGINITDELETE_ALERT_MSG", resourceCulture);
            }
        }
        public static string RESX_DLGLEMINGMELATER_BTN_NOT_REGISTOR {
            get {
                return ResourceManager.GetString("RESX_DLGLEMINGMELATER_BTN_NOT_REGISTOR", resourceCulture);
            }
        }
        public static string RESX_DLGLEMINGMELATER_BTN_REGISTOR {
            get {
                return ResourceManager.GetString("RESX_DLGLEMINGMELATER_BTN_REGISTOR", resourceCulture);
            }
        }
        public static string RESX_DLGLEMINGMELATER_CONFIRMMSG {
            get {
                return ResourceManager.GetString("RESX_DLGLEMINGMELATER_CONFIRMMSG", resourceCulture);
            }
        }
        public static string RESX_DLGLEMINGMELATER_NOT_SHOWAGAIN {
            get {
                return ResourceManager.GetString("RESX_DLGLEMINGMELATER_NOT_SHOWAGAIN", resourceCulture);
            }
        }
        public static string RESX_DLGLOGININFO_DESCRIPTION {
            get {
                return ResourceManager.GetString("RESX_DLGLOGININFO_DESCRIPTION", resourceCulture);
            }
        }
        public static string RESX_DLGLOGININFO_LOGIN_FOR_GW {
            get {
                return ResourceManager.GetString("RESX_DLGLOGININFO_LOGIN_FOR_GW", resourceCulture);
            }
        }
        public static string RESX_DLGLOGININFO_LOGIN_SETTINGS {
            get {
                return ResourceManager.GetString("RESX_DLGLOGININFO_LOGIN_SETTINGS", resourceCulture);
            }
        }
        public static string RESX_DLGLOGININFO_LOGINNAME {
            get {
                return ResourceManager.GetString("RESX_DLGLOGININFO_LOGINNAME", resourceCulture);
            }
        }
        public static string RESX_DLGLOGININFO_PASSWORD {
            get {
                return ResourceManager.GetString("RESX_DLGLOGININFO_PASSWORD", resourceCulture);
            }
        }
        public static string RESX_DLGLOGININFO_REMEMBER_LOGIN {
            get {
                return ResourceManager.GetString("RESX_DLGLOGININFO_REMEMBER_LOGIN", resourceCulture);
            }
        }
        public static string RESX_DLGRESSET_COUNTRY_REGION {
            get {
                return ResourceManager.GetString("RESX_DLGRESSET_COUNTRY_REGION", resourceCulture);
            }
        }
        public static string RESX_DLGRESSET_REGION {
            get {
                return ResourceManager.GetString("RESX_DLGRESSET_REGION", resourceCulture);
            }
        }
        public static string RESX_DLGRESSET_REGION_COUNTRY_SETTINGS {
            get {
                return ResourceManager.GetString("RESX_DLGRESSET_REGION_COUNTRY_SETTINGS", resourceCulture);
            }
        }
        public static string RESX_DLGSENDINFO_BTN_AGREE {
            get {
                return ResourceManager.GetString("RESX_DLGSENDINFO_BTN_AGREE", resourceCulture);
            }
        }
        public static string RESX_DLGSENDINFO_BTN_NOT_AGREE {
            get {
                return ResourceManager.GetString("RESX_DLGSENDINFO_BTN_NOT_AGREE", resourceCulture);
            }
        }
        public static string RESX_DLGSET_LANGUAGE {
            get {
                return ResourceManager.GetString("RESX_DLGSET_LANGUAGE", resourceCulture);
            }
        }
        public static string RESX_DLGSET_LANGUAGE_SETTINGS {
            get {
                return ResourceManager.GetString("RESX_DLGSET_LANGUAGE_SETTINGS", resourceCulture);
            }
        }
        public static string RESX_DLGSET_LOGIN_INFOMATION {
            get {
                return ResourceManager.GetString("RESX_DLGSET_LOGIN_INFOMATION", resourceCulture);
            }
        }
        public static string RESX_DLGSET_LOGIN_SETTINGS {
            get {
                return ResourceManager.GetString("RESX_DLGSET_LOGIN_SETTINGS", resourceCulture);
            }
        }
        public static string RESX_DLGSET_PLACE_OF_RESIDENCE {
            get {
                return ResourceManager.GetString("RESX_DLGSET_PLACE_OF_RESIDENCE", resourceCulture);
            }
        }
        public static string RESX_DLGSET_PRINTER {
            get {
                return ResourceManager.GetString("RESX_DLGSET_PRINTER", resourceCulture);
            }
        }
        public static string RESX_DLGSET_REGION_OR_COUNTRY {
            get {
                return ResourceManager.GetString("RESX_DLGSET_REGION_OR_COUNTRY", resourceCulture);
            }
        }
        public static string RESX_DLGSET_SCANNER {
            get {
                return ResourceManager.GetString("RESX_DLGSET_SCANNER", resourceCulture);
            }
        }
        public static string RESX_DLGSET_SELECT_MODEL {
            get {
                return ResourceManager.GetString("RESX_DLGSET_SELECT_MODEL", resourceCulture);
            }
        }
        public static string RESX_DLGSET_START_SIMULTANEOUSLY_WIN {
            get {
                return ResourceManager.GetString("RESX_DLGSET_START_SIMULTANEOUSLY_WIN", resourceCulture);
            }
        }
        public static string RESX_DLGSET_USE_NOTICES_UPDATES {
            get {
                return ResourceManager.GetString("RESX_DLGSET_USE_NOTICES_UPDATES", resourceCulture);
            }
        }
        public static string RESX_DLGUPDATECONFIRM_MSG_CANCEL {
            get {
                return ResourceManager.GetString("RESX_DLGUPDATECONFIRM_MSG_CANCEL", resourceCulture);
            }
        }
        public static string RESX_DLGVERINFO_LITERAL_COPYRIGHT {
            get {
                return (ResourceManager.GetString("RESX_DLGVERINFO_LITERAL_COPYRIGHT", resourceCulture) + (" " + ResourceManager.GetString("RESX_DLGVERINFO_LITERAL_COPYRIGHT_YEAR", resourceCulture)));
            }
        }
        public static string RESX_DLGVERINFO_LITERAL_VERSION {
            get {
                return (ResourceManager.GetString("RESX_DLGVERINFO_LITERAL_VERSION", resourceCulture) + (" " + (ResourceManager.GetString("RESX_DLGVERINFO_LITERAL_VERSION_NO", resourceCulture) + ResourceManager.GetString("RESX_DLGVERINFO_LITERAL_VERSION_POSTFIX", resourceCulture))));
            }
        }
        public static string RESX_DLGVERINFO_VERSION_INFO {
            get {
                return ResourceManager.GetString("RESX_DLGVERINFO_VERSION_INFO", resourceCulture);
            }
        }
        public static string RESX_DOWNLOAD_ERROR {
            get {
                return ResourceManager.GetString("RESX_DOWNLOAD_ERROR", resourceCulture);
            }
        }
        public static string RESX_ECOMONITORWND_TITLE {
            get {
                return ResourceManager.GetString("RESX_ECOMONITORWND_TITLE", resourceCulture);
            }
        }
        public static string RESX_ERRDLG_DESC_CIG_REGTYPE {
            get {
                return ResourceManager.GetString("RESX_ERRDLG_DESC_CIG_REGTYPE", resourceCulture);
            }
        }
        public static string RESX_FUNCNAME_ECOINFO {
            get {
                return ResourceManager.GetString("RESX_FUNCNAME_ECOINFO", resourceCulture);
            }
        }
        public static string RESX_FUNCNAME_RSS {
            get {
                return ResourceManager.GetString("RESX_FUNCNAME_RSS", resourceCulture);
            }
        }
        public static string RESX_FUNCNAME_RSS_DESCRIPTION {
            get {
                return ResourceManager.GetString("RESX_FUNCNAME_RSS_DESCRIPTION", resourceCulture);
            }
        }
        public static string RESX_FUNCNAME_UPDATE {
            get {
                return ResourceManager.GetString("RESX_FUNCNAME_UPDATE", resourceCulture);
            }
        }
        public static string RESX_HELP {
            get {
                return ResourceManager.GetString("RESX_HELP", resourceCulture);
            }
        }
        public static string RESX_HIDE_SHORTCUT_MENU_BUTTON_TOOPTIP {
            get {
                return ResourceManager.GetString("RESX_HIDE_SHORTCUT_MENU_BUTTON_TOOPTIP", resourceCulture);
            }
        }
        public static string RESX_INST_EPPEX_ERRMSG {
            get {
                return ResourceManager.GetString("RESX_INST_EPPEX_ERRMSG", resourceCulture);
            }
        }
        public static string RESX_INST_MAINAPP_DESCRIPTION {
            get {
                return ResourceManager.GetString("RESX_INST_MAINAPP_DESCRIPTION", resourceCulture);
            }
        }
        public static string RESX_INST_MAINAPP_ERRMSG {
            get {
                return ResourceManager.GetString("RESX_INST_MAINAPP_ERRMSG", resourceCulture);
            }
        }
        public static string RESX_INSTALL_XPSEP_MESSAGE {
            get {
                return ResourceManager.GetString("RESX_INSTALL_XPSEP_MESSAGE", resourceCulture);
            }
        }
        public static string RESX_INSTSTATUSMSG_WAIT {
            get {
                return ResourceManager.GetString("RESX_INSTSTATUSMSG_WAIT", resourceCulture);
            }
        }
        public static string RESX_INTERNAL_LANGUAGE {
            get {
                return ResourceManager.GetString("RESX_INTERNAL_LANGUAGE", resourceCulture);
            }
        }
        public static string RESX_INTERNAL_LANGUAGE_ID {
            get {
                return ResourceManager.GetString("RESX_INTERNAL_LANGUAGE_ID", resourceCulture);
            }
        }
        public static string RESX_INTERNAL_REDIRECT_URL {
            get {
                return ResourceManager.GetString("RESX_INTERNAL_REDIRECT_URL", resourceCulture);
            }
        }
        public static string RESX_MENU_START_WHEN_WIN_STARTS {
            get {
                return ResourceManager.GetString("RESX_MENU_START_WHEN_WIN_STARTS", resourceCulture);
            }
        }
        public static string RESX_OK {
            get {
                return ResourceManager.GetString("RESX_OK", resourceCulture);
            }
        }
        public static string RESX_OPEN_MAINMENU {
            get {
                return ResourceManager.GetString("RESX_OPEN_MAINMENU", resourceCulture);
            }
        }
        public static string RESX_SEND_INFORMATION_DESCRIPTION {
            get {
                return ResourceManager.GetString("RESX_SEND_INFORMATION_DESCRIPTION", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_BTN_DELETE_ALL {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_BTN_DELETE_ALL", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_BTN_DELETE_ALL_DESCRIPTION {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_BTN_DELETE_ALL_DESCRIPTION", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_BTN_DESCRIPTION {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_BTN_DESCRIPTION", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_BTN_PROPOSAL_SETTINGS {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_BTN_PROPOSAL_SETTINGS", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_CHECKBOX_DISPLAY_SHOWCASE {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_CHECKBOX_DISPLAY_SHOWCASE", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DELETE_ALL_CONFIRM {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DELETE_ALL_CONFIRM", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DELIMITER_BETWN_NAMES {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DELIMITER_BETWN_NAMES", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DISPLAY_AREA {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DISPLAY_AREA", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DISPLAY_NARROW_SIDE {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DISPLAY_NARROW_SIDE", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DISPLAY_SPACE {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DISPLAY_SPACE", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DISPLAY_SPEED_FAST {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DISPLAY_SPEED_FAST", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DISPLAY_SPEED_MEDIUM {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DISPLAY_SPEED_MEDIUM", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DISPLAY_SPEED_SLOW {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DISPLAY_SPEED_SLOW", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_DISPLAY_WHOLE_IMAGE {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_DISPLAY_WHOLE_IMAGE", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_ERROR_MSG {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_ERROR_MSG", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_FADE {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_FADE", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_MOVE {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_MOVE", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_PLEASE_WAIT {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_PLEASE_WAIT", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_SEETINGS_MAKE_PROPOSAL {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_SEETINGS_MAKE_PROPOSAL", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_SEETINGS_PROPOSAL_INTRO {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_SEETINGS_PROPOSAL_INTRO", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_SEETINGS_TITLE {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_SEETINGS_TITLE", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_SETTINGS_DESC {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_SETTINGS_DESC", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_SLIDE_IN {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_SLIDE_IN", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_TRANSITION_DISPLAY {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_TRANSITION_DISPLAY", resourceCulture);
            }
        }
        public static string RESX_SHOWCASE_ZOOM {
            get {
                return ResourceManager.GetString("RESX_SHOWCASE_ZOOM", resourceCulture);
            }
        }
        public static string RESX_SOFTWARENAME_SELNEVEL {
            get {
                return ResourceManager.GetString("RESX_SOFTWARENAME_SELNEVEL", resourceCulture);
            }
        }
        public static string RESX_SOFTWARENAME_MIG {
            get {
                return ResourceManager.GetString("RESX_SOFTWARENAME_MIG", resourceCulture);
            }
        }
        public static string RESX_SOFTWARENAME_QUICKMENU {
            get {
                return ResourceManager.GetString("RESX_SOFTWARENAME_QUICKMENU", resourceCulture);
            }
        }
        public static string RESX_SOFTWARENAME_SHOWCASE {
            get {
                return ResourceManager.GetString("RESX_SOFTWARENAME_SHOWCASE", resourceCulture);
            }
        }
        public static string RESX_START_MIG {
            get {
                return ResourceManager.GetString("RESX_START_MIG", resourceCulture);
            }
        }
        public static string RESX_START_SHOWCASE {
            get {
                return ResourceManager.GetString("RESX_START_SHOWCASE", resourceCulture);
            }
        }
        public static string RESX_TOOLTIP_LAUNCH_LAEGEMENU {
            get {
                return ResourceManager.GetString("RESX_TOOLTIP_LAUNCH_LAEGEMENU", resourceCulture);
            }
        }
        public static string RESX_USE_USER_PHOTOS_FOR_SLIDESHOW {
            get {
                return ResourceManager.GetString("RESX_USE_USER_PHOTOS_FOR_SLIDESHOW", resourceCulture);
            }
        }
    }
}
