/*
 * Splits a raw engine-parameter block read from a Kurofune/K4 device into three parts and joins
 * them back in the same order: a model-specific engine section whose size comes from the machine
 * type, a 9-byte ASCII serial number, and a 60-byte Moses section. Parse builds an instance from
 * the device bytes and zero-fills any part the input is too short to cover. ToDeviceEngineParam
 * rebuilds one contiguous array from the parts. Serial bytes are translated in both directions by
 * KurofunePaperSerialNumberConverter, which also supplies the 9-byte width.
 */
using System;
using Com.Ralvirix.Obdavia.Model.Enums;
namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// Kurofune/K4 機種のエンジンパラメータの取り扱いに関する情報を持つクラス
    /// 黒船 K4 機種から取得したデータのうち、ツール上での取り扱いに必要なデータを抽出する
    /// </summary>
    internal class K4EngineParam
    {
        /// <summary>
        /// エンジンパラメータを取得する
        /// </summary>
        public byte[] EngineParam { get; private set; }
        /// <summary>
        /// エンジンパラメータのびシリアル番号（機種独自仕様）を取得する
        /// </summary>
        public string SerialNumber { get; private set; }
        /// <summary>
        /// モーセス用パラメータを取得する
        /// </summary>
        public byte[] MosesParam { get; private set; }

        /// <summary>
        /// インスタンスを初期化して返す
        /// </summary>
        /// <param name="engineParam">エンジンパラメータ本体</param>
        /// <param name="serialNumber">シリアル番号</param>
        /// <param name="mosesPram">Moses用パラメータ</param>
        public K4EngineParam(byte[] engineParam, string serialNumber, byte[] mosesPram) {
            this.EngineParam = engineParam;
            this.SerialNumber = serialNumber;
            this.MosesParam = mosesPram;
        }
        /// <summary>
        /// 黒船/K4デバイスから取得したデータを解析し、K4EngineParam を返す
        /// </summary>
        /// <param name="deviceEngineParam"></param>
        /// <param name="type">対象機種（MachineType）</param>
        /// <returns></returns>
        public static K4EngineParam Parse(byte[] deviceEngineParam, MachineType type) {

            // 戻り値のデータを以下のように取り扱う。
            // - 先頭から規定のサイズ分は機種固定のエンジンパラメータ
            // - 機種固定のエンジンパラメータに続く 9 バイト分をシリアル番号（Ascii）として取り扱う
            //   - エンジンパラメータの長さ + 9  > deviceEngineParam の 場合には deviceEngineParam の長さの分だけ取り扱う
            // - シリアル番号の後につづく 60 バイト分をモーセスパラメータとして扱う
            //   - (エンジンパラメータの長さ + 9) + 60 > deviceEngineParam の 場合には deviceEngineParam の長さの分だけ取り扱う


            // パラメータの取得
            var engineParamLength = MachineTypeExt.GetPresetEngineSize(type);
            // Allocated at full preset size up front, so the engine section always has that length
            // even when the input is null or shorter; bytes not covered by the input stay zero.
            var engineParam = new byte[engineParamLength];
            string serialNumber = null;
            var mosesParam = new byte[MosesDataLength];

            // A null input yields a zero-filled engine section, a null serial number and a
            // zero-filled Moses section rather than a null result.
            if (deviceEngineParam == null) {
                return new K4EngineParam(engineParam, serialNumber, mosesParam);
            }

            // エンジンパラメータの取得
            int copyLen = deviceEngineParam.Length > engineParamLength ? engineParamLength : deviceEngineParam.Length;
            // With a preset size of 100 and a 105-byte input, all 100 engine bytes are copied. The
            // serial step below then takes the 5 bytes at offsets 100 to 104, and the Moses
            // section stays zero because the input never reaches offset 109.
            System.Buffer.BlockCopy(deviceEngineParam, 0, engineParam, 0, copyLen);

            // シリアル番号の取得
            if (deviceEngineParam.Length > engineParamLength) {
                byte[] serialNumberData = new byte[SerialNumberDataLength];
                // When the input ends inside the 9-byte field, only the available bytes are
                // copied; the rest of serialNumberData stays zero and is stripped when converted
                // to a string.
                int dataLength = (deviceEngineParam.Length >= (engineParamLength + SerialNumberDataLength)) ? SerialNumberDataLength : deviceEngineParam.Length - engineParamLength;
                System.Buffer.BlockCopy(deviceEngineParam, engineParamLength, serialNumberData, 0, dataLength);
                serialNumber = KurofunePaperSerialNumberConverter.ToToolSerialNumber(serialNumberData);
            }

            // モーセスパラメータの取得
            if (deviceEngineParam.Length > (engineParamLength + SerialNumberDataLength)) {
                // Uses the same clamping as the serial step, starting at offset engine size plus
                // 9; any bytes after the 60-byte Moses section are ignored.
                int dataLength = (deviceEngineParam.Length >= (engineParamLength + SerialNumberDataLength + MosesDataLength)) ? MosesDataLength : deviceEngineParam.Length - engineParamLength - SerialNumberDataLength;
                System.Buffer.BlockCopy(deviceEngineParam, (engineParamLength + SerialNumberDataLength), mosesParam, 0, dataLength);
            }

            return new K4EngineParam(engineParam, serialNumber, mosesParam);
        }
        /// <summary>
        /// 本インスタンスの EngineParam、SerialNumber、MosesAram を結合したデータを返す
        ///
        /// エンジンパラメータは、nullが返される場合以外は必ず、Kurofune/K4のプリセットの長さに合わせたデータを返す。
        /// うまく取得できなかった場合に長さが足りない場合は 0 で埋められて返却される。
        /// </summary>
        /// <returns></returns>
        public byte[] ToDeviceEngineParam() {
            if (EngineParam == null) {
                return null;
            }

            // Always sized for a full serial and Moses section, so fields that are empty, null or
            // skipped below come out as zeros.
            var result = new byte[EngineParam.Length + SerialNumberDataLength + MosesDataLength];
            System.Buffer.BlockCopy(EngineParam, 0, result, 0, EngineParam.Length);
            if (!string.IsNullOrEmpty(SerialNumber)) {
                // ToDeviceSerialNumber always returns exactly 9 bytes, so the length check below
                // always passes for the serial.
                var serialNumberBin = KurofunePaperSerialNumberConverter.ToDeviceSerialNumber(SerialNumber);
                if (serialNumberBin.Length <= SerialNumberDataLength) {
                    System.Buffer.BlockCopy(serialNumberBin, 0, result, EngineParam.Length, serialNumberBin.Length);
                }
            }
            // A Moses array longer than 60 bytes is not copied at all, which leaves that section
            // zero rather than truncated.
            if (MosesParam != null && MosesParam.Length <= MosesDataLength) {
                System.Buffer.BlockCopy(MosesParam, 0, result, (EngineParam.Length + SerialNumberDataLength), MosesParam.Length);
            }

            return result;
        }

        /// <summary>
        /// Both Parse and ToDeviceEngineParam use these widths, and every offset after the engine
        /// section depends on them.
        /// </summary>
        private static readonly int MosesDataLength = 60;
        private static readonly int SerialNumberDataLength = KurofunePaperSerialNumberConverter.DeviceSerialNumberDataLength;
    }
}
