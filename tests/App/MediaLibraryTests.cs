/*
 * Tests the rules behind the media library screens by calling services and view models directly.
 * The folder tree tests save a tree through the LocalFileService singleton into a file in the
 * setting folder, read it back and delete the file in a finally block. The filter popup tests
 * drive FilterPopupViewModel through SearchText, OkCommand and cancel, and change checks on the
 * same FilterModel objects they passed in. The other tests check CustomPaperId ordering,
 * enum-to-resource name lookups and the comparison view model's diff filter. xUnit runs the tests
 * of the "DataFolder" collection one at a time, so they do not race on the shared data folder
 * files.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Media.Comparision;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.ViewModel.CommonViewModel;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;
using Xunit;

namespace MediaManagementTool.Tests.App
{
    /// <summary>
    /// The rules below the media library screens that need no WPF type: the user folder tree
    /// kept across a save and reload, the column filter popup, the grid's custom paper id order,
    /// the category and state names, and the comparison of a media on the PC and on the machine.
    /// </summary>
    [Collection("DataFolder")]
    public class MediaLibraryTests
    {
        /// <summary>
        /// Builds a folder node; ToList copies the params array into a new list, so a test can add
        /// children to Children afterwards.
        /// </summary>
        private static TreeNode Folder(string name, params TreeNode[] children)
        {
            return new TreeNode { Name = name, IsFolder = true, Children = children.ToList() };
        }

        /// <summary>
        /// Every value starts checked. The tests keep this list and flip IsChecked on these same
        /// objects after giving them to the popup.
        /// </summary>
        private static List<FilterModel> Values(params string[] values)
        {
            return values.Select(x => new FilterModel { Value = x, IsChecked = true }).ToList();
        }

        [Fact]
        public void FolderTreeKeepsAMediaMovedIntoAFolderAfterSaveAndReload()
        {
            // Creates the setting folder so the tree file has a place to be written;
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(CommonConstants.SETTING_FOLDER);
            TreeNode coated = Folder("Coated");
            TreeNode root = Folder("All", coated, Folder("Plain"));
            // A media dropped on a folder becomes a media node (not a folder) named after the
            // media and keyed by its Guid, as the tree view model adds it.
            coated.Children.Add(new TreeNode { Name = "Gloss 200", IsFolder = false, Guid = "guid-gloss-200" });

            // The path is worked out before the try so the finally block can delete the same file.
            string file = Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.FOLDER_ASSIGN_FILE);
            List<TreeNode> reloaded;
            try
            {
                LocalFileService.GetInstance().SaveFolderTreeNode(new List<TreeNode> { root });
                reloaded = LocalFileService.GetInstance().GetFolderTreeNode();
            }
            finally
            {
                // Runs even when the save or load throws, so the next test in the collection
                // starts without a saved tree.
                File.Delete(file);
            }

            // Assert.Single both checks there is exactly one root and returns it for the checks
            // that follow.
            TreeNode reloadedRoot = Assert.Single(reloaded);
            Assert.Equal(new[] { "Coated", "Plain" }, reloadedRoot.Children.Select(x => x.Name));
            TreeNode media = Assert.Single(reloadedRoot.Children[0].Children);
            Assert.Equal("guid-gloss-200", media.Guid);
            Assert.Equal("Gloss 200", media.Name);
            Assert.False(media.IsFolder);
            // After the reload, the media node's key equals its Guid, so the key is rebuilt from
            // the saved Guid.
            Assert.Equal("guid-gloss-200", media.TreeNodeKey);
            Assert.Empty(reloadedRoot.Children[1].Children);
        }

        [Fact]
        public void FolderTreeShowsARenamedFolderAfterSaveAndReload()
        {
            Directory.CreateDirectory(CommonConstants.SETTING_FOLDER);
            string file = Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.FOLDER_ASSIGN_FILE);
            TreeNode renamed;
            try
            {
                LocalFileService.GetInstance().SaveFolderTreeNode(new List<TreeNode> { Folder("All", Folder("Coated")) });
                // The tree view model renames a loaded folder by setting its Name and shows its DisplayName.
                List<TreeNode> loaded = LocalFileService.GetInstance().GetFolderTreeNode();
                // Only Name is changed; the check reads DisplayName, so it proves the shown name
                // follows Name across a second save and reload.
                loaded[0].Children[0].Name = "Matte";
                LocalFileService.GetInstance().SaveFolderTreeNode(loaded);
                renamed = LocalFileService.GetInstance().GetFolderTreeNode()[0].Children[0];
            }
            finally
            {
                File.Delete(file);
            }

            Assert.Equal("Matte", renamed.DisplayName);
        }

        [Fact]
        public void FilterPopupShowsTheValuesContainingTheSearchTextIgnoringCaseAndWidth()
        {
            // The list holds a full-width "Ａ３" and an empty value. The second argument is the
            // column index, which the popup passes on when OK is pressed.
            var viewModel = new FilterPopupViewModel(Values("A4", "Ａ３", "Letter", ""), 1);

            // "a" keeps "A4" by ignoring case and keeps "Ａ３" by ignoring width. "Letter" and the
            // empty value contain no "a" and drop out.
            viewModel.SearchText = "a";
            Assert.Equal(new[] { "A4", "Ａ３" }, viewModel.DisplayFilterList.Select(x => x.Value));
            Assert.False(viewModel.IsSearchResultEmpty);

            // No value matches, so the list is empty and the empty-result flag turns on.
            viewModel.SearchText = "tabloid";
            Assert.Empty(viewModel.DisplayFilterList);
            Assert.True(viewModel.IsSearchResultEmpty);

            // An empty search shows all four values again, the empty value included.
            viewModel.SearchText = string.Empty;
            Assert.Equal(4, viewModel.DisplayFilterList.Count);
        }

        [Fact]
        public void FilterPopupOkReportsTheCheckedValuesShownAndWhetherAllAreKept()
        {
            List<FilterModel> values = Values("A4", "A3", "Letter");
            var viewModel = new FilterPopupViewModel(values, 7);
            var reports = new List<(List<string> Result, bool IsAll, int Column)>();
            // The handler keeps the result, the all-kept flag and the column, and ignores the data
            // list.
            viewModel.NotifySearchResult += (result, dataList, isAll, column) => reports.Add((result, isAll, column));

            // First OK: all three values are checked and no search is set, so all are kept.
            viewModel.OkCommand.Execute(null);
            // Unchecking "A3" after the popup was built still changes what the next OK reports.
            values[1].IsChecked = false;
            viewModel.OkCommand.Execute(null);
            values[1].IsChecked = true;
            // "A3" is checked again, but the search now hides "Letter".
            viewModel.SearchText = "A";
            viewModel.OkCommand.Execute(null);

            Assert.Equal(new[] { "A4", "A3", "Letter" }, reports[0].Result);
            Assert.True(reports[0].IsAll);
            Assert.Equal(7, reports[0].Column);
            Assert.Equal(new[] { "A4", "Letter" }, reports[1].Result);
            Assert.False(reports[1].IsAll);
            // "Letter" does not contain "A", so it is no longer kept.
            Assert.Equal(new[] { "A4", "A3" }, reports[2].Result);
            Assert.False(reports[2].IsAll);
        }

        [Fact]
        public void FilterPopupCancelPutsTheChecksBack()
        {
            List<FilterModel> values = Values("A4", "A3");
            values[1].IsChecked = false;
            // The popup is built while "A4" is checked and "A3" is not, and that is the state
            // cancel must bring back.
            var viewModel = new FilterPopupViewModel(values, 0);

            values[0].IsChecked = false;
            values[1].IsChecked = true;
            // Both checks were flipped after construction; cancel resets each value to its state
            // at construction.
            viewModel.cancel();

            Assert.True(values[0].IsChecked);
            Assert.False(values[1].IsChecked);
        }

        [Fact]
        public void CustomPaperIdsSortByNumberAndAMissingIdComesFirst()
        {
            // Create is used as a method group, so each string, null included, becomes an id.
            var ids = new[] { "10", "2", null, "1" }.Select(CustomPaperId.Create).ToList();

            // The order is numeric, not ordinal: "10" sorts after "2", and a null id sorts before
            // "1".
            ids.Sort((x, y) => x.CompareTo(y));

            Assert.Equal(new[] { null, "1", "2", "10" }, ids.Select(x => x.Id));
            // A null id prints as an empty string, not as "null".
            Assert.Equal(string.Empty, CustomPaperId.Create(null).ToString());
            Assert.Equal("10", CustomPaperId.Create("10").ToString());
        }

        [Fact]
        public void CategoryIndexOfTheFolderTreeAddsGroupsAndCategoriesHaveTheirNames()
        {
            // The category combo box index is cast to the type: adding in the folder category
            // (index 2) adds a group.
            Assert.Equal(LocalCategoryType.Machine, (LocalCategoryType)0);
            Assert.Equal(LocalCategoryType.Media, (LocalCategoryType)1);
            Assert.Equal(LocalCategoryType.Group, (LocalCategoryType)2);
            // The user-original category gets the folder name from resources.
            Assert.Equal(Resources.MainScreenToolBarCategoryTypeMachine, LocalCategoryTypeName.GetCategoryTypeName(LocalCategoryType.Machine));
            Assert.Equal(Resources.MainScreenToolBarCategoryTypeMedia, LocalCategoryTypeName.GetCategoryTypeName(LocalCategoryType.Media));
            Assert.Equal(Resources.MainScreenToolBarCategoryTypeFolder, LocalCategoryTypeName.GetCategoryTypeName(LocalCategoryType.UserOriginal));
        }

        [Fact]
        public void MediaStatesHaveTheirNames()
        {
            // States 0 to 3 are cast from their numbers, so each check also pins the enum value of
            // that state.
            Assert.Equal(Resources.MediaStateCertified, MediaStateName.GetMediaStateName((MediaStateType)0));
            Assert.Equal(Resources.MediaStateInitialized, MediaStateName.GetMediaStateName((MediaStateType)1));
            Assert.Equal(Resources.MediaStateTesting, MediaStateName.GetMediaStateName((MediaStateType)2));
            Assert.Equal(Resources.MediaStateReleased, MediaStateName.GetMediaStateName((MediaStateType)3));
            // A number with no state, such as 9, gives an empty name instead of throwing.
            Assert.Equal(string.Empty, MediaStateName.GetMediaStateName((MediaStateType)9));
        }

        [Fact]
        public void ComparisonShowsAllItemsOrOnlyTheDifferentOnes()
        {
            // One property is the same on both sides and one differs, so the two display modes
            // give different lists.
            var viewModel = new MediaCatalogsCompareInforViewModel(new MediaComparedResult(new[]
            {
                PropertyComparedResult.CreateSameResult("Color", "White"),
                PropertyComparedResult.CreateDifferentResult("Weight", "80", "90"),
            }));

            Assert.Equal(new[] { "Color", "Weight" }, viewModel.DisplayResultList.Select(x => x.DisplayName));
            // Switching to diff-only drops "Color" and leaves only "Weight".
            viewModel.IsDiffOnly = true;
            PropertyComparedResult diff = Assert.Single(viewModel.DisplayResultList);
            // DisplayValueX and DisplayValueY show the two values in the order they were passed to
            // CreateDifferentResult.
            Assert.Equal("80", diff.DisplayValueX);
            Assert.Equal("90", diff.DisplayValueY);
        }
    }
}
