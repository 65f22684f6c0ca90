/*
 * Shows a modal dialog for adding or editing one user; the editing logic lives in a view model
 * built from the owner window, the user, the provider capabilities and the validation callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;
using System.Windows.Media.Effects;

namespace Com.Ralvirix.Obdavia.Authentication.UserManagement
{
	public partial class UserEditView : Window
	{
		private UserEditView(Window ownerWindow, User user, AuthenticationProviderCapabilities capabilities, Func<User, bool> validateCallback)
		{
			InitializeComponent();
			Owner = ownerWindow;
			this.DataContext = new UserEditViewModel(this, user, capabilities, validateCallback);
		}

		/// <summary>
		/// Returns null when the dialog is cancelled, otherwise the view model's user; the add flow
		/// passes a null user.
		/// </summary>
		public static User ShowUserEditDialog(Window ownerWindow, User user, AuthenticationProviderCapabilities capabilities, Func<User, bool> validateCallback)
		{
			var view = new UserEditView(ownerWindow, user, capabilities, validateCallback);

			if (!view.ShowDialog().Value)
			{
				return null;
			}
			return ((UserEditViewModel)view.DataContext).User;
		}
	}
}
