/*
 * Holds the login cookies and connection options that protected providers need. Each provider
 * property returns a new provider bound to this session, and all of them share one cookie
 * container.
 */
using System.Net;
using System.Net.Http;

using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Logout;

namespace Com.Ralvirix.Obdavia.FieryApi
{
	/// <summary>
	/// セッション
	/// </summary>
	public class Session
	{
		internal ConnectionOptions ConnectionOptions { get; private set; }

		internal CookieContainer SessionCookies { get; private set; }

		internal Session(CookieContainer sessionCookies, ConnectionOptions connectionOptions)
		{
			SessionCookies = sessionCookies;
			ConnectionOptions = connectionOptions;
		}

		/// <summary>
		/// Logout API プロバイダを取得する。
		/// </summary>
		public LogoutApi LogoutApi => new(this);

		public ApiProviders.Jobs.JobsApi JobsApi => new(this);

		public ApiProviders.Devices.DevicesApi DevicesApi => new(this);
	}
}
