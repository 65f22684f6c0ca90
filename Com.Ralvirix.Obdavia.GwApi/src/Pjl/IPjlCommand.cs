/*
 * Declares one member: GetCommand returns an implementation's command as text.
 */
namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    public interface IPjlCommand
    {
        string GetCommand();
    }
}
