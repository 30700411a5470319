using System.Windows;

namespace Selnevel.QuickMenu.Installer.View
{
    public partial class Confirmation : Common.Dialog
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Confirmation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ｢OK｣ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>画面を閉じる</remarks>
        private void AgreeButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult only works on a window shown with ShowDialog, and the value
            // becomes its return value.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// ｢キャンセル｣ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>画面を閉じる</remarks>
        private void DisagreeButton_Click(object sender, RoutedEventArgs e)
        {
            // False is also what ShowDialog returns when the window is closed by other means.
            this.DialogResult = false;
            this.Close();
        }


    }
}
