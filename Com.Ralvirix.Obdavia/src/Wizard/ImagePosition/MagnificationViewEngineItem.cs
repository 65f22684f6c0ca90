/*
 * Builds the set of eight adjustment entries for the image position and magnification wizard
 * screen, picked by the machine type and, for some machines, by whether the model reports a
 * changed adjustment specification for the current system version. Each entry pairs a mode number
 * with a localized resource text and the given media, and is wrapped in a
 * MagnificationViewEngineItemMember. All the work happens once in the constructor: every supported
 * branch assigns all eight properties, and an unsupported machine type throws, so no instance is
 * ever left with some properties unset.
 */
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using System;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    /// <summary>
    /// Holds the eight per-machine entries the wizard reads; it has no behaviour beyond choosing
    /// them at construction time.
    /// </summary>
    class MagnificationViewEngineItem
    {
        /// <summary>
        /// The eight properties have private setters and are assigned only in the constructor, so
        /// callers see a fixed set for the lifetime of the object.
        /// </summary>
        public MagnificationViewEngineItemMember ImagePositionAcrossFeedSide1 { get; private set; }
        public MagnificationViewEngineItemMember ImagePositionAcrossFeedSide2 { get; private set; }
        public MagnificationViewEngineItemMember ImagePositionWithFeedSide1 { get; private set; }
        public MagnificationViewEngineItemMember ImagePositionWithFeedSide2 { get; private set; }
        public MagnificationViewEngineItemMember MagnificationAcrossFeedSide1 { get; private set; }
        public MagnificationViewEngineItemMember MagnificationAcrossFeedSide2 { get; private set; }
        public MagnificationViewEngineItemMember MagnificationWithFeedSide1 { get; private set; }
        public MagnificationViewEngineItemMember MagnificationWithFeedSide2 { get; private set; }

        /// <summary>
        /// modelInfo is used only to ask whether machineSetting.SystemVersion falls under the
        /// changed specification, machineSetting.Machine selects the branch, and media is passed
        /// unchanged to every member that is created.
        /// </summary>
        public MagnificationViewEngineItem(IModelInfo modelInfo, MachineSetting machineSetting, CustomMedia media)
        {
            // In this set the mode numbers equal their position, 1 through 8, in the same order as
            // the properties are assigned below.
            const int item_58_Mode_1_Num = 1;
            const int item_58_Mode_2_Num = 2;
            const int item_58_Mode_3_Num = 3;
            const int item_58_Mode_4_Num = 4;
            const int item_58_Mode_5_Num = 5;
            const int item_58_Mode_6_Num = 6;
            const int item_58_Mode_7_Num = 7;
            const int item_58_Mode_8_Num = 8;

            // This set is not in order: modes 2 and 3 are swapped (3 and 2), and modes 5 to 8 map
            // to 7, 9, 8 and 10, skipping 5 and 6. So ImagePositionAcrossFeedSide2 gets 3 while
            // ImagePositionWithFeedSide1 gets 2.
            const int item_86_Mode_1_Num = 1;
            const int item_86_Mode_2_Num = 3;
            const int item_86_Mode_3_Num = 2;
            const int item_86_Mode_4_Num = 4;
            const int item_86_Mode_5_Num = 7;
            const int item_86_Mode_6_Num = 9;
            const int item_86_Mode_7_Num = 8;
            const int item_86_Mode_8_Num = 10;

            // The same swap of the second and third value appears in each group of four: 24, 26,
            // 25, 27 for image position and 28, 30, 29, 31 for magnification.
            const int item_88_Mode_1_Num = 24;
            const int item_88_Mode_2_Num = 26;
            const int item_88_Mode_3_Num = 25;
            const int item_88_Mode_4_Num = 27;
            const int item_88_Mode_5_Num = 28;
            const int item_88_Mode_6_Num = 30;
            const int item_88_Mode_7_Num = 29;
            const int item_88_Mode_8_Num = 31;

            // Each value here is exactly one more than the matching value in the previous set, for
            // example mode 1 is 25 instead of 24 and mode 8 is 32 instead of 31.
            const int item_92_Mode_1_Num = 25;
            const int item_92_Mode_2_Num = 27;
            const int item_92_Mode_3_Num = 26;
            const int item_92_Mode_4_Num = 28;
            const int item_92_Mode_5_Num = 29;
            const int item_92_Mode_6_Num = 31;
            const int item_92_Mode_7_Num = 30;
            const int item_92_Mode_8_Num = 32;

            // Only the machine type chooses the branch; the version check happens inside the
            // branches that need it.
            switch (machineSetting.Machine)
            {
                // These three machine types share the sequential 1 to 8 numbering and the Slide
                // resource texts, with no version check.
                case MachineType.AndromedaP1:
                case MachineType.TaurusC2:
                case MachineType.TaurusP2:
                    // The resource suffixes are assigned in the order B, D, A, C for both the
                    // image position and the magnification groups, so the letter order does not
                    // follow the property order.
                    ImagePositionAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_58_Mode_1_Num, Resources.WizardScreenRegistrationImagePositionAdjustmentSlide1B, media);
                    ImagePositionAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_58_Mode_2_Num, Resources.WizardScreenRegistrationImagePositionAdjustmentSlide1D, media);
                    ImagePositionWithFeedSide1 = new MagnificationViewEngineItemMember(item_58_Mode_3_Num, Resources.WizardScreenRegistrationImagePositionAdjustmentSlide1A, media);
                    ImagePositionWithFeedSide2 = new MagnificationViewEngineItemMember(item_58_Mode_4_Num, Resources.WizardScreenRegistrationImagePositionAdjustmentSlide1C, media);
                    MagnificationAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_58_Mode_5_Num, Resources.WizardScreenRegistrationImageMagnificationAdjustmentSlideB, media);
                    MagnificationAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_58_Mode_6_Num, Resources.WizardScreenRegistrationImageMagnificationAdjustmentSlideD, media);
                    MagnificationWithFeedSide1 = new MagnificationViewEngineItemMember(item_58_Mode_7_Num, Resources.WizardScreenRegistrationImageMagnificationAdjustmentSlideA, media);
                    MagnificationWithFeedSide2 = new MagnificationViewEngineItemMember(item_58_Mode_8_Num, Resources.WizardScreenRegistrationImageMagnificationAdjustmentSlideC, media);
                    break;
                // Both machine types in this branch choose between the 1-based second set and the
                // 25-based fourth set, depending on the specification check.
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    // The result depends on both the model and the system version, so the same
                    // machine type can get different mode numbers after a version change.
                    if (modelInfo.IsImagePositionAdjustmentSpecificationChange(machineSetting.SystemVersion))
                    {
                        // These resource texts, 0073 to 0080, are the same ones the AndromedaP2
                        // branch uses when the check is true; only the mode numbers differ.
                        ImagePositionAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_92_Mode_1_Num, Resources.obdavia_Wizard_setting_item_0073, media);
                        ImagePositionAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_92_Mode_2_Num, Resources.obdavia_Wizard_setting_item_0074, media);
                        ImagePositionWithFeedSide1 = new MagnificationViewEngineItemMember(item_92_Mode_3_Num, Resources.obdavia_Wizard_setting_item_0075, media);
                        ImagePositionWithFeedSide2 = new MagnificationViewEngineItemMember(item_92_Mode_4_Num, Resources.obdavia_Wizard_setting_item_0076, media);
                        MagnificationAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_92_Mode_5_Num, Resources.obdavia_Wizard_setting_item_0077, media);
                        MagnificationAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_92_Mode_6_Num, Resources.obdavia_Wizard_setting_item_0078, media);
                        MagnificationWithFeedSide1 = new MagnificationViewEngineItemMember(item_92_Mode_7_Num, Resources.obdavia_Wizard_setting_item_0079, media);
                        MagnificationWithFeedSide2 = new MagnificationViewEngineItemMember(item_92_Mode_8_Num, Resources.obdavia_Wizard_setting_item_0080, media);
                    }
                    else
                    {
                        // This else block is identical to the AndromedaP2 else block, numbers and
                        // resources 0033 to 0040 alike, so a change to one normally needs the same
                        // change in the other.
                        ImagePositionAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_86_Mode_1_Num, Resources.obdavia_Wizard_setting_item_0033, media);
                        ImagePositionAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_86_Mode_2_Num, Resources.obdavia_Wizard_setting_item_0034, media);
                        ImagePositionWithFeedSide1 = new MagnificationViewEngineItemMember(item_86_Mode_3_Num, Resources.obdavia_Wizard_setting_item_0035, media);
                        ImagePositionWithFeedSide2 = new MagnificationViewEngineItemMember(item_86_Mode_4_Num, Resources.obdavia_Wizard_setting_item_0036, media);
                        MagnificationAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_86_Mode_5_Num, Resources.obdavia_Wizard_setting_item_0037, media);
                        MagnificationAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_86_Mode_6_Num, Resources.obdavia_Wizard_setting_item_0038, media);
                        MagnificationWithFeedSide1 = new MagnificationViewEngineItemMember(item_86_Mode_7_Num, Resources.obdavia_Wizard_setting_item_0039, media);
                        MagnificationWithFeedSide2 = new MagnificationViewEngineItemMember(item_86_Mode_8_Num, Resources.obdavia_Wizard_setting_item_0040, media);
                    }
                    break;
                // AndromedaP2 follows the same pattern as the TaurusC3 branch but uses the
                // 24-based third set when the check is true, so for mode 1 it sends 24 where
                // TaurusC3 would send 25.
                case MachineType.AndromedaP2:
                    // The same predicate as above is called here with the same system version, so
                    // both branches switch at whatever point modelInfo reports.
                    if (modelInfo.IsImagePositionAdjustmentSpecificationChange(machineSetting.SystemVersion))
                    {
                        ImagePositionAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_88_Mode_1_Num, Resources.obdavia_Wizard_setting_item_0073, media);
                        ImagePositionAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_88_Mode_2_Num, Resources.obdavia_Wizard_setting_item_0074, media);
                        ImagePositionWithFeedSide1 = new MagnificationViewEngineItemMember(item_88_Mode_3_Num, Resources.obdavia_Wizard_setting_item_0075, media);
                        ImagePositionWithFeedSide2 = new MagnificationViewEngineItemMember(item_88_Mode_4_Num, Resources.obdavia_Wizard_setting_item_0076, media);
                        MagnificationAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_88_Mode_5_Num, Resources.obdavia_Wizard_setting_item_0077, media);
                        MagnificationAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_88_Mode_6_Num, Resources.obdavia_Wizard_setting_item_0078, media);
                        MagnificationWithFeedSide1 = new MagnificationViewEngineItemMember(item_88_Mode_7_Num, Resources.obdavia_Wizard_setting_item_0079, media);
                        MagnificationWithFeedSide2 = new MagnificationViewEngineItemMember(item_88_Mode_8_Num, Resources.obdavia_Wizard_setting_item_0080, media);
                    }
                    else
                    {
                        ImagePositionAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_86_Mode_1_Num, Resources.obdavia_Wizard_setting_item_0033, media);
                        ImagePositionAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_86_Mode_2_Num, Resources.obdavia_Wizard_setting_item_0034, media);
                        ImagePositionWithFeedSide1 = new MagnificationViewEngineItemMember(item_86_Mode_3_Num, Resources.obdavia_Wizard_setting_item_0035, media);
                        ImagePositionWithFeedSide2 = new MagnificationViewEngineItemMember(item_86_Mode_4_Num, Resources.obdavia_Wizard_setting_item_0036, media);
                        MagnificationAcrossFeedSide1 = new MagnificationViewEngineItemMember(item_86_Mode_5_Num, Resources.obdavia_Wizard_setting_item_0037, media);
                        MagnificationAcrossFeedSide2 = new MagnificationViewEngineItemMember(item_86_Mode_6_Num, Resources.obdavia_Wizard_setting_item_0038, media);
                        MagnificationWithFeedSide1 = new MagnificationViewEngineItemMember(item_86_Mode_7_Num, Resources.obdavia_Wizard_setting_item_0039, media);
                        MagnificationWithFeedSide2 = new MagnificationViewEngineItemMember(item_86_Mode_8_Num, Resources.obdavia_Wizard_setting_item_0040, media);
                    }
                    break;
                // Any other machine type, including values added to the enum later, ends here, so
                // adding a machine means adding a case above or construction fails.
                default:
                    // The exception leaves the caller without an instance, so no partially
                    // assigned object can reach the wizard.
                    throw new NotSupportedException("It is a device that does not correspond to the item on the image position adjustment screen.");
            }
        }
    }
}
