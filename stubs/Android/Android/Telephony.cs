// Stand-in for Mono.Android's Android.Telephony: SmsManager sends a text message (each one sent
// is kept in ActivityThread.SentSms for the host to show); SmsMessage is a received message.
using System.Collections.Generic;
using Android.App;

namespace Android.Telephony
{
    public class SmsManager : Java.Lang.Object
    {
        public static SmsManager Default { get; } = new SmsManager();

        public void SendTextMessage(string destinationAddress, string scAddress, string text, PendingIntent sentIntent, PendingIntent deliveryIntent)
        {
            lock (ActivityThread.SentSms)
                ActivityThread.SentSms.Add(new KeyValuePair<string, string>(destinationAddress, text));
        }

        public IList<string> DivideMessage(string text)
        {
            var parts = new List<string>();
            for (int i = 0; i < text.Length; i += 160)
                parts.Add(text.Substring(i, System.Math.Min(160, text.Length - i)));
            return parts;
        }

        public void SendMultipartTextMessage(string destinationAddress, string scAddress, IList<string> parts, IList<PendingIntent> sentIntents, IList<PendingIntent> deliveryIntents)
        {
            SendTextMessage(destinationAddress, scAddress, string.Concat(parts), null, null);
        }
    }

    public class SmsMessage : Java.Lang.Object
    {
        internal SmsMessage(string address, string body, long timestampMillis)
        {
            OriginatingAddress = address;
            MessageBody = body;
            TimestampMillis = timestampMillis;
        }

        public string OriginatingAddress { get; }

        public string DisplayOriginatingAddress => OriginatingAddress;

        public string MessageBody { get; }

        public string DisplayMessageBody => MessageBody;

        public long TimestampMillis { get; }
    }
}
