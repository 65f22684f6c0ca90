/*
 * Holds the result of one job submission: a job id, a queue entry id and an integer return code,
 * each a plain field-backed property with no checks. The class also inherits BaseInfos.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class SubmitJobResult: BaseInfos
    {
        public string JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }

        public string QueueEntryID
        {
            get { return queueEntryID; }
            set { queueEntryID = value; }
        }

        public int ReturnCode
        {
            get { return returnCode; }
            set { returnCode = value; }
        }
        
        private string jobId;
        private string queueEntryID;
        private int returnCode;
    }
}
