/*
 * JSON model of a server error body, used by HandleCommonHttpError to spot a user-not-found entry
 * inside a 503 response.
 */
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.FieryApi
{
	class FieryErrorResponse
	{
		[JsonProperty(PropertyName = "error")]
		public FieryError Error { get; set; }

		/// <summary>
		/// False when the error object or its list is missing; true when any listed entry matches.
		/// </summary>
		public bool HasUserNotFoundError => this.Error?.Errors?.Any(x => x.IsUserNotFoundError) ?? false;
	}

	class FieryError
	{
		[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }

		[JsonProperty(PropertyName = "message")]
		public string Message { get; set; }

		[JsonProperty(PropertyName = "errors")]
		public List<Error> Errors { get; set; }
	}

	class Error
	{
		[JsonProperty(PropertyName = "domain")]
		public string Domain { get; set; }
		[JsonProperty(PropertyName = "reason")]
		public string Reason { get; set; }
		[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }
		[JsonProperty(PropertyName = "message")]
		public string Message { get; set; }

		/// <summary>
		/// Matches by exact string comparison, so any change in the server's wording or spacing
		/// stops the match.
		/// </summary>
		public bool IsUserNotFoundError => this.Message == "The  User Name, Group Name,Scope Name, or ldap Name it is looking for does not exist on the server.";
	}
}
