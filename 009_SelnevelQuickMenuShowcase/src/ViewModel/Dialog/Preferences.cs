/*
 * A view model for the preferences dialog. The constructor copies the transition, display, speed
 * and start-with-QuickMenu values from User into bindable properties and builds the
 * choice-to-label dictionaries. Save writes these values back and closes the window passed as the
 * command parameter. Deleting all proposals runs in order: confirm, raise
 * BeginDeletingAllProposals, create a request file, show WorkDeleting modally, delete the file,
 * then raise DeleteAllProposalsFinished with the outcome. App.CanQuickMenuExit stays false while
 * that request runs.
 */
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Common.Command;
using Selnevel.QuickMenu.Showcase.DeletionFile;
using Selnevel.QuickMenu.Showcase.Settings;
using Selnevel.QuickMenu.Showcase.View.Dialog;
using System;
using System.Windows;

namespace Selnevel.QuickMenu.Showcase.ViewModel.Dialog
{
	internal class Preferences : Base
	{
		#region Events

		public event Action BeginDeletingAllProposals;
		public event Action<bool?> DeleteAllProposalsFinished;

		#endregion

		#region Constructors

		/// <summary>
		/// Initialize
		/// </summary>
		public Preferences(IDataManager dataManager)
		{
			_ImageDataManager = dataManager;

			// Going through the CurrentTransition setter also sets EnableDisplay for the loaded
			// value; for example, a stored Zoom opens the dialog with the display option disabled.
			CurrentTransition = User.TransitionType;
			CurrentDisplay = User.Display;
			CurrentSpeed = User.Speed;
			StartWhenQuickMenuStarts = User.StartWhenQuickMenuStarts;

			Transitions = new System.Collections.Generic.Dictionary<Transition.Type, string>();
			Transitions.Add(Transition.Type.Fade, LORRIVIO.Properties.Resources.RESX_SHOWCASE_FADE);
			Transitions.Add(Transition.Type.SlideIn, LORRIVIO.Properties.Resources.RESX_SHOWCASE_SLIDE_IN);
			Transitions.Add(Transition.Type.Zoom, LORRIVIO.Properties.Resources.RESX_SHOWCASE_ZOOM);
			Transitions.Add(Transition.Type.Move, LORRIVIO.Properties.Resources.RESX_SHOWCASE_MOVE);

			Displays = new System.Collections.Generic.Dictionary<Transition.Display, string>();
			Displays.Add(Transition.Display.Internal, LORRIVIO.Properties.Resources.RESX_SHOWCASE_DISPLAY_WHOLE_IMAGE);
			Displays.Add(Transition.Display.Circumscribe, LORRIVIO.Properties.Resources.RESX_SHOWCASE_DISPLAY_NARROW_SIDE);

			Speeds = new System.Collections.Generic.Dictionary<Transition.Speed, string>();
			Speeds.Add(Transition.Speed.Fast, LORRIVIO.Properties.Resources.RESX_SHOWCASE_DISPLAY_SPEED_FAST);
			Speeds.Add(Transition.Speed.Normal, LORRIVIO.Properties.Resources.RESX_SHOWCASE_DISPLAY_SPEED_MEDIUM);
			Speeds.Add(Transition.Speed.Slow, LORRIVIO.Properties.Resources.RESX_SHOWCASE_DISPLAY_SPEED_SLOW);

			// This records whether the reminder condition already held when the dialog opened.
			// Save uses it to decide whether to restart the reminder countdown.
			if ((!StartWhenQuickMenuStarts) && (User.EnableCreatingProposal))
			{
				_NeedRemind = true;
			}

			// This is cached once for CanDeleteAllProposals; RequestDeleteAllWorks reads the live
			// value again.
			_IsDeleteWorksSupported = MyImageGarden.IsDeleteWorksSupported;
		}

		#endregion

		#region Properties

		public bool StartWhenQuickMenuStarts
		{
			get;
			set;
		}

