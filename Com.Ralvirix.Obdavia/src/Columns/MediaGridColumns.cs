using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Com.Ralvirix.Obdavia.AttachedProperties;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;

namespace Com.Ralvirix.Obdavia.Columns
{
    /// <summary>
    /// The text columns of the media grids (local catalog and download view). Each column is
    /// named with its ColumnKey, shows a MediaGridviewItemSourceViewModel property and, when the
    /// column can be filtered, has a filter button in its header that runs the grid view model's
    /// FilterCommand with the key and shows the view model's filter icon of the column.
    /// </summary>
    public static class MediaGridColumns
    {
        /// <summary>Key, row property, filter icon property of the view model (null: no filter button).</summary>
        private static readonly List<KeyValuePair<ColumnKey, string[]>> _columns = new List<KeyValuePair<ColumnKey, string[]>>
        {
            column(ColumnKey.Id, "MediaId", null),
            column(ColumnKey.UserRegistrationName, "UserRegisName", "UserRegistMediaFilterIconImage"),
            column(ColumnKey.CustomPaperId, "CustomPaperId", "CustomPaperIdFilterIconImage"),
            column(ColumnKey.Vendor, "Vendor", "AuthorFilterIconImage"),
            column(ColumnKey.MakerName, "MakerName", "MakerNameFilterIconImage"),
            column(ColumnKey.PaperSize, "PaperSizeCode", "SizeFilterIconImage"),
            column(ColumnKey.Weight, "PaperWeight", "WeightRangeFilterIconImage"),
            column(ColumnKey.Thickness, "PaperThickness", "ThicknessRangeFilterIconImage"),
            column(ColumnKey.ModelName, "ModelName", "ModelNameFilterIconImage"),
            column(ColumnKey.Status, "State", "StateFilterIconImage"),
            column(ColumnKey.MachineName, "MachineName", "MachineNameFilterIconImage"),
            column(ColumnKey.TrayNumber, "TrayNumber", "TrayNumberFilterIconImage"),
            column(ColumnKey.PaperType, "PaperType", "PaperTypeFilterIconImage"),
            column(ColumnKey.Color, "Color", "ColorFilterIconImage"),
            column(ColumnKey.Coated, "PaperCoated", "CoatedpaperFilterIconImage"),
            column(ColumnKey.Textured, "TexturesSetting", "TexturedFilterIconImage"),
            column(ColumnKey.PrePunched, "Punched", "PunchedFilterIconImage"),
            column(ColumnKey.SerialNumber, "PaperSeriaNumber", "PaperSeriaNumberFilterIconImage"),
            column(ColumnKey.MediaName, "MediaName", "MasterMediaNameFilterIconImage"),
            column(ColumnKey.Notes1, "UserSpecific1", "UserSpecific1FilterIconImage"),
            column(ColumnKey.Notes2, "UserSpecific2", "UserSpecific2FilterIconImage"),
        };

        private static KeyValuePair<ColumnKey, string[]> column(ColumnKey key, string path, string filterIcon)
        {
            return new KeyValuePair<ColumnKey, string[]>(key, new[] { path, filterIcon });
        }

        /// <summary>
        /// Adds the text columns after the columns the grid already has (the check box column
        /// first, then the status image columns).
        /// </summary>
        public static void AddTo(DataGrid dataGrid)
        {
            foreach (KeyValuePair<ColumnKey, string[]> c in _columns)
            {
                var header = new StackPanel { Orientation = Orientation.Horizontal };
                header.Children.Add(new TextBlock { Text = c.Key.GetConfig().DisplayName });
                if (c.Value[1] != null)
                {
                    var button = new Button { CommandParameter = c.Key };
                    button.SetBinding(Button.CommandProperty, gridBinding("DataContext.FilterCommand"));
                    var icon = new Image { Width = 12, Height = 12 };
                    icon.SetBinding(Image.SourceProperty, gridBinding("DataContext." + c.Value[1]));
                    button.Content = icon;
                    header.Children.Add(button);
                }
                var gridColumn = new DataGridTextColumn
                {
                    Binding = new Binding(c.Value[0]) { Mode = BindingMode.OneWay },
                    SortMemberPath = c.Value[0],
                    Header = header,
                };
                DataGridColumnProperty.SetName(gridColumn, c.Key);
                dataGrid.Columns.Add(gridColumn);
            }
        }

        private static Binding gridBinding(string path)
        {
            return new Binding(path) { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGrid), 1) };
        }
    }
}
