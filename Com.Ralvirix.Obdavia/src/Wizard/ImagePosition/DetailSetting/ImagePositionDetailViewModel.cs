using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition.DetailSetting
{
    /// <summary>
    /// View model of the image position detail dialog: shows the automatic image registration
    /// settings page of the media's machine (A2 or T3). The pages edit the media's items directly;
    /// OK closes the dialog.
    /// </summary>
    internal class ImagePositionDetailViewModel : ViewModelBase
    {
        private readonly ImagePositionDetailView _view;
        private DelegateCommand _okBtnCommand;

        public ImagePositionDetailViewModel(ImagePositionDetailView view, CustomMedia media)
        {
            _view = view;
            switch (media.Machine)
            {
                case MachineType.AndromedaP2:
                    ViewContent = new A2ImagePositionDetailView(media);
                    break;
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    ViewContent = new T3ImagePositionDetailView(media);
                    break;
                default:
                    // Only these models offer automatic image registration (the magnification page
                    // hides the button for the others).
                    throw new System.NotSupportedException();
            }
        }

        public Page ViewContent { get; private set; }

        public DelegateCommand OkBtnCommand
        {
            get { return _okBtnCommand ?? (_okBtnCommand = new DelegateCommand(o => _view.DialogResult = true)); }
        }
    }
}
