/*
 * Data-contract copy of a SCORE_PARAM value. The three float scalars copy over directly. Each of
 * the other nine members is converted to bytes by CommonUtils.GetBytes and stored as a Base64
 * string.
 */
namespace Com.Ralvirix.Obdavia.Model.Search
{
    using Com.Ralvirix.Obdavia.Model.Common;
    using Com.Ralvirix.Obdavia.Utility;
    using System;
    using System.Runtime.Serialization;
    using System.Text;

    [DataContract]
    [Serializable]
    public class MosesScoreParam
    {
        public MosesScoreParam(SCORE_PARAM scoreParam)
        {
            // Readers must Base64-decode these strings and reinterpret the bytes in the layout
            // GetBytes produced; the text itself carries no element type or count.
            this.weight       = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.weight));
            this.sigma3       = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.sigma3));
            this.enc_range    = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.enc_range));
            this.th_SN170     = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.th_SN170));
            this.coef_A       = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.coef_A));
            this.coef_B       = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.coef_B));
            this.coef_C       = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.coef_C));
            this.wt0_range    = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.wt0_range));
            // These three stay floats in the contract, so they serialize as numbers, not Base64.
            this.filt_margin  = scoreParam.filt_margin;
            this.th_plain_glossy = scoreParam.th_plain_glossy;
            this.th_black     = scoreParam.th_black;
            this.dst_score    = Convert.ToBase64String(CommonUtils.GetBytes(scoreParam.dst_score));
        }

        /// <summary>
        /// Each Name argument repeats its property name; the serialized name follows the Name
        /// argument, so renaming a property alone leaves the contract unchanged.
        /// </summary>
        [DataMember(Name = "weight")]
        public string weight { get; set; }
        [DataMember(Name = "sigma3")]
        public string sigma3 { get; set; }
        [DataMember(Name = "enc_range")]
        public string enc_range { get; set; }
        [DataMember(Name = "th_SN170")]
        public string th_SN170 { get; set; }
        [DataMember(Name = "coef_A")]
        public string coef_A { get; set; }
        [DataMember(Name = "coef_B")]
        public string coef_B { get; set; }
        [DataMember(Name = "coef_C")]
        public string coef_C { get; set; }
        [DataMember(Name = "wt0_range")]
        public string wt0_range { get; set; }
        [DataMember(Name = "filt_margin")]
        public float filt_margin { get; set; }
        [DataMember(Name = "th_plain_glossy")]
        public float th_plain_glossy { get; set; }
        [DataMember(Name = "th_black")]
        public float th_black { get; set; }
        [DataMember(Name = "dst_score")]
        public string dst_score { get; set; }
    }
}
