namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap
{
    /// <summary>
    /// 無効なLDAP設定の理由
    /// </summary>
    public enum LdapSettingInvalidReason
    {
        /// <summary>
        /// ホスト名が設定されていない
        /// </summary>
        HostNameEmpty,

        /// <summary>
        /// ホスト名に禁則文有り
        /// </summary>
        HostNameContainsProhibitedCharacter,

        /// <summary>
        /// ポートが範囲外
        /// </summary>
        PortOutOfRange,

        /// <summary>
        /// BaseDNが設定されていない
        /// </summary>
        BaseDNEmpty,

        /// <summary>
        /// ログイン属性が設定されていない
        /// </summary>
        LoginAttributeNameEmpty
    }
}
