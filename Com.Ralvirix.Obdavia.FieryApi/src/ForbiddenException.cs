/*
 * Returned by the status mapping for HTTP 403, keeping the raw response body.
 */
namespace Com.Ralvirix.Obdavia.FieryApi
{
	public class ForbiddenException : FieryApiException
	{
		public ForbiddenException(string message, string rawResponse) : base(message, rawResponse)
		{
		}
	}
}
