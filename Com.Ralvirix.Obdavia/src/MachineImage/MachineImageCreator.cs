/*
 * Builds a machine picture on a MachineImageCanvas by placing image blocks from left to right:
 * output-tray blocks first, then the main body, then input-tray blocks. Block names come from
 * patterns matched against the machine setting's trays. Each block's pictures come from a
 * per-machine-type list cached in a static dictionary. A running X coordinate moves on by the
 * width of the block placed last, so the calls in CreateMachineImage must stay in their order.
 * Tray-number pictures and clickable labels are laid over the blocks so the canvas can show and
 * select trays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Utility;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace Com.Ralvirix.Obdavia.MachineImage
{
    public class MachineImageCreator
    {
        /// <summary>
        /// Shared by every instance and filled once per machine type. Later settings for the same
        /// type reuse the first list that was stored.
        /// </summary>
        private static Dictionary<MachineType, List<TrayImagesBlockInfo>> _trayImageBlockListCollection = new Dictionary<MachineType, List<TrayImagesBlockInfo>>();
        private MachineImageCanvas _machineImage;
        private MachineSetting _machineSetting;

        /// <summary>
        /// Left offset of the next block. _coordinateY is never assigned here, so every block sits
        /// at the top.
        /// </summary>
        private double _coordinateX;
        private double _coordinateY;
        /// <summary>
        /// Width of the block placed last, set by CreateImage. It is added to _coordinateX before
        /// the next block, so blocks touch edge to edge: if the first block is 120 wide, the second
        /// starts at 120.
        /// </summary>
        private double _stepCoordinateX;
        public double _width;

        private bool _isSparta;
        private bool _isInserter;
        private bool _isLCInserter;

        private MachineImageManagement _machineImagesManagement;

        /// <summary>
        /// Only stores the setting and makes an empty canvas. Nothing is read until
        /// CreateMachineImage runs.
        /// </summary>
        public MachineImageCreator(MachineSetting machineSetting){
            using (dev.LogMethod(log, ".ctor")){
                _machineImage = new MachineImageCanvas();
                _machineSetting = machineSetting;
            }
        }
        /// <summary>
        /// A second call on the same instance adds to the same canvas and starts from the X
        /// coordinate left by the first call.
        /// </summary>
        public MachineImageCanvas CreateMachineImage()
        {
            // Read image setting file
            _machineImagesManagement = LocalFileService.GetInstance().GetMachineImageManagementInfors(_machineSetting.Machine);

            // After read image setting file
            if (_machineImagesManagement == null)
            {
                log.Error("MachineImageManagement is null.");
                throw new Exception();
            }
            SetTrayImageBlockColection(_machineImagesManagement.ImageBlockListInfor);

            // The key is always present here, because SetTrayImageBlockColection has just added it
            // if it was missing.
            List<TrayImagesBlockInfo> trayImagesBlockList = _trayImageBlockListCollection[_machineSetting.Machine];
            if (trayImagesBlockList == null){
                log.Error("trayImageBlockList is null.");
                throw new Exception();
            }

            // These flags must be set before the output blocks are chosen, because
            // GetOutputBlockNameList reads them.
            _isSparta = IsSparta();
            _isInserter = IsInserter();
            _isLCInserter = IsLCInserter();

            CreateOutputTrayImage(trayImagesBlockList);

            CreateMainBodyImage(trayImagesBlockList);

            CreateInputTrayImage(trayImagesBlockList);

            // Measured after every child is placed. It replaces the width that
            // CreatePartOfMachineImage built up.
            var wxh = CalcCanvasSize();
            _machineImage.Width = wxh.Width;
            _machineImage.Height = wxh.Height;

            return _machineImage;
        }

        private Size CalcCanvasSize()
        {
            // Arranging with an empty rect gives each child a layout position so that
            // TranslatePoint works. Each child's bottom-right corner is mapped into canvas space,
            // so a child with margin 120 and width 80 reaches X 200. The largest X and Y become
            // the size, and Max throws if there are no children.
            _machineImage.Arrange(new Rect());
            var points = from c in _machineImage.Children.OfType<UIElement>() select c.TranslatePoint((Point)c.RenderSize, _machineImage);
            return new Size(points.Max(pt => pt.X), points.Max(pt => pt.Y));
        }

        private List<CatchTrayImagePattern> GetOutputBlockNameList()
        {
            List<CatchTrayImagePattern> retList = new List<CatchTrayImagePattern>();

            // Keeps each catch-tray pattern whose IsThisBlock accepts the configured output trays.
            foreach (var option in _machineImagesManagement.CatchTrayImagePaterns.CatchTrayImagePatternList)
            {
                if (option.IsThisBlock(_machineSetting.OutputTrays))
                    retList.Add(option);
            }

            // When two different blocks share a priority, the one with more options is kept and
            // the others at that priority are dropped. Entries at other priorities stay.
            if (retList.FindAll(x => retList.Any(y => y.Priority == x.Priority && y.BlockName != x.BlockName)).Count != 0)
                retList = retList.FindAll(x => !retList.Any(y => y.Priority == x.Priority && y.BlockName != x.BlockName && y.OptionList.Count > x.OptionList.Count));

            // Sparta, Inserter and large-capacity inserter blocks come from the punch and
            // input-tray settings, not from the patterns. Their fixed priorities, 4 and 7, set
            // their place after sorting.
            if (_isSparta)
            {
                var sparta = new CatchTrayImagePattern();
                sparta.BlockName = "SPARTA";
                sparta.Priority = 4;
                retList.Add(sparta);
            }
            if (_isInserter)
            {
                var inserter = new CatchTrayImagePattern();
                inserter.BlockName = "Inserter";
                inserter.Priority = 7;
                retList.Add(inserter);
            }
            if (_isLCInserter)
            {
                var lcInserter = new CatchTrayImagePattern();
                lcInserter.BlockName = "Large_Capashity_Inserter";
                lcInserter.Priority = 7;
                retList.Add(lcInserter);
            }
            // Ascending priority gives the left-to-right drawing order. List.Sort is not stable,
            // so the two blocks at priority 7 have no fixed order between them.
            retList.Sort((a, b) => a.Priority - b.Priority);

            return retList;
        }

        private List<FeedTrayImagePattern> GetInputBlockNameList()
        {
            List<FeedTrayImagePattern> retList = new List<FeedTrayImagePattern>();
            
            foreach(var option in _machineImagesManagement.FeedTrayImagePaterns.FeedTrayImagePatternList)
            {
                // Manual tray A and the inserter trays are removed before matching, because other
                // paths draw them: A as the MANUAL block and the inserters on the output side.
                if ((option.IsThisBlock(_machineSetting.InputTrays.FindAll(x => !x.Equals("A") && !x.Equals("PL") && !x.Equals("PU") && !x.Equals("IL") && !x.Equals("IU") && !x.Equals("LIU") && !x.Equals("LIL")))))
                    retList.Add(option);
            }


            return retList;
        }

        private bool IsSparta()
        {
            if (_machineSetting.PunchUnit.Equals(PunchUnitTwoHolesType.Sparta))
                return true;
            else
                return false;
        }

        private bool IsInserter()
        {
            // Either inserter tray code, IL or IU, is enough to draw the Inserter block.
            if(_machineSetting.InputTrays.Any(x=> x.Equals("IL") || x.Equals("IU")))
            {
                return true;
            }
            else
                return false;
        }

        private bool IsLCInserter()
        {
            if (_machineSetting.InputTrays.Any(x => x.Equals("LIL") || x.Equals("LIU")))
            {
                return true;
            }
            else
                return false;
        }
        private void SetTrayImageBlockColection(MachineTrayImageBlockManagement imageBlockManagement)
        {
            // Only the first call for a machine type builds the list, and each entry wraps one
            // image-block info.
            if (!_trayImageBlockListCollection.Keys.Contains(_machineSetting.Machine))
            {
                var imageBlockList = new List<TrayImagesBlockInfo>();
                foreach (var imageInfro in imageBlockManagement.ImageBlockInforList)
                {
                    var ImageBlock = new TrayImagesBlockInfo(imageInfro);
                    imageBlockList.Add(ImageBlock);
                }
                _trayImageBlockListCollection[_machineSetting.Machine] = imageBlockList;
            }
        }
        private void CreateOutputTrayImage(List<TrayImagesBlockInfo> trayImagesBlockList)
        {
            List<CatchTrayImagePattern> blockNameList = GetOutputBlockNameList();

            // Create TrayImage For OutputTray
            foreach (var option in blockNameList)
            {
                // The Inserter is pulled 54 units left before the shift is applied. After a block
                // 100 wide, it starts 46 past that block's left edge.
                if (option.BlockName.Equals("Inserter"))
                {
                    _stepCoordinateX -= 54;
                }
                _coordinateX += _stepCoordinateX;
                // If no image block has this name, the result is null and CreateImage skips it
                // without changing the step. The next block then moves one more step right, which
                // leaves a gap.
                TrayImagesBlockInfo imageBlock = trayImagesBlockList.Find(x => x.TrayBlocName.Equals(option.BlockName));

                CreateImage(imageBlock);
            }
        }
        private void CreateMainBodyImage(List<TrayImagesBlockInfo> trayImagesBlockList)
        {
            _coordinateX += _stepCoordinateX;

            TrayImagesBlockInfo imageBlock;
            // TaurusP2 and TaurusP3 use the MainBody_P artwork, and every other type uses
            // MainBody.
            if (_machineSetting.Machine == MachineType.TaurusP2 || _machineSetting.Machine == MachineType.TaurusP3)
                imageBlock = trayImagesBlockList.Find(x => x.TrayBlocName.Equals("MainBody_P"));
            else
                imageBlock = trayImagesBlockList.Find(x => x.TrayBlocName.Equals("MainBody"));


            CreateImage(imageBlock);
            // Trays 1 and 2 belong to the main body, so their pictures and labels are placed at
            // the body's origin.
            CreateTrayNumberImage(imageBlock, "1");
            CreateTrayNumberImage(imageBlock, "2");
        }
        private void CreateInputTrayImage(List<TrayImagesBlockInfo> trayImagesBlockList)
        {
            List<FeedTrayImagePattern> blockNameList = GetInputBlockNameList();
            

            _coordinateX += _stepCoordinateX;
            TrayImagesBlockInfo imageBlock;
            // When manual tray A is configured, it is drawn as the MANUAL block ahead of the feed
            // blocks.
            if(_machineSetting.InputTrays.Any(x => x == "A"))
            {
                imageBlock = trayImagesBlockList.Find(x => x.TrayBlocName.Equals("MANUAL"));
                CreateImage(imageBlock);
                CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "A"));
                _coordinateX += _stepCoordinateX;

            }
            
            foreach (var option in blockNameList)
            {
                // BlockCount repeats a block. For ANATOLIA the index picks the tray pair it shows:
                // 0 gives 3 and 4, 1 gives 5 and 6, 2 gives 7 and 8. A tray missing from the
                // settings comes back null, matches no image and draws nothing.
                for (int i = 0; i < option.BlockCount; i++)
                {
                    imageBlock = trayImagesBlockList.Find(x => x.TrayBlocName.Equals(option.BlockName));
                    
                    CreateImage(imageBlock);
                    if(option.BlockName.Equals("ANATOLIA"))
                    {
                        switch (i)
                        {
                            case 0:
                                CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "3"));
                                CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "4"));
                                break;
                            case 1:
                                CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "5"));
                                CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "6"));
                                break;
                            case 2:
                                CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "7"));
                                CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "8"));
                                break;
                        }
                    }
                    if (option.BlockName.Equals("SIBERIA"))
                    {
                        CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "3"));
                        CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "4"));
                        CreateTrayNumberImage(imageBlock, _machineSetting.InputTrays.Find(x => x == "5"));
                    }

                    _coordinateX += _stepCoordinateX;
                    // A Connect_Unit is placed between consecutive ANATOLIA blocks. With
                    // BlockCount 3 that gives two connectors, after i 0 and after i 1.
                    if( option.BlockCount > 1 && i < ( option.BlockCount - 1 ) && option.BlockName.Equals("ANATOLIA"))
                    {
                        imageBlock = trayImagesBlockList.Find(x => x.TrayBlocName.Equals("Connect_Unit"));
                        CreateImage(imageBlock );
                        _coordinateX += _stepCoordinateX;
                    }
                        
                }
            }
        }
        private void CreateImage(TrayImagesBlockInfo imageBlock)
        {
            if (imageBlock == null)
            {
                log.Error("imageBlock is null.");
                return;
            }

            // Each block must hold a picture with tray number 0, which is its base image. That
            // picture's source width becomes the step to the next block.
            var stayImageInfro = imageBlock.ListTrayImageInfo.Find(x => x.ImageSettingInfro.TrayNumber.Equals("0"));
            // A fresh Image is made for each placement, because an element can have only one
            // parent and a block such as Connect_Unit can appear more than once.
            CreatePartOfMachineImage(ImageDuplicate(stayImageInfro.Trayimage), _coordinateX, _coordinateY);
            _stepCoordinateX = stayImageInfro.Trayimage.Source.Width;
        }

        public delegate void SelectedTrayChangedDelegate(string trayNumber);
        private void CreateTrayNumberImage(TrayImagesBlockInfo imageBlock,string trayNumber)
        {
            if(imageBlock == null)
            {
                log.Error("imageBlock is null.");
                return;
            }

            // ImageType decides what is drawn for the tray: 0 is a fixed picture, 1 is a hidden
            // picture handed to the canvas for selection, and 2 is a clickable label. Other values
            // are ignored.
            var trayNumberImageList = imageBlock.ListTrayImageInfo.FindAll(x => x.ImageSettingInfro.TrayNumber.Equals(trayNumber));
            foreach(var trayNumberImage in trayNumberImageList)
            {
                switch (trayNumberImage.ImageSettingInfro.ImageType)
                {
                    
                    case 0:
                        CreatePartOfMachineImage(ImageDuplicate(trayNumberImage.Trayimage), _coordinateX, _coordinateY);
                        break;
                    case 1:
                        CreateTrayNumberProceedImage(ImageDuplicate(trayNumberImage.Trayimage), _coordinateX, _coordinateY, trayNumber);
                        break;
                    case 2:
                        CreateLabel(trayNumberImage.ImageSettingInfro, _coordinateX, _coordinateY);
                        break;
                    default:
                        break;

                }

            }
            
        }
        private void CreatePartOfMachineImage(Image image, double coordinateX, double coordinateY)
        {
            // Width grows by each offset, not by each picture's width, and _width builds up the
            // same sum. CalcCanvasSize overwrites the canvas width later.
            _machineImage.Width += coordinateX;
            _width += coordinateX;
            image.Margin = new Thickness(coordinateX, coordinateY, 0, 0);
            _machineImage.Children.Add(image);
        }

        private void CreateTrayNumberProceedImage(Image image, double coordinateX, double coordinateY,string trayNumber)
        {
            image.Margin = new Thickness(coordinateX, coordinateY, 0, 0);
            // Hidden keeps the picture's layout space while it is invisible. The picture is handed
            // to the canvas under its tray number.
            image.Visibility = Visibility.Hidden;
            _machineImage.SetTraySelectedImage(trayNumber, image);
        }

        private void CreateLabel(TrayImageSettingInfor trayImageSettingInfor, double coordinateX,double coorDinateY)
        {
            var trayLabel = new TrayLabel();
            trayLabel.TrayName = trayImageSettingInfor.TrayNumber;
            trayLabel.Height = trayImageSettingInfor.ImageHeight;
            trayLabel.Width = trayImageSettingInfor.ImageWidth;
            // A transparent brush, unlike no background, keeps the empty label hit-testable. The
            // Z-index below lifts it above the block pictures so it gets the clicks.
            trayLabel.Background = System.Windows.Media.Brushes.Transparent;
            trayLabel.MouseLeftButtonDown += trayLabel_MouseLeftButtonDown;
            trayLabel.MouseLeftButtonUp += trayLabel_MouseLeftButtonUp;
            trayLabel.LostMouseCapture += trayLabel_LostMouseCapture;
            // The configured offset is relative to the block, so the block origin is added: a
            // block at 300 with label X 20 puts the label at 320.
            trayLabel.Margin = new Thickness(trayImageSettingInfor.CoordinateX + coordinateX, trayImageSettingInfor.CoordinateY + coorDinateY, 0, 0);
            _machineImage.Children.Add((UIElement)trayLabel);
            System.Windows.Controls.Panel.SetZIndex(trayLabel, 1);

        }
        void trayLabel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var trayLabel = sender as TrayLabel;
            // Capture holds the selection until the button is released. Release, or any other loss
            // of capture, raises LostMouseCapture, and that unselects the tray.
            trayLabel.CaptureMouse();
            _machineImage.SelectTray(trayLabel.TrayName);
        }

        void trayLabel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var trayLabel = sender as TrayLabel;
            trayLabel.ReleaseMouseCapture();
        }

        void trayLabel_LostMouseCapture(object sender, MouseEventArgs e)
        {
            var trayLabel = sender as TrayLabel;
            _machineImage.UnselectTray(trayLabel.TrayName);
        }

        private Image ImageDuplicate(Image oriImage)
        {
            // The source is cloned along with the new element, so each placed copy has its own
            // source object.
            var image = new Image()
            {
                Source = oriImage.Source.Clone(),
                Stretch = Stretch.Uniform
            };

            return image;
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MachineImageCreator));
    }
}
