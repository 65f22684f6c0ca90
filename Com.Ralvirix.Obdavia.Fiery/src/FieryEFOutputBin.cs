/*
 * Output bin choices; AutoSelect is zero and the default, and Stacker2, Stacker_2 and Stacker2_2
 * are separate values.
 */
namespace Com.Ralvirix.Obdavia.Fiery
{
    public enum FieryEFOutputBin
    {
        AutoSelect = 0,
        Upper,
        Lower,
        Booklet,
        ExternalFinisher,
        Folder,
        Stacker,
        Stacker2,
        Stacker_2,
        Stacker2_2
    }
}
