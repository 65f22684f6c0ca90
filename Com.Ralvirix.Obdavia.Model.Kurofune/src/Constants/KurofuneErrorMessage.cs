namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    /// <summary>
    /// One error of a controller reply.
    /// </summary>
    public class KurofuneErrorMessage
    {
        public string MessageId { get; set; }

        public string Message { get; set; }
    }
}
