/*
 * Base for per-model MQP record readers. It holds the machine type, model, MQP file and structure
 * versions and the engine configuration manager that MQPDataFactory passes in, and it exposes the
 * control and engine data lengths of one media record. MqpParser divides the bytes after the
 * header by the sum of these two lengths to count records. It then calls GetMedia once per record
 * with one offset passed by reference, so each subclass must set both lengths and read one record
 * starting at that offset.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using System.Runtime.CompilerServices;

namespace Com.Ralvirix.Obdavia.Model.MQP
{
    /// <summary>
    /// MQP関連処理共通クラス
    /// </summary>
    public abstract class Data
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Data));
        /// <summary>
        /// コントロールデータ長
        /// </summary>
        protected int _ControlDataLen = -1;

        /// <summary>
        /// エンジンデータ長
        /// </summary>
        protected int _EngineDataLen = -1;

        /// <summary>
        /// 機種名 
        /// </summary>
        protected MachineType _machine;

        /// <summary>
        /// Model code taken from the lower 16 bits of the header model name; MqpParser passes
        /// MachineModel.All when no model matches.
        /// </summary>
        protected MachineModel _model;

        /// <summary>
        /// MQPファイルバージョン
        /// </summary>
        protected string _mqpFileVersion;

        /// <summary>
        /// 構造バージョン
        /// </summary>
        protected uint _mqpDataVersion;

        /// <summary>
        /// ヘッダ情報
        /// </summary>
        protected Header _header;

        protected IEngineConfigurationManager _container;

        /// <summary>
        /// Only stores its arguments; both data lengths stay at -1 until a subclass sets them.
        /// </summary>
        public Data(IEngineConfigurationManager container, MachineType machine, MachineModel model ,string mqpFileVersion, uint mqpDataVersion)
        {
            this._machine = machine;
            this._model = model;
            this._mqpFileVersion = mqpFileVersion;
            this._mqpDataVersion = mqpDataVersion;
            this._container = container;
        }

        /// <summary>
        /// コントロールデータ長
        /// </summary>
        public int ControlDataLen
        {
            // Reads -1 until a subclass assigns a length through the protected setter.
            get
            {
                return this._ControlDataLen;
            }
            protected set
            {
                this._ControlDataLen = value;
            }
        }

        /// <summary>
        /// エンジンデータ長
        /// </summary>
        public int EngineDataLen
        {
            get
            {
                return this._EngineDataLen;
            }
            protected set
            {
                this._EngineDataLen = value;
            }
        }

        /// <summary>
        /// 用紙セット情報取得
        /// </summary>
        /// <param name="data">MQPファイル格納バイトリスト</param>
        /// <param name="startIndex">開始位置</param>
        /// <exception cref="MqpException">MQPファイルがコントロールデータ解析失敗した場合</exception>
        /// <returns>用紙セット情報</returns>
        public abstract Media.Media GetMedia(byte[] data, ref int startIndex);
    }
}
