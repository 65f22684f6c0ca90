/*
 * Turns raw media values into the observable collections a paper-settings view binds to: size
 * entries, library names for type, coating and color, and media types for weight. Each Create
 * method walks its input once and returns a new collection. The color method first picks a color
 * list by media kind and then filters it by keywords. Weight entries are built through one static
 * cache keyed by media type, and GetWeightDisplayName uses the same cache. The class keeps no
 * instance state; only the static color lists and that cache are shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using log4net;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Gw;

namespace Com.Ralvirix.Obdavia.Logic
{
    class PaperViewModelCreator
    {

        /// <summary>
        /// Sizes keep their input order, and entries whose ObjectName is -1 are dropped. When
        /// essentialSize is given and no entry matches it, it is inserted at index 0. For example,
        /// input [A4, -1, A3] with essential B5 gives [B5, A4, A3], while essential A3 gives [A4,
        /// A3].
        /// </summary>
        public virtual ObservableCollection<StandardPaperSize> CreatePaperSizeCollection(IEnumerable<CMMediaSize> _mediaSizeList, PaperSize? essentialSize = null)
        {
            ObservableCollection<StandardPaperSize> results = new ObservableCollection<StandardPaperSize>();

            // Starts as true when no essential size is passed, so the insert after the loop is
            // skipped.
            bool isEssentialSizeAdded = !essentialSize.HasValue;
            foreach (CMMediaSize mediaSize in _mediaSizeList)
            {
                // A -1 entry is skipped before the match check, so it can never count as the
                // essential size.
                if (mediaSize.ObjectName == -1)
                {
                    continue;
                }
                if (!isEssentialSizeAdded && mediaSize.ObjectName == (int)essentialSize)
                {
                    isEssentialSizeAdded = true;
                }
                results.Add(StandardPaperSize.Create((PaperSize)mediaSize.ObjectName));
            }

            if (!isEssentialSizeAdded)
            {
                // Reaching this line implies essentialSize.HasValue, because the flag only starts
                // false in that case, so .Value cannot throw.
                results.Insert(0, StandardPaperSize.Create(essentialSize.Value));
            }

            return results;
        }

        /// <summary>
        /// Each library name becomes a PaperType with its display name and code, in input order.
        /// Tab codes are dropped only when the orientation is SEF; other orientations keep every
        /// value.
        /// </summary>
        public ObservableCollection<PaperType> CreatePaperTypeCollection(IEnumerable<String> paperTypeValue, PaperFeedOrientation orientation)
        {
            ObservableCollection<PaperType> results = new ObservableCollection<PaperType>();


            foreach (string value in paperTypeValue)
            {
                PaperTypeCode typeCode = PaperTypeCodeTypeName.GetPaperTypeCodeFromLibName(value);
                 
                if (orientation == PaperFeedOrientation.SEF &&
                    typeCode == PaperTypeCode.Tab)
                {
                    // Skip the form paper type for this orientation.
                    continue;
                }

                results.Add(new PaperType()
                {
                    Name = value,
                    DisplayName = PaperTypeCodeTypeName.GetDisplayNameByPaperLibName(value),
                    Code = typeCode
                });
            }

            return results;
        }
        
        /// <summary>
        /// One PaperCoated is built per input value, in order, with no filtering or removal of
        /// duplicates.
        /// </summary>
        public ObservableCollection<PaperCoated> CreateCoatedColleciton(IEnumerable<String> coatedValues)
        {
            ObservableCollection<PaperCoated> results = new ObservableCollection<PaperCoated>();

            foreach (String coateValue in coatedValues)
            {
                results.Add(new PaperCoated()
                {
                    Name = coateValue,
                    DisplayName = PaperCoatedName.GetDisplayNameFromPaperLibName(coateValue),
                    Code = PaperCoatedName.GetPaperCoatedTypeFromPaperLibName(coateValue)
                });
            }

            return results;
        }

        /// <summary>
        /// Built once when the type loads and shared by every call. Returned collections are new,
        /// but they hold these same PaperColor objects.
        /// </summary>
        private static readonly List<PaperColor> KurofuneColorList = PaperColorName.GetPaperColorListForKurofune();
        private static readonly List<PaperColor> GwColorList = PaperColorName.GetPaperColorListForGW();
        private static readonly List<PaperColor> MasterColorList = PaperColorName.GetMasterPaperColorList();

        public virtual ObservableCollection<PaperColor> CreateColorCollection(Media media, IEnumerable<string> colorValues)
        {

            List<PaperColor> join00List;

            // Gw is tested before Kurofune. Any other media, including null, gets the full master
            // list, and colorValues is not read at all.
            if (media is GwMedia)
            {
                join00List = GwColorList;
            }
            else if (media is KurofuneMedia)
            {
                join00List = KurofuneColorList;
            }
            else
            {
                return new ObservableCollection<PaperColor>(MasterColorList);
            }


            // "color" returns the whole list for that media kind and ignores any white or black
            // keywords. Otherwise only white and black can appear, in that order, and the result
            // can be empty.
            if (colorValues.Contains("color"))
            {
                return new ObservableCollection<PaperColor>(join00List);
            }

            ObservableCollection<PaperColor> results = new ObservableCollection<PaperColor>();

            // A "white" value adds the white entry.
            if (colorValues.Contains("white"))
            {
                // If the chosen list has no entry with this code, nothing is added and no error is
                // raised.
                PaperColor white = join00List.FirstOrDefault(x => x.Code == PaperColorType.White);
                if (white != null)
                {
                    results.Add(white);
                }
            }
            if (colorValues.Contains("black"))
            {
                PaperColor black = join00List.FirstOrDefault(x => x.Code == PaperColorType.Black);
                if (black != null)
                {
                    results.Add(black);
                }
            }

            return results;
        }
        

        /// <summary>
        /// Create <see cref="PaperWeight"/> collection for UI.
        /// </summary>
        /// <param name="mediaTypes">Collection of <see cref="CMMediaType"/>.</param>
        /// <returns>Collecion of <see cref="PaperWeight"/></returns>
        public virtual ObservableCollection<PaperWeight> CreateWeightCollection(IEnumerable<CMMediaType> mediaTypes)
        {
            // A null element throws ArgumentNullException from CreatePaperWeight. Empty input only
            // logs a warning and returns an empty collection.
            var result = new List<PaperWeight>();
            foreach (var mediaType in mediaTypes)
            {
                result.Add(CreatePaperWeight(mediaType));
            }

            if (result.Count == 0)
            {
                log.Warn("WeightCollection is Empty.");
            }

            // Distinct runs after conversion and keeps the first occurrence. Equal media types
            // come back from the cache as the same object, so they collapse to one entry.
            return new ObservableCollection<PaperWeight>(result.Distinct());
        }

        /// <summary>
        /// Get weight display name with integrated weight.
        /// </summary>
        /// <param name="mediaType"><see cref="CMMediaType"/> to be converted.</param>
        /// <returns>Weight display name with integrated weight.</returns>
        public static string GetWeightDisplayName(CMMediaType mediaType)
        {
            // Shares the cache with CreateWeightCollection, so whichever call comes first builds
            // and stores the entry.
            return CreatePaperWeight(mediaType).DisplayName;
        }

        /// <summary>
        /// Create <see cref="PaperWeight"/> instance from <see cref="CMMediaType"/> instance.
        /// </summary>
        /// <param name="mediaType"><see cref="CMMediaType"/> instance to be converted.</param>
        /// <returns><see cref="PaperWeight"/> instance.</returns>
        private static PaperWeight CreatePaperWeight(CMMediaType mediaType)
        {
            // Checked before the cache lookup because a null Dictionary key would throw there.
            if (mediaType == null)
            {
                log.Error("mediaType is Null.");
                throw new ArgumentNullException();
            }

            // Map of pair of mediaType and DisplayName.
            if (_weightDisplayNameMap.ContainsKey(mediaType))
            {
                // On a cache hit the stored entry is returned and WeightNumber is not checked
                // again.
                return _weightDisplayNameMap[mediaType];
            }

            if (string.IsNullOrWhiteSpace(mediaType.WeightNumber))
            {
                log.Error("mediaType.WeightNumber is Null or Empty.");
                throw new ArgumentNullException();
            }

            // Integrate DisplayName and weight.
            var displayName = new StringBuilder();
            displayName.Append(PaperWeightName.GetDisplayNameFromPaperLibName(mediaType.WeightNumber));
            displayName.Append(Resources.Left_parenthesis);
            // Weights are divided by 10 before being formatted with "f1", so a CMMinWeight of 640
            // becomes 64 and a CMMaxWeight of 1050 becomes 105.
            displayName.Append(ConvertDouble.ToString(mediaType.CMMinWeight / 10d, "f1"));
            displayName.Append(Resources.HalfSize_Hyphen);
            displayName.Append(ConvertDouble.ToString(mediaType.CMMaxWeight / 10d, "f1"));
            displayName.Append(" " + Resources.APP_DisplayUnit_gsm);
            displayName.Append(Resources.Right_parenthesis);

            // Save <mediaType, displayName> as a key-value pair.
            var displayNameString = displayName.ToString();
            // Stored before returning, so later calls with an equal key reuse this object. Key
            // matching follows CMMediaType equality.
            _weightDisplayNameMap[mediaType] = new PaperWeight()
            {
                Name = mediaType.WeightNumber,
                DisplayName = displayNameString,
                Code = PaperWeightName.GetPaperWeightCodeFromPaperLibName(mediaType.WeightNumber)
            };

            return _weightDisplayNameMap[mediaType];
        }

        /// <summary>
        /// Shared by all callers for the lifetime of the process. Only CreatePaperWeight writes to
        /// it.
        /// </summary>
        private static Dictionary<CMMediaType, PaperWeight> _weightDisplayNameMap = new Dictionary<CMMediaType, PaperWeight>();

        private static readonly ILog log = LogManager.GetLogger(typeof(PaperViewModelCreator));


    }


}