		public System.Collections.Generic.Dictionary<Transition.Type, string> Transitions
		{
			get;
			set;
		}

		public System.Collections.Generic.Dictionary<Transition.Display, string> Displays
		{
			get;
			set;
		}

		public System.Collections.Generic.Dictionary<Transition.Speed, string> Speeds
		{
			get;
			set;
		}

		public Transition.Type CurrentTransition
		{
			get
			{ 
				return _CurrentTransition;
			}
			// Zoom and Move turn the display option off, and Fade and SlideIn turn it on.
			// EnableDisplay raises a change notification, so the bound control follows the choice.
			set
			{
				// When Zoom or Move, disable Display option
				if ((value == Transition.Type.Zoom) || (value == Transition.Type.Move))
				{
					EnableDisplay = false;
				}
				else
				{
					EnableDisplay = true;
				}

				_CurrentTransition = value;
			}
		}

		public bool EnableDisplay
		{
			get
			{ 
				return _EnableDisplay;
			}
			set
			{ 
				_EnableDisplay = value;
				OnPropertyChanged("EnableDisplay");
			}
		}

		public Transition.Display CurrentDisplay
		{
			get;
			set;
		}

		public Transition.Speed CurrentSpeed
		{
			get;
			set;
		}

		#endregion

		#region Commands

		/// <summary>
		/// Each command is created on the first get and cached, so bindings share one instance.
		/// </summary>
		public RelayCommand SaveCommand
		{
			get
			{
				if (_SaveCommand == null)
				{
					_SaveCommand = new RelayCommand(new Action<object>(Save),null);
				}
				return _SaveCommand;
			}
		}

		public RelayCommand ProposalSettingsCommand
		{
			get
			{
				if (_ProposalSettingsCommand == null)
				{
					_ProposalSettingsCommand = new RelayCommand(new Action<object>(ProposalSettings), new Func<object,bool>(CanProposalSettings));
				}
				return _ProposalSettingsCommand;
			}
		}

		public RelayCommand DeleteAllProposalsCommand
		{
			get
			{
				if (_ProposalDeleteAllCommand == null)
				{
					_ProposalDeleteAllCommand = new RelayCommand(new Action<object>(DeleteAllProposals), new Func<object, bool>(CanDeleteAllProposals));
				}
				return _ProposalDeleteAllCommand;
			}
		}

		#endregion

		#region Private Members

		/// <summary>
		/// SlideIn is only the field default; the constructor overwrites it with
		/// User.TransitionType.
		/// </summary>
		private Transition.Type _CurrentTransition = Transition.Type.SlideIn;
		private bool _NeedRemind;
		private bool _EnableDisplay;
		private RelayCommand _SaveCommand;
		private RelayCommand _ProposalSettingsCommand;
		private RelayCommand _ProposalDeleteAllCommand;
		private bool _IsDeleteWorksSupported;
		private IDataManager _ImageDataManager;

		/// <summary>
		/// Saves the current application settings.
		/// </summary>
		/// <param name="parameter">Requesting window</param>
		private void Save(object parameter)
		{
			try
			{
				User.TransitionType = CurrentTransition;
				User.Display = CurrentDisplay;
				User.Speed = CurrentSpeed;

				User.SaveTransition();

				User.StartWhenQuickMenuStarts = StartWhenQuickMenuStarts;

				// Timer countdown start reference time(UTC)
				if ((User.EnableCreatingProposal) && (!StartWhenQuickMenuStarts) && (User.UseUserPhotos))
				{
					if (!_NeedRemind)
					{
						User.ReminderDateTime = System.DateTime.UtcNow;
					}
				}
				else
				{
					User.ReminderDateTime = null;
				}
				
				// Setting DialogResult to true closes the modal window. Any exception here,
				// including one from a parameter that is not a Window, lands in the empty catch,
				// and the User values assigned before it stay assigned.
				var target = parameter as System.Windows.Window;
				target.DialogResult = true;
			}
			catch
			{
				// do no-thing.
			}
		}

