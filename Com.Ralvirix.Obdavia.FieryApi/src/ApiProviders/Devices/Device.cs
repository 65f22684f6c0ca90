using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Devices
{
	/// <remarks>
	/// プロパティの定義を以下に定義
	/// 
	/// source/bb/efire-core/efiairserver/src/main/java/com/efi/efiair/resources/Device.java
	/// </remarks>
	[JsonObject]
	public class Device
	{
		/// <summary>
		/// デバイス ID
		/// </summary>
		/// <remarks>
		/// <see cref="PrettyName"/> は HTML の ID に使われているため、この ID が取得できないと、デバイス操作が行なえない。
		/// </remarks>
		[JsonProperty(PropertyName = "id")]
		public int Id { get; set; }

		/// <summary>
		/// ジョブリスト
		/// </summary>
		/// <remarks>
		/// 存在しない場合があるため null。
		/// </remarks>
		[JsonProperty(PropertyName = "jobs")]
		public List<JObject>? Jobs { get; set; }

		/// <summary>
		/// コンタクトの名前
		/// </summary>
		/// <remarks>
		/// 一番最初のPrinterが、MagicContactとして表示されているキューとなる。
		/// </remarks>
		[JsonProperty(PropertyName = "name")]
		public string? Name { get; set; }

		/// <summary>
		/// プリンタへの接続状態
		/// </summary>
		[JsonProperty(PropertyName = "online")]
		public bool Online { get; set; }

		/// <summary>
		/// ページ上で表示するためのユニークな英語名称
		/// </summary>
		/// <remarks>
		/// 例えば、
		///   ps1-queue
		///   ps2-queue
		/// などの文字列になる。
		/// ただし、ユーザが任意命名している可能性があるので、必ずしも ps かどうかは言いきれない。
		/// </remarks>
		[JsonProperty(PropertyName = "prettyName")]
		public string? PrettyName { get; set; }

		/// <summary>
		/// プリント中かどうかを示す。
		/// </summary>
		/// <remarks>
		/// ジョブリストに 1 件以上のジョブがあると true になる。
		/// </remarks>
		public bool IsPrinting => (Jobs != null) && (Jobs.Count > 0);
	}
}
