/*
 * PJL SET command for PRINTHEADDIRECTION: true selects UNIDIRECTIONAL and false selects AUTO. For
 * false, GetCommand yields @PJL SET PRINTHEADDIRECTION=AUTO followed by a line feed.
 */
namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    /// <summary>
    /// ファーストセット機能のオン/オフを指定するPJLコマンド情報を保持するクラス
    /// </summary>
    public sealed class FuserSetCommand : PjlSetCommand
    {
        /// <summary>
        /// Chosen once in the constructor and not changed afterwards.
        /// </summary>
        private string _value;

        /// <summary>
        /// 新しいオブジェクトを生成する
        /// </summary>
        /// <param name="isHighQuarityMode">true:高画質モード false:ハイスピードモード</param>
        public FuserSetCommand(bool isHighQuarityMode)
        {
            if (isHighQuarityMode)
            {
                _value = "UNIDIRECTIONAL";
            }
            else
            {
                _value = "AUTO";
            }
        }

        /// <summary>
        /// 設定値
        /// </summary>
        protected override string Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// PJL設定名
        /// </summary>
        protected override string Variable
        {
            get
            {
                return "PRINTHEADDIRECTION";
            }
        }
    }
}
