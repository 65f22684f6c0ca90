namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// サーバへの接続情報
    /// </summary>
    public class ConnectionInfo
    {
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="hostName">サーバのホスト名またはIPアドレス</param>
        /// <param name="userName">接続に使用するIDとなるユーザ名</param>
        /// <param name="password">接続に使用するパスワード</param>
        public ConnectionInfo(string hostName, string userName, string password)
        {
            // No checks are made here, so null or empty values are stored as given. The setters
            // are private, so an instance cannot change after construction.
            HostName = hostName;
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// サーバのホスト名またはIPアドレス
        /// </summary>
        public string HostName
        {
            get;
            private set;
        }

        /// <summary>
        /// 接続に使用するIDとなるユーザ名
        /// </summary>
        public string UserName
        {
            get;
            private set;
        }

        /// <summary>
        /// 接続に使用するパスワード
        /// </summary>
        public string Password
        {
            get;
            private set;
        }
    }
}
