/*
 * Holds the device information reply: input and output trays, device status, punch unit, toner
 * layout, the K special swap flag, the device description and the calibration list. Parser first
 * asks the base class for errors. If it gets a non-null error list, it returns a new instance with
 * only those errors and the sender ID. Otherwise the connector builds the result from the sender
 * ID and the JSON.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Model.Kurofune;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    /// <summary>
    /// StatusSystemResponseParamsクラス
    /// デバイス情報のレスポンス情報
    /// </summary>	
    [Serializable]
    [DataContract]
    public class StatusSystemResponseParams : KurofunePostResponseBaseParams
    {
        /// <summary>
        /// 機器のステータス情報
        /// </summary>
        public List<string> OutputTrays { get; internal set; }

        /// <summary>
        /// The internal setters on the tray and status members keep them writable only from inside
        /// this assembly.
        /// </summary>
        public List<string> InputTrays { get; internal set; }

        public KurofuneDeviceStatus DeviceStatus { get; internal set; }

        public KurofuneDeviceStatusDetail DeviceStatusDetail { get; internal set; }

        /// <summary>
        /// A separate string field, distinct from the Errors collection that Parser checks.
        /// </summary>
        public String ErrorID { get; internal set; }
        /// <summary>
        /// パンチュニット
        /// </summary>
        public PunchUnitTwoHolesType PunchUnit { get; internal set; }

        /// <summary>
        /// トナ情報
        /// </summary>
        public FiveStationTonerType FiveStationTonerType { get; internal set; }

        /// <summary>
        /// K用色材とKスペシャル用色材をスワップするかどうか
        /// </summary>
        public bool SwapKSpecialToners { get; internal set; }

        /// <summary>
        /// デバイス情報
        /// </summary>
        public DeviceDescription DeviceDescriptionInfo { get; set; }

        /// <summary>
        /// Calibration情報
        /// </summary>
        public List<CalibrationInfo> Calibrations { get; set; }

        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; private set; }

        /// <summary>
        /// TFPSレスポンスJSONパース処理
        /// </summary>
        /// <param name="json"></param>
        /// <returns>パース結果</returns>
        public override ResponseBaseParams Parser(String json)
        {
            var err = base.Parser(json);

            if (err != null && err.Errors != null)
            {
                return new StatusSystemResponseParams(tfpsConnector, SenderId)
                {
                    Errors = err.Errors
                };
            }
            // Here the sender ID comes first and the JSON second, which differs from most
            // deserialize calls in the other response classes.
            return tfpsConnector.DeserializeDeviceInfosResponseParams(SenderId, json);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StatusSystemResponseParams(ITFPSConnectorWrapper connector,string senderId)
            : base(connector)
        {
            SenderId = senderId;
        }
    }
}