		private void ProposalSettings(object parameter)
		{
			try
			{
				var owner = parameter as Window;
				// The owner comes from the command parameter, so the nested dialog is modal over
				// the preferences window.
				var target = new Showcase.View.Dialog.ProposalSettings()
				{
					 Owner = owner
				};
				target.ShowDialog();
			}
			catch
			{
				// do no-thing.
			}
		}

		private bool CanProposalSettings(object parameter)
		{
			return User.UseUserPhotos;
		}

		private void DeleteAllProposals(object parameter)
		{
			var owner = parameter as Window;
			var appcaption = LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SHOWCASE;
			var message = LORRIVIO.Properties.Resources.RESX_SHOWCASE_DELETE_ALL_CONFIRM;
			// The default button is No, so only an explicit Yes starts the deletion.
			var result = MessageBox.Show(owner, message, appcaption, MessageBoxButton.YesNo, MessageBoxImage.None, MessageBoxResult.No);
			if (result != MessageBoxResult.Yes)
			{
				return;
			}
			RequestDeleteAllWorks(owner);
			// The survey click is recorded after the request returns, whatever its outcome.
			ManagedWrapper.Survey.Controller.MarkShowcaseButtonClick(ManagedWrapper.Survey.Article.ShowcaseButtonClick.ClickDeleteAllWorks);
		}

		private bool CanDeleteAllProposals(object parameter)
		{
			// All five conditions must hold. Checking IsRequesting keeps a deletion from starting
			// while another My Image Garden request is in progress.
			if((_ImageDataManager != null) && 
				(_ImageDataManager.ValidWorkListCount > 0) &&
				(_IsDeleteWorksSupported) &&
				(User.UseUserPhotos) &&
				(!MyImageGarden.IsRequesting)
				)
			{
				return true;
			}
			return false;
		}

		private bool RequestDeleteAllWorks(System.Windows.Window owner)
		{
			// This stays null if a failure occurs before the progress dialog reports, or if the
			// dialog reports that no request was made.
			bool? dialogResult = null;

			try
			{
				// notify at begin request delete proposals
				if(BeginDeletingAllProposals != null)
				{ BeginDeletingAllProposals(); }

				// checks My Image Garden support delete works
				if (!MyImageGarden.IsDeleteWorksSupported)
				{
					// Throwing sends this case to the shared error message in the catch, and the
					// finally block still notifies listeners.
					throw new System.NotSupportedException();
				}

				// Exit is blocked while the request file exists; the finally block restores it.
				App.CanQuickMenuExit = false;

				// create request file
				var request = new WorkInformation(true, null);
				request.CreateRequestFile();

				// show working window
				var progress = new WorkDeleting(request)
				{
					Owner = owner
				};
				progress.ShowDialog();

				// clear request file
				request.DeleteRequestFile();

				if (!progress.IsResultNoRequested)
				{
					// ResultSucceeded
					dialogResult = progress.IsResultSucceeded;
					// ErrorReceived
					if (progress.IsErrorReceived)
					{
						// dialogResult is already set before this throw, so
						// DeleteAllProposalsFinished still receives the success flag even when the
						// error message is shown.
						throw new System.ApplicationException();
					}
				}
			}
			catch
			{
				var appcaption = LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SHOWCASE;
				var message = LORRIVIO.Properties.Resources.RESX_DLGERROR_ERR_OCCURRED;
				MessageBox.Show(owner, message, appcaption, MessageBoxButton.OK, MessageBoxImage.None);
			}
			finally
			{
				// notify finished request delete proposals
				if(DeleteAllProposalsFinished != null)
				{
					// Handler exceptions are swallowed so that CanQuickMenuExit is still reset
					// below.
					try
					{
						DeleteAllProposalsFinished(dialogResult);
					}
					catch
					{}
				}


				App.CanQuickMenuExit = true;
			}

			// This is true whenever the progress dialog reported a result, even if an error was
			// also received.
			return dialogResult.HasValue;
		}

		#endregion
	}
}
