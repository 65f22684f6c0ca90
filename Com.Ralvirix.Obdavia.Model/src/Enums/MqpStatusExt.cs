using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Screen label of an MQP status; a status without a label is shown by its member name.
    /// </summary>
    public static class MqpStatusExt
    {
        private static readonly Dictionary<MqpStatus, string> _displayNames = new Dictionary<MqpStatus, string>
        {
            { MqpStatus.UserCreate, Resources.APP_MqpStatus_UserOriginal },
            { MqpStatus.MqpOriginal, Resources.APP_MqpStatus_Master },
            { MqpStatus.MqpCopy, Resources.APP_MqpStatus_FromMaster },
            { MqpStatus.MqpCopyModify, Resources.APP_MqpStatus_FromMaster_Edited },
        };

        public static string GetDisplayName(this MqpStatus status)
        {
            string name;
            return _displayNames.TryGetValue(status, out name) ? name : status.ToString();
        }
    }
}
