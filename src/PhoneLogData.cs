/*
 * A plain record of one phone call log entry: the caller's name, number and number type, the call
 * time as text, which kind of call it was, and whether the contact is new and the entry has been
 * viewed.
 */
using System;

namespace VelvoNix
{
    public class PhoneLogData
    {
        public int ID;
        public string DateTime;
        public string Name;
        public string PhoneNumber;
        public string NumberType;

        public bool IsOutgoingCall;
        public bool IsMissedCall;
        public bool IsIncomingCall;

        public bool IsNewContact;
        public bool IsViewed;
    }
}
