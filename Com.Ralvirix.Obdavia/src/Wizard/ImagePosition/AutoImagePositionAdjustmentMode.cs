using Com.Ralvirix.Obdavia.CustomControl;
using Com.Ralvirix.Obdavia.Lang;
using Com.Ralvirix.Obdavia.Lang.Properties;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    /// <summary>
    /// 自動画像位置調整のモード
    /// </summary>
    public enum AutoImagePositionAdjustmentMode
    {
        /// <summary>
        /// 表面の画像位置の自動調整を行う
        /// </summary>
        AdjustFront, 

        /// <summary>
        /// 表および裏の画像位置の自動調整を行う
        /// </summary>
        AdjustFrontAndBack,         

        /// <summary>
        /// 表面の画像位置合わせ用パターンを出力する
        /// </summary>
        PrintFront,

        /// <summary>
        /// 表および裏の画像位置合わせ用パターンを出力する
        /// </summary>
        PrintFrontAndBack 
    }
}
