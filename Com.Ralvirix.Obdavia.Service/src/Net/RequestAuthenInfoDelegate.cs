/*
 * Callback that takes no arguments and returns a ServerAuth value.
 */
namespace Com.Ralvirix.Obdavia.Service.Net
{
    public delegate ServerAuth RequestAuthenInfoDelegate();
}
