using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider
{
    /// <summary>
    /// 認証プロバイダインタフェース
    /// </summary>
    public interface IAuthenticationProvider
    {
        /// <summary>
        /// 認証プロバイダの能力
        /// </summary>
        AuthenticationProviderCapabilities Capabilities { get; }

        /// <summary>
        /// 認証する
        /// </summary>
        /// <param name="credential">認証情報</param>
        /// <param name="user">認証処理によって作成されたユーザ(戻り値)</param>
        /// <returns>認証が成功したかどうか</returns>
        bool Authenticate(Credential credential, out User user);

        /// <summary>
        /// 認証プロバイダに登録されているユーザ一覧
        /// </summary>
        IReadOnlyCollection<User> Users { get; }

        /// <summary>
        /// ユーザ一覧みを更新する
        /// </summary>
        /// <param name="users">更新対象のユーザリスト</param>
        /// <param name="autoRemove">認証プロバイダ側でリストにないユーザを自動で削除するかどうか</param>
        /// <returns>入力で渡された行ごとの更新結果。
        /// nullであれば、その行が正常に更新されたことを示す。何らかのエラーが発生した場合はnullではなくその例外が返却される
        /// </returns>
        IDictionary<User, Exception> UpdateUsers(ICollection<User> users, bool autoRemove);

        /// <summary>
        /// 認証設定の正当性を検証する
        /// </summary>
        /// <param name="authSetting">対象の認証設定</param>
        /// <exception cref="InvalidUserConstraintException">認証設定の不正を検出した場合</exception>
        void ValidateAuthSetting(AuthSetting authSetting);

        /// <summary>
        /// 認証プロバイダのユーザ制約
        /// </summary>
        UserConstraint UserConstraint { get; }
    }
}
