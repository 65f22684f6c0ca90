/*
 * Used for HTTP 401, and for 503 bodies that report an unknown user.
 */
namespace Com.Ralvirix.Obdavia.FieryApi
{
	public class UnauthorizedException : FieryApiException
	{
		public UnauthorizedException(string message, string rawResponse) : base(message, rawResponse)
		{
		}
	}
}
