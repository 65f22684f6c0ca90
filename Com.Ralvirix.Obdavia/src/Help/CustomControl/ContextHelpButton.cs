/*
 * A templated control whose template supplies a Button named HelpButton. Clicking that button
 * opens the file named in HelpFileName through ContextHelp.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Help.CustomControl {
    public class ContextHelpButton: Control {
        public static readonly DependencyProperty HelpFileNameProperty =
            DependencyProperty.Register("HelpFileName", typeof(String), typeof(ContextHelpButton), new PropertyMetadata(null));

        private Button _helpButton;

        /// <summary>
        /// Points the default style key at this type, so WPF takes its template from the theme
        /// style for ContextHelpButton.
        /// </summary>
        static ContextHelpButton() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ContextHelpButton), new FrameworkPropertyMetadata(typeof(ContextHelpButton)));
        }

        public string HelpFileName {
            get { return (string)GetValue(HelpFileNameProperty); }
            set { SetValue(HelpFileNameProperty, value); }
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e) {
            ContextHelp.OpenHelp(HelpFileName);
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // A template can be applied more than once. The handler is therefore removed from the
            // old button before the new part is wired, and a template without the part leaves the
            // control with no click handling.
            if (_helpButton != null) {
                _helpButton.Click -= HelpButton_Click;
            }
            _helpButton = GetTemplateChild("HelpButton") as Button;
            if (_helpButton != null) {
                _helpButton.Click += HelpButton_Click;
            }
        }
    }
}
