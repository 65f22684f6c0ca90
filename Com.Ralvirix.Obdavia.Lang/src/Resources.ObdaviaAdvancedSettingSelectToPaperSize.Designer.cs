namespace Com.Ralvirix.Obdavia.Lang.Properties {
    public partial class Resources {
        
        public static string obdavia_advanced_setting_select_0027 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0027", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0028 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0028", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0029 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0029", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0030 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0030", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0031 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0031", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0032 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0032", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0033 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0033", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0034 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0034", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0035 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0035", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0036 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0036", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0037 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0037", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0038 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0038", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0039 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0039", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0040 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0040", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0041 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0041", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0042 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0042", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0043 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0043", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0044 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0044", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0045 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0045", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0046 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0046", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0047 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0047", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0048 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0048", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0053 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0053", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0054 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0054", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0055 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0055", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0056 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0056", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0057 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0057", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0058 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0058", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0059 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0059", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0060 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0060", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0061 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0061", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0062 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0062", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0063 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0063", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0064 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0064", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0065 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0065", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0066 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0066", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0067 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0067", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0068 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0068", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0069 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0069", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0070 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0070", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0071 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0071", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0072 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0072", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0073 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0073", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0074 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0074", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0075 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0075", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0076 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0076", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0077 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0077", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0078 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0078", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0079 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0079", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0080 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0080", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0081 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0081", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0082 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0082", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0083 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0083", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0084 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0084", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0085 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0085", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0086 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0086", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0087 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0087", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0088 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0088", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0089 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0089", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_select_0090 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_select_0090", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0001 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0001", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0002 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0002", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0003 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0003", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0004 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0004", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0005 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0005", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0006 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0006", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0007 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0007", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0008 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0008", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0009 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0009", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0010 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0010", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0011 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0011", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0012 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0012", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0013 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0013", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0014 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0014", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0015 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0015", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0016 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0016", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0017 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0017", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0018 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0018", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0019 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0019", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0020 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0020", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0021 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0021", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0022 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0022", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0023 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0023", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0024 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0024", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0025 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0025", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0026 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0026", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0027 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0027", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0028 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0028", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0029 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0029", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0030 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0030", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0031 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0031", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0032 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0032", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0033 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0033", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0034 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0034", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0035 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0035", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0037 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0037", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0038 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0038", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0039 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0039", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0040 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0040", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0041 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0041", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0043 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0043", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0044 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0044", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0045 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0045", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0046 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0046", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0047 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0047", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0048 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0048", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0049 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0049", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0050 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0050", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0051 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0051", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0052 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0052", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0053 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0053", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0054 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0054", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0055 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0055", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0056 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0056", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0057 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0057", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0058 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0058", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0059 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0059", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0060 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0060", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0061 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0061", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0062 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0062", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0063 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0063", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0064 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0064", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0065 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0065", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0066 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0066", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0067 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0067", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0068 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0068", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0069 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0069", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0070 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0070", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0071 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0071", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0072 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0072", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0073 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0073", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0074 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0074", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0075 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0075", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0076 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0076", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0077 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0077", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0078 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0078", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0079 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0079", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0080 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0080", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0081 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0081", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0082 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0082", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0083 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0083", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0084 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0084", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0085 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0085", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0086 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0086", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0087 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0087", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0088 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0088", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0089 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0089", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0090 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0090", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0091 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0091", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0092 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0092", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0093 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0093", resourceCulture);
            }
        }
        
        public static string obdavia_advanced_setting_third_0094 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_third_0094", resourceCulture);
            }
        }
        
        public static string OBDAVIA_ApplytemporarilyContent {
            get {
                return ResourceManager.GetString("OBDAVIA_ApplytemporarilyContent", resourceCulture);
            }
        }
        
        public static string obdavia_Btn_Later {
            get {
                return ResourceManager.GetString("obdavia_Btn_Later", resourceCulture);
            }
        }
        
        public static string obdavia_Btn_No {
            get {
                return ResourceManager.GetString("obdavia_Btn_No", resourceCulture);
            }
        }
        
        public static string obdavia_Btn_Yes {
            get {
                return ResourceManager.GetString("obdavia_Btn_Yes", resourceCulture);
            }
        }
        
        public static string obdavia_FirmwareVersionModuleName_Copy {
            get {
                return ResourceManager.GetString("obdavia_FirmwareVersionModuleName_Copy", resourceCulture);
            }
        }
        
        public static string obdavia_FirmwareVersionModuleName_System {
            get {
                return ResourceManager.GetString("obdavia_FirmwareVersionModuleName_System", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0016_RegisterMachineSuccess {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0016_RegisterMachineSuccess", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0071_PrintingOverPeriodTimeMsg {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0071_PrintingOverPeriodTimeMsg", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0125_ConfirmCloseApp {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0125_ConfirmCloseApp", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0134_TestChartPrintControlIndeterminateSize {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0134_TestChartPrintControlIndeterminateSize", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0136_OutputTrayNotExist {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0136_OutputTrayNotExist", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0138_ConfirmLoginByLocalUser {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0138_ConfirmLoginByLocalUser", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0143 {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0143", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0144 {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0144", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0146_SyncMediaCountOver {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0146_SyncMediaCountOver", resourceCulture);
            }
        }
        
        public static string OBDAVIA_MSG_0149 {
            get {
                return ResourceManager.GetString("OBDAVIA_MSG_0149", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_10x14 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_10x14", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_10x15 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_10x15", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_11x14 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_11x14", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_11x15 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_11x15", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_12_6x18_5 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_12_6x18_5", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_12_6x19_2 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_12_6x19_2", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_12x18 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_12x18", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_13x18 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_13x18", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_13x19 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_13x19", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_13x19_2 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_13x19_2", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_226x310 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_226x310", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_310x432 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_310x432", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_329x483 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_329x483", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_8_5x13_4 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_8_5x13_4", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_A3 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_A3", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_A4 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_A4", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_A5 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_A5", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_A6 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_A6", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_B4 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_B4", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_B5 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_B5", resourceCulture);
            }
        }
        
        public static string obdavia_paper_size_item_B6 {
            get {
                return ResourceManager.GetString("obdavia_paper_size_item_B6", resourceCulture);
            }
        }
    }
}
