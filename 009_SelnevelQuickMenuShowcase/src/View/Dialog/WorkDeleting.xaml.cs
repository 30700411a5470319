/*
 * Dialog that asks for a work to be deleted once it is shown and stays open until a reply arrives
 * over a message channel. On Loaded it sets Result to DuringDeleteWorks, starts a
 * MessageReceiveManager bound to the dialog, and calls MyImageGarden.RequestDeleteWorks.
 * PipeCommandReceived maps replies to DeletionFinished. That method records Result, clears the
 * DeleteWorks request flag and sets DialogResult, which closes the dialog. OnClosing refuses to
 * close until _CanCloseDialog is set, and OnClosed disposes the receive manager.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;
using Selnevel.QuickMenu.Showcase.DeletionFile;
using Selnevel.QuickMenu.Showcase.InterprocessMessage;
using LORRIVIO.Properties;
using Selnevel.QuickMenu.Common;

namespace Selnevel.QuickMenu.Showcase.View.Dialog
{
    /// <summary>
    /// WorkDeleting.xaml の相互作用ロジック
    /// </summary>
    public partial class WorkDeleting : Selnevel.QuickMenu.Common.Dialog
    {
        /// <summary>
        /// The outcome starts as NotRequested and returns to it if sending the request throws.
        /// </summary>
        public enum ResultCode : int
        {
            NotRequested = 0,
            Success = 1,
            DuringDeleteWorks = 2,
            ErrorReceived = 3,
        }

        protected bool _CanCloseDialog = false;
        private MessageReceiveManager _MessageReceiveManager;

        private WorkInformation _DeletionFile;
        public ResultCode Result
        {
            get;
            private set;
        }

        public bool IsResultSucceeded
        {
            get { return (this.Result == ResultCode.Success); }
        }

        public bool IsResultNoRequested
        {
            get { return (this.Result == ResultCode.NotRequested); }
        }

        public bool IsErrorReceived
        {
            get { return (this.Result == ResultCode.ErrorReceived); }
        }

        #region コンストラクタ

        public WorkDeleting(WorkInformation deletionFile)
        {
            // A null work throws before any UI is built.
            if (deletionFile == null)
            {
                throw new ArgumentNullException();
            }

            InitializeComponent();

            _DeletionFile = deletionFile.Clone() as WorkInformation;
            this.Result = ResultCode.NotRequested;

            // 削除依頼はダイアログ表示後
            this.Loaded += this.WorkDeleting_Loaded;
        }
        #endregion

        #region タイマイベント

        private void WorkDeleting_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.RequestDeleteWorks();
        }
        #endregion

        #region 内部処理

        /// <summary>
        /// 監視タスクが完了したときの処理
        /// </summary>
        /// <param name="result"></param>
        private void DeletionFinished(ResultCode result)
        {
            // キャンセルした時は_MessageReceiveManagerを参照してはいけない
            if (!this.Dispatcher.CheckAccess())
            {
                // Invoke blocks the calling thread until the UI thread has applied the result;
                // this call then returns without running the rest.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<ResultCode>(this.DeletionFinished), result);
                return;
            }

            this._CanCloseDialog = true;
            // Clears only the DeleteWorks bit, so any other request types in RequestingType stay
            // set.
            MyImageGarden.RequestingType &= ~MyImageGarden.RequestType.DeleteWorks;

            // 削除結果の設定
            this.Result = result;
            if (result == ResultCode.Success)
            {
                // Setting DialogResult closes the dialog; _CanCloseDialog was set first, so
                // OnClosing lets the close through.
                this.DialogResult = true;
            }
            else
            {
                this.DialogResult = false;
            }
        }
        #endregion.

        #region ベースクラスオーバーロード

        protected override void OnClosing(CancelEventArgs e)
        {
            // 削除完了まで、ダイアログを閉じられない。（メッセージ経由で閉じる）
            if (!this._CanCloseDialog)
            {
                e.Cancel = true;
            }

            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Disposed through the static helper keyed by this dialog; the field is then cleared.
            MessageReceiveManager.DisposeMessageReceiveManager(this);
            this._MessageReceiveManager = null;

            base.OnClosed(e);
        }
        #endregion.
        #region イベン

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only permits closing; the click itself does not close the window here, but a later
            // close request then goes through without waiting for a reply.
            this._CanCloseDialog = true;
        }

        #endregion
        #region デリゲート

        /// <summary>
        /// 削除依頼
        /// </summary>
        private void RequestDeleteWorks()
        {
            // 以下を別スレッドで処理するとジャンクションの作成に失敗
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new Action(this.RequestDeleteWorks));
                return;
            }

            try
            {
                // Set before the receiver starts, so the dialog reports a deletion in progress
                // while it waits.
                this.Result = ResultCode.DuringDeleteWorks;

                //ダイアログ上での結果格納領域をメッセージレシーブクラスに渡す。
                this._MessageReceiveManager = MessageReceiveManager.CreateMessageReceiveManager(this);
                // Listening starts before the request is sent, so the receiver is already waiting
                // when the request goes out.
                this._MessageReceiveManager.StartWaiting(PipeCommandReceived);

                MyImageGarden.RequestDeleteWorks(_DeletionFile.RequestFilePath);
            }
            catch
            {
                string caption = LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SHOWCASE;
                string message = LORRIVIO.Properties.Resources.RESX_DLGERROR_ERR_OCCURRED;

                MessageBox.Show(this, message, caption, MessageBoxButton.OK, MessageBoxImage.None);
                // Any failure in setting up or sending ends the dialog with NotRequested after the
                // error message.
                this.DeletionFinished(ResultCode.NotRequested);
            }
        }

        #endregion

        #region　画像削除コマンド受信

        private void PipeCommandReceived(string Command)
        {
            int ret;

            // Commands that are not numbers are ignored.
            if (!int.TryParse(Command, out ret))
            {
                return;
            }
            
            // Only -3 and 5 end the dialog, as ErrorReceived and Success; any other code leaves it
            // waiting.
            switch (ret)
            {
                case -3:        // 通信時エラー
                    this.DeletionFinished(ResultCode.ErrorReceived);
                    break;
                case 5:         // 削除完了
                    this.DeletionFinished(ResultCode.Success);
                    break;
                default:        
                    break;
            }
        }
        #endregion.
    }
}
