/*
 * Backs a column-picker dialog. The constructor copies the given items into an observable list,
 * counts how many are already checked, and sets the check-all flag from that count. The row and
 * check-all commands then keep that count and the flag in step as boxes are ticked. OK is enabled
 * only while at least one row is checked, and it closes the owner window with a true dialog
 * result. The collection is new, but its items are the caller's ColumnSelectionItem objects, so
 * every selection change made here shows on those same objects.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonResources = Com.Ralvirix.Obdavia.Lang.Properties.Resources;

using Com.Ralvirix.Obdavia.Columns;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    public class DetailDisplaySettingViewModel : ViewModelBase
    {
        private ObservableCollection<ColumnSelectionItem> _itemSources;

        private ColumnSelectionItem _selectedItem;

        /// <summary>
        /// OK only closes something once this is set; apply does nothing while it is null.
        /// </summary>
        private Window _ownerWindow;

        public Window OwnerWindow
        {
            get { return _ownerWindow; }
            set
            {
                _ownerWindow = value;
            }
        }

        //Check All Checkbox
        private bool _isCheckAll;
        /// <summary>
        /// Running number of checked rows. CellCheckBox compares it with ItemSources.Count to
        /// decide when to tick the check-all box, so it has to match the items' IsSelected flags.
        /// </summary>
        private long _countIsCheckNuber;
        private DelegateCommand _checkAllComand;
        private DelegateCommand _cellCheckCommand;

        /// <summary>
        /// DisplaySelection gets the display-setting title and message; any other type value gets
        /// the search-option pair.
        /// </summary>
        public DetailDisplaySettingViewModel(IEnumerable<ColumnSelectionItem> props, SearchOptionDisplayType type)
        {
            if (type == SearchOptionDisplayType.DisplaySelection)
            {
                this.DetailDisplaySettingWindowTitle = CommonResources.MediaDisplaySettingScreenTitle;
                this.SelectionLabelContent = CommonResources.MediaDisplaySettingScreenMessage;
            }
            else
            {
                this.DetailDisplaySettingWindowTitle = CommonResources.MediaSearchOptionScreenTitle;
                this.SelectionLabelContent = CommonResources.MediaSearchOptionScreenMessage;
            }
            ItemSources = new ObservableCollection<ColumnSelectionItem>(props);
            // Example: with 5 items of which 3 are selected the count is 3 and IsCheckAll is
            // false, and with all 5 selected it is true. An empty list gives 0 == 0, so the
            // check-all box starts ticked.
            _countIsCheckNuber = ItemSources.Where(x => x.IsSelected).Count();
            IsCheckAll = (_countIsCheckNuber == ItemSources.Count);
        }

        public string DetailDisplaySettingWindowTitle { get; set; }

        public string SelectionLabelContent { get; set; }

        public ObservableCollection<ColumnSelectionItem> ItemSources
        {
            get { return _itemSources; }
            set
            {
                SetPropertyAndNotify(ref _itemSources, value);
            }
        }

        public ColumnSelectionItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                SetPropertyAndNotify(ref _selectedItem, value);
            }
        }

        private DelegateCommand okCommand;

        public DelegateCommand OkCommand
        {
            get
            {
                if (okCommand == null)
                    okCommand = new DelegateCommand(apply, (o) => { return ItemSources.Any(x => x.IsSelected); });
                return okCommand;
            }
        }

        /// <summary>
        /// Setting DialogResult on a window shown with ShowDialog closes it and returns true to
        /// whoever opened it.
        /// </summary>
        private void apply(object obj)
        {
            if (this._ownerWindow != null)
                this._ownerWindow.DialogResult = true;
        }

        public bool IsCheckAll
        {
            get
            {
                return this._isCheckAll;
            }
            set
            {
                SetPropertyAndNotify(ref _isCheckAll, value);
            }
        }

        public string CheckAllCbbContent { get; set; }
        
        public DelegateCommand CheckAllComand
        {
            get
            {
                if (_checkAllComand == null)
                {
                    _checkAllComand = new DelegateCommand(CheckAllRow);
                }
                return _checkAllComand;
            }
        }

        public DelegateCommand CellCheckCommand
        {
            get
            {
                if (_cellCheckCommand == null)
                {
                    _cellCheckCommand = new DelegateCommand(CellCheckBox);
                }
                return _cellCheckCommand;
            }
        }

        /// <summary>
        /// Reads the new state from IsCheckAll rather than from sender, so it relies on the
        /// check-all box having written its value into IsCheckAll before the command runs. The
        /// count becomes either every row or zero. On an empty list the loop body never runs and
        /// the count is left as it was.
        /// </summary>
        private void CheckAllRow(object sender)
        {
            foreach (var item in this.ItemSources)
            {
                item.IsSelected = IsCheckAll;
                _countIsCheckNuber = IsCheckAll ? this.ItemSources.Count :0;
            }
        }

        private void CellCheckBox(object sender)
        {
            // The cast requires sender to be a CheckBox. Unchecking a row always clears check-all.
            // Any other state, including a null IsChecked, falls to the increment branch.
            if (((CheckBox)sender).IsChecked == false)
            {
                IsCheckAll = false;
                _countIsCheckNuber--;
            }
            else
            {
                _countIsCheckNuber++;
                // Example: with 5 rows and 4 checked, ticking the fifth raises the count to 5,
                // which equals Count, so check-all becomes ticked.
                if (_countIsCheckNuber == this.ItemSources.Count)
                    IsCheckAll = true;
            }

        }
    }
    /// <summary>
    /// Pairs one column with its selection flag for a row of the picker. DisplayName is read
    /// straight through from the wrapped column.
    /// </summary>
    public class ColumnSelectionItem : ViewModelBase
    {
        MediaPropertyColumn _column;

        bool _isSelected;

        public string DisplayName
        {
            get { return _column.DisplayName; }
        }

        public ColumnSelectionItem(MediaPropertyColumn column, bool defaultSelection)
        {
            this._column = column;
            this._isSelected = defaultSelection;
        }

        public MediaPropertyColumn Column
        {
            get { return _column; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                SetPropertyAndNotify(ref _isSelected, value);
            }
        }

        /// <summary>
        /// Hands the column and its current flag to an action the caller supplies, so the caller
        /// decides what being selected means.
        /// </summary>
        public void ApplyToColumn(System.Action<MediaPropertyColumn, bool> action)
        {
            action(this.Column, this.IsSelected);
        }
    }
}
