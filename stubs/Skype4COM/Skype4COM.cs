// Stand-in for the Skype client program as Skype4COM (SKYPE4COMLib) shows it. The client is a
// host program and is not rebuilt: this keeps its calls and their status, and raises CallStatus
// to every attached SkypeClass when a status changes, as the client does: a moment after the
// request, on a thread of its own, counting each change as under way until it is reported. Its
// other side, what the far end and the client's own window do, is reached through
// SkypeClass.ReceiveCall and PlaceCall and the call's FarEndAnswers and FarEndHangsUp.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SKYPE4COMLib
{
    public enum TCallStatus
    {
        clsUnplaced,
        clsRouting,
        clsRinging,
        clsInProgress,
        clsLocalHold,
        clsFinished,
        clsRefused,
        clsCancelled
    }

    public delegate void _ISkypeEvents_CallStatusEventHandler(CallClass pCall, TCallStatus Status);

    public class SettingsClass
    {
        /// <summary>
        /// Whether the client plays its own ring tone.
        /// </summary>
        public bool RingToneStatus { get; set; }
    }

    public class SkypeClass
    {
        private static readonly List<CallClass> s_calls = new List<CallClass>();
        private static readonly List<SkypeClass> s_attached = new List<SkypeClass>();
        private static readonly SettingsClass s_settings = new SettingsClass { RingToneStatus = true };

        public event _ISkypeEvents_CallStatusEventHandler CallStatus;

        /// <summary>
        /// Connects to the running client; from then on this object hears of every call.
        /// </summary>
        public void Attach(int protocol, bool wait)
        {
            lock (s_attached)
            {
                s_attached.Add(this);
            }
        }

        /// <summary>
        /// The calls still going on: placed, ringing, in progress or held.
        /// </summary>
        public IList<CallClass> ActiveCalls
        {
            get
            {
                lock (s_calls)
                {
                    return s_calls.Where(call => call.Status <= TCallStatus.clsLocalHold).ToList();
                }
            }
        }

        public SettingsClass Settings
        {
            get { return s_settings; }
        }

        /// <summary>
        /// A call comes in from the far end; it rings.
        /// </summary>
        public static CallClass ReceiveCall(string partnerDisplayName)
        {
            return NewCall(partnerDisplayName, TCallStatus.clsRinging);
        }

        /// <summary>
        /// A call placed in the client's own window; it is routed until the far end answers.
        /// </summary>
        public static CallClass PlaceCall(string partnerDisplayName)
        {
            return NewCall(partnerDisplayName, TCallStatus.clsRouting);
        }

        private static CallClass NewCall(string partnerDisplayName, TCallStatus status)
        {
            CallClass call = new CallClass(partnerDisplayName);
            lock (s_calls)
            {
                s_calls.Add(call);
            }
            call.Later(status);
            return call;
        }

        internal static void Raise(CallClass call, TCallStatus status)
        {
            List<SkypeClass> attached;
            lock (s_attached)
            {
                attached = s_attached.ToList();
            }
            foreach (SkypeClass skype in attached)
            {
                _ISkypeEvents_CallStatusEventHandler handler = skype.CallStatus;
                if (handler != null)
                {
                    try
                    {
                        handler(call, status);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }

    public class CallClass
    {
        private static int s_underway;

        internal CallClass(string partnerDisplayName)
        {
            PartnerDisplayName = partnerDisplayName;
            Status = TCallStatus.clsUnplaced;
        }

        public TCallStatus Status { get; private set; }

        public string PartnerDisplayName { get; private set; }

        public void Answer()
        {
            Later(TCallStatus.clsInProgress);
        }

        public void Hold()
        {
            Later(TCallStatus.clsLocalHold);
        }

        public void Resume()
        {
            Later(TCallStatus.clsInProgress);
        }

        /// <summary>
        /// Ends the call: a ringing call is refused, one not yet answered is cancelled.
        /// </summary>
        public void Finish()
        {
            Later(Status == TCallStatus.clsRinging ? TCallStatus.clsRefused
                : Status == TCallStatus.clsRouting ? TCallStatus.clsCancelled : TCallStatus.clsFinished);
        }

        public void FarEndAnswers()
        {
            Later(TCallStatus.clsInProgress);
        }

        /// <summary>
        /// The far end hangs up; before the call is answered, that cancels it.
        /// </summary>
        public void FarEndHangsUp()
        {
            Later(Status == TCallStatus.clsRinging || Status == TCallStatus.clsRouting ? TCallStatus.clsCancelled : TCallStatus.clsFinished);
        }

        internal void Later(TCallStatus status)
        {
            Interlocked.Increment(ref s_underway);
            Task.Run(() =>
            {
                try
                {
                    Thread.Sleep(100);
                    Status = status;
                    SkypeClass.Raise(this, status);
                }
                finally
                {
                    Interlocked.Decrement(ref s_underway);
                }
            });
        }
    }
}
