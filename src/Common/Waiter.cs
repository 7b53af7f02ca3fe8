/*
 * Polls a condition until it holds or a timeout passes.
 */
using System;
using System.Threading;

namespace VelvoNix.Common
{
    public class Waiter
    {
        public static bool WaitForCondition(Func<bool> condition, TimeSpan timeOut, TimeSpan checkInterval)
        {
            DateTime bestTime = DateTime.Now + timeOut;

            while (true)
            {
                // The condition is tested before the deadline, so it runs at least once even with
                // a zero timeout, and the wait can overrun by up to one check interval.
                if (condition.Invoke())
                {
                    return true;
                }

                if (DateTime.Now > bestTime)
                {
                    return false;
                }

                Thread.Sleep(checkInterval);
            }
        }
    }
}
