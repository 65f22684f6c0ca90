using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart
{
    /// <summary>
    /// Screen label of a test chart's type in the test chart list.
    /// </summary>
    public static class TestChartTypeName
    {
        public static string GetTestChartTypeName(TestChartType type)
        {
            return type == TestChartType.Preset ? Resources.PrintTestSettingScreenTypePreset : Resources.PrintTestSettingScreenTypeUserSetting;
        }
    }
}
