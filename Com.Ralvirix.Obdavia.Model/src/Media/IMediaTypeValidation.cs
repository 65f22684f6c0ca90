/********************************************************************
* @brief    Interface of comparision
* $(Log)    2015/06/23  Create
*********************************************************************/

using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Model.Media
{
    /// <summary>
    /// @class		IMediaTypeValidation
    /// @brief      interface media type validation
    /// @Date     	2015/06/23
    /// </summary>
    public interface IMediaTypeValidation
    {
        /// <summary>
        /// @brief        check valid media
        /// @param        Media media: media will be checked
        /// @return       The is valid.
        /// </summary>
        bool IsValid(Media media);
    }
}
