/*
 * Lists, fetches, deletes and submits print jobs through the session's cookie-bearing client. Each
 * call creates a fresh client, blocks on the request with .Result, and throws whatever
 * HandleCommonHttpError returns before reading the body. The list and single-job payloads keep
 * jobs as raw JObjects. A submission first builds a multipart form from the queue name, each
 * attribute and the file stream, then posts that form to "jobs".
 */
using System.IO;
using System.Net.Http;
using System.Web;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs
{
	/// <summary>
	/// Jobs API プロバイダ
	/// </summary>
	public class JobsApi : ProtectedApiProviderBase
	{
		/// <summary>
		/// Login により取得した <see cref="Session"/> オブジェクトを持った <see cref="JobsApi"/> オブジェクトを生成する。
		/// </summary>
		/// <param name="session">Fiery Server セッション</param>
		internal JobsApi(Session session) : base(session)
		{
		}

		/// <summary>
		/// Job一覧情報を取得する
		/// </summary>
		/// <returns></returns>
		public ApiResponse<GetJobsResponsePayload> GetJobs()
		{
			using (var httpClient = CreateAuthenticatedHttpClient())
			{
				try
				{
					using (var httpResponseMsg = httpClient.GetAsync("jobs").Result)
					{
						var error = this.HandleCommonHttpError(httpResponseMsg);
						if (error != null)
						{
							throw error;
						}

						return JsonConvert.DeserializeObject<ApiResponse<GetJobsResponsePayload>>(httpResponseMsg.Content.ReadAsStringAsync().Result);
					}
				}
				catch (System.AggregateException e)
				{
					throw new FieryApiException("failed to connect", e);
				}
			}
		}

		/// <summary>
		/// Job情報を取得する。
		/// </summary>
		/// <returns></returns>
		public ApiResponse<GetJobResponsePayload> GetJob(string id)
		{
			using (var httpClient = CreateAuthenticatedHttpClient())
			{
				try
				{
					// The id is URL-encoded, so "a/b" becomes "a%2fb" and stays one path segment
					// instead of changing the route.
					using (var httpResponseMsg = httpClient.GetAsync($"jobs/{HttpUtility.UrlEncode(id)}").Result)
					{
						var error = this.HandleCommonHttpError(httpResponseMsg);
						if (error != null)
						{
							throw error;
						}

						return JsonConvert.DeserializeObject<ApiResponse<GetJobResponsePayload>>(httpResponseMsg.Content.ReadAsStringAsync().Result);
					}
				}
				catch (System.AggregateException e)
				{
					throw new FieryApiException("failed to connect", e);
				}
			}
		}

		/// <summary>
		/// Job を削除する。
		/// </summary>
		/// <param name="id">Job Id</param>
		public void DeleteJob(string id)
		{
			using (var httpClient = CreateAuthenticatedHttpClient())
			{
				try
				{
					// Only the status is checked; a successful delete returns nothing, and its
					// body is never read.
					using (var httpResponseMsg = httpClient.DeleteAsync($"jobs/{HttpUtility.UrlEncode(id)}").Result)
					{
						var error = this.HandleCommonHttpError(httpResponseMsg);
						if (error != null)
						{
							throw error;
						}
					}
				}
				catch (System.AggregateException e)
				{
					throw new FieryApiException("failed to connect", e);
				}
			}
		}

		/// <summary>
		/// Job情報の追加
		/// </summary>
		/// <param name="queueName">Job を投入するキュー</param>
		/// <param name="attributes">アトリビュートのディクショナリ</param>
		/// <returns>追加したJobの情報</returns>
		public ApiResponse<AddJobResponsePayload> AddJob(string queueName, JObject attributes, string fileName, Stream jobFileStream)
		{
			// The form is built before the client exists. The stream is read during the post, so
			// it must still be open and positioned at the data to send.
			var content = ToAddJobRequestContent(queueName, attributes, fileName, jobFileStream);
			using (var httpClient = CreateAuthenticatedHttpClient())
			{
				try
				{
					using (var httpResponseMsg = httpClient.PostAsync("jobs", content).Result)
					{
						var error = this.HandleCommonHttpError(httpResponseMsg);
						if (error != null)
						{
							throw error;
						}

						return JsonConvert.DeserializeObject<ApiResponse<AddJobResponsePayload>>(httpResponseMsg.Content.ReadAsStringAsync().Result);
					}
				}
				catch (System.AggregateException e)
				{
					throw new FieryApiException("failed to connect", e);
				}
			}
		}

		/// <summary>
		/// Adds the parts in this order: queue, then one part per top-level attribute, then the
		/// file. The part names are passed already wrapped in double quotes.
		/// </summary>
		private HttpContent ToAddJobRequestContent(string queueName, JObject attributes, string fileName, Stream jobFileStream)
		{
			var httpContent = new MultipartFormDataContent();

			{
				var queueNameContent = new StringContent(queueName);
				httpContent.Add(queueNameContent, "\"queue\"");
			}
			
			// Iterating a JObject yields its top-level properties, and each value's ToString()
			// becomes the part body. For example, "copies": 2 goes out as attributes[copies] with
			// body "2", and a nested object goes out as its JSON text. A null attributes object
			// throws before any request is sent.
			foreach (var attribute in attributes)
			{
				var attributeContent = new StringContent(attribute.Value.ToString());
				httpContent.Add(attributeContent, $"\"attributes[{attribute.Key}]\"");
			}

			{
				var jobFileStreamContent = new StreamContent(jobFileStream);
				// The file part is given its own form-data disposition carrying the field name and
				// the quoted file name, so it is added without a name argument.
				jobFileStreamContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
				{
					Name = "\"file\"",
					FileName = $"\"{fileName}\"",
				};
				httpContent.Add(jobFileStreamContent);

				return httpContent;
			}
		}
	}
}
