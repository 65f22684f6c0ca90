/*
 * Builds display labels by joining two localized resource strings with a separator resource.
 */
using System.Text;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// エンジンの表示に関するユーティル
    /// </summary>
    static class EngineDisplayUtils
    {
        /// <summary>
        /// タイトルリソースとアイテムリソースを連結する
        /// </summary>
        /// <param name="titleResourceName"></param>
        /// <param name="itemResourceName"></param>
        /// <returns></returns>
        public static string ConcatResources(string titleResourceName, string itemResourceName)
        {
            // ResourceManager.GetString returns null for an unknown name, and string.Format writes
            // null as empty text, so a missing resource leaves only the separator and the other
            // part.
            var title = Lang.Properties.Resources.ResourceManager.GetString(titleResourceName);
            var item = Lang.Properties.Resources.ResourceManager.GetString(itemResourceName);

            return string.Format("{0}{1}{2}", title, Lang.Properties.Resources.APP_ComparedItemSeparator, item);
        }
    }
}
