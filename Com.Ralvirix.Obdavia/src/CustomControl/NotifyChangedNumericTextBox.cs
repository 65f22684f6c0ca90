/*
 * Declares a callback carrying a setting id and its new value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    public delegate void OnNotifyChanged(object sender, int settingId, double value);
}
