/*
 * Setting Attach to true hooks the box's PasswordChanged event, so each edit in the box is copied
 * into the attached Password, which a binding carries to the view model. A value set from outside
 * goes the other way, through OnPasswordChanged into the box. The private IsUpdating flag marks
 * the copy from the box so that it is not written back.
 */
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.AttachedProperties
{
    /// <summary>
    /// Makes PasswordBox.Password bindable: with Attach set, the attached Password follows what
    /// is typed, and a value set from the view model (for example clearing it) is shown.
    /// </summary>
    public class PasswordBoxProperty
    {
        /// <summary>
        /// Only on a PasswordBox does a change of Attach do anything; on any other element the
        /// value is stored and nothing is hooked.
        /// </summary>
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach",
            typeof(bool),
            typeof(PasswordBoxProperty),
            new PropertyMetadata(false, OnAttachChanged));

        /// <summary>
        /// Binds two-way by default, so a XAML binding to it needs no Mode to carry the typed text
        /// to the view model.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached(
            "Password",
            typeof(string),
            typeof(PasswordBoxProperty),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordChanged));

        /// <summary>
        /// Private, and true only while OnPasswordBoxPasswordChanged copies the box's text into
        /// Password.
        /// </summary>
        private static readonly DependencyProperty IsUpdatingProperty = DependencyProperty.RegisterAttached(
            "IsUpdating",
            typeof(bool),
            typeof(PasswordBoxProperty),
            new PropertyMetadata(false));

        public static bool GetAttach(DependencyObject obj)
        {
            return (bool)obj.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject obj, bool value)
        {
            obj.SetValue(AttachProperty, value);
        }

        public static string GetPassword(DependencyObject obj)
        {
            return (string)obj.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject obj, string value)
        {
            obj.SetValue(PasswordProperty, value);
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = d as PasswordBox;
            if (passwordBox == null)
            {
                return;
            }
            // Unhooking first keeps a single handler when Attach is set to true twice, and leaves
            // the box unhooked when it turns false.
            passwordBox.PasswordChanged -= OnPasswordBoxPasswordChanged;
            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += OnPasswordBoxPasswordChanged;
            }
        }

        private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = d as PasswordBox;
            // A change that comes from typing is already in the box; writing it back would move
            // the caret to the start.
            if (passwordBox == null || (bool)passwordBox.GetValue(IsUpdatingProperty))
            {
                return;
            }
            // A null from the view model clears the box rather than failing.
            passwordBox.Password = (string)e.NewValue ?? string.Empty;
        }

        private static void OnPasswordBoxPasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = (PasswordBox)sender;
            // OnPasswordChanged runs inside the SetPassword call below whenever the value differs,
            // so the flag has to be set first.
            passwordBox.SetValue(IsUpdatingProperty, true);
            SetPassword(passwordBox, passwordBox.Password);
            // Cleared again so that later values from the view model reach the box.
            passwordBox.SetValue(IsUpdatingProperty, false);
        }
    }
}
