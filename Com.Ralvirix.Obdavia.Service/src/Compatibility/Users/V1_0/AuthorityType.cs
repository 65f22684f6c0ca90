/*
 * V1_0 user authority levels, numbered from 0.
 */
namespace Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_0
{
    public enum AuthorityType
    {
        Operator = 0,
        Administrator = 1,
        Service = 2
    }
}
