/*
 * Names output bins as string constants, for code that refers to finishing and stacking
 * destinations by value. The values follow no single pattern. Some are plain words, some end in a
 * number and some carry an "infoprint:" prefix, so callers must compare against these exact
 * strings. Every member is static, so instances made with the empty constructor carry no state.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
  public class KurofuneOutputBinNames
  {
    public KurofuneOutputBinNames()
    {
    }

    public static string BOOKLET_COLUMBIA = "Booklet_Columbia";
    public static string BOOKLET_PLOCKMATIC = "Booklet_Plockmatic";
    public static string BOTTOM_SHINJIKO = "Bottom_Shijiko";
    public static string BOTTOM_TENRYU = "Bottom_Tenryu";
    public static string BOTTOM_DONAU = "Bottom_Donau";
    public static string BOTTOM_ISHIKARI = "Bottom_Ishikari";
    public static string LEFT_TRAY = "Left";
    public static string FINISHER_UPPER_TRAY = "Top";
    public static string FINISHER_SHIFT_TRAY = "Side";
    public static string EXTENDED_OPTION_TRAY = "infoprint:InterfaceBox";
    /// <summary>
    /// The stacker numbers do not follow the field order: the upper trays map to 3 and 4, and the
    /// lower trays map to 1 and 2.
    /// </summary>
    public static string STACKER_UPPER_TRAY = "Stacker-3";
    public static string STACKER_TRAY = "Stacker-1";
    public static string SECOND_STACKER_UPPER_TRAY = "Stacker-4";
    public static string SECOND_STACKER_TRAY = "Stacker-2";
    public static string LONG_SHEET_STACKER = "infoprint:LongSheetStacker-1";
    public static string E_WIRE_BINDER = "infoprint:Ewire";
  }
}
