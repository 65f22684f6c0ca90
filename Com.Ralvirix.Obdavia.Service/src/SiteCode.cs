/*
 * Site codes are 16-bit values in which related operations share a hex range; for example, the
 * media catalog actions run from 0x200 to 0x240 in steps of 0x10.
 */
using System;

namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// 情報メッセージのサイトコード列挙クラス
    /// </summary>
    public enum SiteCode : UInt16
    {
        /// <summary>
        /// Unknown is 0xFFFF, the top of the UInt16 range.
        /// </summary>
        Unknown = 0xFFFF,
        Other = 0x9990,
        AppStartStop = 0x10,
        MachineConnectionSetting = 0x20,
        Authentication = 0x30,
        UpdateSetting = 0x50,
        MosesSetting = 0x60,
        ChangePassword = 0x70,

        CreateMediaCatalog = 0x200,
        EditMediaCatalog = 0x210,
        DeleteMediaCatalog = 0x220,
        CopyMediaCatalog = 0x230,
        ModifyMediaCatalogSyncSetting = 0x240,

        AssignTrays = 0x300,

        SyncMediaCatalogs = 0x400,
        PrintTestChart = 0x500,
        EditTestChart = 0x510,

        SearchByMoses = 0x600,

        Backup = 0x700,
        Restore = 0x710,

        Import = 0x720,
        Export = 0x730,

        AutoPositioning = 0x740,
    }
}
