using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// Categories of the media tree and kinds of node added to it. The first three follow the
    /// index of the category combo box (SelectedCategoryIndex is cast to this type): in the
    /// folder category a node added from the menu is a group (folder), a dropped one a media.
    /// </summary>
    public enum LocalCategoryType
    {
        Machine = 0,
        Media = 1,
        Group = 2,
        UserOriginal = 3
    }

    /// <summary>
    /// Display names of the categories.
    /// </summary>
    public static class LocalCategoryTypeName
    {
        public static string GetCategoryTypeName(LocalCategoryType type)
        {
            switch (type)
            {
                case LocalCategoryType.Machine: return Resources.MainScreenToolBarCategoryTypeMachine;
                case LocalCategoryType.Media: return Resources.MainScreenToolBarCategoryTypeMedia;
                default: return Resources.MainScreenToolBarCategoryTypeFolder;
            }
        }
    }
}
