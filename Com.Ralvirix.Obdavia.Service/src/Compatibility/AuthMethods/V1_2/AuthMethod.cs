/*
 * V1_2 authentication method values, numbered 1 to 3.
 */
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.AuthMethods.V1_2
{
    public enum AuthMethod
    {
        None = 1,
        Local = 2,
        Ldap = 3
    }
}
