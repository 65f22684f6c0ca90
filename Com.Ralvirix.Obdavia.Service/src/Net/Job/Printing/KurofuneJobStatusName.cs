using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;

namespace Com.Ralvirix.Obdavia.Service.Net.Job.Printing
{
    /// <summary>
    /// Reads the job state names of a job status reply (the member names, in any case).
    /// </summary>
    public static class KurofuneJobStatusName
    {
        /// <summary>NONE for a missing or unknown name.</summary>
        public static KurofuneJobStatus GetJobStatus(string name)
        {
            return KurofuneDeviceStatusNames.Parse(name, KurofuneJobStatus.NONE);
        }

        /// <summary>NONE for a missing or unknown name.</summary>
        public static KurofuneJobStatusDetail GetJobStatusDetailStatus(string name)
        {
            return KurofuneDeviceStatusNames.Parse(name, KurofuneJobStatusDetail.NONE);
        }
    }
}
