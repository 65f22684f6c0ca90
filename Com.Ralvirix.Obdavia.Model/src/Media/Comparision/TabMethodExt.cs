/*
 * Maps each TabMethod value to its localized display text, used when comparison results are
 * displayed.
 */
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    static class TabMethodExt
    {
        public static string DisplayValue(this TabMethod method)
        {
            switch(method)
            {
              case TabMethod.Shift:
                    return Lang.Properties.Resources.MediaDetailMediaCatalogTabPrintingMethodShift;
              case TabMethod.TextOnTab:
                    return Lang.Properties.Resources.MediaDetailMediaCatalogTabPrintingMethodTextOnTab;
              case TabMethod.None:
                    return Lang.Properties.Resources.MediaDetailMediaCatalogTabPrintingMethodNone;
                default:
                    // Any value other than Shift, TextOnTab or None throws NotSupportedException
                    // naming the value.
                    throw new System.NotSupportedException(string.Format("invalid value [{0}]", method));
            }
        }
    }
}
