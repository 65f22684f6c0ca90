/*
 * Defines an exception type that carries a message and can keep the exception that caused it.
 */
using System;


namespace Com.Ralvirix.Obdavia.Model.MQP {

    public class MqpException : Exception {
        public MqpException(string message) : base(message) { }
        public MqpException(string message, Exception innerException) :base(message, innerException) { }
    }

}
