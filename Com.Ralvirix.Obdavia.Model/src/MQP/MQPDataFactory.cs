/*
 * Picks the MQP record reader for a machine type, so MqpParser can read records without knowing
 * each machine's layout.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using System;

namespace Com.Ralvirix.Obdavia.Model.MQP
{
    public class MQPDataFactory
    {
        /// <summary>
        /// 製品情報からMQPの処理クラスを生成する
        /// </summary>
        /// <param name="machine">機器</param>
        /// <param name="mqpFileVersion">MQPファイルバージョン</param>
        /// <param name="mqpDataVersion">MQPファイル構造バージョン</param>
        /// <returns>
        /// 各製品でMQP処理をするメソッドが入ったクラス
        /// </returns>
        public static Data Create(FileType fileType, IEngineConfigurationManager container,  Enums.MachineType machine, Enums.MachineModel model, string mqpFileVersion, uint mqpDataVersion)
        {
            switch (machine)
            {
                case Enums.MachineType.TaurusC2:
                case Enums.MachineType.AndromedaP1:
                case Enums.MachineType.TaurusP2:
                    return new Taurus2Andromeda1Data(container, machine, model, mqpFileVersion, mqpDataVersion);

                case Enums.MachineType.TaurusC3:
                case Enums.MachineType.TaurusP3:
                case Enums.MachineType.AndromedaP2:
                    // The media type given to this reader depends only on the file type: FWU files
                    // are read as Master media and any other file type as Custom.
                    return new Taurus3Andromeda2MQPData(fileType == FileType.Fwu ? MediaType.Master : MediaType.Custom, container, machine, model, mqpFileVersion, mqpDataVersion);
                default:
                    // Unknown and every unlisted machine type end here; MqpParser turns this into
                    // an MqpException that names the type and model.
                    throw new NotSupportedException();
            }
        }
    }
}
