using System;
using System.ComponentModel;

namespace Com.Ralvirix.Obdavia.MediaDetail.Engine
{
    /// <summary>
    /// Inputs read when engine parameters are initialized. It extends INotifyPropertyChanged so
    /// dependants can react when a paper selection changes.
    /// </summary>
    public interface IEngineParamsInitRelatedModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 选择的纸张种类
        /// </summary>
        Model.Paper.PaperType SelectedPaperType { get; }

        /// <summary>
        /// 选择的纸张坪量
        /// </summary>
        Model.Paper.PaperWeight SelectedPaperWeight { get; }

        /// <summary>
        /// 选择的纸张颜色
        /// </summary>
        Model.Paper.PaperColor SelectedPaperColor { get; }

        /// <summary>
        /// 选择的是否经过表面处理纸张
        /// </summary>
        Model.Paper.PaperCoated SelectedPaperCoated { get; }

        /// <summary>
        /// 打孔数
        /// </summary>
        String Prepunched { get; }

        /// <summary>
        /// 纸面质感
        /// </summary>
        String Texture { get; }

        /// <summary>
        /// 自定义纸张尺寸X
        /// </summary>
        double CustomSizeMain { get; }

        /// <summary>
        /// MediaModel
        /// </summary>
        Model.Media.Media Media { get; }

        /// <summary>
        /// 是否初始化纸张尺寸
        /// </summary>
        Boolean InitializePaperSizeChanges { get; }
    }
}
