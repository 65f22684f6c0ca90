namespace Com.Ralvirix.Obdavia.MediaDetail
{
    using Model.Enums;
    using Model.Media;
    using Model.Setting;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Wizard;

    /// <summary>
    /// MediaDetailInfoView.xaml の相互作用ロジック
    /// </summary>
    public partial class MediaDetailInfoView : Window
    {
        private MediaDetailInfoViewModel mediaDetailInfoViewModel;

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="mediaInfo">media information</param>
        /// <param name="machineSetting">machineInfomation</param>
        /// <param name="wizardType">WizardType</param>
        /// <param name="applyChangedToMediaMethod">delegate Method of ApplyChangedToMedia</param>
        /// <param name="isWizardApplyed">if Apply button has been clicked.</param>
        public MediaDetailInfoView(Media mediaInfo, MachineSetting machineSetting, WizardType wizardType,
            NotifyApplyChangedToMediaDelegate applyChangedToMediaMethod = null, NotifyCompletedMediaDelegate completedMedia = null, bool isWizardApplyed = true)
        {
            InitializeComponent();

            // The view model gets this window and needs the generated controls, so it is built
            // after InitializeComponent.
            this.mediaDetailInfoViewModel = new MediaDetailInfoViewModel(this, mediaInfo, machineSetting, wizardType, applyChangedToMediaMethod, completedMedia, isWizardApplyed);
            this.DataContext = this.mediaDetailInfoViewModel;
        }

        /// <summary>
        ///  expand the node of the first item 
        /// </summary>
        /// <param name="sender">treeview</param>
        /// <param name="e">parameter</param>
        /// <remarks> this function is used to active the viewPort</remarks>
        private void CategoryTreeView_Expanded(object sender, RoutedEventArgs e)
        {
            this.mediaDetailInfoViewModel.OnTreeviewItemExpand(sender, e);
        }

        private void categoryTreeView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only keys handled by the tree itself are checked here.
            if (!(sender is TreeView))
            {
                return;
            }

            // If engine parameters cannot be prepared and reflected to the pages, the key is
            // swallowed, so keyboard navigation cannot move to another category.
            if (!this.mediaDetailInfoViewModel.InitializeEngineParamsIfNeededAndReflectToPages())
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs for every close attempt. A non-null DialogResult means the close came from setting
        /// a result, so it goes through without asking the model.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            bool? result = this.DialogResult;
            if (result != null)
            {
                return;
            }

            //cancel button event 
            if (!this.mediaDetailInfoViewModel.TryToCancel())
            {
                e.Cancel = true;
            }
        }
    }
}
