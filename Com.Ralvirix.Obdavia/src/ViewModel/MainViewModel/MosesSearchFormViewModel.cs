/*
 * Holds the bindable state of a search prompt window: its heights, image visibility, cancel button
 * text and message text, with both texts defaulting to localized resources. Setting
 * ImageVisibility also resizes the window through ScreenHeight.
 */
using Com.Ralvirix.Obdavia.Lang.Properties;
using System.Windows;
using System;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    public class MosesSearchFormViewModel : ViewModelBase
    {
        private double messageHeight = 30;
        /// <summary>
        /// 295 is the height used when the image is visible. default(Visibility) is Visible, so the
        /// initial state is consistent.
        /// </summary>
        private double screenHeight = 295;

        public double ScreenHeight
        {
            get { return this.screenHeight; }
            set { this.SetPropertyAndNotify(ref this.screenHeight, value, "ScreenHeight"); }
        }

        public double MessageHeight
        {
            get { return this.messageHeight; }
            set { this.SetPropertyAndNotify(ref this.messageHeight, value, "MessageHeight"); }
        }


        private Visibility imageVisibility;

        public Visibility ImageVisibility
        {
            get { return imageVisibility; }
            set
            {
                // This notifies the visibility change first, and the ScreenHeight assignment then
                // raises a second notification.
                this.SetPropertyAndNotify(ref this.imageVisibility, value, "ImageVisibility");
                // Hidden and Collapsed both give the smaller height of 176.
                if ((value == Visibility.Visible))
                {
                    this.ScreenHeight = 295;
                }
                else
                {
                    this.ScreenHeight = 176;
                }
            }
        }


        private String cancelBtnContent = Resources.CancelBtnContent;
        public String CancelBtnContent
        {
            get
            {
                return this.cancelBtnContent;
            }
            set
            {
                this.SetPropertyAndNotify(ref this.cancelBtnContent, value, "CancelBtnContent");
            }
        }

        private String messageContent = Resources.MSG_0080_MosesSeachSettingPaperIntoSensor;
        public String MessageContent
        {
            get
            {
                return this.messageContent;
            }
            set
            {
                this.SetPropertyAndNotify(ref this.messageContent, value, "MessageContent");
            }
        }

        public MosesSearchFormViewModel()
        {
        }

    }
}
