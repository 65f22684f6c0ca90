/*
 * Finds which feeder, finisher and output options a device reports, using SNMP rather than the
 * REST base class. GetOptionInfo walks OptionOID on the stored host with the stored timeout.
 * toIdNumbers turns each returned string into an int, and the same id list goes to three
 * selectors. Each selector looks every id up in a pair of fixed maps, the _taurus map first and
 * the _andromeda map second, and drops ids found in neither. With the present keys no id appears
 * in two maps, so each id lands in at most one list; for example ids 2817, 2856 and 9999 give
 * feeder HCF, output ExtensionTray and no finisher.
 */
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.Model.Machine;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Instances keep only the host name and timeout. The six id maps are static and are only read
    /// here. The two feeder maps differ: ExtraTray and NameTagBooklet appear only in the _taurus
    /// map, and NameTagBookletModule and FinPunchScanModule appear only in the _andromeda map.
    /// </summary>
    class OptionInfoApi
    {
        /// <summary>
        /// OptionのidNumberの基点
        /// </summary>
        static readonly string OptionOID = "1.3.6.1.4.1.367.3.2.1.2.11.2.1.2";

        /// <summary>
        /// オプションを認識するための一意なidNumberとのマッピング
        /// </summary>
        static readonly Dictionary<int, FeederOption> _taurusFeederOptionMap = new Dictionary<int, FeederOption>() {
            { 2816, FeederOption.ExtraTray },
            { 2817, FeederOption.HCF },
            { 2818, FeederOption.LongHCF },
            { 2819, FeederOption.BottomLCT},
            { 2822 ,FeederOption.LongBottomLCT},
            { 2823 ,FeederOption.TrayHeater},
            { 2939,FeederOption.TopEmployeeNameTag},
            { 2940, FeederOption.BottomEmployeeNameTag},
            { 2941, FeederOption.TopTabBooklet},
            { 2942, FeederOption.BottomTabBooklet},
            { 3225, FeederOption.TabBooklet},
            { 3229, FeederOption.NameTagBooklet}
        };

        /// <summary>
        /// オプションを認識するための一意なidNumberとのマッピング
        /// </summary>
        static readonly Dictionary<int, FeederOption> _andromedaFeederOptionMap = new Dictionary<int, FeederOption>() {
            { 2850, FeederOption.HCF },
            { 2851, FeederOption.LongHCF },
            { 2852, FeederOption.BottomLCT},
            { 2853 ,FeederOption.LongBottomLCT},
            { 2854 ,FeederOption.TrayHeater},
            { 2935,FeederOption.TopEmployeeNameTag},
            { 2936, FeederOption.BottomEmployeeNameTag},
            { 2937, FeederOption.TopTabBooklet},
            { 2938, FeederOption.BottomTabBooklet},
            { 3233 ,FeederOption.TabBooklet},
            { 3234, FeederOption.NameTagBookletModule},
            { 3235, FeederOption.FinPunchScanModule}
        };

        /// <summary>
        /// The output pair holds the same eleven OutputOption values under different ids, so an id
        /// from either map gives the same option.
        /// </summary>
        static readonly Dictionary<int, OutputOption> _taurusOutputOptionMap = new Dictionary<int, OutputOption>() {
            { 2825, OutputOption.ExtensionTray },
            { 2826, OutputOption.InternalFinisher },
            { 2827, OutputOption.Bookletmaker },
            { 2828, OutputOption.SaddlestitchFinisher},
            { 2829 ,OutputOption.Crease},
            { 2830 ,OutputOption.Puncher},
            { 2831,OutputOption.MultiPuncher},
            { 2832, OutputOption.InternalShiftRoller},
            { 3230, OutputOption.TopFolder},
            { 3231, OutputOption.BottomFolder},
            { 3232, OutputOption.InternalFolder}
        };

        /// <summary>
        /// Lookups try the _taurus output map first, though no key in this map also appears there.
        /// </summary>
        static readonly Dictionary<int, OutputOption> _andromedaOutputOptionMap = new Dictionary<int, OutputOption>() {
            { 2856, OutputOption.ExtensionTray },
            { 2857, OutputOption.InternalFinisher },
            { 2858, OutputOption.Bookletmaker },
            { 2859, OutputOption.SaddlestitchFinisher},
            { 2860 ,OutputOption.Crease},
            { 2861 ,OutputOption.Puncher},
            { 2862,OutputOption.MultiPuncher},
            { 2863, OutputOption.InternalShiftRoller},
            { 3237, OutputOption.TopFolder},
            { 3238, OutputOption.BottomFolder},
            { 3239, OutputOption.InternalFolder}

        };
        /// <summary>
        /// 定義済みフィニッシャー固有のidNumberとのマッピング
        /// </summary>
        static readonly Dictionary<int, FinisherOption> _taurusFinisherOptionMap = new Dictionary<int, FinisherOption>() {
            { 2833, FinisherOption.StaplingFinisher },
            { 2834, FinisherOption.M2ExternalBnS },
            { 2835, FinisherOption.Puncher },
            { 2836, FinisherOption.MultiPuncher},
            { 2837 ,FinisherOption.AutoPosition_NW},
            { 2838 ,FinisherOption.AutoPosition_NE},
            { 2839,FinisherOption.AutoPosition_PW},
            { 2840, FinisherOption.PunchGbc},
            { 2841, FinisherOption.Stacker_AutoTrail},
            { 2842, FinisherOption.InnerSlate},
            { 2843, FinisherOption.M2Advancer_Stacker_AutoTrail},
            { 2844, FinisherOption.InternalFinisher },
            { 2845, FinisherOption.BlankSheetInserter },
            { 2933, FinisherOption.ExternalCoverTray}
        };
        /// <summary>
        /// 定義済みフィニッシャー固有のidNumberとのマッピング
        /// </summary>
        static readonly Dictionary<int, FinisherOption> _andromedaFinisherOptionMap = new Dictionary<int, FinisherOption>() {
            { 2864, FinisherOption.StaplingFinisher },
            { 2865, FinisherOption.M2ExternalBnS },
            { 2866, FinisherOption.Puncher },
            { 2867, FinisherOption.MultiPuncher},
            { 2868 ,FinisherOption.AutoPosition_NW},
            { 2869 ,FinisherOption.AutoPosition_NE},
            { 2870,FinisherOption.AutoPosition_PW},
            { 2871, FinisherOption.PunchGbc},
            { 2872, FinisherOption.Stacker_AutoTrail},
            { 2873, FinisherOption.InnerSlate},
            { 2874, FinisherOption.M2Advancer_Stacker_AutoTrail},
            { 2875, FinisherOption.InternalFinisher },
            { 2876, FinisherOption.BlankSheetInserter },
            { 2934, FinisherOption.ExternalCoverTray}
        };

        private string _hostName;

        private int _timeoutMilliseconds;

        /// <summary>
        /// Validates before storing. A null host name throws ArgumentNullException and a negative
        /// timeout throws ArgumentException, while a timeout of 0 is accepted and passed to Walk as
        /// is.
        /// </summary>
        public OptionInfoApi(string hostName, int timeoutMilliseconds)
        {
            if (hostName == null)
            {
                throw new ArgumentNullException("hostName");
            }

            if (timeoutMilliseconds < 0)
            {
                throw new ArgumentException("timeout is nagative", "timeoutMilliseconds");
            }

            _hostName = hostName;
            _timeoutMilliseconds = timeoutMilliseconds;
        }

        /// <summary>
        /// Each call makes a new SnmpManager and a new walk, so results are never cached between
        /// calls.
        /// </summary>
        public OptionInfo GetOptionInfo()
        {
            var snmp = new SnmpManager(_hostName);
            // The walk's strings are parsed once, and the same id list feeds all three selectors
            // below.
            var idNumbers = toIdNumbers(snmp.Walk(OptionOID, _timeoutMilliseconds));
            var feederOptions = selectFeederOptions(idNumbers);
            var finisherOptions = selectFinisherOptions(idNumbers);
            var outputOptions = selectOutputOptions(idNumbers);
            return new OptionInfo(feederOptions, finisherOptions, outputOptions);
        }

        /// <summary>
        /// idNumberからFeederOption型を選択する
        /// </summary>
        /// <param name="idNumbers"></param>
        /// <returns></returns>
        private IEnumerable<FeederOption> selectFeederOptions(IEnumerable<int> idNumbers)
        {
            // Ids are looked up in input order, and the result keeps that order. A repeated id, or
            // the same option reported under both a _taurus id and an _andromeda id, yields the
            // option twice. Empty input yields an empty list.
            var result = new List<FeederOption>();
            foreach (var idNumber in idNumbers)
            {
                // The _andromeda map is tried only when the _taurus map misses; an id in neither
                // map adds nothing.
                if (_taurusFeederOptionMap.ContainsKey(idNumber))
                {
                    result.Add(_taurusFeederOptionMap[idNumber]);
                }
                else if (_andromedaFeederOptionMap.ContainsKey(idNumber))
                {
                    result.Add(_andromedaFeederOptionMap[idNumber]);
                }
            }

            return result;
        }

        /// <summary>
        /// idNumberからFinisherOption型を選択する
        /// </summary>
        /// <param name="idNumbers"></param>
        /// <returns></returns>
        private IEnumerable<FinisherOption> selectFinisherOptions(IEnumerable<int> idNumbers)
        {
            // Uses the same lookup as selectFeederOptions over the two finisher maps; for example
            // 2833 and 2864 both give StaplingFinisher, so a device reporting both yields it
            // twice.
            var result = new List<FinisherOption>();
            foreach (var idNumber in idNumbers)
            {
                if (_taurusFinisherOptionMap.ContainsKey(idNumber))
                {
                    result.Add(_taurusFinisherOptionMap[idNumber]);
                }
                else if (_andromedaFinisherOptionMap.ContainsKey(idNumber))
                {
                    result.Add(_andromedaFinisherOptionMap[idNumber]);
                }
            }

            return result;
        }

        /// <summary>
        /// idNumberからOutputOption型を選択する
        /// </summary>
        /// <param name="idNumbers"></param>
        /// <returns></returns>
        private IEnumerable<OutputOption> selectOutputOptions(IEnumerable<int> idNumbers)
        {     
            // Uses the same lookup over the two output maps; 3230 gives TopFolder from the _taurus
            // map and 3237 gives it from the _andromeda map.
            var result = new List<OutputOption>();
            foreach (var idNumber in idNumbers)
            {
                if (_taurusOutputOptionMap.ContainsKey(idNumber))
                {
                    result.Add(_taurusOutputOptionMap[idNumber]);
                }
                else if (_andromedaOutputOptionMap.ContainsKey(idNumber))
                {
                    result.Add(_andromedaOutputOptionMap[idNumber]);
                }

            }

            return result;
        }

        /// <summary>
        /// 文字列のリストからintのリストを抜き出して返す
        /// </summary>
        /// <param name="strValues"></param>
        /// <returns></returns>
        private static IEnumerable<int> toIdNumbers(IEnumerable<string> strValues)
        {
            // Keeps, in order, only the strings that int.TryParse accepts; for example "2817",
            // "abc" and "2850" give 2817 and 2850. Out-of-range or non-integer text such as "1.5"
            // fails to parse and is skipped, and an empty walk gives an empty list.
            var values = new List<int>();
            foreach (var str in strValues)
            {
                int idNumber;
                if (!int.TryParse(str, out idNumber))
                {
                    continue;
                }

                values.Add(idNumber);
            }

            return values;
        }
    }
}
