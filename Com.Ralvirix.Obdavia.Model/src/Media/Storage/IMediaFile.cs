using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Media.Storage
{
    /// <summary>
    /// @class      IMediaFile 
    /// @brief      file handler
    /// @Date     	2014/11/07
    /// </summary>
    public interface IMediaFile<T> where T : Media
    {        
        /// <summary>
        /// Reads the file content. The returned list must be immutable.
        /// </summary>
        /// <returns>The list of item with specific type</returns>
        IEnumerable<T> Read();

        /// <summary>
        /// Adds the list of item to the file.
        /// </summary>
        /// <param name="list">The list of item will be add to file. The list must be immutable.</param>
        void Add(IEnumerable<T> list);

        /// <summary>
        /// Updates since the item existing.
        /// </summary>
        /// <param name="list">The list of item will be updated. If the item isn't existing the update fuctions will be add that item like add function. The list must be immutable.</param>
        void Update(IEnumerable<T> list);

        /// <summary>
        /// Deletes the specified list.
        /// </summary>
        /// <param name="list">The list.  The list must be immutable.</param>
        void Delete(IEnumerable<T> list);

        /// <summary>
        /// Converts the file to newer format.
        /// </summary>
        void Convert();

        /// <summary>
        /// Removes every item from the file, unlike Delete, which removes only the listed items.
        /// </summary>
        void DeleteAll();
    }
}
