using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Service.Net.Device
{
    /// <summary>
    /// Media operations. Each async method returns the worker thread id for Cancel and reports
    /// through readEndCallback.
    /// </summary>
    public abstract class MediaController
    {
        protected WebServiceBase Service { get; private set; }
        public MediaController(WebServiceBase service)
        {
            Service = service;
        }

        /// <summary>
        /// メディア情報を取得する(フィルタ時)
        /// </summary>
        /// <param name="mediaIdList">メディアIDリスト</param>
        /// <param name="readEndCallback">メディア情報取得完了時のコールバック</param>
        public abstract int getList(List<string> mediaIdList, ResponseReceiveCompleted readEndCallback);

        /// <summary>
        /// メディア情報を更新する
        /// </summary>
        /// <param name="mediaList">更新するメディアリスト</param>
        /// <param name="readEndCallback">メディア情報更新完了時のコールバック</param>
        public abstract int set(List<CustomMedia> mediaList, ResponseReceiveCompleted readEndCallback);

        /// <summary>
        /// メディア情報を削除する
        /// </summary>
        /// <param name="mediaIdList">削除するメディアリスト</param>
        /// <param name="readEndCallback">メディア情報削除完了時のコールバック</param>
        public abstract int remove(List<string> mediaIdList, ResponseReceiveCompleted readEndCallback);

        /// <summary>
        /// メディア情報を追加する
        /// </summary>
        /// <param name="mediaList">更新するメディアリスト</param>
        /// <param name="readEndCallback">メディア情報更新完了時のコールバック</param>
        public abstract int add(List<CustomMedia> mediaList, ResponseReceiveCompleted readEndCallback);

        /// <summary>
        /// 通信時のキャンセル処理
        /// </summary>
        /// <param name="threadId">キャンセルしたいスレッドID</param>
        public abstract void Cancel(int threadId);

        /// <summary>
        /// メディア情報のチェック
        /// </summary>
        /// <param name="mediaName">メディアの名前</param>
        public abstract ErrorCodeDef CheckUpdateMedia(string mediaName);

        /// <summary>
        /// Synchronous, and returns a result code.
        /// </summary>
        public abstract ErrorCodeDef UnassignTrays(IEnumerable<string> trays);
    }
}
