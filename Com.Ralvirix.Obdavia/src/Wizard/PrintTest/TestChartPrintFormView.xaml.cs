/*
 * Shows a modal window for printing a test chart and lets the user step a copy count up or down.
 * The static ShowDialog builds the window, wraps the inputs in a TestChartPrintViewModel, attaches
 * the caller's two notification delegates, makes the view model the binding source and returns the
 * dialog result. Small item classes for combo boxes and two chart view models follow: one for when
 * no chart is selected and one printable chart whose preview image is loaded from a relative
 * resource path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Lang;
using Com.Ralvirix.Obdavia.MediaDetail;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart;

namespace Com.Ralvirix.Obdavia.Wizard.PrintTest
{
    /// <summary>
    /// TestChartPrintFormView.xaml の相互作用ロジック
    /// </summary>
    public partial class TestChartPrintFormView : Window
    {
        /// <summary>
        /// The window creates this view model and is its only owner; the copy-count handlers read
        /// and write it directly.
        /// </summary>
        private TestChartPrintViewModel _viewmodel;

        /// <summary>
        /// Private, so ShowDialog is the only way in. The view model needs the window itself, so it
        /// is built after InitializeComponent, and the delegates are attached before the
        /// DataContext is set.
        /// </summary>
        private TestChartPrintFormView(Window parent, CustomMedia customMedia, MachineSetting machineSetting, string traynumber, WizardType wizardType,
            NotifyApplyChangedToMediaDelegate applyChangedToMediaMethod, MediaDetailInfoViewModel.NotifyMakeDetailWindowAppliedDelegate MakeDetailWindowApplied)
        {
            InitializeComponent();
            this._viewmodel = new TestChartPrintViewModel(this, customMedia, machineSetting, traynumber, wizardType);
            this._viewmodel.NotifyApplyChangedToMedia += applyChangedToMediaMethod;
            this._viewmodel.NotifyMakeDetailWindowApplied += MakeDetailWindowApplied;
            this.DataContext = this._viewmodel;
            this.Owner = parent;
        }

        /// <summary>
        /// MakeDetailWindowApplied may be omitted; adding a null delegate to an event leaves the
        /// event unchanged. This call blocks until the window closes.
        /// </summary>
        public static bool ShowDialog(Window parent, CustomMedia customMedia, MachineSetting machineSetting, string traynumber, WizardType wizardType,
            NotifyApplyChangedToMediaDelegate applyChangedToMediaMethod, MediaDetailInfoViewModel.NotifyMakeDetailWindowAppliedDelegate MakeDetailWindowApplied = null)
        {
            TestChartPrintFormView testchartprintformview = new TestChartPrintFormView(parent, customMedia, machineSetting, traynumber, wizardType, applyChangedToMediaMethod, MakeDetailWindowApplied);
            testchartprintformview.ShowDialog();
            return testchartprintformview.DialogResult.Value;
        }

        //部数入力数値可変コントロール
        private void rpbtnNumberOfCopiesUp_Click(object sender, RoutedEventArgs e)
        {
            int val;
            // Empty text counts as 0, so the first press gives 1.
            if(txtNumberOfCopies.Text != "")
            {
                try
                {
                    val = Convert.ToInt32(txtNumberOfCopies.Text);
                }
                catch
                {
                    // Text that is not a whole number falls back to the view model's count. For
                    // example, "abc" with a stored count of 3 becomes 4.
                    val = this._viewmodel.NumberOfCopies;
                }
            }
            else
            {
                val = 0;
            }
            
            // Up never sets the count above 100: "99" becomes 100, and at "100" nothing changes.
            if(val < 100)
            {
                this.txtNumberOfCopies.Text = Convert.ToString(val + 1);
                this._viewmodel.NumberOfCopies = val + 1;
            }
        }

        //部数入力数値可変コントロール
        private void rpbtnNumberOfCopiesDown_Click(object sender, RoutedEventArgs e)
        {
            int val;
            if (this.txtNumberOfCopies.Text != "")
            {
                try
                {
                    val = Convert.ToInt32(this.txtNumberOfCopies.Text);
                }
                catch
                {
                    val = this._viewmodel.NumberOfCopies;
                }
            }
            else
            {
                // Empty text counts as 1, so the check below leaves both the text and the view
                // model unchanged.
                val = 1;
            }

            // Down never sets the count below 1: "2" becomes 1, and at "1" nothing changes.
            if (val > 1)
            {
                this.txtNumberOfCopies.Text = Convert.ToString(val - 1);
                this._viewmodel.NumberOfCopies = val - 1;
            }
        }

    }
    
    /// <summary>
    /// Pairs the text shown in a combo box with an index value.
    /// </summary>
    internal class ComboboxSetting
    {
        public string DisplayName { get; set; }
        public int SelecttedIndex { get; set;}

    }

    /// <summary>
    /// Same as ComboboxSetting, plus a path to an image shown with the item.
    /// </summary>
    internal class ComboboxSettingWithImage
    {
        public string DisplayName { get; set; }
        public int SelecttedIndex { get; set; }
        public string ImagePath { get; set; }
    }

    /// <summary>
    /// Stands in when no chart is selected. It cannot be printed, shows only the "not selected"
    /// resource text, and reports a thumbnail that exists but has no image.
    /// </summary>
    internal class EmptyChartViewModel : TestChartSettingItemViewModel
    {
        public override bool IsPrintable
        {
            get
            {
                return false;
            }
        }

        public override String TestChartNameTxtBlockText
        {
            get
            {
                return Lang.Properties.Resources.TestChartNoSelectedLblContent;
            }
        }

        public override string PdfSizeTxtBlockText
        {
            get
            {
                return "";
            }
        }

        public override string TestChartTypeTxtBlockText
        {
            get
            {
                return "";
            }
        }

        public override string TestChartPageTxtBlockText
        {
            get
            {
                return "";
            }
        }
        public override bool IsCreatingThumbnail
        {
            get
            {
                return false;
            }
        }

        public override bool ExistsThumbnail { get { return true; } }

        public override System.Windows.Media.Imaging.BitmapSource ImageSourceFile
        {
            get
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Keeps the empty text fields of EmptyChartViewModel but can be printed and has a real preview
    /// image.
    /// </summary>
    internal class DFEChartViewModel : EmptyChartViewModel
    {
        public override bool IsPrintable
        {
            get
            {
                return true;
            }
        }

        public override bool IsCreatingThumbnail
        {
            get
            {
                return false;
            }
        }

        public override bool ExistsThumbnail { get { return true; } }

        public override System.Windows.Media.Imaging.BitmapSource ImageSourceFile
        {
            get
            {
                // A new BitmapImage is made on each read of this property. Nothing is cached.
                return LoadImageFormFile();
            }
        }

        private static System.Windows.Media.Imaging.BitmapSource LoadImageFormFile()
        {
            return new System.Windows.Media.Imaging.BitmapImage(new Uri(ParameterDefine.TrayTestChartSource, UriKind.Relative));
        }
    }
}
