/*
 * Wraps the native MosesReader.dll scanner library and scores stored media against a paper scan.
 * GetPaperData asks the device for a scan together with its scoring parameters. MosesParamSearch
 * then decodes each media's stored MosesParam bytes into the same sensor layout, scores it with
 * CalcScore, drops results below the threshold and returns the rest sorted. Progress codes from
 * the native side reach StateChangeNotify subscribers through MosesWrapper_callback.
 */
using log4net;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Search;
using Com.Ralvirix.Obdavia.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Service
{
    public class MosesWrapper
    {
        private static ILog log = LogManager.GetLogger(typeof(MosesWrapper));

        /// <summary>
        /// Compared against Conformability, which is a similarity scaled by 10000, so 8000 keeps
        /// only media that score 0.8 or more.
        /// </summary>
        public static readonly int DefaultThreshold = 1000 * 8;

        /// <summary>
        /// The delegate instance handed to native code; GetPaperData attaches MosesWrapper_callback
        /// to it.
        /// </summary>
        private event ProgressCallback callback;

        public event OnStateChangeNotify StateChangeNotify;

        /// <summary>Callbackで送られてくる状態を表す定数</summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ProgressCallback(int value);
        // 用紙に類似する用紙情報をMediaから取得し検索
        [DllImport("MosesReader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int MosesScanStartParam(ref MOSES_PAPER_PARAM moseParam,
            [MarshalAs(UnmanagedType.FunctionPtr)] ProgressCallback callbackPointer);

        //スキャンデータを取得する
        [DllImport("MosesReader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetMosesScanData(ref MOSES_DATA pScanData,
            ref SCORE_PARAM pPscore,
            [MarshalAs(UnmanagedType.FunctionPtr)] ProgressCallback callbackPointer);
    	
    	//Moses専用機で類似する用紙情報をConform情報から取得し検索
        [DllImport("MosesReader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int MosesScanStart(MOSES_PAPER_INFO[] inputData,
            int[] conformability,
            int data_num,
            [MarshalAs(UnmanagedType.FunctionPtr)] ProgressCallback callbackPointer);

        /// <summary>
        /// A return of 0 means the device is reachable; MosesUSBConnected relies on this.
        /// </summary>
        [DllImport("MosesReader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int MosesConnectionCheck();

        [DllImport("MosesReader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int MosesScanCancel();

        [DllImport("MosesReader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void InitLogger(string configFile, string logFile);

        /// <summary>Moseに渡す用紙情報の指定</summary>
        private static int MOSES_SNS_NUM = 28;              // センサ値の取得数
        private static int MOSES_DATA_VALID_BYTE_LEN = 60;  // 品番(4) + センサ値(2 * 28)

        /// <summary>
        /// Sensor channel indexes. CalcScore scores channels 0 to 5, and CH_THICKNESS also marks
        /// the channel whose stored value comes from a separate thickness slot.
        /// </summary>
        private static int CH_SN170 = 0;
        private static int CH_SP150 = 1;
        private static int CH_SN120 = 2;
        private static int CH_SP90 = 3;
        private static int CH_ST90 = 4;
        private static int CH_THICKNESS = 5;
        private static int CH_LDMON = 6;
        private static int CH_TIME = 7;

        /// <summary>
        /// In the stored data this is the start of the fifth sensor block. It follows four blocks
        /// of five values at indexes 0 to 19 and the thickness value at index 20.
        /// </summary>
        private static int STD_SNS_NUM = 21;               // センサ基準値取得数

        private readonly int _threshold;
        public MosesWrapper() : this(DefaultThreshold)
        {
        }
        public MosesWrapper(int threshold)
        {
            this._threshold = threshold;
            log.Info(string.Format("moses threshold={0}", _threshold));
        }

        /// <summary>
        /// Mosesのログ出力を初期化する。
        /// </summary>
        public static void LogConfig(string configFile, string logFile)
        {
            InitLogger(configFile, logFile);
        }

        /// <summary>
        /// Moses専用機の接続状態を返却する
        /// </summary>
        /// <returns></returns>
        public bool MosesUSBConnected()
        {
            try
            {
                int res = MosesConnectionCheck();
                // Any exception from the native call, including a DLL that cannot be loaded,
                // counts as not connected.
                return res == 0 ? true : false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Moses専用機の用紙検索をキャンセルする
        /// </summary>
        public void MosesParamSearchCancel()
        {
            //MosesScanCancelがmosesupdate実行中に実行され動作が停止する問題を回避
            try
            {
                // Failures are only logged, so cancelling never throws to the caller.
                MosesScanCancel();
            }
            catch (Exception ex)
            {
                log.Warn(ex);
            }

        }

        /// <summary>
        /// スキャンデータを取得する
        /// </summary>
        /// <returns></returns>
        public ScanData GetPaperData()
        {
            // Removing before adding keeps MosesWrapper_callback attached exactly once, however
            // often this method is called.
            callback -= MosesWrapper_callback;
            callback += MosesWrapper_callback;

            MOSES_DATA mdata = new MOSES_DATA();

            SCORE_PARAM scoreParam = new SCORE_PARAM();

            // A native return of 1 is treated as failure and yields null; any other value returns
            // the filled structures.
            if (GetMosesScanData(ref mdata, ref scoreParam, callback) != 1)
            {
                 return new ScanData { scanData = mdata,scoreParam =scoreParam};
            }
            return null;
        }

        /// <summary>
        /// Moses専用機の検索を行い結果を返却する。
        /// </summary>
        /// <param name="medias"></param>
        /// <returns></returns>
        public List<MosesSearchResult> MosesParamSearch(
            List<Media> medias,
            Model.Common.MOSES_DATA scanData,
            Model.Common.SCORE_PARAM scoreParam)
        {

            using (dev.LogMethod(log, "MosesParamSearch"))
            { 
                // A null list returns null, and so does a list with no usable media.
                if (medias == null) return null;

                // Only media with at least 60 bytes of MosesParam are scored, which lets Conv read
                // the 4-byte info value plus 28 sensor values without running past the array.
                List<Media> targetMedias = medias.FindAll(x => x.PrintControl != null && x.PrintControl.MosesParam != null && x.PrintControl.MosesParam.Length >= MOSES_DATA_VALID_BYTE_LEN);

                if (targetMedias.Count == 0)
                {
                    log.Debug("Not have Moses data to search for all");
                    return null;
                }

                try
                {
                    int mediaCount = targetMedias.Count;
                    MosesSearchResult[] results = new MosesSearchResult[mediaCount];
                    // One buffer is reused for every media. Conv overwrites info and all 28 sensor
                    // values each time, so nothing carries over between iterations.
                    MOSES_DATA w_mData = new MOSES_DATA();
                    w_mData.sns = new ushort[MOSES_SNS_NUM];

                    for (int i = 0; i < mediaCount; i++)
                    {
                        // 結果リストの初期化
                        results[i] = new MosesSearchResult()
                        {
                            MediaGuid = targetMedias[i].Guid,
                            Conformability = 0
                        };

                        // Mosesデータ形式に変換
                        Conv(targetMedias[i].PrintControl.MosesParam, ref w_mData);

                        // スコア算出
                        results[i].Conformability = CalcScore(w_mData, scanData, scoreParam);
                    }

                    List<MosesSearchResult> matchList = new List<MosesSearchResult>(results);
                    // Collects the near misses, scores from 1000 below the threshold up to just
                    // under it, for logging only; with the default threshold that is 7000 to 7999.
                    List<MosesSearchResult> resultList1 = matchList.FindAll(x => x.Conformability >= _threshold - 1000 && x.Conformability < _threshold);
                    if (resultList1 != null)
                    {
                        foreach (MosesSearchResult item in resultList1)
                        {
                            // Dividing by 100 turns the scaled score into a whole percent, so 7350
                            // logs as 73.
                            log.Debug(string.Format("Search Result: MediaName= {0}, Conformability = {1} %", medias.Find(x => x.Guid == item.MediaGuid).PrintControl.MediaName, item.Conformability / 100));
                        }
                    }
                    // Leaves only scores at or above the threshold and reports how many were
                    // dropped.
                    int mismatchCount = matchList.RemoveAll(x => x.Conformability < _threshold);
                    log.Info(string.Format("moses threshold={0}, matchCount={1}, mismatchCount={2}", _threshold, matchList.Count, mismatchCount));

                    // Swapping the arguments reverses MosesSearchResult's own ordering, which
                    // gives a descending sort.
                    matchList.Sort((x, y) => y.CompareTo(x));
                    return matchList;
                }
                catch (Exception e)
                {
                    // An exception anywhere in decoding or scoring is logged, and the whole search
                    // returns null instead of a partial list.
                    log.Warn(e);
                    return null;
                }
            }
        }

        private void MosesWrapper_callback(int value)
        {
            // The native int is cast directly to MoseCallbackType; when nobody has subscribed,
            // nothing is raised.
            if (StateChangeNotify!=null) { StateChangeNotify((MoseCallbackType)value); }
        }
        
        //*******************************************************
        //*     引数のデータをMOSES_DATA構造体に変換
        //********************************************************/
        private void Conv(byte[] src, ref MOSES_DATA dst)
        {
            if (dst.sns == null) {dst.sns = new UInt16[MOSES_SNS_NUM];}

            // Bytes 0 to 3 hold info and bytes 4 to 59 hold 28 two-byte sensor values, each
            // decoded by BitConverter in the machine's byte order.
            int index = 0;
            int len = sizeof(UInt32);
            dst.info = BitConverter.ToUInt32(src, index);

            index += len;
            len = sizeof(UInt16);
            for (int i = 0; i < MOSES_SNS_NUM; i++)
            {
                dst.sns[i] = BitConverter.ToUInt16(src, index);
                index += len;
            }
        }
        //*******************************************************
        //*     Mosesのスコアの算出
        //********************************************************/
        private int CalcScore(MOSES_DATA master_data, MOSES_DATA scan_data, SCORE_PARAM pscore)
        {
            int i;
            float score = 0.0f;

            // Six channels are scored per block. Because CH_SN170 through CH_THICKNESS are 0 to 5,
            // data_ch1 always equals cnt in the loop below.
            int[] sensch = { CH_SN170, CH_SP150, CH_SN120, CH_SP90, CH_ST90, CH_THICKNESS };
            int startIndex;

            int data_ch, data_ch1;
            int cnt, first;
            float sum_score;
            int sensch_cnt = sensch.Length;

            float dst_score_weight; //< 誤差率重み(1.0f:重み最大  0.0f:重み最小)

            startIndex = 0;
            first = 0;
            cnt = 0;
            // Tries five blocks of stored values: blocks 0 to 3 start at 0, 5, 10 and 15, and
            // block 4 starts at STD_SNS_NUM. Only the best block's score is kept.
            for (data_ch = 0; data_ch < 5; data_ch++)
            {
                sum_score = 1.0f;
                if (data_ch < 4) startIndex = 5 * data_ch;
                else startIndex = STD_SNS_NUM;

                first = 0;
                // If a block's first five values are all zero, the whole block is skipped and
                // cannot change the result.
                for (i = 0; i < 5; i++)
                {
                    if (master_data.sns[startIndex + i] > 0)
                    {
                        first = 1;
                    }
                }

                if (first == 1)
                {
                    for (cnt = 0; cnt < sensch_cnt; cnt++)
                    {
                        data_ch1 = sensch[cnt];
                        // The master value comes from the current block, but the scan value always
                        // comes from scan indexes 0 to 5, whichever block is being compared.
                        i = startIndex + cnt;   //< データ位置
                                                //< 厚み値取得
                        if (data_ch1 == CH_THICKNESS)
                        {

                            // Thickness sits outside the five-value blocks: index 20 for blocks 0
                            // to 3 and index 26 for block 4.
                            if (data_ch < 4)
                            {
                                i = 20; //< 紙厚
                            }
                            else
                            {
                                i = 26; //< 紙厚
                            }
                        }

                        float master_data_value = master_data.sns[i];
                        float scan_data_value = scan_data.sns[data_ch1];

                        float sigma3;
                        float dst_max;
                        //< 膜厚 3σ計算
                        if (data_ch1 == CH_THICKNESS)
                        {
                            // Example of the formula below: a master value of 1000 gives 20 + 4.1
                            // + 16.53 = 40.63.
                            if (master_data_value < 200)// 0.01mm以下
                            {
                                sigma3 = 18; //18/2000mm = 0.0009mm        10μm以下そのまま判定
                            }
                            else
                            {
                                //算出式 0.00002 * x^2 + 0.0041 * x + 16.53
                                sigma3 = (float)(0.00002f * System.Math.Pow(master_data_value, 2) + 0.0041f * master_data_value + 16.53f);
                            }
                            // dst_max is chosen so that the factor applied below equals dst_score
                            // exactly when scan and master differ by sigma3 in absolute terms.
                            // With d equal to sigma3, w/(2+w) becomes sigma3/(2m+sigma3), which
                            // cancels the second fraction here.
                            dst_max = (1.0f - pscore.dst_score[data_ch1]) * (2.0f * master_data_value + sigma3) / sigma3;

                        }
                        else
                        {
                            // The stored sigma3 is a percentage, and dividing by 100 turns it into
                            // a relative error, so 10 becomes 0.1.
                            sigma3 = pscore.sigma3[data_ch1] / 100.0f;
                            // As with thickness, a relative error equal to sigma3 gives a factor
                            // of exactly dst_score. For example, with sigma3 0.1, dst_max is 21(1
                            // - dst_score), and multiplying by 0.1/2.1 leaves 1 - dst_score.
                            dst_max = (1.0f - pscore.dst_score[data_ch1]) * (2.0f + sigma3) / sigma3;
                        }


                        // When both values are below th_black, the channel counts as a perfect
                        // match and leaves the product unchanged.
                        if (((master_data_value < pscore.th_black) && (scan_data_value < pscore.th_black)))
                        {
                            sum_score *= 1.0f;
                        }
                        else
                        {
                            //< 誤差率算出
                            //< 誤差率[誤差、かたまり、ボケ]
                            dst_score_weight = (System.Math.Abs(scan_data_value - master_data_value) / master_data_value);

                            // The relative error w against the master enters as w/(2+w), which
                            // rises from 0 toward 1 as w grows. Each channel multiplies into the
                            // block score, so one poor channel lowers the whole block.
                            sum_score *= 1.0f - dst_max * (dst_score_weight / (2.0f + dst_score_weight));

                            // Hard cutoff for thickness: an absolute difference larger than sigma3
                            // times filt_margin zeroes the block. Later channels only multiply, so
                            // they cannot restore it.
                            if (data_ch1 == CH_THICKNESS)
                            {
                                //< 3σ値を超えたものは類似度を0とする
                                if (System.Math.Abs(scan_data_value - master_data_value) > (float)(sigma3 * pscore.filt_margin))
                                {
                                    sum_score = 0.0f;
                                }
                            }
                            else
                            {
                                //< 3σ値を超えたものは類似度を0とする
                                if ((100.0f * System.Math.Abs(scan_data_value - master_data_value) / master_data_value) > (pscore.sigma3[data_ch1] * pscore.filt_margin))
                                {
                                    // For the other channels the percent error is compared with
                                    // the raw sigma3 times filt_margin. For example, sigma3 10
                                    // with a margin of 2 zeroes the block once the error exceeds
                                    // 20 percent.
                                    sum_score = 0.0f;
                                }
                            }
                        }
                    }

                    if (sum_score > score)   //< スコアが大きいもの優先
                    {
                        score = sum_score;
                    }
                }
            }

            // The cast truncates, so 0.87654 becomes 8765; a scan where every block was skipped
            // scores 0.
            int result = (int)(score * 10000);  //< スコアは１万倍にする

            return result;
        }
    }
}
