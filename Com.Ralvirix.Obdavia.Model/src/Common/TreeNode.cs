using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// A node of the media tree: a folder holding child nodes, or a media entry named by its Guid.
    /// Saved with XmlSerializer in the folder assignment file.
    /// </summary>
    [Serializable]
    public class TreeNode
    {
        private string _displayName;

        [XmlElement("Id")]
        public long Id { get; set; }

        /// <summary>Guid of the media this node stands for; empty for folders.</summary>
        [XmlElement("Guid")]
        public string Guid { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>Text shown for the node; the name unless set otherwise. Not saved, so a reload shows the renamed Name.</summary>
        [XmlIgnore]
        public string DisplayName
        {
            get { return _displayName ?? Name; }
            set { _displayName = value; }
        }

        [XmlElement("IsFolder")]
        public bool IsFolder { get; set; }

        [XmlElement("Children")]
        public List<TreeNode> Children { get; set; } = new List<TreeNode>();

        /// <summary>Key of this node among its siblings: the media Guid, or the name for folders.</summary>
        [XmlIgnore]
        public string TreeNodeKey
        {
            get { return string.IsNullOrEmpty(Guid) ? Name : Guid; }
        }

        /// <summary>Concrete type of the node, which tells folder kinds apart.</summary>
        [XmlIgnore]
        public Type NodeType
        {
            get { return this.GetType(); }
        }
    }
}
