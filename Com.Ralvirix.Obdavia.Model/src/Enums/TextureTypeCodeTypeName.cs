using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Screen label and paper library value (the library's textured flag) of TextureType. Any
    /// value other than TextureOn counts as not textured.
    /// </summary>
    public static class TextureTypeCodeTypeName
    {
        private static readonly Dictionary<TextureType, string[]> _names = new Dictionary<TextureType, string[]>
        {
            { TextureType.TextureeOff, new[] { "CM_BOOL_NO", Resources.MediaDetailMediaCatalogTextureOff } },
            { TextureType.TextureOn, new[] { "CM_BOOL_YES", Resources.MediaDetailMediaCatalogTextureOn } },
        };

        public static string GetPaperLibName(TextureType type)
        {
            return _names[type == TextureType.TextureOn ? TextureType.TextureOn : TextureType.TextureeOff][0];
        }

        public static string GetDisplayNameByType(TextureType type)
        {
            return _names[type == TextureType.TextureOn ? TextureType.TextureOn : TextureType.TextureeOff][1];
        }
    }
}
