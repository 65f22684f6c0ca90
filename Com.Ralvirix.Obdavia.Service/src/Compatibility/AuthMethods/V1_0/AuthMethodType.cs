 /*
  * Authentication methods stored in V1_0 setting files, numbered from 1.
  */
 namespace Com.Ralvirix.Obdavia.Service.Compatibility.AuthMethods.V1_0
{
    public enum AuthMethodType
    {
        None = 1,
        LocalAuth = 2,
        WindowsActiveDirectory = 3,
        LDAP = 4,
    }
}
