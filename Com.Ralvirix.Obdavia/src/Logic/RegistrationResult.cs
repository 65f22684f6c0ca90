using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using System;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// Result of medium registration
    /// </summary>
    public class RegistrationResult
    {
        /// <summary>
        /// The constructor is private, so results are made only through Success and Failure.
        /// </summary>
        private RegistrationResult(bool status)
        {
            Status = status;
        }

        /// <summary>
        /// Create a result of registration successful
        /// </summary>
        /// <param name="customMedia">medium that registered successful</param>
        /// <param name="info">Description of medium definitions that were initialized during registration processing</param>
        /// <param name="restorer">restorer which called machine and got back information before registration</param> 
        /// <returns>Result of registration successful</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static RegistrationResult Success(CustomMedia customMedia, PropertyInitializedMediaInfo info = null, IRegistrationRestorer restorer = null)
        {
            // A success must always carry the registered media; the info and restorer may be null.
            if (customMedia == null)
            {
                throw new ArgumentNullException("customMedia");
            }

            return new RegistrationResult(true) { CustomMedia = customMedia, PropertyInitializedMediaInfo = info, Restorer = restorer };
        }

        /// <summary>
        /// Create a result of registration fail
        /// </summary>
        /// <returns>Result of registration fail</returns>
        public static RegistrationResult Failure()
        {
            // A failure leaves CustomMedia, Restorer and the info null, so callers must check
            // Status first.
            return new RegistrationResult(false);
        }

        /// <summary>
        /// medium that registered successfully
        /// </summary>
        public CustomMedia CustomMedia { get; private set; }

        /// <summary>
        /// Result of registration(Success:true, Fail:false)
        /// </summary>
        public bool Status { get; private set; }

        /// <summary>
        /// restorer which called machine and got back information before registration
        /// </summary>
        public IRegistrationRestorer Restorer { get; private set; }

        /// <summary>
        /// Description of medium definitions that were initialized during registration processing
        /// </summary>
        public PropertyInitializedMediaInfo PropertyInitializedMediaInfo { get; private set; }

        /// <summary>
        /// Exist medium definitions that were initialized during registration processing
        /// <remarks>Return false When the value of PropertyInitializedMediaInfo is null</remarks>
        /// </summary>
        public bool HasInitializedProperties
        {
            get
            {
                // A null info counts as no initialized properties.
                return PropertyInitializedMediaInfo != null && PropertyInitializedMediaInfo.HasInitializedProperties;
            }
        }
    }
}
