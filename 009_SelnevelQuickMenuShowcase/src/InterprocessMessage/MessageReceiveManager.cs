/*
 * Keeps one process-wide receiver manager in a static field and ties it to an owner object, so
 * that only that owner can fetch it, keep it or tear it down. CreateMessageReceiveManager either
 * builds the instance together with its MessageReceiver or hands back the existing one, and it
 * passes ownership on only after Unregister has cleared the current owner. StartWaiting stores a
 * callback and starts the receiver, whose notifications come back through CommandReceived and are
 * forwarded as the received command string. DisposeMessageReceiveManager stops the receiver,
 * disposes it and clears the static field, so a later create starts fresh.
 */
using System;

namespace Selnevel.QuickMenu.Showcase.InterprocessMessage
{
    /// <summary>
    /// 別プロセスからのメッセージ受信を管理するクラス
    /// </summary>
    public class MessageReceiveManager : IDisposable
    {
        /// <summary>
        /// 受信コマンド通知デリゲート
        /// </summary>
        /// <param name="command">受信したコマンド文字列</param>
        public delegate void ReceivedEventHandler(string command);

        /// <summary>
        /// 自クラスのインスタンス
        /// </summary>
        private static MessageReceiveManager _MessageReceiveManager = null;

        /// <summary>
        /// オーナーオブジェクト
        /// </summary>
        private object _Owner;

        /// <summary>
        /// メッセージ受信オブジェクト
        /// </summary>
        private MessageReceiver _MessageReceiver = null;

        /// <summary>
        /// 受信コマンド通知イベントハンドラ
        /// </summary>
        private ReceivedEventHandler _ReceivedCommandEvent = null;

        /// <summary>
        /// 破棄済みかどうか
        /// </summary>
        private bool _Disposed;

