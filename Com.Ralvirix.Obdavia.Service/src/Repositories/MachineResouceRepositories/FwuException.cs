using System;

namespace Com.Ralvirix.Obdavia.Service.Repositories.MachineResouceRepositories
{
    /// <summary>
    /// An .fwu package that cannot be read or holds no MQP data.
    /// </summary>
    public class FwuException : Exception
    {
        public FwuException(string message) : base(message) { }
    }
}
