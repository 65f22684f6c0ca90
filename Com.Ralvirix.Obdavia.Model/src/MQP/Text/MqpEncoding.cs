using Com.Ralvirix.Obdavia.Utility.Constants;
using System.Text;

namespace Com.Ralvirix.Obdavia.Model.MQP.Text
{
    /// <summary>
    /// Text encoding of the name fields of an MQP record, chosen by the record's character code
    /// byte (<see cref="CharacterCodeConstantsType"/>). Unknown codes are read as UTF-8.
    /// </summary>
    public static class MqpEncoding
    {
        public static Encoding GetEncoding(byte charCode)
        {
            switch ((CharacterCodeConstantsType)charCode)
            {
                case CharacterCodeConstantsType.ShiftJis: return Encoding.GetEncoding(932);
                case CharacterCodeConstantsType.WinLatin1: return Encoding.GetEncoding(1252);
                case CharacterCodeConstantsType.WinLatin2: return Encoding.GetEncoding(1250);
                case CharacterCodeConstantsType.WinGreek: return Encoding.GetEncoding(1253);
                case CharacterCodeConstantsType.WinCyrillic: return Encoding.GetEncoding(1251);
                case CharacterCodeConstantsType.WinTurkish: return Encoding.GetEncoding(1254);
                case CharacterCodeConstantsType.GB18030: return Encoding.GetEncoding(54936);
                case CharacterCodeConstantsType.Big5: return Encoding.GetEncoding(950);
                case CharacterCodeConstantsType.KsC5601: return Encoding.GetEncoding(949);
                default: return Encoding.UTF8;
            }
        }
    }
}
