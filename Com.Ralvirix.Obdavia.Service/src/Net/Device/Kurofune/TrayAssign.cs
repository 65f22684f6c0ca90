/*
 * Applies or removes paper-catalog tray assignments on a device, one tray at a time, through a
 * KurofuneService and a fixed sender id. Assign and Unassign both stop at the first tray that
 * fails. A cancel error yields TrayAssignResult.Cancel, any other failure throws
 * Utility.ApplicationException, and Success is returned only when every tray succeeded. Trays
 * handled before a failure stay changed; nothing here undoes them.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// トレイ設定クラス
    /// </summary>
    class TrayAssign
    {
        private KurofuneService _service;

        /// <summary>
        /// Sent with every request this instance makes. Only null is rejected, so an empty id is
        /// accepted.
        /// </summary>
        private string _senderId;

        /// <summary>
        /// トレイ設定クラスデフォルトコンストラクタ
        /// </summary>
        /// <param name="service">KurofuneService</param>
        /// <param name="senderId">Sender ID</param>
        public TrayAssign(KurofuneService service, string senderId)
        {
            // Both arguments are checked up front, so later calls can use them without null
            // checks.
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            if (senderId == null)
            {
                throw new ArgumentNullException(nameof(senderId));
            }

            this._service = service;
            this._senderId = senderId;
        }

        /// <summary>
        /// トレイ情報設定
        /// </summary>
        /// <param name="paperCatalogName">Paper Catalog 名称</param>
        /// <param name="trayNames">Tray番号名称リスト</param>
        /// <returns>トレイ情報設定結果</returns>
        public TrayAssignResult Assign(string paperCatalogName, IEnumerable<string> trayNames)
        {
            if (paperCatalogName == null)
            {
                throw new ArgumentNullException(nameof(paperCatalogName));
            }

            if (trayNames == null)
            {
                throw new ArgumentNullException(nameof(trayNames));
            }

            // An empty list sends nothing and returns Success. Trays are sent in enumeration
            // order, and no wait or retry is made between them.
            foreach (string trayName in trayNames)
            {
                // トレイ設定要求クラス
                var r = new Request.TrayAssignRequestParams(this._service.GetConnector(), this._senderId);
                r.PaperCatalog = paperCatalogName;
                // Each tray gets its own request object, sharing the catalog name and the sender
                // id.
                r.TrayNumber = trayName;

                // トレイ設定応答クラスの取得
                var res = this._service.AssignTrayInfo(r);

                // 異常処理
                if (res.ErrorCode == ErrorCodeDef.SUCCESSFUL)
                {
                    continue;
                }

                // キャンセルエラー（104002）判定
                if (ResponseErrorChecker.IsCancelError(res))
                {
                    return TrayAssignResult.Cancel;
                }
                // The exception carries the response's code and errors plus the catalog and tray
                // names, e.g. "name=X, tray=2", to identify which step failed.
                throw new Utility.ApplicationException(res.ErrorCode, res.Errors, $"name={paperCatalogName}, tray={trayName}");
            }

            return TrayAssignResult.Success;
        }

        /// <summary>
        /// トレイ情報解除
        /// </summary>
        /// <param name="trayNames">Tray番号名称リスト</param>
        /// <returns>トレイ情報解除結果</returns>
        public TrayAssignResult Unassign(IEnumerable<string> trayNames)
        {
            if (trayNames == null)
            {
                throw new ArgumentNullException(nameof(trayNames));
            }

            // トレイ解除設定要求クラス
            var r = new Request.TrayUnAssignRequestParams(this._service.GetConnector(), this._senderId);

            // Unlike Assign, one request object is reused and only its TrayNumber changes between
            // trays.
            foreach (string trayName in trayNames)
            {
                r.TrayNumber = trayName;

                // トレイ解除設定応答クラスの取得
                var res = this._service.UnAssignTrayInfo(r);

                // 異常処理
                if (res.ErrorCode == ErrorCodeDef.SUCCESSFUL)
                {
                    continue;
                }

                // キャンセルエラー（104002）判定
                if (ResponseErrorChecker.IsCancelError(res))
                {
                    return TrayAssignResult.Cancel;
                }
                // The message names only the tray, since unassigning involves no catalog.
                throw new Utility.ApplicationException(res.ErrorCode, res.Errors, $"tray={trayName}");
            }

            // Reached only when every tray, or none if the list was empty, succeeded.
            return TrayAssignResult.Success;
        }
    }
}
