using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Microsoft.Win32;
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// Session変更ハンドラ
    /// </summary>
    public delegate void SessionChangedEventHandler(Object sender, SessionChangedEventArgs e);

    /// <summary>
    /// 認証用デリゲート
    /// </summary>
    /// <param name="credential"></param>
    public delegate LoginDialogBehavior TryLoginDelegate(Credential credential);
}
