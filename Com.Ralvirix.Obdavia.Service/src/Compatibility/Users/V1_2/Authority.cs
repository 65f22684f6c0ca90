/*
 * V1_2 authority levels; values 0 and 1 match V1_0.
 */
namespace Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_2
{
    public enum Authority
    {
        Operator = 0,
        Administrator = 1
    }
}
