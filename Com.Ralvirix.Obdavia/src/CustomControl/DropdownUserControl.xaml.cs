/*
 * A WPF user control that shows a drop-down setting as a labelled combo box. Setup fills the combo
 * box from the setting's values, selects the entry whose value equals the current value, then
 * calls SetupDefault. SetupDefault bolds the item holding the default value, and bolds the box
 * itself when that item is selected. Each later selection change bolds or unbolds the box the same
 * way and reports the chosen entry's value through OnValueChanged. SetupDefault needs the setting
 * and items that Setup stores.
 */
using log4net;
using Com.Ralvirix.Obdavia.Lang.Properties;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.CustomControl
{
	public partial class DropdownUserControl : UserControl
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(DropdownUserControl));

		/// <summary>
		/// Called with this control, the setting's ItemId and the chosen value; while it is null,
		/// selection changes are ignored.
		/// </summary>
		public OnNotifyChanged OnValueChanged;

		/// <summary>
		/// Stays null until Setup runs, and the selection handler does nothing while it is null.
		/// </summary>
		private DropDownSetting _setting;
		/// <summary>
		/// Compared against entry values to decide whether the box is shown in bold.
		/// </summary>
		private double _defaultValue = 0;

		public DropdownUserControl()
		{
			InitializeComponent();
		}

		#region Properties
		public int DisplayNameWidth
		{
			get { return (int)GetValue(DisplayNameWidthProperty); }
			set { SetValue(DisplayNameWidthProperty, value); }
		}
		public static readonly DependencyProperty DisplayNameWidthProperty =
			DependencyProperty.Register("DisplayNameWidth", typeof(int), typeof(DropdownUserControl), new UIPropertyMetadata(0));

		public string DisplayName
		{
			get { return (string)GetValue(DisplayNameProperty); }
			set { SetValue(DisplayNameProperty, value); }
		}
		public static readonly DependencyProperty DisplayNameProperty =
			DependencyProperty.Register("DisplayName", typeof(string), typeof(DropdownUserControl), new UIPropertyMetadata(null));

		public int Option
		{
			get { return (int)GetValue(CurrentOptionProperty); }
			set {
				SetValue(CurrentOptionProperty, value);
				// Only assignments through this wrapper are logged; WPF bindings call SetValue
				// directly and skip this setter.
				if (!string.IsNullOrEmpty(this.DisplayName))
				{
					log.Info(this.DisplayName + ": " + value);
				}
			}
		}
		public static readonly DependencyProperty CurrentOptionProperty =
			DependencyProperty.Register("Option", typeof(int), typeof(DropdownUserControl), new UIPropertyMetadata(0));

		public static readonly DependencyProperty DefaultOptionProperty =
			DependencyProperty.Register("DefaultOption", typeof(int), typeof(DropdownUserControl), new UIPropertyMetadata(0));

		public void Setup(SettingBase setting, double currentValue, double defaultValue)
		{
			this._setting = setting as DropDownSetting;
			// Sorts the setting's own list in place, so item order follows the values' CompareTo
			// order.
			this._setting.Values.Sort((x, y) => x.CompareTo(y));

			foreach (ListValue lv in _setting.Values)
			{
				// Each item's text is the localized resource looked up by the entry's DisplayName
				// key.
				cb.Items.Add(new ComboBoxItem
				{
					Content = Lang.Properties.Resources.ResourceManager.GetString(lv.DisplayName),
				});
			}

			ListValue currentListValue = this._setting.Values.Find(x => x.Value == currentValue);

			// The entry's Option is used as an item index; when no entry matches or Option is out
			// of range, the selection is left as it was.
			if (currentListValue != null && currentListValue.Option >= 0 && currentListValue.Option < cb.Items.Count) {
				this.cb.SelectedIndex = currentListValue.Option;
			}
			this.SetupDefault(defaultValue);
		}

		public void SetupDefault(double defaultValue)
		{
			this._defaultValue = defaultValue;
			ListValue defaultListValue = this._setting.Values.Find(x => x.Value == defaultValue);

			if (defaultListValue != null)
			{
				if (defaultListValue.Option >= 0 && defaultListValue.Option < cb.Items.Count)
				{
					// Resetting every item first leaves only one item bold when SetupDefault is
					// called again.
					foreach (ComboBoxItem item in cb.Items)
					{
						item.FontWeight = FontWeights.Normal;
					}
					var selectedItem = cb.Items[defaultListValue.Option] as ComboBoxItem;
					selectedItem.FontWeight = FontWeights.Bold;
				}
				// For example, with the default at Option 2 and SelectedIndex 2, the closed box
				// shows bold.
				if (this.cb.SelectedIndex == defaultListValue.Option)
				{
					this.cb.FontWeight = FontWeights.Bold;
				}
				else
				{
					this.cb.FontWeight = FontWeights.Normal;
				}
			}
		}

		#endregion
		#region Control Events
		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (this.OnValueChanged != null && this._setting != null)
			{
				ListValue listValue = _setting.Values.Find(x => x.Option == this.Option);
				if (listValue.Value == this._defaultValue)
				{
					this.cb.FontWeight = FontWeights.Bold;
				}
				else
				{
					this.cb.FontWeight = FontWeights.Normal;
				}
				// Reports the entry's value, not its index.
				this.OnValueChanged(this, this._setting.ItemId, listValue.Value);
			}
		}
		#endregion
	}
}
