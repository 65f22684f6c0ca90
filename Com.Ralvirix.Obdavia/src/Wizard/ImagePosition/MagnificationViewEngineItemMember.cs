/*
 * Holds a media item id and name together with a label for display, built once in the constructor
 * from the item's category ids. The id must exist in the media, because the label lookup
 * dereferences the item it returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    internal class MagnificationViewEngineItemMember
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public MagnificationViewEngineItemMember(int id, string name, CustomMedia media)
        {
            this.Id = id;
            this.Name = name;
            this.DisplayName = getMachineDisplayName(media, id, name);
        }

        private static string getMachineDisplayName(CustomMedia media, int id, string name)
        {
            // With no second category id the label uses the item id: name "Scale" and id 7 give
            // "Scale [7]". Otherwise it shows the second and third category ids joined by a
            // hyphen.
            if (string.IsNullOrEmpty(media.GetItem(id).SecondCategoryId))
            {
                return name + " " + String.Format("[{0}]", id);
            }
            else
            {
                return name + " " + String.Format("[{0}-{1}]", media.GetItem(id).SecondCategoryId, media.GetItem(id).ThirdCategoryId);
            }
        }
    }
}
