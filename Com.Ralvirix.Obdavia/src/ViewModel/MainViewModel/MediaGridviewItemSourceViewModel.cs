/*
 * Wraps one media record as a row of the media grid and as a drag source, turning its raw fields
 * into display strings. Most properties read straight from the wrapped media or its PrintControl
 * each time they are read, so the view model keeps no copies and setters write into the media
 * before notifying. Fields found only on CustomMedia (tray assignment, sync state, machine, custom
 * paper) give false, empty or null for other media. Replacing LocalMedia raises a single
 * notification with a null property name instead of naming each property.
 */
using System;
using System.Windows.Media.Imaging;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Behavior;
using log4net;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    public class MediaGridviewItemSourceViewModel :DragDropElementViewModel, IDragable
    {
        /// <summary>
        /// Shared by all instances; it is used only to report a custom media whose machine cannot
        /// be found.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(MediaGridviewItemSourceViewModel));

        /// <summary>
        /// 本地綑包
        /// </summary>
        private Media _media = null;

        /// <summary>
        /// 設备Repository
        /// </summary>
        private IMachineRepository _machineRepository = null;

        /// <summary>
        /// キャッシュ(同期済み)
        /// </summary>
        private static BitmapImage CacheSynchronismImage = new BitmapImage(new Uri(ParameterDefine.SynchronismImage, UriKind.Relative));
        /// <summary>
        /// キャッシュ(未同期)
        /// </summary>
        private static BitmapImage CacheNonSynchronismImage = new BitmapImage(new Uri(ParameterDefine.NonSynchronismImage, UriKind.Relative));


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="media">本地綑包</param>
        /// <param name="machineRepository">設备Repository</param>
        public MediaGridviewItemSourceViewModel(Media media, IMachineRepository machineRepository)
        {
            // The repository is set before LocalMedia because that setter raises a notification,
            // and bindings may then read MachineName, which needs the repository.
            this._machineRepository = machineRepository;
            // A null media throws ArgumentNullException here, so the lines after it can
            // dereference _media safely.
            this.LocalMedia = media;
            this.DropType = DragDropType.MediaFile;
            // The drag message starts as the user registration name; the UserRegisName and
            // MakerName setters reassign it the same way.
            this.Message = this._media.PrintControl.UserRegisName;
            this.Guid = this.LocalMedia.Guid;
        }

        /// <summary>
        /// 本地綑包
        /// </summary>
        public Media LocalMedia
        {
            get
            {
                return _media;
            }

            set
            {
                // The null check is what lets every other property dereference _media without
                // checking it again.
                if (value == null)
                {
                    throw new ArgumentNullException("LocalMedia");
                }
                _media = value;
                // A null name is passed instead of one property, since swapping the media changes
                // every value shown in the row.
                this.RaisePropertyChanged(null);
            }
        }

        /// <summary>
        /// Tray割当中
        /// </summary>
        public bool IsAssignedToTray
        {
            get
            {
                CustomMedia customMedia = this._media as CustomMedia;

                // Only CustomMedia can carry a tray assignment, so any other media reports false.
                if (customMedia == null)
                {
                    return false;
                }

                return customMedia.IsAssignedToTray;
            }
        }

        /// <summary>
        /// チェック属性值
        /// </summary>
        public bool RowCheckValue
        {
            get
            {
                return this.LocalMedia.isSelect;
            }
            set
            {
                // The flag is stored on the media itself, so the getter above reflects it without
                // a field here.
                SetPropertyAndNotify(this.LocalMedia, "isSelect", value);
            }
        }

        /// <summary>
        /// Media索引
        /// </summary>
        public long MediaId
        {
            get
            {
                return this.LocalMedia.Id;
            }

            set
            {
                SetPropertyAndNotify(this.LocalMedia, "Id", value);
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string State
        {
            get
            {
                // The raw numeric state is cast to MediaStateType before it is mapped to a display
                // name.
                return MediaStateName.GetMediaStateName((MediaStateType)this._media.State);
            }
        }

        /// <summary>
        /// 机型名
        /// </summary>
        public string ModelName
        {
            get
            {
                // The name is built from both the machine and the model values of the media,
                // combined by the shared service instance.
                return MachineModelService.GetInstance().GetJoinModelNames(this._media.Machine, this._media.MachineModel);
            }
        }

        /// <summary>
        /// 同期化状态のグラフィック
        /// </summary>
        public BitmapImage SynchronizationImage
        {
            get
            {
                // Non-custom media have no sync state, so no image is shown for them.
                if (this._media is CustomMedia)
                {
                    if ((this._media as CustomMedia).SynchState)
                    {
                        return CacheSynchronismImage;
                    }
                    else
                    {
                        return CacheNonSynchronismImage;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 同期化状態
        /// </summary>
        public bool SynchronizeState
        {
            get
            {
                // Reads as false for non-custom media, matching the setter, which ignores them.
                return (this._media as CustomMedia)?.SynchState ?? false;
            }
            set
            {
                CustomMedia customMedia = this._media as CustomMedia;

                if (customMedia == null)
                {
                    // Non-custom media are left untouched and raise no notification.
                    return;
                }

                customMedia.SynchState = value;
                this.RaisePropertyChanged("SynchronizeState");

                //グリッド画面通知
                this.RaisePropertyChanged("Synchronization");
                // Synchronization and SynchronizationImage are both derived from SynchState, so
                // they must be re-announced here or the grid would keep showing the old image.
                this.RaisePropertyChanged("SynchronizationImage");
            }
        }

        /// <summary>
        /// MQP状态
        /// </summary>
        public MqpStatus MqpStatus
        {
            get
            { 
                return this._media.MqpStatus;
            }
        }

        /// <summary>
        /// 同期化状態設定
        /// </summary>
        public string Synchronization
        {
            get
            {
                // Gives an empty string for non-custom media, where the image is null.
                if (this.SynchronizationImage == null) return string.Empty;

                return this.SynchronizationImage.ToString();
            }
        }

        /// <summary>
        /// 機器名
        /// </summary>
        public string MachineName
        {
            get
            {
                if (!(this.LocalMedia is CustomMedia))
                {
                    return string.Empty;
                }

                // The machine is looked up through the repository by the media's MachineGuid on
                // every read; nothing is cached.
                MachineSetting machine = this._machineRepository.GetById((this.LocalMedia as CustomMedia).MachineGuid);
                if (machine == null)
                {
                    // A custom media whose machine is not in the repository is logged and shown
                    // with an empty name.
                    log.Error("lost media. machine not found.");
                    return string.Empty;
                }

                return machine.MachineName;
            }

            set
            {
                // The assigned value is not stored; setting this only makes the grid read the name
                // again from the repository.
                this.RaisePropertyChanged("MachineName");
            }
        }

        /// <summary>
        /// UserSpecific1
        /// </summary>
        public string UserSpecific1
        {
            get
            {
                return this._media.UserSpecific1;
            }
        }

        /// <summary>
        /// UserSpecific2
        /// </summary>
        public string UserSpecific2
        {
            get
            {
                return this._media.UserSpecific2;
            }
        }

        /// <summary>
        /// 使用Media状态
        /// </summary>
        public string TrayNumber
        {
            get
            {
                if (!(this._media is CustomMedia))
                {
                    return string.Empty;
                }

                CustomMedia customMedia = this._media as CustomMedia;

                // For example, if GetTrayList yields 1 and 3, the text is the tray label resource
                // followed by " : 1, 3".
                if (customMedia.IsAssignedToTray)
                {
                    return Resources.TrayAssignPartTrayStringName + " : " + string.Join(", ", customMedia.GetTrayList());
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// ベンダー
        /// </summary>
        public string Vendor
        {
            get
            {
                if (this._media is CustomMedia)
                {
                    // Custom media always show the fixed customer vendor name from resources,
                    // whatever their own Vendor field holds.
                    return Resources.MainScreenCustomerVendorName;
                }

                return this._media.Vendor;
            }
        }

        /// <summary>
        /// 机种类型
        /// </summary>
        public string MachineType
        {
            get
            {
                // The machine value of the media is mapped to a display name for its type.
                return MachineTypeName.GetMachineTypeName(this._media.Machine);
            }
        }

        /// <summary>
        /// 所属設置纸张ID
        /// </summary>
        public CustomPaperId CustomPaperId
        {
            get
            {
                // For non-custom media, null is passed to Create, so the result then depends on
                // how Create treats a null id.
                return CustomPaperId.Create((this._media as CustomMedia)?.CustomPaperId);
            }
            set
            {
                if (this._media is CustomMedia)
                {
                    CustomMedia customMedia = this._media as CustomMedia;
                    // Only the id inside the value is stored; a null value stores a null id.
                    // Non-custom media ignore the assignment.
                    this.SetPropertyAndNotify(customMedia, "CustomPaperId", value?.Id);
                }
            }
        }

        /// <summary>
        /// MediaName
        /// </summary>
        public string MediaName
        {
            get
            {
                return this._media.PrintControl.MediaName;
            }
            set
            {
                // The name lives on PrintControl, so the value is written there instead of onto
                // the media.
                this.SetPropertyAndNotify(this._media.PrintControl, "MediaName", value);
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserRegisName
        {
            get
            {
                return this._media.PrintControl.UserRegisName;
            }
            set
            {
                this.SetPropertyAndNotify(this._media.PrintControl, "UserRegisName", value);
                // The drag type is set again and the message follows the new name, as in the
                // constructor.
                this.DropType = DragDropType.MediaFile;
                this.Message = this._media.PrintControl.UserRegisName;
            }
        }

        /// <summary>
        /// 制造商名
        /// </summary>
        public string MakerName
        {
            get
            {
                return this._media.PrintControl.MakerName;
            }
            set
            {
                this.SetPropertyAndNotify(this._media.PrintControl, "MakerName", value);
                // The drag type is reassigned the same way as in the UserRegisName setter.
                this.DropType = DragDropType.MediaFile;
                // Editing the maker keeps the drag message as the user name.
                this.Message = this._media.PrintControl.UserRegisName;
            }
        }

        /// <summary>
        /// 用纸厚度
        /// </summary>
        public string PaperThickness
        {
            get
            {
                // A thickness of zero shows as blank; otherwise the number gets the unit resource
                // appended, so 100 becomes "100" plus that unit.
                return (this._media.PrintControl.Thickness == 0)
                     ? string.Empty
                     : this._media.PrintControl.Thickness + Resources.APP_DisplayUnitUM;
            }
        }

        /// <summary>
        /// 磅换算表示
        /// </summary>
        public string PaperWeight
        {
            get
            {
                // The media type is looked up in the paper library from the whole media, then
                // turned into a weight display name.
                return PaperTypeDetailData.GetWeightDisplayName(PaperLibraryReader.GetInstance().GetMediaType(this._media));
            }
        }

        /// <summary>
        /// 厚度/磅值一览番号
        /// </summary>
        public int PaperTypeIndexNumber
        {
            get
            {
                return this._media.PrintControl.PaperTypeIndexNumber;
            }
        }

        /// <summary>
        /// 厚度/磅值一览纸偏差量
        /// </summary>
        public double PaperTypeIndexShiftQuality
        {
            get
            {
                // The stored value is in tenths, so 15 becomes 1.5 and -3 becomes -0.3.
                return (double)this._media.PrintControl.PaperTypeIndexShiftQuality / 10.0;
            }
        }

        /// <summary>
        /// 用纸种类
        /// </summary>
        public string PaperType
        {
            get
            {
                // The raw paper type number is cast to PaperTypeCode before it is mapped to a
                // display name.
                return PaperTypeCodeTypeName.GetDisplayNameByType((PaperTypeCode)this._media.PrintControl.PaperType);
            }
        }

        /// <summary>
        /// Coated
        /// </summary>
        public string PaperCoated
        {
            get
            {
                return PaperCoatedName.GetPaperCoatedName((PaperCoatedCode)this._media.PrintControl.PaperCoated);
            }
        }

        /// <summary>
        /// Texture
        /// </summary>
        public string TexturesSetting
        {
            get
            {
                // The boolean setting is mapped to the on or off texture type, and that type is
                // turned into its display name.
                return TextureTypeCodeTypeName.GetDisplayNameByType(this._media.PrintControl.TexturesSetting ? TextureType.TextureOn : TextureType.TextureeOff);
            }
        }

        /// <summary>
        /// Punched
        /// </summary>
        public string Punched
        {
            get
            {
                // Same mapping as the texture: true picks Punched and false picks NoPunched before
                // the display name lookup.
                return PunchedTypeCodeTypeName.GetDisplayNameByType(_media.PrintControl.Punched ? PunchedType.Punched : PunchedType.NoPunched);
            }
        }


        /// <summary>
        /// 用纸颜色
        /// </summary>
        public string Color
        {
            get
            {
                // The raw color number is cast to PaperColorType for the display name lookup.
                return PaperColorName.GetPaperColorDisplayName((PaperColorType)this._media.PrintControl.Color);
            }
        }

        /// <summary>
        /// 用纸尺寸
        /// </summary>
        public string PaperSizeCode
        {
            get
            {
                // The raw size code is cast to PaperSize for the display name lookup.
                return PaperSizeConversion.GetPaperSizeCodeDisplayName((PaperSize)this._media.PrintControl.PaperSizeCode);
            }
        }

        /// <summary>
        /// 用纸序列番号
        /// </summary>
        public string PaperSeriaNumber
        {
            get
            {
                return this._media.PrintControl.PaperSeriaNumber;
            }
        }

        /// <summary>
        /// class DataType
        /// </summary>
        public Type DataType
        {
            get
            {
                // Reports the base DragDropElementViewModel type as the drag data type, not this
                // derived type.
                return typeof(DragDropElementViewModel);
            }
        }

        /// <summary>
        /// 削除処理をしない
        /// </summary>
        /// <param name="i">Object</param>
        public void Remove(object i)
        {
            // do nothing.
        }

        /// <summary>
        /// レイアウト変更通知(更新しました)
        /// </summary>
        public void RaisePropertyChange()
        {
            // A public wrapper so outside code can refresh every bound value of the row after it
            // changes the media directly.
            this.RaisePropertyChanged(null);
        }
    }
}
