/*
 * Holds the connection details for one Fiery server. The constructor builds the login credentials
 * and the v4 API base address from the given settings, and logging in is put off until Session is
 * first read. Version calls the versions endpoint on every read and needs no session. Dispose logs
 * out only if a session was actually created, then clears it, so a later Session read would log in
 * again.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using Com.Ralvirix.Obdavia.FieryApi;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Versions;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Login;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Machine;

namespace Com.Ralvirix.Obdavia.Fiery
{
	/// <summary>
	/// Fiery接続クラス
	/// </summary>
	internal class FieryConnection : IDisposable
	{
		#region Fields
		/// <summary>
		/// API key combined with the user name and password in every login made through Session.
		/// </summary>
		private static readonly string	API_KEY = "YOUR_FIERY_API_KEY";
		#endregion

		#region fields
		private Session			_session;
		private Credentials		_credentials;
		private ConnectionOptions _connectionOptions;
		#endregion
		
		#region constructor
		public FieryConnection(ConnectionSettings connectionSettings)
		{
			// A null settings object is rejected before any field is assigned.
			if(connectionSettings == null)
				throw new ArgumentException("connectionSettings");
			this._credentials = new Credentials(API_KEY, connectionSettings.UserName, connectionSettings.Password);
			try
			{
				_connectionOptions = new ConnectionOptions(
					 new Uri(
						 string.Format(
							 "https://{0}/live/api/v4/", 
							 connectionSettings.HostName
						 )
					 )
				 );
			}
			catch(UriFormatException e)
			{
				throw new FieryApiException("failed to connect", e);
			}
		}
		#endregion
		#region properties
		/// <summary>
		/// Fieryバージョンを取得する 
		/// </summary>
		public string Version
		{
			get{
				var versions =
					 new VersionsApi(_connectionOptions).GetVersions();
				// The null-conditional indexers return null when the "fieryApi" entry or its
				// "version" entry is missing, rather than throwing.
				return versions.Data.Item["fieryApi"]?["version"]?.ToString();
			}
		}
		#endregion

		#region public methods
		public Session Session
		{
			get
			{
				// Logs in once and caches the session; later reads reuse it until Dispose clears
				// it.
				if (_session == null)
				{
					_session = new LoginApi(_connectionOptions)
								.GetSession(_credentials);
				}
				return _session;
			}
		}

		public void Dispose()
		{
			// Skips logout when no session was ever created, so disposing an unused connection
			// makes no API call.
			if(this._session != null){
				this._session.LogoutApi.Logout();
				_session = null;
			}
		}
		#endregion
	}
}
