/*
 * Base class for the view models. It adds only an override of RaisePropertyChanged that passes
 * straight through to ModelBase.
 */
using System.Runtime.CompilerServices;
using log4net;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.ViewModel
{
    /// <summary>
    /// Viewへのデータバインド機能を提供する抽象クラス
    /// </summary>
    public class ViewModelBase : ModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ViewModelBase));

        /// <summary>
        /// Viewへバインドされたプロパティの値が変わった事を通知する
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="value">値変更を通知した時にプロパティになってる値が覚えておくもの</param>
        protected override void RaisePropertyChanged([CallerMemberName]string propertyName = "", object value = null)
        {
            // CallerMemberName fills propertyName with the caller's name when it is left out, so a
            // call without arguments inside an AccessCode setter passes "AccessCode".
            base.RaisePropertyChanged(propertyName, value);
        }
    }
}
