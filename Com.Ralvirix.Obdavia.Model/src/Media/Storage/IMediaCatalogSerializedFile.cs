using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Media.Storage
{
    /// <summary>
    /// @class		IMediaCatalogSerializedFile
    /// @brief		this interface is define all basic function of media catalog file.
    /// @note		the file read and write must be use xml format.
    /// @date		2014/11/07
    /// </summary>

    public interface IMediaCatalogSerializedFile<M> where M:Media
    {
        /// <summary>
        /// Gets or sets the medias.standard media only.since v2.2
        /// </summary>
        /// <value>
        /// The medias.
        /// </value>
        List<M> Medias { get; set; }

        /// <summary>
        /// Parses the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        void Parse(String path);
    }
}
