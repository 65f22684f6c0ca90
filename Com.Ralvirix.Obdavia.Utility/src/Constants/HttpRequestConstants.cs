/*
 * Holds the fixed values used to build web API requests: verb text, content-type and accept header
 * values, URL scheme prefixes, ports, resource paths, query parameter names, a timeout and a token
 * header name. Field-name prefixes group them by target: GW for the gateway, DB_SERVER for the
 * database server and Kurofune for the JMF device path. The gateway resource paths are relative
 * and have no leading slash. HttpPort lists 8080 then 80, while the defaults are 80 for http and
 * 443 for https. All members are static. RequestTimeOutSec is a plain public field of 240, shared
 * by every reader in the process, so any assignment to it changes the value for all of them.
 */
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>WEB API リクエスト定数クラス</summary>
    public class HttpRequestConstants
    {
        /// 列挙型からHttpメソッドの文字列への変換表
        private static Dictionary<HttpRequestMethod, string> httpRequestTypeMap =
            new Dictionary<HttpRequestMethod, String>() { { HttpRequestMethod.Get, "GET" }, 
                                                          { HttpRequestMethod.Post, "POST" }, 
                                                          { HttpRequestMethod.Put, "PUT" }, 
                                                          { HttpRequestMethod.Delete, "DELETE" } };

        /// <summary>
        /// Turns a HttpRequestMethod into its verb text by a lookup in httpRequestTypeMap. The
        /// static initializer fills that map once, with entries for Get, Post, Put and Delete.
        /// HTTP_POST and HTTP_PUT have the same values as Post and Put, so they return "POST" and
        /// "PUT" without entries of their own.
        /// </summary>
        public static String GetHttpRequestMethod(HttpRequestMethod type)
        {
            // The dictionary indexer throws KeyNotFoundException for any value that has no entry,
            // such as (HttpRequestMethod)7 cast from an int; it does not return null or a default.
            // For the four mapped values it returns one of the four verb strings.
            return httpRequestTypeMap[type];
        }

        /// <summary>Gateway Member Property: リクエストのContentTypeヘッダーに設定する値</summary>
        public readonly static String GWContentType = "application/json;charset=utf-8";
        /// <summary>DB-Server Member Property: リクエストのContentTypeヘッダーに設定する値</summary>
        public readonly static String ContentType = "application/x-www-form-urlencoded";
        /// <summary>Kurofune Member Property: リクエストのContentTypeヘッダーに設定する値</summary>
        public readonly static String KurofuneContentType = "application/vnd.cip4-jmf+xml";
        /// <summary>Kurofune Member Property: リクエストのmultipartに設定するQueueEntryをjsonに指定するもの場合のContentTypeヘッダーに設定する値</summary>
        public readonly static String MultiPartContentType = "multipart/related; boundary=unique-boundary";
        /// <summary>リクエストのAcceptヘッダーに指定する値</summary>
        public readonly static String AplicationJsonAcceptType = "application/json";
        /// <summary>HTTPヘッダに使われるパターンのプロトコル接尾辞</summary>
        public readonly static String HttpVer = "http://";
        /// <summary>HTTPSヘッダに使われるパターンのプロトコル接尾辞</summary>
        public readonly static String HttpsVer = "https://";
        /// <summary>HTTPヘッダに使われるポート種類</summary>
        public readonly static List<int> HttpPort = new List<int>() { 8080, 80 };
        /// <summary>http ポート 初期値</summary>
        public readonly static int HttPortDefault = 80;
        /// <summary>https ポート 初期値</summary>
        public readonly static int HttsPortDefault = 443;
        /// <summary>DBサーバーで使われるisMediaテーブルのresource名</summary>
        public readonly static String DB_SERVER_MEDIA_RESOURCE_NAME = "medias";
        /// <summary> 評価DBサーバーで使われるevaluationテーブルのresource名</summary>
        public readonly static String DB_SERVER_EVALUATION_RESOURCE_NAME = "evaluation";
        /// <summary>DBサーバーで使われるisMediaテーブルから用紙一覧を呼び出しのresource名</summary>
        public readonly static String DB_SERVER_GET_MEDIA_RESOURCE_NAME = "getmedias";
        /// <summary>server側機種情報末session(capabilitys)のリソース名</summary>
        public readonly static String DB_SERVER_SERVER_INFO_RESOURCE_NAME = "capability";
        /// <summary>DBサーバーで使われるisMediaテーブルのリクエとパラメータ名</summary>
        public readonly static String DB_SERVER_MEDIA_ID_PARAM_NAME = "media_id";
        /// <summary>用紙設定情報末セッションパス（/rws/property/paper/settingsInfo)</summary>
        public readonly static String GW_PAPER_SETTINGS_INFO_RESOURCE_NAME = "rws/property/paper/settingsInfo";
        /// <summary>用紙関連設定情報末セッションパス(/rws/property/paper/advancedInfo)</summary>
        public readonly static String GW_PAPER_ADVANCED_INFO_RESOURCE_NAME = "rws/property/paper/advancedInfo";
        /// <summary>機器情報のリソース名</summary>
        public readonly static String GW_DEVICE_INFO_RESOURCE_NAME = "rws/property/deviceInfo";
        /// <summary>用紙設定情報末セッションパス（/rws/property/paper/paperCapability)</summary>
        public readonly static String GW_PAPER_PAPERCAPABILITY_RESOURCE_NAME = "rws/property/paper/paperCapability";
        /// <summary>印刷ジョブのリソース名</summary>
        public readonly static String GW_PRINTER_JOBS_RESOUCE_NAME = "rws/service/printer/jobs";
        /// <summary>印刷ファイルのリソース名</summary>
        public readonly static String GW_PRINTER_FILE_RESOURCE_NAME = "rws/service/printer/file";
        /// <summary>自動位置補正のリソース名</summary>
        public readonly static String GW_PAPER_AUTO_REGIST_ADJUSTMENT = "rws/property/paper/autoRegistAdjustment";
        /// <summary>黒船JMFでデバイスのリソース名</summary>
        public readonly static String KUROFUNE_JMF_DEVICE_RESOURCE_NAME = "webJmf/Device1";

        /// <summary>ストレジパスパラメータ名</summary>
        public readonly static String GW_STORAGE_PARAM_NAME = "storage";
        /// <summary>custom_papaerIDパラメータ名</summary>
        public readonly static String GW_CUSTOM_PAPER_ID_PARAM_NAME = "customPaperId";
        /// <summary>オフセットパラメータ名</summary>
        public readonly static String GW_OFFSET_PARAM_NAME = "offset";
        /// <summary>エンドポイントパラメータ名</summary>
        public readonly static String GW_END_POINT_PARAM_NAME = "end_point";
        /// <summary>トレイ番号を表すパラメータ名</summary>
        public readonly static String GW_TRAY_PARAM_NAME = "tray";
        /// <summary>itemidパラメータ名</summary>
        public readonly static String GW_ITEM_ID_PARAM_NAME = "itemid";
        /// <summary>paper_capabilityパラメータ名</summary>
        public readonly static String GW_PAPER_CAPABILITY_PARAM_NAME = "capability";
        /// <summary>paper capabilityに設定されるパラメータ値</summary>
        public readonly static String GW_PAPER_CAPABILITY_CUSTOM_PAPER_VALUE = "custom_paper";
        /// <summary>destパラメータ名</summary>
        public readonly static String GW_PAPER_DEST_PARAM_NAME = "dest";
        /// <summary>jobIDのパラメータ名</summary>
        public readonly static String GW_JOBID_PARAM_NAME = "jobId";
        /// <summary>タイプ</summary>
        public readonly static String GW_CUSTOM_TEMP_VALUE = "custom_";
        /// <summary>登録方式のmanualの場合の値</summary>
        public readonly static String GW_MANUAL_VALUE_NAME = "manual";
        /// <summary>Request Timeout value</summary>
        public static int RequestTimeOutSec = 240;

        /// <summary>トークンヘッダ名(AGW)</summary>
        public readonly static String X_SS_AccessToken = "X-SS-AccessToken";

    }
}
