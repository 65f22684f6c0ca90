namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// 無効な該当ユーザー情報の理由
    /// </summary>
    public enum UserInvalidReason
    {
        /// <summary>
        /// ユーザ名が未入力
        /// </summary>
        EmptyUserName,

        /// <summary>
        /// ユーザ名に禁則文字
        /// </summary>
        UserNameContainsProhibitedCharacter,

        /// <summary>
        /// ユーザ名が重複
        /// </summary>
        DuplicatedUserName,

        /// <summary>
        /// パスワードが未入力
        /// </summary>
        EmptyPassword,

        /// <summary>
        /// パスワードに禁則文字
        /// </summary>
        PasswordContainsProhibitedCharacter,

        /// <summary>
        /// ユーザか見つからない
        /// </summary>
        UserNotFound,
    }
}
