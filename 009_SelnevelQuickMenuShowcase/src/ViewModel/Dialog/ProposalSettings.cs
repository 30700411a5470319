/*
 * Dialog view model that copies EnableCreatingProposal from the user settings when built, writes
 * it back when SaveCommand runs, and then sets DialogResult on the Window passed as the command
 * parameter.
 */
namespace Selnevel.QuickMenu.Showcase.ViewModel.Dialog {
    using System.Windows;

    using Selnevel.QuickMenu.Common.Command;
    using Selnevel.QuickMenu.Showcase.Settings;

    class ProposalSettings {
        public bool EnableCreatingProposal {
            get;
            set;
        }

        RelayCommand _SaveCommand;
        public RelayCommand SaveCommand {
            get {
                // Created on first access and reused afterwards.
                return _SaveCommand ??
                        (_SaveCommand = new RelayCommand(Save, null));
            }
        }

        #region Constructor

        public ProposalSettings() {
            EnableCreatingProposal = Settings.User.EnableCreatingProposal;
        }

        #endregion

        #region Privates

        void Save(object parameter) {
            try {
                // The setting is written before the window is touched, so it stays saved even if
                // the parameter is not a Window or DialogResult cannot be set; any exception is
                // swallowed.
                Settings.User.EnableCreatingProposal = EnableCreatingProposal;

                (parameter as Window).DialogResult = true;
            } catch {
                // ログ保存の対象としない
            }
        }

        #endregion
    }
}
