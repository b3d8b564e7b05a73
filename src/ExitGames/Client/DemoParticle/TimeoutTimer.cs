/*
 * Tracks whether a millisecond limit has passed since a start tick taken from
 * Environment.TickCount, with a manual flag that forces expiry and an enabled switch that gates
 * the result. The expiry checks combine the switch, the flag and the elapsed ticks, and differ
 * only in how a disabled timer counts. The accessor methods only read or write Timeout, IsEnabled
 * or the flag.
 */
namespace ExitGames.Client.DemoParticle
{
    using System;
    using UnityEngine;

    public class TimeoutTimer
    {
        public int GetTimeoutLimit() { return Timeout; }
        public void SetTimeoutLimit(int value) { Timeout = value; }
        public int GetTimeoutMs() { return Timeout; }
        public void SetTimeoutMs(int value) { Timeout = value; }
        public int Timeout { get; set; }

        /// <summary>
        /// Starts enabled, and the interval already runs from construction because the startTime
        /// initializer reads TickCount when the object is built.
        /// </summary>
        public TimeoutTimer(int timeout)
        {
            IsEnabled = true;
            Timeout = timeout;
        }

        public int GetTimeoutValue() { return Timeout; }
        public void SetManualFlagE(bool value) { expiredFlag = value; }
        public void SetTimeoutValue(int value) { Timeout = value; }

        public bool IsExpired
        {
            // Expired only when enabled and either the flag is set or strictly more than Timeout
            // ms have passed. For example, with startTime 5000 and Timeout 1000, TickCount 6000
            // gives 1000 (not expired) and 6001 gives 1001 (expired). The int subtraction still
            // works across a TickCount wrap under default unchecked arithmetic.
            get { return IsEnabled && (expiredFlag || Environment.TickCount - startTime > Timeout); }
            // Writing false clears only the flag, so elapsed-time expiry still applies.
            set { expiredFlag = value; }
        }
        public bool IsEnabled { get; set; }

        public bool IsTimedOutWhenActive() { return GetActiveState() && (expiredFlag || Environment.TickCount - startTime > Timeout); }
        public bool GetActive() { return IsEnabled; }
        public void SetActive(bool value) { IsEnabled = value; }
        public void SetActiveFlag(bool value) { IsEnabled = value; }
        public void SetActiveState(bool value) { IsEnabled = value; }
        public bool GetActiveState() { return IsEnabled; }
        /// <summary>
        /// Restarts the interval from now and clears the flag, which is the only way to reuse the
        /// timer after construction.
        /// </summary>
        public void ResetTimer() { expiredFlag = false; startTime = Environment.TickCount; }
        public bool IsExpiredNow() { return IsActiveNow() && (expiredFlag || Environment.TickCount - startTime > GetTimeoutMs()); }
        public bool IsActiveNow() { return IsEnabled; }

        public bool GetActiveStatus() { return IsEnabled; }
        public bool GetActiveCheck() { return IsEnabled; }
        private bool expiredFlag;

        public void SetManualExpire(bool value) { expiredFlag = value; }
        public void SetManualExpireAlt(bool value) { expiredFlag = value; }
        public void SetManualFlagB(bool value) { expiredFlag = value; }
        public void SetManualFlagC(bool value) { expiredFlag = value; }
        public void SetManualFlagD(bool value) { expiredFlag = value; }

        public bool IsExpiredOrInactive()
        {
            // Unlike IsExpired, a disabled timer yields true here.
            return !IsEnabled || (expiredFlag || Environment.TickCount - startTime > GetTimeoutLimit());
        }

        private int startTime = Environment.TickCount;
    }
}
