namespace Com.Ralvirix.Obdavia.Lang.Properties {
    public partial class Resources {
        
        public static string obdavia_advanced_setting_guidance_0002 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0002", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0003 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0003", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0004 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0004", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0005 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0005", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0006 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0006", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0007 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0007", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0008 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0008", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0009 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0009", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0010 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0010", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0011 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0011", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0012 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0012", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0013 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0013", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0014 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0014", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0015 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0015", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0016 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0016", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0017 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0017", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0018 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0018", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0019 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0019", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0020 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0020", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0021 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0021", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0022 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0022", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0023 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0023", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0024 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0024", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0025 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0025", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0026 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0026", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0027 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0027", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0028 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0028", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0029 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0029", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0030 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0030", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0031 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0031", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0032 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0032", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0033 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0033", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0034 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0034", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0035 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0035", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0036 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0036", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0037 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0037", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0038 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0038", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0039 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0039", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0040 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0040", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0041 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0041", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0042 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0042", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0043 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0043", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0044 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0044", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0045 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0045", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0046 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0046", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0047 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0047", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0048 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0048", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0049 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0049", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0050 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0050", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0051 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0051", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0052 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0052", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0053 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0053", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0054 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0054", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0055 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0055", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0056 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0056", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0057 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0057", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0058 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0058", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0059 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0059", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0060 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0060", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0061 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0061", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0062 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0062", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0063 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0063", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0064 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0064", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0065 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0065", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0066 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0066", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0067 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0067", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0068 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0068", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0069 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0069", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0070 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0070", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0071 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0071", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0072 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0072", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0073 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0073", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0074 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0074", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0075 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0075", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0076 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0076", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0077 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0077", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0078 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0078", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0079 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0079", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0080 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0080", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0081 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0081", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0082 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0082", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0083 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0083", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0084 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0084", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0085 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0085", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0086 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0086", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0087 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0087", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0088 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0088", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0089 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0089", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0090 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0090", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0091 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0091", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0092 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0092", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0093 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0093", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0094 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0094", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0095 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0095", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0096 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0096", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0097 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0097", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0098 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0098", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0099 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0099", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0100 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0100", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0101 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0101", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0102 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0102", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0103 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0103", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0104 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0104", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0105 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0105", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0106 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0106", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0107 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0107", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0108 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0108", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0109 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0109", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0110 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0110", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0111 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0111", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0112 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0112", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0113 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0113", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0114 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0114", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0115 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0115", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0116 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0116", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0117 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0117", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0118 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0118", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0119 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0119", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0120 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0120", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0121 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0121", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0122 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0122", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0123 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0123", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0124 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0124", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0125 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0125", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0126 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0126", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0127 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0127", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0128 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0128", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0129 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0129", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0130 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0130", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0131 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0131", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0132 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0132", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0133 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0133", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0134 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0134", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0135 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0135", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0136 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0136", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0137 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0137", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0138 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0138", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0139 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0139", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0140 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0140", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0141 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0141", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0142 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0142", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0143 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0143", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0144 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0144", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0145 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0145", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0146 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0146", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0147 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0147", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0148 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0148", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0149 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0149", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0150 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0150", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0151 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0151", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0152 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0152", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0153 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0153", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0154 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0154", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0155 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0155", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0156 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0156", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0157 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0157", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0158 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0158", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0159 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0159", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0160 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0160", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0161 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0161", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0162 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0162", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0163 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0163", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0164 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0164", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0165 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0165", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0166 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0166", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0167 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0167", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0168 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0168", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0169 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0169", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0170 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0170", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0171 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0171", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0172 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0172", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0173 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0173", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0174 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0174", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0175 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0175", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0176 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0176", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0177 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0177", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0178 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0178", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0179 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0179", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0180 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0180", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_guidance_0181 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0181", resourceCulture);
            }
        }
    }
}
