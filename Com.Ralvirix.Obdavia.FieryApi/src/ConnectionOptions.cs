/*
 * API base URL shared by every provider. Keep a trailing slash so relative paths like "jobs" are
 * appended to it.
 */
using System;

namespace Com.Ralvirix.Obdavia.FieryApi
{
	public class ConnectionOptions
	{
		public Uri ApiUrl { get; private set; }

		public ConnectionOptions(Uri apiUrl)
		{
			this.ApiUrl = apiUrl;
		}
	}
}
