/*
 * Returned by SerializeSubmitJobRequestParams. It carries the two serialized documents of one
 * submission: the JMF message text and the JDF job text.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class SubmitJobData
    {
        private string _jmf_data;
        private string _jdf_data;
        public string JMFData
        {
            get { return _jmf_data; }
            set { _jmf_data = value; }
        }
        public string JDFData
        {
            get { return _jdf_data; }
            set { _jdf_data = value; }
        }
    }
}
