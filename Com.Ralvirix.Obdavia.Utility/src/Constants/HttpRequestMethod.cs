namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>Enum WEB API Http リクエスト方法</summary>
    public enum HttpRequestMethod
    {
        /// <summary>リストを取得する時にGet型使用してください。</summary>
        Get,
        /// <summary>機材情報を新規登録時にpost型使ってください。</summary>
        Post,
        /// <summary>機材情報を編集時にPuttypeを使ってください。</summary>
        Put,
        /// <summary>機材情報を削除時にdeleteタイプを使ってください。</summary>
        Delete,
        /// <summary>Alias of Post.</summary>
        HTTP_POST = Post,
        /// <summary>Alias of Put.</summary>
        HTTP_PUT = Put
    }
}
