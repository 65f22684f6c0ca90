/*
 * Holds string keys for errors that the device, gateway or server side can report, each a fixed
 * text such as "error.login_failed" rather than a number. The class has only static fields and no
 * methods, so nothing depends on an instance or on the order of calls. Every field except
 * ERROR_NAME_CONTAINS_UNSUPPORTED_CHAR is a plain static field, not readonly. Its value is
 * therefore shared by all code in the process, and an assignment anywhere changes what every later
 * reader gets. The upper-case fields carry texts of their own. Each lower-case field's text is its
 * name with the first underscore turned into a dot.
 */
using System;

namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>エラーコード（デバイスから取得できるエラー）</summary>
    public class DeviceErrorConstants
    {

        /// <summary> ７秒以内応答が帰ってこない場合</summary>
        public static String ERROR_GET_PAPER_ADVANCED_FAILED = "error.add_paper_advancec_failed";
        /// <summary> 自動位置補正の実行が時間内に完了しない場合</summary>
        public static String ERROR_AUTO_REGIST_ADJUSTMENT_TIMEOUT = "error.auto_regist_adjustment_timeout";
        /// <summary>用紙設定されているトレイを削除した場合</summary>
        public static String ERROR_DELETE_TRAY_ASSINGED_MEDIA = "error.delete_tray_assigned_media";
        /// <summary>用紙設定情報が不正の場合</summary>
        public static String ERROR_DESTINATION_INCORRECT = "error.destication_incorrect";
        /// <summary>７秒以内応答が帰ってこない場合</summary>
        public static String ERROR_PRINT_TEST_TIMEOUT = "error.print_test_timeout";
        /// <summary>その他のエラー</summary>
        public static String ERROR_UNKNOWN = "error.unknown";

        /// <summary>トレイ情報の取得に失敗する場合(ゲートウェイサーバー）</summary>
        public static String ERROR_TRAY_CONFIG_NOT_FOUND = "error.input_tray_config_not_found";
        /// <summary>最大の用紙数登録できない場合</summary>
        public static String ERROR_DEVICE_MEDIA_COUNT_OVER = "error.device_media_count_over";
        /// <summary>登録されていないMediaを登録しようとするとき</summary>
        public static String ERROR_MEDIA_NOT_EXIST = "error_media_not_exist";
        /// <summary>トレイに設定されてない用紙しようとするとき</summary>
        public static String ERROR_MEDIA_NOT_ASSIGNED_TO_TRAY = "error_media_not_assigned_to_tray";

        /// 下限値以段
        public static String error_under_lower_limit = "error.under_lower_limit";
        /// 上下限値以上
        public static String error_over_upper_limit = "error.over_upper_limit";
        /// 抑制文字
        public static String error_suppression_character = "error.suppression_character";
        /// 必須ヘッダなし
        public static String error_no_indispensable_header = "error.no_indispensable_header";
        /// ヘッダ値が不正
        public static String error_invalid_header_value = "error.invalid_header_value";
        /// ボディが大きすぎます
        public static String error_body_too_large = "error.body_too_large";
        /// 文字パースエラー
        public static String error_parse_error = "error.parse_error";
        /// 認証情報なし
        public static String error_not_input_authentication = "error.not_input_authentication";
        /// ログイン認証失敗
        public static String error_login_failed = "error.login_failed";
        /// アドレス帳が混雑
        public static String error_addressbook_busy = "error.addressbook_busy";
        /// 認証結果が未認証で実行権限がない
        public static String error_not_authorized = "error.not_authorized";
        /// 指定パスが不正
        public static String error_path_no_exist = "error.path_no_exist";
        /// 指定メソッドが不正
        public static String error_method_invalid = "error.method_invalid";
        /// その他の内部エラー
        public static String error_other_internal_error = "error.other_internal_error";
        /// 機能が使えない時
        public static String error_function_invalid = "error.function_invalid";
        /// プリンター混雑
        public static String error_system_busy = "error.system_busy";
        /// 必須のクエリパラメータが指定されていない
        public static String error_no_indispensable_query = "error.no_indispensable_query";
        /// 指定クエリパラメータの値が不正
        public static String error_invalid_query_value = "error.invalid_query_value";
        /// パスコードエラー
        public static String error_passcode_err = "error.passcode_err";
        /// 必須のパラメータが指定されていない 
        public static String error_no_indispensable_param = "error.no_indispensable_param";
        /// 指定パラメータの値が不正
        public static String error_invalid_param_value = "error.invalid_param_value";
        /// The media must be unique with medium size and name
        public static String ERROR_MEIDA_EXISTED = "error.media_existed";
        /// error_permission_denied.
        public static String error_permission_denied = "error.permission_denied";
        /// <summary>
        /// The lower-case rule holds here as for the fields above it: error_invalid_cnm_client_id
        /// gives "error.invalid_cnm_client_id", and the two fields after it give
        /// "error.plotter_unit_error" and "error.memory_full" the same way.
        /// </summary>
        public static String error_invalid_cnm_client_id = "error.invalid_cnm_client_id";
        public static String error_plotter_unit_error = "error.plotter_unit_error";
        public static String error_memory_full = "error.memory_full";
        /// <summary>
        /// This is the only field in the class declared readonly, so the type initializer sets it
        /// once and no code can assign it afterwards. Its name is upper case, yet its text takes
        /// the lower-case dotted form.
        /// </summary>
        public readonly static string ERROR_NAME_CONTAINS_UNSUPPORTED_CHAR = "error.name_contains_unsupported_char";
    }
}
