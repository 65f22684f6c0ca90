/*
 * Defines the two authority levels, Operator (0) and Administrator (1), each with a Display
 * attribute whose localized name comes from the Resources class.
 */
using System.ComponentModel.DataAnnotations;
using Com.Ralvirix.Obdavia.Lang.Properties;


namespace Com.Ralvirix.Obdavia.Authentication

{
    public enum Authority : int
    {
        /// <summary>
        /// 端末を操作する
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "AuthorityOperator")]
        Operator = 0,

        /// <summary>
        /// 端末を操作するのに加え、ユーザーを編集する
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "AuthorityAdmin")]
        Administrator = 1
    }
}
