/*
 * Builds an ordered list of property comparers for a pair of media, runs each one on the two media
 * and wraps the results in a MediaComparedResult. Compare builds the list in fixed groups: basic
 * print-control properties, index-tab settings, Kurofune advanced and registration settings,
 * engine comparers, and a last aggregate entry for properties that are not shown one by one. Which
 * comparers go in depends on the machine type fixed in the constructor and on values read from the
 * two media. The result list keeps this same order, one entry per comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility;


namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    public class MediaComparer
    {
        /// <summary>
        /// Appended after the machine- and tab-dependent comparers. This static list is shared by
        /// every instance and every Compare call, so the same comparer objects are reused each
        /// time. Paper type, colour and coating are compared as stored numbers and mapped to names
        /// only for display. The tray entry reads trays only from CustomMedia and gives null for
        /// other media. It shows null as an empty string and compares with
        /// CommonUtils.AreEqualCollectionItems instead of default equality.
        /// </summary>
        private static List<IPropertyComparer> basicComps2 =
            new List<IPropertyComparer>
            {
                new MediaPropertyComparer<int>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogPaperType,
                    m => m.PrintControl.PaperType,
                    x => PaperTypeCodeTypeName.GetDisplayNameByType((PaperTypeCode) x)),
                new MediaPropertyComparer<bool>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogApplyDuplex,
                    m => m.PrintControl.TwoSidedPrinting,
                    x => x ? Lang.Properties.Resources.MediaDetailMediaCatalogApplyDuplexYes
                        : Lang.Properties.Resources.MediaDetailMediaCatalogApplyDuplexNo),
                new MediaPropertyComparer<bool>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogApplyAutoPaperSelect,
                    m => m.PrintControl.PaperAutoSelect,
                    x => x ? Lang.Properties.Resources.MediaDetailMediaCatalogApplyAutoPaperSelectOn
                        : Lang.Properties.Resources.MediaDetailMediaCatalogApplyAutoPaperSelectOff),
                new MediaPropertyComparer<byte>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogColorLabel,
                    m => m.PrintControl.Color,
                    x => PaperColorName.GetPaperColorDisplayName((PaperColorType) x)),
                new MediaPropertyComparer<byte>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogCoatedPaperType,
                    m => m.PrintControl.PaperCoated,
                    x => PaperCoatedName.GetPaperCoatedName((PaperCoatedCode) x)),
                new MediaPropertyComparer<bool>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogTexturedOrNot,
                    m => m.PrintControl.TexturesSetting,
                    x => x ? Lang.Properties.Resources.MediaDetailMediaCatalogTextureOn
                        : Lang.Properties.Resources.MediaDetailMediaCatalogTextureOff),
                new MediaPropertyComparer<bool>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogPrepunched,
                    m => m.PrintControl.Punched,
                    x => x ? Lang.Properties.Resources.MediaDetailMediaCatalogPrepunchedOn
                        : Lang.Properties.Resources.MediaDetailMediaCatalogPrepunchedOff),
                new MediaPropertyComparer<IEnumerable<string>>(
                    Lang.Properties.Resources.Tray,
                    m => (m as CustomMedia)?.GetTrayList(),
                    x => x == null ? string.Empty : string.Join(",", x),
                    (x, y) => CommonUtils.AreEqualCollectionItems(x, y))
            };
        
        private DisplayService _displayService;
        /// <summary>
        /// True for AndromedaP1, TaurusC2 and TaurusP2; it is set once here and later drops the
        /// media-name and maker-name comparers.
        /// </summary>
        private bool _isK4Media;
        private IEngineConfigurationManager _engineConfigManager;
        private MachineSetting _machineSetting;
        
        public MediaComparer(IEngineConfigurationManager configManager, MachineSetting machineSetting)
        {
            // The display service is built once from the same configuration and setting, then
            // handed to a new EngineComparersCreator on each Compare call.
            _displayService = new DisplayService(configManager, machineSetting);
            _engineConfigManager = configManager;
            _isK4Media = machineSetting.Machine == MachineType.AndromedaP1 ||
                         machineSetting.Machine == MachineType.TaurusC2 ||
                         machineSetting.Machine == MachineType.TaurusP2;
            _machineSetting = machineSetting;
        }
        
         /// <summary>
         /// Builds a new list on each call, starting with the user registration name, which every
         /// machine type gets.
         /// </summary>
         private List<IPropertyComparer> createBasicComps1()
        {
            List<IPropertyComparer> comps = new List<IPropertyComparer> {
                new MediaPropertyComparer<string>(
                            Lang.Properties.Resources.UserRegisName,
                            m => m.PrintControl.UserRegisName)
            };
            
            // On the three machine types above, media name and maker name are left out, so they
            // never show up as differences.
            if (!_isK4Media)
            {
                comps.AddRange(new List<IPropertyComparer> {
                    new MediaPropertyComparer<string>(
                                Lang.Properties.Resources.MediaName,
                                m => m.PrintControl.MediaName),
                    new MediaPropertyComparer<string>(
                                Lang.Properties.Resources.APP_MakerName,
                                m => m.PrintControl.MakerName)                  
                    });
            }
            
            // Thickness 0 is displayed as an empty string rather than "0" plus the unit. The two
            // custom-size entries compare the raw PaperSizeUnknownVertical/Main values through
            // DoubleComparer.ErrorAcceptedComparer with PaperSizeAcceptableError, not by exact
            // equality. MathUtils.ToMillFromToolSize is applied only when formatting them for
            // display.
            comps.AddRange(new List<IPropertyComparer> {
                new MediaPropertyComparer<MqpStatus>(
                            Lang.Properties.Resources.APP_MqpStatus,
                            m => m.MqpStatus,
                            x => MqpStatusExt.GetDisplayName(x)),
                new MediaPropertyComparer<uint>(
                            Lang.Properties.Resources.PaperWeight,
                            m => m.PrintControl.PaperWeight,
                            x => PaperWeightName.GetDisplayName((PaperWeightCode)x)),
                new MediaPropertyComparer<int>(
                            Lang.Properties.Resources.APP_PaperThickness,
                            m => m.PrintControl.Thickness,
                            x => x == 0 ? string.Empty : x + Lang.Properties.Resources.APP_DisplayUnitUM),
                new MediaPropertyComparer<uint>(
                            Lang.Properties.Resources.MediaDetailMediaCatalogPaperSize,
                            m => m.PrintControl.PaperSizeCode,
                            x => PaperSizeConversion.GetPaperSizeCodeDisplayName((PaperSize)x)),
                new MediaPropertyComparer<double>(
                            Lang.Properties.Resources.MediaDetailMediaCatalogCustomSizeAcrossFeedDirection,
                            m => m.PrintControl.PaperSizeUnknownVertical,
                            x => MathUtils.ToMillFromToolSize(x) + Lang.Properties.Resources.DisplayUnitMM,
                            DoubleComparer.ErrorAcceptedComparer(PaperSizeAcceptableError)),
                new MediaPropertyComparer<double>(
                            Lang.Properties.Resources.MediaDetailMediaCatalogCustomSizeFeedDirection,
                            m => m.PrintControl.PaperSizeUnknownMain,
                            x => MathUtils.ToMillFromToolSize(x) + Lang.Properties.Resources.DisplayUnitMM,
                            DoubleComparer.ErrorAcceptedComparer(PaperSizeAcceptableError))
            });
            
            return comps;
        }

        /// <summary>
        /// Combines the name/size group, the tab-dependent entries and the shared basicComps2 list,
        /// in that order. These are the comparers used for any pair of media, whatever their
        /// concrete type.
        /// </summary>
        private List<IPropertyComparer> createBasicComps(Media a, Media b)
        {
            List<IPropertyComparer> comps = new List<IPropertyComparer>();
            
            comps.AddRange(createBasicComps1());
            
            int type1 = a.PrintControl.PaperType;
            int type2 = b.PrintControl.PaperType;
        
            // Tab entries are added when either medium has tab paper, so a change to or from tab
            // paper still lists the tab count. A count of 0 or less is shown as empty.
            if (type1 == (int)PaperTypeCode.Tab || type2 == (int)PaperTypeCode.Tab)
            {
                comps.Add(new MediaPropertyComparer<int>(
                            Lang.Properties.Resources.MediaDetailMediaCatalogPaperTypeNumberOfTabs,
                            m => m.PrintControl.PaperTypeIndexNumber,
                            n => n > 0 ? n.ToString() : string.Empty));
                
                var t1 = (a as KurofuneMedia)?.TabMethod;
                var t2 = (b as KurofuneMedia)?.TabMethod;
                // The shift comparer is added when neither medium is a KurofuneMedia, or when
                // either one is a KurofuneMedia whose TabMethod is None. For example, a
                // KurofuneMedia with Shift against a plain Media gets no shift entry, because t2
                // is null and t1 is not None.
                if (!(a is KurofuneMedia || b is KurofuneMedia) || 
                    (t1.HasValue && t1.Value == TabMethod.None) || 
                    (t2.HasValue && t2.Value == TabMethod.None))
                {
                    // Unlike the custom sizes, the shift value is converted to millimetres before
                    // comparison, so the comparison runs on the converted value. A negative result
                    // is displayed as empty.
                    comps.Add(new MediaPropertyComparer<double>(
                        Lang.Properties.Resources.MediaDetailMediaCatalogPaperTypeTabPosisionShift,
                        m => MathUtils.ToMillFromToolSize(m.PrintControl.PaperTypeIndexShiftQuality),
                        n => n >= 0.0 ? n + Lang.Properties.Resources.DisplayUnitMM : string.Empty
                    ));
                }
            }

            // The static comparers go last among the basic ones.
            comps.AddRange(basicComps2);
            
            return comps;
        }
        
          /// <summary>
          /// Tab-printing settings that exist only on KurofuneMedia, for use when tab paper is
          /// involved.
          /// </summary>
          private List<IPropertyComparer> createIndexTabComps(Media a, Media b)
        {
            List<IPropertyComparer> comps = new List<IPropertyComparer>();
            // At least one medium must be a KurofuneMedia; otherwise nothing is added.
            if (!(a is KurofuneMedia || b is KurofuneMedia))
            {
                return comps;
            }
            // At least one medium must have tab paper type; otherwise nothing is added.
            if (a.PrintControl.PaperType != (int)PaperTypeCode.Tab && b.PrintControl.PaperType != (int)PaperTypeCode.Tab)
            {
                return comps;
            }
            
            // The selector uses m?.TabMethod, which tolerates a null m. When TabMethod has no
            // value, it is displayed as an empty string.
            comps.Add(new KurofuneMediaPropertyComparer<TabMethod?>(
                            Lang.Properties.Resources.MediaDetailMediaCatalogTabPrintingMethod,
                            m => m?.TabMethod, x => x.HasValue ? x.Value.DisplayValue() : string.Empty
                        ));
            
            TabMethod? t = (a as KurofuneMedia)?.TabMethod;
            TabMethod? t2 = (b as KurofuneMedia)?.TabMethod;
            // Margin and tab size are compared only when either side uses TextOnTab. With Shift on
            // one side and TextOnTab on the other, all three still appear.
            if ((t.HasValue && t.Value == TabMethod.TextOnTab) || 
                (t2.HasValue && t2.Value == TabMethod.TextOnTab))
            {
                // The top margin displays a value of 0 mm, but the tab width and tab height below
                // display empty unless the value is strictly positive.
                comps.Add(new KurofuneMediaPropertyComparer<double?>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogTabPrintingMethodTextOnTabTopMargin,
                    m => MathUtils.ToMillFromToolSize(m.TopMargin),
                    x => x >= 0.0 ? x + Lang.Properties.Resources.DisplayUnitMM : string.Empty
                ));
                comps.Add(new KurofuneMediaPropertyComparer<double?>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabWidth,
                    m => MathUtils.ToMillFromToolSize(m.TabWidth),
                    x => x > 0.0 ? x + Lang.Properties.Resources.DisplayUnitMM : string.Empty
                ));
                comps.Add(new KurofuneMediaPropertyComparer<double?>(
                    Lang.Properties.Resources.MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabHeight,
                    m => MathUtils.ToMillFromToolSize(m.TabHeight),
                    x => x > 0.0 ? x + Lang.Properties.Resources.DisplayUnitMM : string.Empty
                ));
            }
            
            return comps;
        }
        
        /// <summary>
        /// Advanced and print-registration settings, compared only when both media are
        /// KurofuneMedia. A mixed pair gets an empty list.
        /// </summary>
        private List<IPropertyComparer> createKurofuneExternalComps(Media a, Media b)
        {
            List<IPropertyComparer> comps = new List<IPropertyComparer>();
            KurofuneMedia aa = a as KurofuneMedia;
            KurofuneMedia bb = b as KurofuneMedia;
            if (aa == null || bb == null)
            {
                return comps;
            }

            // Each label joins a section name with an item name, and a null description is
            // compared as empty.
            comps.Add(new KurofuneMediaPropertyComparer<string>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlAdvanced, Lang.Properties.Resources.MediaDetailExControlDescription),
                m => m.Description ?? string.Empty
            ));
            
            comps.Add(new KurofuneMediaPropertyComparer<bool>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlAdvanced, Lang.Properties.Resources.MediaDetailExControlAdvancedEdgeSensitive),
                m => m.EdgeSensitive,
                x => x ? Lang.Properties.Resources.MediaDetailExControlAdvancedSensitiveYes
                       : Lang.Properties.Resources.MediaDetailExControlAdvancedSensitiveNo
            ));
            comps.Add(new KurofuneMediaPropertyComparer<bool>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlAdvanced, Lang.Properties.Resources.MediaDetailExControlAdvancedSideSensitive),
                m => m.SideSensitive,
                x => x ? Lang.Properties.Resources.MediaDetailExControlAdvancedSensitiveYes
                       : Lang.Properties.Resources.MediaDetailExControlAdvancedSensitiveNo
            ));
            comps.Add(new KurofuneMediaPropertyComparer<string>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlAdvanced, Lang.Properties.Resources.MediaDetailExControlAdvancedCalibrationType),
                m => m.CalibrationType, x => CalibrationType.GetCalibrationType(x).GetDisplayName()
            ));
            
            comps.Add(new KurofuneMediaPropertyComparer<double?>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistration1SideAcrossPaperFeed),
                m => m.MediaPrintRegistrationSimplexX,
                x => x.HasValue ? x.Value + Lang.Properties.Resources.DisplayUnitMM : string.Empty
            ));
            comps.Add(new KurofuneMediaPropertyComparer<double?>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistration1SidePaperFeed),
                m => m.MediaPrintRegistrationSimplexY,
                y => y.HasValue ? y.Value + Lang.Properties.Resources.DisplayUnitMM : string.Empty
            ));
            
            comps.Add(new KurofuneMediaPropertyComparer<double?>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeedAcross),
                m => m.MediaPrintRegistrationDuplexFrontX,
                x => x.HasValue ? x.Value + Lang.Properties.Resources.DisplayUnitMM : string.Empty
            ));
            comps.Add(new KurofuneMediaPropertyComparer<double?>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeed),
                m => m.MediaPrintRegistrationDuplexFrontY,
                y => y.HasValue ? y.Value + Lang.Properties.Resources.DisplayUnitMM : string.Empty
            ));
            // Back-side long-edge registration is compared only when either medium has two-sided
            // printing on.
            if (a.PrintControl.TwoSidedPrinting || b.PrintControl.TwoSidedPrinting)
            {
                comps.Add(new KurofuneMediaPropertyComparer<double?>(
                    concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistrationLongDdgeBackSideFeedAcross),
                    m => m.MediaPrintRegistrationDuplexBackX,
                    x => x + Lang.Properties.Resources.DisplayUnitMM
                ));
                comps.Add(new KurofuneMediaPropertyComparer<double?>(
                    concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistrationLongEdgeBindBackSideFeed),
                    m => m.MediaPrintRegistrationDuplexBackY,
                    y => y.Value + Lang.Properties.Resources.DisplayUnitMM
                ));
            }
            
            comps.Add(new KurofuneMediaPropertyComparer<double?>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistrationShortEdgeBindFrontSideFeedAcross),
                m => m.MediaPrintRegistrationTumbleFrontX,
                x => x.Value + Lang.Properties.Resources.DisplayUnitMM
            ));
            comps.Add(new KurofuneMediaPropertyComparer<double?>(
                concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistratioShortEdgeFrontSideFeed),
                m => m.MediaPrintRegistrationTumbleFrontY,
                x => x.Value + Lang.Properties.Resources.DisplayUnitMM
            ));
            // Same duplex condition for the short-edge back side, so single-sided pairs compare
            // only the front-side entries.
            if (a.PrintControl.TwoSidedPrinting || b.PrintControl.TwoSidedPrinting)
            {
                comps.Add(new KurofuneMediaPropertyComparer<double?>(
                    concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistrationShortEdgeBackSideFeedAcross),
                    m => m.MediaPrintRegistrationTumbleBackX,
                    x => x.Value + Lang.Properties.Resources.DisplayUnitMM
                ));
                comps.Add(new KurofuneMediaPropertyComparer<double?>(
                    concatNames(Lang.Properties.Resources.MediaDetailExControlPrintRegistration, Lang.Properties.Resources.MediaDetailExControlPrintRegistrationShortEdgeBackSideFeed),
                    m => m.MediaPrintRegistrationTumbleBackY,
                    y => y.Value + Lang.Properties.Resources.DisplayUnitMM
                ));
            }
            
            return comps;
        }
        
         /// <summary>
         /// Joins names with the localized separator. With names "A" and "B" and separator S, the
         /// result is "A" + S + "B"; a single name is returned unchanged.
         /// </summary>
         string concatNames(params string[] names)
        {
            return string.Join(Lang.Properties.Resources.APP_ComparedItemSeparator, names);
        }

        /// <summary>
        /// Used only while building instance comparers, so its textual position after basicComps2
        /// does not affect static initialization.
        /// </summary>
        private static readonly double PaperSizeAcceptableError = 5.0;
        
        /// <summary>
        /// Both arguments are required. The comparer groups are added in a fixed order, and the
        /// result entries follow that order.
        /// </summary>
        public MediaComparedResult Compare(Media x, Media y)
        {
            if (x == null)
                throw new ArgumentNullException("x");
            if (y == null)
                throw new ArgumentNullException("y");

            List<IPropertyComparer> comparers = new List<IPropertyComparer>();

            //Basic(Can copmare between K4-Series and KK-Series)
            comparers.AddRange(createBasicComps(x, y));
            //Index tab(Only Kurofune)
            comparers.AddRange(createIndexTabComps(x, y));
            //Kurofune external
            comparers.AddRange(createKurofuneExternalComps(x, y));
            
            var engineComparersCreator = new EngineComparersCreator(_displayService);
            // Engine comparers are built from x and the machine setting only; y is not passed to
            // the creator.
            var engineComps = engineComparersCreator.Create(x, _machineSetting);
            comparers.AddRange(engineComps.DiplayedComparers);
            var notDisplayedComparers = engineComps.NonDisplayedComparers.ToList();   
            // A comparer with an empty label for PrintControl.MosesParamBase64String is added to
            // the non-displayed ones, so a difference in it is reported only through the aggregate
            // entry.
            notDisplayedComparers.Add(
                new MediaPropertyComparer<string>(
                    string.Empty,
                    m => m.PrintControl.MosesParamBase64String)
            );
            
            // All non-displayed comparers are wrapped in one comparer that carries the "others"
            // label and the same/different texts. Together they yield a single result entry.
            MultiPropertiesComparer others = 
                new MultiPropertiesComparer(Lang.Properties.Resources.APP_ComparedOthersName, Lang.Properties.Resources.APP_ComparedOthersAreSame,
                                            Lang.Properties.Resources.APP_ComparedOthersAreDiff, notDisplayedComparers.ToArray());
            
            comparers.Add(others);
            
            // Every comparer runs once on (x, y), and ToList makes all comparisons happen before
            // the result is built.
            var diffs = comparers.Select(comp => comp.Compare(x, y)).ToList();

            return new MediaComparedResult(diffs);
        }
    }
}
