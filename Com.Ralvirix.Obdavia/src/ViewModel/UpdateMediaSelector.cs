/*
 * Asks the user which media to sync between the local list and the machine list by showing a modal
 * dialog, then turns the outcome into an UpdateSelectionResult. The result is a cancel, an OK
 * carrying the two lists the dialog's view model gathered, or an OK with nothing when the view
 * model says the window need not be shown.
 */
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.View.MainView;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Com.Ralvirix.Obdavia.ViewModel
{
    /// <summary>
    /// Sync時の同期データ選択処理を提供する
    /// </summary>
    public class UpdateMediaSelector : IUpdateSelector
    {
        public UpdateSelectionResult SelectUpdateMedia(MachineSetting machine, IEnumerable<CustomMedia> localMediaList, IEnumerable<CustomMedia> machineMediaList)
        {
            // ToList copies each sequence into a list once, before the dialog receives them.
            MediaSynchronismDataFormView window = new MediaSynchronismDataFormView(localMediaList.ToList(), machineMediaList.ToList(), machine);
            window.Owner = Application.Current.MainWindow;
            MediaSynchronismDataViewModel viewModel = window.DataContext as MediaSynchronismDataViewModel;
            // The view model comes from the window's DataContext, and its IsShowWindow flag
            // chooses between the modal dialog and finishing at once.
            if (viewModel.IsShowWindow == true)
            {
                //画面を表示
                bool result = window.ShowDialog().Value;
                if (result == false)
                {
                    //キャンセルを押されて画面を閉じた
                    return UpdateSelectionResult.CreateCancelResult();
                }
                else
                {
                    //OKを押されて画面を閉じた
                    return UpdateSelectionResult.CreateOkResult(viewModel.UpdateMeidaOnLocal, viewModel.UpdateMediaOnMachine);
                }
            }
            else
            {
                //画面を表示させず同期を処理終了
                window.Close();
                // Two empty lists make an OK result that updates nothing on either side.
                return UpdateSelectionResult.CreateOkResult(new List<CustomMedia>(), new List<CustomMedia>());
            }
        }
    }
}
