using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// Have some properties of registered medium, information of initialized medium definition
    /// <remarks>This item is considered in the registration process that it was initialized properly</remarks>
    /// </summary>
    public class PropertyInitializedMediaInfo
    {
        /// <summary>
        /// Guid of target medium that registered
        /// </summary>
        public string Guid { get { return Media.Guid; } }

        /// <summary>
        /// Registered target medium
        /// </summary>
        public Model.Media.Media Media
        {
            get;
            private set;
        }

        /// <summary>
        /// Duplicates can be added, and they are removed only when the list is read.
        /// </summary>
        private List<InitializedMediaProperty> _initializedProperties = new List<InitializedMediaProperty>();
        /// <summary>
        ///Constructor
        /// </summary>
        /// <param name="media">Target medium that registered</param>
        /// <exception cref="ArgumentNullException"></exception>
        public PropertyInitializedMediaInfo(Model.Media.Media media)
        {
            if (media == null)
            {
                // Guid reads Media.Guid, so a null media would break Guid later on.
                throw new ArgumentNullException("media");
            }
            Media = media;
        }

        /// <summary>
        /// Add initialized medium definition
        /// </summary>
        /// <param name="property">medium definition that initialized</param>
        public void AddInitializedProperty(InitializedMediaProperty property)
        {
            _initializedProperties.Add(property);
        }

        /// <summary>Declaration information of medium definition that got initialized properly</summary>
        public IEnumerable<InitializedMediaProperty> InitializedProperties
        {
            // Returns a read-only snapshot without duplicates, so callers cannot change the
            // internal list.
            get { return _initializedProperties.Distinct().ToList().AsReadOnly(); }
        }

        /// <summary>Determine if the medium definitions that got initialized properly</summary>
        public bool HasInitializedProperties { get { return _initializedProperties.Count != 0; } }
    }
}
