/*
 * Exposes three settings of a CustomMedia to a detail page: two numeric adjustment-sheet counts
 * and a three-way correction mode. Every property reads straight through to the media item chosen
 * by a MediaFeatureEnum index, so nothing is cached and the media object holds all state. The
 * numeric setters pass the input through the item's own Min, Max and Round before storing it and
 * raising change notification. The correction mode is a radio choice translated through
 * correctionModelist, a table built in the constructor that maps each displayed Option to the
 * Value written to the media item.
 */
using log4net;
using Com.Ralvirix.Obdavia.ViewModel;
using System.Reflection;
using Com.Ralvirix.Obdavia.Model.Media;
using System;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Lang.Properties;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Utility;
using System.Windows.Controls;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition.DetailSetting
{
    class A2ImagePositionDetailViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        A2ImagePositionDetailView _ownerWindow;
        /// <summary>
        /// Lookup table of the three correction-mode choices. Every CorrectionMode1 property
        /// searches it with List.Find, so it must be filled before any binding reads them, which
        /// the constructor does.
        /// </summary>
        RadioSetting correctionModelist;

        CustomMedia _customMedia;

        #region  noOfAdjustmentSheets1
        public string noOfAdjustmentSheets1Name
        {
            // Builds a label of the form "<resource text> [second-third]" from the item's second
            // and third category ids, calling GetItem once for each id.
            get { return Resources.obdavia_Wizard_setting_item_0051 + " [" + _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).SecondCategoryId+"-"+ _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).ThirdCategoryId+"]"; }
        }
        public string noOfAdjustmentSheets1Unit
        {
            // Unit text puts the item's DefaultValue in parentheses after the resource text, e.g.
            // "<unit> (3)" for a default of 3.
            get { return Resources.obdavia_Wizard_setting_item_0067 + " (" + _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).DefaultValue + ")"; }
        }

        /// <summary>
        /// Max, Min, Round and Step come straight from the media item for binding, and Min, Max and
        /// Round also drive the setter below.
        /// </summary>
        public double noOfAdjustmentSheets1Max
        {
            get { return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).Max; }
        }

        public double noOfAdjustmentSheets1Min
        {
            get { return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).Min; }
        }

        public int noOfAdjustmentSheets1Round
        {
            get { return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).Round; }
        }

        public Double noOfAdjustmentSheets1Step
        {
            get { return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).Step; }
        }

        public Double noOfAdjustmentSheets1
        {
            get
            {
                return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).Value;
            }
            set
            {
                // The equality test uses the raw input, before bounding and rounding, so an entry
                // that adjusts back to the stored value is still written, logged and announced.
                if (noOfAdjustmentSheets1 != value)
                {
                    // AdjustValue receives the item's Min and Max, and its result is rounded to
                    // Round digits; that result, not the typed value, is stored, logged and
                    // announced.
                    value = Utility.MathUtils.Round(Utility.CommonUtils.AdjustValue(value, noOfAdjustmentSheets1Min, noOfAdjustmentSheets1Max), noOfAdjustmentSheets1Round);
                    _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets1).Value = value;
                    log.Info("noOfAdjustmentSheets1: " + value);
                    // The notification carries the property name as a string literal, so renaming
                    // the property means changing this literal too.
                    RaisePropertyChanged("noOfAdjustmentSheets1");
                }
            }
        }
        #endregion


        #region  noOfAdjustmentSheets2
        public string noOfAdjustmentSheets2Name
        {
            get { return Resources.obdavia_Wizard_setting_item_0052 + " [" + _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).SecondCategoryId + "-" + _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).ThirdCategoryId + "]"; }
        }
        public string noOfAdjustmentSheets2Unit
        {
            get { return Resources.obdavia_Wizard_setting_item_0067 + " (" + _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).DefaultValue + ")"; }
        }

        public double noOfAdjustmentSheets2Max
        {
            get { return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).Max; }
        }

        public double noOfAdjustmentSheets2Min
        {
            get { return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).Min; }
        }

        public int noOfAdjustmentSheets2Round
        {
            get { return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).Round; }
        }

        public Double noOfAdjustmentSheets2Step
        {
            get { return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).Step; }
        }

        public Double noOfAdjustmentSheets2
        {
            get
            {
                return _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).Value;
            }
            set
            {
                // Same flow as noOfAdjustmentSheets1, but every lookup uses the
                // NoOfAdjustmentSheets2 item and its own limits.
                if (noOfAdjustmentSheets2 != value)
                {
                    value = Utility.MathUtils.Round(Utility.CommonUtils.AdjustValue(value, noOfAdjustmentSheets2Min, noOfAdjustmentSheets2Max), noOfAdjustmentSheets2Round);
                    _customMedia.GetItem((int)MediaFeatureEnum.NoOfAdjustmentSheets2).Value = value;
                    log.Info("noOfAdjustmentSheets2: " + value);
                    RaisePropertyChanged("noOfAdjustmentSheets2");
                }
            }
        }
        #endregion

       
        #region  CorrectionMode1

        /// <summary>
        /// 获取CorrectionMode1的默认值
        /// </summary>
        private int getcorrectionModeDefaultOptionValue 
        {
            get 
            {
                // Maps the item's DefaultValue to a table entry by stored Value and returns that
                // entry's Option; if no entry has that value, the item's Min is tried instead, and
                // if neither matches, tmp stays null and reading Option throws
                // NullReferenceException.
                var tmp = correctionModelist.Values.Find(x => x.Value == _customMedia.GetItem((int)MediaFeatureEnum.CorrectionMode1).DefaultValue);
                if (tmp == null)
                {
                    tmp = correctionModelist.Values.Find(x => x.Value == _customMedia.GetItem((int)MediaFeatureEnum.CorrectionMode1).Min);
                }
                return tmp.Option;
            }
        }

        /// <summary>
        /// 获取ComboBox项目
        /// </summary>
        public string correctionModeName
        {
            get { return Resources.obdavia_advanced_setting_third_0007 + " [" + _customMedia.GetItem((int)MediaFeatureEnum.CorrectionMode1).SecondCategoryId + "-" + _customMedia.GetItem((int)MediaFeatureEnum.CorrectionMode1).ThirdCategoryId + "]"; }
        }

        public string correctionModeOneDisplayName
        {
            // Display names and images are looked up by Option, so One, Two and Three are the NO,
            // BG and DW choices in that order.
            get { return correctionModelist.Values.Find(x => x.Option == (int)AdjustType.NO).DisplayName; }
        }

        public string correctionModeTwoDisplayName
        {
            get { return correctionModelist.Values.Find(x => x.Option == (int)AdjustType.BG).DisplayName; }
        }

        public string correctionModeThreeDisplayName
        {
            get { return correctionModelist.Values.Find(x => x.Option == (int)AdjustType.DW).DisplayName; }
        }

        public string correctionModeOneImageName
        {
            get { return correctionModelist.Values.Find(x => x.Option == (int)AdjustType.NO).ImageName; }
        }

        public string correctionModeTwoImageName
        {
            get { return correctionModelist.Values.Find(x => x.Option == (int)AdjustType.BG).ImageName; }
        }

        public string correctionModeThreeImageName
        {
            get { return correctionModelist.Values.Find(x => x.Option == (int)AdjustType.DW).ImageName; }
        }

        /// <summary>
        /// Same computation as the private getter, evaluated again on every read.
        /// </summary>
        public int correctionModeDefaultOption => getcorrectionModeDefaultOptionValue;

        /// <summary>
        /// 保存选中值
        /// </summary>
        public int correctionMode
        {
            get 
            {
                // Translates the stored media Value back to its Option; a stored value with no
                // table entry shows the default option instead.
                var tmp= correctionModelist.Values.Find(x => x.Value == _customMedia.GetItem((int)MediaFeatureEnum.CorrectionMode1).Value);
                if (tmp == null)
                {
                    return getcorrectionModeDefaultOptionValue;
                }
                else
                {
                    return tmp.Option;
                }
            }
            set
            {
                // Lookup is by Option, so an Option outside the table leaves tmp null and the next
                // line throws; because BG and DW are crossed in the table, selecting the BG option
                // writes the DW value and the reverse.
                var tmp = correctionModelist.Values.Find(x => x.Option == value);
                if (tmp.Value != _customMedia.GetItem((int)MediaFeatureEnum.CorrectionMode1).Value)
                {
                    // Only the media item changes here; unlike the numeric setters, this path
                    // writes no log entry.
                    _customMedia.GetItem((int)MediaFeatureEnum.CorrectionMode1).Value = tmp.Value;
                    RaisePropertyChanged("correctionMode");
                }
            }
        }
        
        #endregion
        public A2ImagePositionDetailViewModel(A2ImagePositionDetailView view, CustomMedia media)
        {
            _ownerWindow = view;
            _customMedia = media;
            // Option is what the radio buttons bind and Value is what goes into the media item: NO
            // maps to NO, while the BG option stores DW and the DW option stores BG, so every
            // lookup must search the matching field.
            correctionModelist = new RadioSetting()
            {
                Values = new List<ListValue>()
                {
                    new ListValue() { DisplayName = Resources.obdavia_advanced_setting_select_0004, Option = (int)AdjustType.NO, Value = (int)AdjustType.NO,ImageName="icon_image_mark_04.png" },
                    new ListValue() { DisplayName = Resources.obdavia_advanced_setting_select_0086, Option = (int)AdjustType.BG, Value = (int)AdjustType.DW,ImageName="icon_image_mark_02.png" },
                    new ListValue() { DisplayName = Resources.obdavia_advanced_setting_select_0085, Option = (int)AdjustType.DW, Value = (int)AdjustType.BG ,ImageName="icon_image_mark_01.png"}
                }
            };
        }
    }
}
