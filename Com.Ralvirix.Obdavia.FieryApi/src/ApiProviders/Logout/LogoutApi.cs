using System.Net.Http;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Logout
{
	/// <summary>
	/// Logout API プロバイダ
	/// </summary>
	public class LogoutApi : ProtectedApiProviderBase
	{
		/// <summary>
		/// Login により取得した <see cref="Session"/> オブジェクトを持った <see cref="LogoutApi"/> オブジェクトを生成する。
		/// </summary>
		/// <param name="session">Fiery Server セッション</param>
		internal LogoutApi(Session session) : base(session)
		{
		}

		/// <summary>
		/// ログアウトする。
		/// </summary>
		public void Logout()
		{
			using (var httpClient = CreateAuthenticatedHttpClient())
			{
				try
				{
					using (var httpResponseMsg = httpClient.GetAsync("logout").Result)
					{
						// The returned error is dropped, so a failed logout status is not thrown;
						// only transport failures raise.
						this.HandleCommonHttpError(httpResponseMsg);
					}
				}
				catch (System.AggregateException e)
				{
					throw new FieryApiException("failed to connect", e);
				}
			}
		}
	}
}
