namespace Com.Ralvirix.Obdavia.Lang.Properties
{
    public partial class Resources
    {
        public static string obdavia_paper_size_item_BD_Collection_Paper_182x210
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_BD_Collection_Paper_182x210", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_ChrysanthemumFourCourt
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_ChrysanthemumFourCourt", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_DLT
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_DLT", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Eng_Quatro
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Eng_Quatro", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Executive
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Executive", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_F_GL
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_F_GL", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_F4a
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_F4a", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Folio
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Folio", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Foolscap
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Foolscap", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_G_LT
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_G_LT", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_GovernmentLG
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_GovernmentLG", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_HalfLetter
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_HalfLetter", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Legal
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Legal", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Letter
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Letter", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_LineSlider1
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_LineSlider1", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_LineSlider2
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_LineSlider2", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Open16
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Open16", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Open8
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Open8", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_Postcard
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_Postcard", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_PostcardReturn
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_PostcardReturn", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_PostCardStandard
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_PostCardStandard", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_SRA3
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_SRA3", resourceCulture);
            }
        }
        public static string obdavia_paper_size_item_SRA4
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_size_item_SRA4", resourceCulture);
            }
        }
        public static string obdavia_paper_type_item_BackCopiedPaper
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_type_item_BackCopiedPaper", resourceCulture);
            }
        }
        public static string obdavia_paper_type_item_BondPaper
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_type_item_BondPaper", resourceCulture);
            }
        }
        public static string obdavia_paper_type_item_Cardstock
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_type_item_Cardstock", resourceCulture);
            }
        }
        public static string obdavia_paper_type_item_OHP
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_type_item_OHP", resourceCulture);
            }
        }
        public static string obdavia_paper_type_item_SpecialPaper
        {
            get
            {
                return ResourceManager.GetString("obdavia_paper_type_item_SpecialPaper", resourceCulture);
            }
        }
        public static string obdavia_tray_name_1
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_1", resourceCulture);
            }
        }
        public static string obdavia_tray_name_10
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_10", resourceCulture);
            }
        }
        public static string obdavia_tray_name_2
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_2", resourceCulture);
            }
        }
        public static string obdavia_tray_name_3
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_3", resourceCulture);
            }
        }
        public static string obdavia_tray_name_4
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_4", resourceCulture);
            }
        }
        public static string obdavia_tray_name_5
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_5", resourceCulture);
            }
        }
        public static string obdavia_tray_name_6
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_6", resourceCulture);
            }
        }
        public static string obdavia_tray_name_7
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_7", resourceCulture);
            }
        }
        public static string obdavia_tray_name_8
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_8", resourceCulture);
            }
        }
        public static string obdavia_tray_name_9
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_9", resourceCulture);
            }
        }
        public static string obdavia_tray_name_A
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_A", resourceCulture);
            }
        }
        public static string obdavia_tray_name_T1
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_T1", resourceCulture);
            }
        }
        public static string obdavia_tray_name_T2
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_T2", resourceCulture);
            }
        }
        public static string obdavia_tray_name_T3
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_T3", resourceCulture);
            }
        }
        public static string obdavia_tray_name_T4
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_T4", resourceCulture);
            }
        }
        public static string obdavia_tray_name_T5
        {
            get
            {
                return ResourceManager.GetString("obdavia_tray_name_T5", resourceCulture);
            }
        }
        public static string obdavia_ViewMessage_AdjustmentIsNotReflected
        {
            get
            {
                return ResourceManager.GetString("obdavia_ViewMessage_AdjustmentIsNotReflected", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0001
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0001", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0002
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0002", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0003
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0003", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0004
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0004", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0005
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0005", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0006
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0006", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0007
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0007", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0008
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0008", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0009
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0009", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0010
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0010", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0011
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0011", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0012
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0012", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0013
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0013", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0014
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0014", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0015
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0015", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0016
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0016", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0017
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0017", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0018
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0018", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0019
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0019", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0020
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0020", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0021
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0021", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0022
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0022", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0023
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0023", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0024
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0024", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0025
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0025", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0026
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0026", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0027
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0027", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0028
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0028", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0029
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0029", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0030
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0030", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0031
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0031", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0032
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0032", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0033
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0033", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0034
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0034", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0035
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0035", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0036
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0036", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0037
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0037", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0038
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0038", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0039
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0039", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0040
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0040", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0041
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0041", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0042
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0042", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0043
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0043", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0044
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0044", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0045
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0045", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0046
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0046", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0047
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0047", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0048
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0048", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0049
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0049", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0050
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0050", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0051
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0051", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0052
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0052", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0053
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0053", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0054
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0054", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0055
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0055", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0056
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0056", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0057
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0057", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0058
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0058", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0059
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0059", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0060
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0060", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0061
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0061", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0062
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0062", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0063
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0063", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0064
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0064", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0065
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0065", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0066
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0066", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0067
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0067", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0068
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0068", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0069
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0069", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0070
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0070", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0071
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0071", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0072
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0072", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0073
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0073", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0074
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0074", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0075
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0075", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0076
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0076", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0077
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0077", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0078
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0078", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0079
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0079", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0080
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0080", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0081
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0081", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0082
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0082", resourceCulture);
            }
        }
        public static string obdavia_Wizard_setting_item_0083
        {
            get
            {
                return ResourceManager.GetString("obdavia_Wizard_setting_item_0083", resourceCulture);
            }
        }
        public static string MosesSearching
        {
            get
            {
                return ResourceManager.GetString("MosesSearching", resourceCulture);
            }
        }
        public static string MosesSearchResultScreenItemCount
        {
            get
            {
                return ResourceManager.GetString("MosesSearchResultScreenItemCount", resourceCulture);
            }
        }
        public static string MosesSearchResultScreenLocalNode
        {
            get
            {
                return ResourceManager.GetString("MosesSearchResultScreenLocalNode", resourceCulture);
            }
        }
        public static string MosesSearchResultScreenTitle
        {
            get
            {
                return ResourceManager.GetString("MosesSearchResultScreenTitle", resourceCulture);
            }
        }
        public static string MSG_0001_ApplicationStartError
        {
            get
            {
                return ResourceManager.GetString("MSG_0001_ApplicationStartError", resourceCulture);
            }
        }
        public static string MSG_0002_AuthenticationServerConnectionError
        {
            get
            {
                return ResourceManager.GetString("MSG_0002_AuthenticationServerConnectionError", resourceCulture);
            }
        }
        public static string MSG_0003_UserLoginAuthenticationError
        {
            get
            {
                return ResourceManager.GetString("MSG_0003_UserLoginAuthenticationError", resourceCulture);
            }
        }
        public static string MSG_0005_MachineNameNotInput
        {
            get
            {
                return ResourceManager.GetString("MSG_0005_MachineNameNotInput", resourceCulture);
            }
        }
        public static string MSG_0006_InvalidUserName
        {
            get
            {
                return ResourceManager.GetString("MSG_0006_InvalidUserName", resourceCulture);
            }
        }
        public static string MSG_0007_InvalidPassword
        {
            get
            {
                return ResourceManager.GetString("MSG_0007_InvalidPassword", resourceCulture);
            }
        }
        public static string MSG_0008_NotInputGWDFEAddress
        {
            get
            {
                return ResourceManager.GetString("MSG_0008_NotInputGWDFEAddress", resourceCulture);
            }
        }
        public static string MSG_0009_InvalidMachineAddress
        {
            get
            {
                return ResourceManager.GetString("MSG_0009_InvalidMachineAddress", resourceCulture);
            }
        }
        public static string MSG_0010_InvalidDFEAddress
        {
            get
            {
                return ResourceManager.GetString("MSG_0010_InvalidDFEAddress", resourceCulture);
            }
        }
        public static string MSG_0012_MachineConnectionCanNotGetProductionMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0012_MachineConnectionCanNotGetProductionMsg", resourceCulture);
            }
        }
        public static string MSG_0014_FailedToSaveSetting
        {
            get
            {
                return ResourceManager.GetString("MSG_0014_FailedToSaveSetting", resourceCulture);
            }
        }
        public static string MSG_0015_MachineConnectionMediaSaveErrorMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0015_MachineConnectionMediaSaveErrorMsg", resourceCulture);
            }
        }
        public static string MSG_0017_MediaManagementModelNotMatchMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0017_MediaManagementModelNotMatchMsg", resourceCulture);
            }
        }
        public static string MSG_0018_MediaManagementDestinationNotMatchMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0018_MediaManagementDestinationNotMatchMsg", resourceCulture);
            }
        }
        public static string MSG_0019_MachineConnectionEditFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0019_MachineConnectionEditFailed", resourceCulture);
            }
        }
        public static string MSG_0020_MachineConnectionEditSuccessful
        {
            get
            {
                return ResourceManager.GetString("MSG_0020_MachineConnectionEditSuccessful", resourceCulture);
            }
        }
        public static string MSG_0021_MachineConnectionSelectMachineContoDeleteQuestion
        {
            get
            {
                return ResourceManager.GetString("MSG_0021_MachineConnectionSelectMachineContoDeleteQuestion", resourceCulture);
            }
        }
        public static string MSG_0022_MachineConnectionSelectMachineContoDeleteSuccessful
        {
            get
            {
                return ResourceManager.GetString("MSG_0022_MachineConnectionSelectMachineContoDeleteSuccessful", resourceCulture);
            }
        }
        public static string MSG_0023_MachineConnectionSelectMachineContoDeleteError
        {
            get
            {
                return ResourceManager.GetString("MSG_0023_MachineConnectionSelectMachineContoDeleteError", resourceCulture);
            }
        }
        public static string MSG_0024_InputServername
        {
            get
            {
                return ResourceManager.GetString("MSG_0024_InputServername", resourceCulture);
            }
        }
        public static string MSG_0025_InvalidServername
        {
            get
            {
                return ResourceManager.GetString("MSG_0025_InvalidServername", resourceCulture);
            }
        }
        public static string MSG_0026_InputBaseDN
        {
            get
            {
                return ResourceManager.GetString("MSG_0026_InputBaseDN", resourceCulture);
            }
        }
        public static string MSG_0029_AdminUserNotExist
        {
            get
            {
                return ResourceManager.GetString("MSG_0029_AdminUserNotExist", resourceCulture);
            }
        }
        public static string MSG_0030_InputUserName
        {
            get
            {
                return ResourceManager.GetString("MSG_0030_InputUserName", resourceCulture);
            }
        }
        public static string MSG_0032_InputPassword
        {
            get
            {
                return ResourceManager.GetString("MSG_0032_InputPassword", resourceCulture);
            }
        }
        public static string MSG_0036_PasswordNotMatch
        {
            get
            {
                return ResourceManager.GetString("MSG_0036_PasswordNotMatch", resourceCulture);
            }
        }
        public static string MSG_0037_AddUserUserNameExisted
        {
            get
            {
                return ResourceManager.GetString("MSG_0037_AddUserUserNameExisted", resourceCulture);
            }
        }
        public static string MSG_0042_LocalUserDeleteConfirm
        {
            get
            {
                return ResourceManager.GetString("MSG_0042_LocalUserDeleteConfirm", resourceCulture);
            }
        }
        public static string MSG_0051_LocalMediaMainLimitMediasMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0051_LocalMediaMainLimitMediasMsg", resourceCulture);
            }
        }
        public static string MSG_0052_WizardIMediaCatalogNameError
        {
            get
            {
                return ResourceManager.GetString("MSG_0052_WizardIMediaCatalogNameError", resourceCulture);
            }
        }
        public static string MSG_0054_MediaManagementConnectionFailedMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0054_MediaManagementConnectionFailedMsg", resourceCulture);
            }
        }
        public static string MSG_0055_MediaManagementMethodNotAllowedMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0055_MediaManagementMethodNotAllowedMsg", resourceCulture);
            }
        }
        public static string MSG_0056_DifferentModel
        {
            get
            {
                return ResourceManager.GetString("MSG_0056_DifferentModel", resourceCulture);
            }
        }
        public static string MSG_0057_DifferentMachine
        {
            get
            {
                return ResourceManager.GetString("MSG_0057_DifferentMachine", resourceCulture);
            }
        }
        public static string MSG_0058_AddMediaLimitMachine
        {
            get
            {
                return ResourceManager.GetString("MSG_0058_AddMediaLimitMachine", resourceCulture);
            }
        }
        public static string MSG_0059_MediaManagementDataExistedMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0059_MediaManagementDataExistedMsg", resourceCulture);
            }
        }
        public static string MSG_0060_AddMediaCatalogFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0060_AddMediaCatalogFailed", resourceCulture);
            }
        }
        public static string MSG_0061_CreateMediaCatalogFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0061_CreateMediaCatalogFailed", resourceCulture);
            }
        }
        public static string MSG_0062_MediaCatalogEditFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0062_MediaCatalogEditFailed", resourceCulture);
            }
        }
        public static string MSG_0063_MediaCatalogEditFailed_Add
        {
            get
            {
                return ResourceManager.GetString("MSG_0063_MediaCatalogEditFailed_Add", resourceCulture);
            }
        }
        public static string MSG_0064_MediaCatalogUpdateToMachineFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0064_MediaCatalogUpdateToMachineFailed", resourceCulture);
            }
        }
        public static string MSG_0065_DeleteMediaConfirmDelete
        {
            get
            {
                return ResourceManager.GetString("MSG_0065_DeleteMediaConfirmDelete", resourceCulture);
            }
        }
        public static string MSG_0066_MediaCatalogDeleteToMachineFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0066_MediaCatalogDeleteToMachineFailed", resourceCulture);
            }
        }
        public static string MSG_0067_MediaCatalogDeleteFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0067_MediaCatalogDeleteFailed", resourceCulture);
            }
        }
        public static string MSG_0068_MediaManagementCountOverMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0068_MediaManagementCountOverMsg", resourceCulture);
            }
        }
        public static string MSG_0069_MediaCatalogAddToMachineFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0069_MediaCatalogAddToMachineFailed", resourceCulture);
            }
        }
        public static string MSG_0070_TestPrint_Failed
        {
            get
            {
                return ResourceManager.GetString("MSG_0070_TestPrint_Failed", resourceCulture);
            }
        }
        public static string MSG_0072_TestPrint_Success
        {
            get
            {
                return ResourceManager.GetString("MSG_0072_TestPrint_Success", resourceCulture);
            }
        }
        public static string MSG_0073_TestPrint_NotPdf
        {
            get
            {
                return ResourceManager.GetString("MSG_0073_TestPrint_NotPdf", resourceCulture);
            }
        }
        public static string MSG_0076_TestPrint_AddFaild
        {
            get
            {
                return ResourceManager.GetString("MSG_0076_TestPrint_AddFaild", resourceCulture);
            }
        }
        public static string MSG_0077_TestPrint_EditFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0077_TestPrint_EditFailed", resourceCulture);
            }
        }
    }
}