        /// <summary>
        /// 受信したコマンド
        /// </summary>
        public string ReceivedCommand { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">オーナーオブジェクト</param>
        private MessageReceiveManager(object owner)
        {
            // ownerは必須
            if (owner == null)
            {
                // The owner is required because a null owner is exactly what IsWorking reads as
                // stopped and what IsOwner never matches.
                throw new ArgumentNullException();
            }
            this._Owner = owner;
            // Each manager creates its own receiver here and releases it only in Dispose(true);
            // the constructor is private and reached only from CreateMessageReceiveManager when
            // the static field is empty.
            this._MessageReceiver = MessageReceiver.CreateMessageReceiver();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~MessageReceiveManager()
        {
            // 破棄処理
            Dispose(false);
        }

        /// <summary>
        /// メッセージ受信管理オブジェクトを取得する
        /// </summary>
        /// <param name="owner">オーナーオブジェクト</param>
        /// <returns>メッセージ受信管理オブジェクト</returns>
        public static MessageReceiveManager GetMessageReceiveManager(object owner)
        {
            // クラスのインスタンスが存在しないか、オーナーが指定で無い場合は何もせず抜ける
            if ((_MessageReceiveManager != null) && _MessageReceiveManager.IsOwner(owner))
            // MEMO: ownerがnullの場合はIsOwnerがfalseとなるので条件はnullチェックのみでOK
            {
                // 管理オブジェクトを返却する
                return _MessageReceiveManager;
            }
            else
            {
                // A non-owner gets null instead of an exception, so it can ask without side
                // effects; a null owner always lands here because IsOwner never matches null.
                return null;
            }
        }

        /// <summary>
        /// メッセージ受信管理オブジェクトを生成する
        /// </summary>
        /// <param name="owner">オーナーオブジェクト</param>
        /// <returns>メッセージ受信管理オブジェクト</returns>
        public static MessageReceiveManager CreateMessageReceiveManager(object owner)
        {
            // ownerは必須
            if (owner == null)
            {
                // Unlike DisposeMessageReceiveManager, creation gives null no special meaning and
                // rejects it outright.
                throw new ArgumentNullException();
            }

            // 管理オブジェクトが作成済みの場合
            if (_MessageReceiveManager != null)
            {
                // IsWorking is true whenever an owner is set, so the instance becomes free for a
                // new owner only after Unregister or Dispose has cleared it. Example: A creates
                // the manager; B's call throws; after A calls Unregister, B's call takes over the
                // same instance.
                if (!_MessageReceiveManager.IsWorking())
                {
                    // 監視処理を開始していない場合はownerを上書きする
                    _MessageReceiveManager._Owner = owner;
                }
                else if (!_MessageReceiveManager.IsOwner(owner))
                {
                    // A different owner cannot take a manager that is still owned, while the same
                    // owner calling again simply gets the existing instance back.
                    throw new InvalidOperationException();
                }
                return _MessageReceiveManager;
            }

            // 新規に管理オブジェクトを返却する
            _MessageReceiveManager = new MessageReceiveManager(owner);

            return _MessageReceiveManager;
        }

        /// <summary>
        /// メッセージ受信管理オブジェクトを破棄する
        /// </summary>
        /// <param name="owner">オーナーオブジェクト</param>
        public static void DisposeMessageReceiveManager(object owner)
        {
            // クラスのインスタンスが存在しないか、オーナーが指定で無い場合は何もせず抜ける
            if ((_MessageReceiveManager == null) || (owner != null && !_MessageReceiveManager.IsOwner(owner)))
            {
                // A null owner skips the ownership test and disposes whatever instance exists, so
                // null acts as a forced dispose; a non-null owner that does not match leaves
                // everything untouched.
                return;
            }

            // 監視を停止する
            _MessageReceiveManager.Terminate();
            // オブジェクトを破棄する
            _MessageReceiveManager.Dispose();
            // Clearing the field is what makes the next CreateMessageReceiveManager build a new
            // manager and receiver rather than return the disposed one.
            _MessageReceiveManager = null;
        }

        /// <summary>
        /// このクラスが監視処理を実行中か取得する
        /// </summary>
        /// <returns>on: 監視処理実行中 / false: 監視処理停止中</returns>
        public bool IsWorking()
        {
            // オーナーが指定されていない場合は停止中とみなす
            return (this._Owner != null);
        }

        /// <summary>
        /// オーナーの確認処理を行う
        /// </summary>
        /// <param name="owner">オーナーオブジェクト</param>
        /// <returns>on: 指定のオーナー / false: 指定のオーナーではない</returns>
        public bool IsOwner(object owner)
        {
            // オーナーが指定されていない場合はどのオーナーともマッチしない
            return (this._Owner != null && this._Owner == owner);
        }

        /// <summary>
        /// コマンドメッセージの受信を開始する
        /// </summary>
        /// <param name="callback">受信コマンド通知コールバックデリゲート</param>
        public void StartWaiting(ReceivedEventHandler callback)
        {
            // The callback is stored before the receiver starts, so a command that arrives at once
            // already has a target; a null callback is allowed and makes CommandReceived drop
            // notifications.
            this._ReceivedCommandEvent = callback;

            // 受信を開始する
            this._MessageReceiver.StartWaiting(this.CommandReceived);
        }

        /// <summary>
        /// 受信の終了を要求する
        /// </summary>
        private void Terminate()
        {
            // The receiver field is null once Dispose(true) has run, and this check skips the call
            // in that case.
            if (this._MessageReceiver != null)
            {
                this._MessageReceiver.Terminate();
            }
        }

        /// <summary>
        /// オーナー登録を解除する
        /// </summary>
        public void Unregister()
        {
            // With the owner cleared, IsWorking becomes false and IsOwner matches nothing, which
            // is the state CreateMessageReceiveManager checks before it hands the instance to a
            // new owner; clearing the callback stops further forwarding.
            this._Owner = null;
            this._ReceivedCommandEvent = null;
        }

        /// <summary>
        /// コマンドメッセージを受信した場合に呼ばれる処理
        /// </summary>
        /// <param name="receiver">メッセージ受信オブジェクト</param>
        private void CommandReceived(MessageReceiver receiver)
        {
            // デリゲート通知
            if (this._ReceivedCommandEvent != null)
            {
                // The command is read from the receiver that raised the notification and passed on
                // unchanged.
                this._ReceivedCommandEvent(receiver.ReceivedCommand);
            }
        }

        /// <summary>
        /// メッセージ受信管理オブジェクトを破棄する
        /// </summary>
        /// <param name="disposing">破棄フラグ</param>
        private void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls, and a finalizer run after an explicit
            // Dispose, into no-ops.
            if (!this._Disposed)
            {
                // The receiver and the owner registration are released only on an explicit
                // Dispose; the finalizer path just marks the object as disposed and leaves other
                // managed objects alone.
                if (disposing)
                {
                    if (this._MessageReceiver != null)
                    {
                        this._MessageReceiver.Dispose();
                        this._MessageReceiver = null;
                    }

                    // 登録解除をかける
                    this.Unregister();
                }

                this._Disposed = true;
            }
        }

        /// <summary>
        /// オブジェクトを破棄する
        /// </summary>
        public void Dispose()
        {
            // 破棄処理
            this.Dispose(true);
            // Once everything has been released explicitly, the finalizer would only repeat work
            // that is already done, so it is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
