// Stand-in for the Twilio SMS REST client (the served Twilio package no longer has this API): it accepts the
// message and gives it back as sent, in memory, with no network.
using System;
using System.Collections.Generic;

namespace Twilio
{
    public class Message
    {
        public string Sid { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Body { get; set; }
        public string Status { get; set; }
    }

    public class TwilioRestClient
    {
        public static readonly List<Message> Sent = new List<Message>();
        private readonly string accountSid;

        public TwilioRestClient(string accountSid, string authToken)
        {
            if (string.IsNullOrEmpty(accountSid) || string.IsNullOrEmpty(authToken))
                throw new ArgumentException("Account SID and auth token are required");
            this.accountSid = accountSid;
        }

        public Message SendMessage(string from, string to, string body, string mediaUrl)
        {
            var message = new Message { Sid = "SM" + Guid.NewGuid().ToString("N"), From = from, To = to, Body = body, Status = "queued" };
            lock (Sent)
                Sent.Add(message);
            return message;
        }
    }
}
