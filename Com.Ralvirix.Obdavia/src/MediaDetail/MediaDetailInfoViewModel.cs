namespace Com.Ralvirix.Obdavia.MediaDetail
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Com.Ralvirix.Obdavia.Logic;
    using Com.Ralvirix.Obdavia.MediaDetail.Engine;
    using Com.Ralvirix.Obdavia.MediaDetail.ExControl;
    using Com.Ralvirix.Obdavia.Model.Common;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Media;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Service;
    using Com.Ralvirix.Obdavia.Utility;
    using Com.Ralvirix.Obdavia.ViewModel;
    using Com.Ralvirix.Obdavia.Wizard;
    using log4net;

    /// <summary>
    /// View model of the media detail window: one page per category of the media (the catalog
    /// page, and the extended control page for a Kurofune media), shown for the category
    /// selected in the tree. The pages edit a copy of the media; OK hands the copy to the wizard
    /// that opened the window, or saves it to the machine and the local store.
    /// </summary>
    public class MediaDetailInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// Tells the owner of a test print whether the detail window's changes were applied.
        /// </summary>
        public delegate void NotifyMakeDetailWindowAppliedDelegate(bool isApplied);

        private static readonly ILog log = LogManager.GetLogger(typeof(MediaDetailInfoViewModel));

        private readonly MediaDetailInfoView _window;
        private readonly Media _media;
        private readonly WizardType _wizardType;
        private readonly NotifyApplyChangedToMediaDelegate _applyChangedToMedia;
        private readonly NotifyCompletedMediaDelegate _completedMedia;
        private readonly bool _isWizardApplyed;
        private readonly CustomMediaLogic _customMediaLogic;
        private readonly EngineParamsInitController _engineParamsInitController;
        private readonly List<MediaDetailTreeViewItemViewModel> _nodes = new List<MediaDetailTreeViewItemViewModel>();
        private MediaDetailTreeViewItemViewModel _currentNode;
        private object _detailContent;
        private bool _isEditing;
        private string _searchText;
        private DelegateCommand _searchCommand;
        private DelegateCommand _editCommand;
        private DelegateCommand _applyCommand;
        private DelegateCommand _cancelCommand;
        private IDialogService _dialogService;

        /// <param name="window">The detail window.</param>
        /// <param name="media">Media to show; a copy is edited. Null shows no category.</param>
        /// <param name="machineSetting">Machine of the media, or null.</param>
        /// <param name="wizardType">ViewReference shows the media read-only.</param>
        /// <param name="applyChangedToMedia">From a wizard: applies the wizard's media to the machine.</param>
        /// <param name="completedMedia">From a wizard: takes the edited media over.</param>
        /// <param name="isWizardApplyed">True when the wizard has already applied its media to the machine,
        /// so the edited media is applied again.</param>
        public MediaDetailInfoViewModel(MediaDetailInfoView window, Media media, MachineSetting machineSetting, WizardType wizardType,
            NotifyApplyChangedToMediaDelegate applyChangedToMedia, NotifyCompletedMediaDelegate completedMedia, bool isWizardApplyed)
        {
            using (dev.LogMethod(log, ".ctor"))
            {
                _window = window;
                _wizardType = wizardType;
                _applyChangedToMedia = applyChangedToMedia;
                _completedMedia = completedMedia;
                _isWizardApplyed = isWizardApplyed;
                _media = (Media)media?.Clone();
                _customMediaLogic = new CustomMediaLogic(wizardType, DialogService, window);
                CategoryRoot = new ObservableCollection<MediaDetailTreeViewItemViewModel>();
                if (_media == null)
                {
                    return;
                }

                MediaCatalogControlInfoPage catalogPage = new MediaCatalogControlInfoPage(_media, wizardType, machineSetting);
                addCategory(catalogPage);
                if (_media is KurofuneMedia)
                {
                    addCategory(new MediaDetailKurofuneExControlPage((KurofuneMedia)_media, wizardType));
                }
                _engineParamsInitController = new EngineParamsInitController(wizardType, (IEngineParamsInitRelatedModel)catalogPage.DataContext);

                // A wizard opens the window to edit its media at once.
                if (_completedMedia != null && CanEdit)
                {
                    EditData(null);
                }
                _nodes[0].IsSelected = true;
            }
        }

        public IDialogService DialogService
        {
            get { return _dialogService ?? (_dialogService = new DialogService()); }
            set { _dialogService = value; }
        }

        /// <summary>Result of saving the media; a failure until OK saved a custom media.</summary>
        public RegistrationResult RegistrationResult { get; private set; } = RegistrationResult.Failure();

        /// <summary>The categories shown in the tree.</summary>
        public ObservableCollection<MediaDetailTreeViewItemViewModel> CategoryRoot { get; private set; }

        /// <summary>The page of the selected category.</summary>
        public object DetailContent
        {
            get { return _detailContent; }
            private set { SetPropertyAndNotify(ref _detailContent, value); }
        }

        public bool IsEditing
        {
            get { return _isEditing; }
            private set { SetPropertyAndNotify(ref _isEditing, value); }
        }

        /// <summary>Only a custom media opened for editing can be edited.</summary>
        public bool CanEdit
        {
            get { return _media is CustomMedia && _wizardType != WizardType.ViewReference; }
        }

        public string SearchText
        {
            get { return _searchText; }
            set { SetPropertyAndNotify(ref _searchText, value); }
        }

        /// <summary>Selects the first category whose page holds the searched text.</summary>
        public DelegateCommand SearchCommand
        {
            get { return _searchCommand ?? (_searchCommand = new DelegateCommand(search)); }
        }

        public DelegateCommand EditCommand
        {
            get { return _editCommand ?? (_editCommand = new DelegateCommand(EditData, o => CanEdit && !IsEditing)); }
        }

        public DelegateCommand ApplyCommand
        {
            get { return _applyCommand ?? (_applyCommand = new DelegateCommand(apply, o => IsEditing)); }
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new DelegateCommand(o =>
                {
                    if (TryToCancel())
                    {
                        _window.DialogResult = false;
                    }
                }));
            }
        }

        /// <summary>
        /// Shows the page of a category when its item is expanded in the tree.
        /// </summary>
        public void OnTreeviewItemExpand(object sender, RoutedEventArgs e)
        {
            MediaDetailTreeViewItemViewModel node = (e.OriginalSource as TreeViewItem)?.DataContext as MediaDetailTreeViewItemViewModel;
            if (node != null && node.ViewPage != null)
            {
                node.IsSelected = true;
            }
        }

        /// <summary>
        /// Before another category is shown: when a paper property the engine parameters depend
        /// on changed, asks whether to initialize them and refreshes the pages. False when the
        /// user declines, and the category must not change.
        /// </summary>
        public bool InitializeEngineParamsIfNeededAndReflectToPages()
        {
            if (_engineParamsInitController == null)
            {
                return true;
            }
            EngineParamsInitController.CommitToInitializeEngineParamsIfNeededResult result = _engineParamsInitController.CommitToInitializeEngineParamsIfNeeded();
            if (result == EngineParamsInitController.CommitToInitializeEngineParamsIfNeededResult.Cancel)
            {
                return false;
            }
            if (result == EngineParamsInitController.CommitToInitializeEngineParamsIfNeededResult.Initialized)
            {
                foreach (IDetailViewModel page in detailViewModels())
                {
                    page.RefreshControls();
                }
            }
            return true;
        }

        /// <summary>
        /// Undoes what was applied to the machine from this window. False when that fails and
        /// the window must stay open.
        /// </summary>
        public bool TryToCancel()
        {
            if (!_customMediaLogic.CancelCustomMedia(_media as CustomMedia))
            {
                return false;
            }
            release();
            return true;
        }

        private void addCategory(Page page)
        {
            IDetailViewModel detail = (IDetailViewModel)page.DataContext;
            MediaDetailTreeViewItemViewModel node = new MediaDetailTreeViewItemViewModel(new TreeNode { Name = detail.GetTitle() });
            node.ViewPage = page;
            node.PropertyChanged += node_PropertyChanged;
            _nodes.Add(node);
            CategoryRoot.Add(node);
        }

        private void node_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MediaDetailTreeViewItemViewModel node = (MediaDetailTreeViewItemViewModel)sender;
            if (e.PropertyName != "IsSelected" || !node.IsSelected || node == _currentNode)
            {
                return;
            }
            if (_currentNode != null && !InitializeEngineParamsIfNeededAndReflectToPages())
            {
                node.IsSelected = false;
                _currentNode.IsSelected = true;
                return;
            }
            _currentNode = node;
            DetailContent = node.ViewPage;
        }

        private IEnumerable<IDetailViewModel> detailViewModels()
        {
            return _nodes.Select(x => (IDetailViewModel)((Page)x.ViewPage).DataContext);
        }

        private void EditData(object parameter)
        {
            foreach (IDetailViewModel page in detailViewModels())
            {
                page.EditData();
            }
            IsEditing = true;
        }

        private void search(object parameter)
        {
            MediaDetailTreeViewItemViewModel found = _nodes.FirstOrDefault(x => x.MatchContent(SearchText));
            if (found != null)
            {
                found.IsSelected = true;
            }
        }

        private void apply(object parameter)
        {
            using (dev.LogMethod(log, "apply"))
            {
                if (!InitializeEngineParamsIfNeededAndReflectToPages())
                {
                    return;
                }
                foreach (MediaDetailTreeViewItemViewModel node in _nodes)
                {
                    if (!((IDetailViewModel)((Page)node.ViewPage).DataContext).ApplyChanged())
                    {
                        node.IsSelected = true;
                        return;
                    }
                }

                if (_completedMedia != null)
                {
                    // The wizard takes the edited media over, and applies it again when it had
                    // already applied its media.
                    if (!_completedMedia(_media, _window)
                        || (_isWizardApplyed && _applyChangedToMedia != null && !_applyChangedToMedia()))
                    {
                        return;
                    }
                }
                else
                {
                    RegistrationResult = _customMediaLogic.SaveCustomMedia((CustomMedia)_media);
                    if (!RegistrationResult.Status)
                    {
                        return;
                    }
                }
                release();
                _window.DialogResult = true;
            }
        }

        private void release()
        {
            _engineParamsInitController?.Dispose();
            foreach (IDetailViewModel page in detailViewModels())
            {
                page.Dispose();
            }
        }
    }
}
