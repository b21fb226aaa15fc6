/*
 * Lets tests inspect outgoing mail. Start binds once to the loopback port named in config, and a
 * background thread hands each accepted connection to Serve, one at a time. Serve answers SMTP
 * commands and records the login, sender, recipients and body into a Mail. It then appends that
 * Mail to Received, under the same lock that Start uses.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RALLETRO.Tests
{
    /// <summary>
    /// A local SMTP server on the port that the tests' config names: it takes every message and keeps it with the login it came with
    /// </summary>
    public static class SmtpListener
    {
        public class Mail
        {
            /// <summary>
            /// Login and Password are filled by either AUTH form, and Data is the message body
            /// without the terminating dot line.
            /// </summary>
            public string Login, Password, From, Data;
            public List<string> Recipients = new List<string>();
        }

        /// <summary>
        /// The list is shared between the accept thread and the tests, and it also serves as the
        /// lock object that guards creating the listener.
        /// </summary>
        public static readonly List<Mail> Received = new List<Mail>();
        private static TcpListener listener;

        public static void Start()
        {
            lock (Received)
            {
                // A second call to Start returns here, so only one listener and one accept thread
                // are ever created.
                if (listener != null)
                    return;
                listener = new TcpListener(IPAddress.Loopback, int.Parse(ConfigurationManager.AppSettings["SendgridSMTPServer_Port"]));
                listener.Start();
            }
            // The accept loop calls Serve synchronously, so a second client waits until the first
            // disconnects. Because the thread is a background thread, it does not keep the test
            // process alive.
            new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
        }

        private static string Decode(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream()))
            using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                var mail = new Mail();
                writer.WriteLine("220 localhost SMTP");
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    // The line is upper-cased only for matching, and arguments are cut from the
                    // original line so that addresses and credentials keep their case.
                    string command = line.ToUpperInvariant();
                    if (command.StartsWith("EHLO"))
                        writer.Write("250-localhost\r\n250 AUTH LOGIN PLAIN\r\n");
                    else if (command.StartsWith("AUTH PLAIN "))
                    {
                        // The offset skips the 11 characters of "AUTH PLAIN ". The decoded payload
                        // holds the authorization id, the login and the password separated by NUL
                        // characters, which is why parts 1 and 2 are used.
                        string[] parts = Decode(line.Substring(11)).Split('\0');
                        mail.Login = parts[1];
                        mail.Password = parts[2];
                        writer.WriteLine("235 OK");
                    }
                    else if (command.StartsWith("AUTH LOGIN"))
                    {
                        // The LOGIN mechanism sends two base64 prompts and reads one base64 reply
                        // after each, the login first and then the password.
                        writer.WriteLine("334 VXNlcm5hbWU6");
                        mail.Login = Decode(reader.ReadLine());
                        writer.WriteLine("334 UGFzc3dvcmQ6");
                        mail.Password = Decode(reader.ReadLine());
                        writer.WriteLine("235 OK");
                    }
                    else if (command.StartsWith("MAIL FROM:"))
                    {
                        // The offset 10 is the length of "MAIL FROM:", and spaces and angle
                        // brackets are trimmed, so "<a@b>" becomes "a@b".
                        mail.From = line.Substring(10).Trim(' ', '<', '>');
                        writer.WriteLine("250 OK");
                    }
                    else if (command.StartsWith("RCPT TO:"))
                    {
                        // The offset 8 is the length of "RCPT TO:", and each recipient line adds
                        // one entry.
                        mail.Recipients.Add(line.Substring(8).Trim(' ', '<', '>'));
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "DATA")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        var data = new StringBuilder();
                        // Body lines are read until a line that consists of a single dot.
                        for (string dataLine = reader.ReadLine(); dataLine != "."; dataLine = reader.ReadLine())
                            data.AppendLine(dataLine);
                        mail.Data = data.ToString();
                        lock (Received)
                            Received.Add(mail);
                        // The next message on the same connection starts empty but keeps the
                        // login, because authentication happens once per session.
                        mail = new Mail { Login = mail.Login, Password = mail.Password };
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else
                        writer.WriteLine("250 OK");
                }
            }
        }
    }
}
