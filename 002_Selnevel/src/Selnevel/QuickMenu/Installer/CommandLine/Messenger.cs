/*
 * A remotable object lets a second launch hand its command line to the running installer. The
 * running process publishes one instance and subscribes to Received. A later process calls
 * SendInformation through a proxy, which raises Received inside the running process. The constants
 * fix the port, the object URI and the full URL both sides use.
 */
using System;
using Selnevel.QuickMenu.Installer.CommandLine;

namespace Selnevel.QuickMenu.Installer.CommandLine
{
    public class Messenger : MarshalByRefObject
    {
        #region 公開用定数
        public const string IpcPortName = "SelnevelQuickMenuInstallerMessagePort";
        public const string IpcUri = "InstallerMessage";
        public const string ObjectUrl = @"ipc://" + IpcPortName + @"/" + IpcUri;
        #endregion

        #region デリゲート
        public delegate void ReceivedEventHandler(Information information);
        #endregion 

        #region イベント
        /// <summary>
        /// クライアントとして受信したメッセージを通知します。
        /// </summary>
        public event ReceivedEventHandler Received = null;
        #endregion

        #region 公開用メッセージ
        /// <summary>
        /// サーバとして、クライアントにメッセージを送信します
        /// </summary>
        public void SendInformation(Information CommandLineInformation)
        {
            // Raised without a null check, so a handler must be subscribed before the object is
            // published; App subscribes before calling RemotingServices.Marshal.
            Received(CommandLineInformation);
        }
        #endregion

        #region MarshalByRefObjectから継承したメソッド
        /// <summary>
        /// 通信の有効期限を無くすことで、リース切れによる切断を防ぐ。
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion
    }
}
