/*
 * Holds bindable state for a radio-group control: an edit-mode flag, visibility, a caption, labels
 * for up to four options and the current option number. Each setter passes its backing field by
 * reference, along with its property name, to ViewModelBase.SetPropertyAndNotify. The name strings
 * repeat the property names, so renaming a property means updating its string too.
 */
using Com.Ralvirix.Obdavia.ViewModel;
using System.ComponentModel;
using System.Windows;

namespace Com.Ralvirix.Obdavia.CustomControl.ViewModel
{
    public class RadioUserControlViewModel : ViewModelBase
    {
        private bool isEditMode = true; // Default is true, so there no need to set value to default for Edit screen.

        public bool IsEditMode
        {
            get
            {
                return isEditMode;
            }

            set
            {
                this.SetPropertyAndNotify<bool>(ref isEditMode, value, "IsEditMode");
            }
        }

        /// <summary>
        /// Left at default(Visibility), which is Visible, so the control shows until this is
        /// changed.
        /// </summary>
        private Visibility visibilityAttribute;

        public Visibility VisibilityAttribute
        {
            get { return visibilityAttribute; }
            set
            {
                this.SetPropertyAndNotify<Visibility>(ref visibilityAttribute, value, "VisibilityAttribute");
            }
        }

        private string displayName;
        public string DisplayName
        {
            get { return displayName; }
            set
            {
                this.SetPropertyAndNotify<string>(ref displayName, value, "DisplayName");
            }
        }

        private string radioButton1DisplayName;
        public string RadioButton1DisplayName
        {
            get { return radioButton1DisplayName; }
            set
            {
                this.SetPropertyAndNotify<string>(ref radioButton1DisplayName, value, "RadioButton1DisplayName");
            }
        }

        private string radioButton2DisplayName;
        public string RadioButton2DisplayName
        {
            get { return radioButton2DisplayName; }
            set
            {
                this.SetPropertyAndNotify<string>(ref radioButton2DisplayName, value, "RadioButton2DisplayName");
            }
        }

        private string radioButton3DisplayName;
        public string RadioButton3DisplayName
        {
            get { return radioButton3DisplayName; }
            set
            {
                this.SetPropertyAndNotify<string>(ref radioButton3DisplayName, value, "RadioButton3DisplayName");
            }
        }

        /// <summary>
        /// A fourth label slot, kept even though the radio controls shown expose at most three
        /// labels.
        /// </summary>
        private string radioButton4DisplayName;
        public string RadioButton4DisplayName
        {
            get { return radioButton4DisplayName; }
            set
            {
                this.SetPropertyAndNotify<string>(ref radioButton4DisplayName, value, "RadioButton4DisplayName");
            }
        }

        /// <summary>
        /// Starts at 1 rather than int's default of 0, so a new view model reports option 1 before
        /// anything is assigned.
        /// </summary>
        private int currentOption = 1;
        public int CurrentOption
        {
            get { return currentOption; }
            set
            {
                this.SetPropertyAndNotify<int>(ref currentOption, value, "CurrentOption");
            }
        }

    }
}
