/*
 * Contract for converters that migrate stored data given the version it was written in, plus the
 * error categories a failed conversion reports.
 */
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;

namespace Com.Ralvirix.Obdavia.Service.Compatibility
{
    public interface IRepositoriesConverter
    {
        void Convert(VersionType dataVersion);
    }

    public enum RepositoriesConverterError
    {
        MasterMediaError,
        CustomMediaError,
        MachineSettingError,
        UserInfoError,
        AuthenticationInfoError,
        DisplayInfoError,
        TestChartError,
        SynchronizeSettingError,
    }
}
