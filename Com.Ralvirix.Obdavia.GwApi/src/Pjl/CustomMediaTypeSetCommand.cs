/*
 * PJL SET command for MEDIATYPE whose value is CUSTOM followed by a custom paper id. The id must
 * parse as an integer from 1 to 1000; otherwise the constructor throws ArgumentException.
 */
using System;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    /// <summary>
    /// 給紙用紙種を指定するPJLコマンド情報を保持するクラス
    /// </summary>
    public sealed class CustomMediaTypeSetCommand : PjlSetCommand
    {
        private string _value;

        public CustomMediaTypeSetCommand(string customPaperId)
        {
            int id = 0;
            if (!int.TryParse(customPaperId, out id))
            {
                throw new ArgumentException(string.Format("not a num error [{0}]", customPaperId));
            }

            if (id < 1 || 1000 < id)
            {
                throw new ArgumentException(string.Format("id range error [{0}]", customPaperId));
            }

            // The input text is used, not the parsed number, so 7 gives CUSTOM7 while 007 gives
            // CUSTOM007.
            _value = string.Format("CUSTOM{0}", customPaperId);
        }

        protected override string Value
        {
            get
            {
                return _value;
            }
        }

        protected override string Variable
        {
            get
            {
                return "MEDIATYPE";
            }
        }
    }
}
