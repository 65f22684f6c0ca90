using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Screen layout of the engine items of one machine, read from a screen structure file.
    /// </summary>
    [Serializable]
    public class EngineScreenSetting
    {
        [XmlElement("ScreenSetting")]
        public List<ScreenSetting> ScreenSettings { get; set; } = new List<ScreenSetting>();
    }

    /// <summary>
    /// One screen: its title resource and its groups of settings.
    /// </summary>
    [Serializable]
    public class ScreenSetting
    {
        [XmlElement("ScreenTitle")]
        public string ScreenTitle { get; set; }

        [XmlElement("GroupSetting")]
        public List<GroupSetting> GroupSettings { get; set; } = new List<GroupSetting>();
    }

    /// <summary>
    /// A group of settings on a screen.
    /// </summary>
    [Serializable]
    public class GroupSetting
    {
        [XmlElement("Setting", typeof(SettingBase))]
        [XmlElement("ListSetting", typeof(ListSetting))]
        [XmlElement("RadioSetting", typeof(RadioSetting))]
        [XmlElement("DropDownSetting", typeof(DropDownSetting))]
        public List<SettingBase> Settings { get; set; } = new List<SettingBase>();

        /// <summary>
        /// The first setting of the engine item, or null.
        /// </summary>
        public SettingBase GetSettingById(int itemId)
        {
            return this.Settings.Find(x => x.ItemId == itemId);
        }
    }

    /// <summary>
    /// Setting of one engine item shown as a number with its unit.
    /// </summary>
    [Serializable]
    public class SettingBase
    {
        [XmlElement("ItemId")]
        public int ItemId { get; set; }

        /// <summary>
        /// Resource name of the label.
        /// </summary>
        [XmlElement("DisplayName")]
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// Setting whose value is chosen from a list.
    /// </summary>
    [Serializable]
    public class ListSetting : SettingBase
    {
        [XmlElement("Value")]
        public List<ListValue> Values { get; set; } = new List<ListValue>();
    }

    /// <summary>
    /// List setting shown as radio buttons.
    /// </summary>
    [Serializable]
    public class RadioSetting : ListSetting
    {
    }

    /// <summary>
    /// List setting shown as a drop-down.
    /// </summary>
    [Serializable]
    public class DropDownSetting : ListSetting
    {
    }

    /// <summary>
    /// One choice of a list setting. Choices sort by screen order, then by option.
    /// </summary>
    [Serializable]
    public class ListValue : IComparable<ListValue>
    {
        /// <summary>
        /// Resource name of the label.
        /// </summary>
        [XmlElement("DisplayName")]
        public string DisplayName { get; set; }

        [XmlElement("ImageName")]
        public string ImageName { get; set; }

        /// <summary>
        /// Zero-based index of the choice in its control.
        /// </summary>
        [XmlElement("Option")]
        public int Option { get; set; }

        /// <summary>
        /// One-based position on the screen.
        /// </summary>
        [XmlElement("ScreenOrder")]
        public int ScreenOrder { get; set; }

        /// <summary>
        /// Engine item value the choice stands for.
        /// </summary>
        [XmlElement("Value")]
        public double Value { get; set; }

        public int CompareTo(ListValue other)
        {
            if (other == null)
            {
                return 1;
            }

            int result = this.ScreenOrder.CompareTo(other.ScreenOrder);
            return result != 0 ? result : this.Option.CompareTo(other.Option);
        }
    }
}
