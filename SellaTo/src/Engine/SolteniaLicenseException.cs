/*
 * Declares a serializable exception type for license errors. It derives from ExternalException, so
 * besides the usual message and inner exception constructors it can carry an integer error code
 * through ExternalException.ErrorCode.
 */
using System;
using System.Runtime.Serialization;

namespace SellaTo.Engine {

    [Serializable]
    public class SolteniaLicenseException : System.Runtime.InteropServices.ExternalException {


        public SolteniaLicenseException() { }
        public SolteniaLicenseException(string message) : base(message) { }
        public SolteniaLicenseException(string message, Exception innerException) : base(message, innerException) { }
        public SolteniaLicenseException(string message, int errorCode) : base(message, errorCode) { }
        /// <summary>
        /// This protected constructor lets the runtime rebuild the exception from SerializationInfo
        /// during binary serialization, and it is needed along with the Serializable attribute.
        /// </summary>
        protected SolteniaLicenseException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    }

}
