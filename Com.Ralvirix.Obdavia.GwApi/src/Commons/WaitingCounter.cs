/*
 * Throttles callers to LimitCount counts per DetectionTime seconds. It keeps the times of the most
 * recent counts and, when the history is full, sleeps until the oldest entry is old enough. All
 * work happens under one lock, so a sleeping caller also holds back every other caller of the same
 * instance.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    /// <summary>
    /// ある期間内にカウントを行ったかを判定するためのメソッド群です。
    /// </summary>
    public class WaitingCounter
    {
        /// <summary>
        /// 現在の時刻に対して何秒前の期間分のカウント判定を行うか
        /// </summary>
        public int DetectionTime { get; private set; }

        /// <summary>
        /// DetectionTime判定期間においてカウントを何回行ったら、待機中と判定するかの回数
        /// </summary>
        public int LimitCount { get; private set; }

        /// <summary>
        /// Ordered oldest first; it never grows beyond LimitCount entries.
        /// </summary>
        private List<DateTime> _countTimeHistory = new List<DateTime>();

        private readonly object _lockObj = new object();

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// WaitingCounterクラスをインスタンス化する場合にコンストラクタを使用します。
        /// </summary>
        /// 
        /// <param name="detectionTime">
        /// 現在の時刻に対して何秒前の期間分のカウント判定を行うか
        /// </param>
        /// 
        /// <param name="limitCount">
        /// DetectionTime判定期間においてカウントを何回行ったら、待機中と判定するかの回数
        /// </param>
        /// 
        public WaitingCounter(int detectionTime, int limitCount)
        {
            if (detectionTime < 1)
            {
                throw new ArgumentException(string.Format("{0} must be greater than 1", nameof(detectionTime)));
            }
            if (limitCount < 1)
            {
                throw new ArgumentException(string.Format("{0} must be greater than 1", nameof(limitCount)));
            }

            DetectionTime = detectionTime;
            LimitCount = limitCount;
        }

        /// <summary>
        /// カウントを実施します。
        /// </summary>
        public void Count()
        {
            lock (_lockObj)
            {
                // Only a full history triggers the check. Below LimitCount, counts are recorded
                // without waiting.
                if (_countTimeHistory.Count == LimitCount)
                {
                    DateTime start = _countTimeHistory[0];
                    // Uses local wall-clock time, so a clock change shifts the measured interval.
                    double elapsedSeconds = DateTime.Now.Subtract(start).TotalSeconds;
                    if (elapsedSeconds <= DetectionTime)
                    {
                        // For example, with DetectionTime 15 and an oldest entry 9.2 s old,
                        // Ceiling(5.8) gives a 6 s wait, after which the oldest entry is dropped.
                        int waitSeconds = (int)Math.Ceiling(DetectionTime - elapsedSeconds);
                        if (waitSeconds > 0)
                        {
                            log.Info($"Wait {waitSeconds} sec, (elapsed {elapsedSeconds}sec {LimitCount} times ago)");
                            System.Threading.Thread.Sleep(waitSeconds * 1000);
                        }
                    }

                    _countTimeHistory.RemoveAt(0);
                }

                // The time is taken after any sleep, so it records when the caller was released.
                _countTimeHistory.Add(DateTime.Now);
            }
        }
    }
}
