using System;
using Newtonsoft.Json;
using Com.Ralvirix.Obdavia.GwApi.Utils;

namespace Com.Ralvirix.Obdavia.GwApi.JsonConverters
{
    /// <summary>
    /// JSONコンバータの基底クラスです。
    /// </summary>
    /// <typeparam name="T">変換対象の型です。</typeparam>
    internal class JsonConverterBase<T> : JsonConverter
    {
        /// <summary>
        /// 変換可能であればtrueを返します。
        /// </summary>
        /// <param name="objectType">判断対象のオブジェクトです。</param>
        /// <returns>変換可能であればtrueを返します。</returns>
        ///  <remarks>
        ///  現時点ではWrite非対応のため、PUTなど入力用のコンストラクトは、項目内容があってもエラーとなります。
        ///  </remarks>
        public override bool CanConvert(Type objectType)
        {
            // Nullable is unwrapped first, so the converter applies to both T and T?.
            return objectType.GetNonNullableType() == typeof(T);
        }

        /// <summary>
        /// Json文字列から&lt;T&gt;に変換できるかを検証します。
        /// </summary>
        /// <param name="reader">Jsonストリームの読み込み制御インスタンスです。</param>
        /// <param name="objectType">変換対象の型です。</param>
        /// <param name="existingValue">読み込んだ値です。</param>
        /// <param name="serializer">指定したJsonSerializerです。</param>
        /// <returns>
        /// 常にnullを返却します。
        /// </returns>
        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            // Derived ReadJson methods call this as a guard. It throws when the type does not
            // match, or when a JSON null targets a type that cannot hold null. For example, null
            // into int throws, but null into int? passes.
            if (!CanConvert(objectType) || (reader.TokenType == JsonToken.Null && !objectType.NullStorable()))
            {
                throw new JsonSerializationException("Cannot convert");
            }

            // The return value is only a placeholder; derived classes build the real result.
            return null;
        }

        /// <summary>
        /// シリアライズには対応していません。
        /// </summary>
        /// <param name="writer">ライタです。</param>
        /// <param name="value">値です。</param>
        /// <param name="serializer">JsonSerializerです。</param>
        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // Converters that need to write must override this.
            throw new NotSupportedException();
        }
    }
}
