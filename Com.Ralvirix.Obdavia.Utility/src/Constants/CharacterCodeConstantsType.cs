namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>文字コード列挙型</summary>
    public enum CharacterCodeConstantsType
    {
        /// <summary>Default</summary>
        Default,
        /// <summary>ShiftJIS</summary>
        ShiftJis,
        /// <summary>WinLatin1</summary>
        WinLatin1,
        /// <summary>WinLatin2</summary>
        WinLatin2,
        /// <summary>WinGreek</summary>
        WinGreek,
        /// <summary>WinCyrillic</summary>
        WinCyrillic,
        /// <summary>WinTurkish</summary>
        WinTurkish,
        /// <summary>GB18030</summary>
        GB18030 = 8,
        /// <summary>Big5</summary>
        Big5 = 9,
        /// <summary>KsC5601</summary>
        KsC5601 = 13,
        /// <summary>UTF-8</summary>
        Utf8
    }
}
