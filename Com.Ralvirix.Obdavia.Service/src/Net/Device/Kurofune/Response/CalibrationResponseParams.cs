/*
 * Parses the calibration list reply. Parser first lets the base class extract errors. Only when
 * that yields a non-empty error list does it return a new instance carrying just those errors.
 * Otherwise the connector builds the result from the stored sender ID and the JSON.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Model.Kurofune;
using Com.Ralvirix.Obdavia.Service.Net.Response;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    /// <summary>
    /// CalibrationResponseParamsクラス
    /// Calibration情報のレスポンス情報
    /// </summary>	
    [Serializable]
    [DataContract]
    public class CalibrationResponseParams : KurofunePostResponseBaseParams
    {
        /// <summary>
        /// Calibration情報リスト
        /// </summary>
        public List<CalibrationInfo> CalibrationList { get; set; }

        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; set; }

        /// <summary>
        /// TFPSレスポンスJSONパース処理
        /// </summary>
        /// <param name="json"></param>
        /// <returns>パース結果</returns>
        public override ResponseBaseParams Parser(String json)
        {
            var err = base.Parser(json);
            if (err != null && err.Errors != null && err.Errors.Count > 0)
            {
                // The error-only instance is created with a null sender ID, so, unlike the other
                // response classes, SenderId is not carried into error results here.
                return new CalibrationResponseParams(this.tfpsConnector, null)
                {
                    Errors = err.Errors,
                };
            }
            return this.tfpsConnector.DeserializeCalibrationResponseParams(SenderId,json);
        }

        public CalibrationResponseParams(ITFPSConnectorWrapper connector,string senderId)
            : base(connector)
        {
            SenderId = senderId;
        }
    }
}
