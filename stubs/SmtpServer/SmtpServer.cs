// Stand-in for the court's mail server: the part of SMTP (RFC 5321) a mail client uses to hand over
// a message - HELO/EHLO, AUTH LOGIN or PLAIN when an account is set, MAIL, RCPT, DATA, RSET, NOOP,
// QUIT - on 127.0.0.1, without TLS (STARTTLS is not offered). Each message is written to the mail
// folder as <time>-<n>.eml: X-Sender and X-Receiver lines with the envelope, then the message as sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
    public class SmtpServer : IDisposable
    {
        // Latin-1 maps every byte to one char and back, so the message is kept byte for byte.
        private static readonly Encoding Bytes = Encoding.GetEncoding(28591);

        private readonly TcpListener _listener;
        private readonly string _userName;
        private readonly string _password;
        private int _count;

        /// <summary>Port 0 takes a free port. An empty userName takes mail without AUTH.</summary>
        public SmtpServer(int port, string mailFolder, string userName = null, string password = null)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            MailFolder = Path.GetFullPath(mailFolder);
            _userName = userName ?? "";
            _password = password ?? "";
        }

        public string MailFolder { get; }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Start()
        {
            Directory.CreateDirectory(MailFolder);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Session(client));
            }
        }

        private void Session(TcpClient client)
        {
            try
            {
                using (client)
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Bytes);
                    var writer = new StreamWriter(stream, Bytes) { NewLine = "\r\n", AutoFlush = true };
                    bool signedIn = _userName.Length == 0;
                    string from = null;
                    var to = new List<string>();
                    writer.WriteLine("220 127.0.0.1 SMTP ready");
                    string line;
                    // ReadLine also ends a line at a lone CR or LF, so commands and message lines
                    // end there too and each stored line gets CRLF, where SMTP ends a line only at
                    // CRLF.
                    while ((line = reader.ReadLine()) != null)
                    {
                        int space = line.IndexOf(' ');
                        string verb = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                        string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
                        switch (verb)
                        {
                            case "HELO":
                                from = null; to.Clear();
                                writer.WriteLine("250 127.0.0.1");
                                break;
                            case "EHLO":
                                from = null; to.Clear();
                                // No SIZE, 8BITMIME or PIPELINING extension is announced, so a
                                // client sends with the base commands only.
                                writer.WriteLine(_userName.Length == 0 ? "250 127.0.0.1" : "250-127.0.0.1\r\n250 AUTH LOGIN PLAIN");
                                break;
                            case "AUTH":
                                if (_userName.Length == 0 || signedIn) { writer.WriteLine("503 Already signed in"); break; }
                                signedIn = Authenticate(argument, reader, writer);
                                writer.WriteLine(signedIn ? "235 Authentication successful" : "535 Authentication credentials invalid");
                                break;
                            case "MAIL":
                                if (!signedIn) { writer.WriteLine("530 Authentication required"); break; }
                                from = Address(argument);
                                to.Clear();
                                writer.WriteLine("250 OK");
                                break;
                            case "RCPT":
                                if (from == null) { writer.WriteLine("503 MAIL first"); break; }
                                // Every recipient is answered 250 with no check of the address,
                                // and the mail is kept in the folder rather than delivered.
                                to.Add(Address(argument));
                                writer.WriteLine("250 OK");
                                break;
                            case "DATA":
                                if (to.Count == 0) { writer.WriteLine("503 RCPT first"); break; }
                                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                string name = Keep(from, to, reader);
                                if (name == null) return;
                                writer.WriteLine("250 OK queued as " + name);
                                from = null; to.Clear();
                                break;
                            case "RSET":
                                from = null; to.Clear();
                                writer.WriteLine("250 OK");
                                break;
                            case "NOOP":
                                writer.WriteLine("250 OK");
                                break;
                            case "QUIT":
                                writer.WriteLine("221 Bye");
                                return;
                            default:
                                writer.WriteLine("502 Command not implemented");
                                break;
                        }
                    }
                }
            }
            catch (IOException)
            {
                // the client went away
            }
        }

        /// <summary>AUTH PLAIN [response] or AUTH LOGIN [user name], each value base64.</summary>
        private bool Authenticate(string argument, StreamReader reader, StreamWriter writer)
        {
            var parts = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string mechanism = parts.Length > 0 ? parts[0].ToUpperInvariant() : "";
            string initial = parts.Length > 1 ? parts[1] : null;
            try
            {
                if (mechanism == "PLAIN")
                {
                    if (initial == null) { writer.WriteLine("334 "); initial = reader.ReadLine(); }
                    var fields = Decode(initial).Split('\0'); // authorization id, user, password
                    return fields.Length == 3 && fields[1] == _userName && fields[2] == _password;
                }
                if (mechanism == "LOGIN")
                {
                    if (initial == null) { writer.WriteLine("334 " + Encode("Username:")); initial = reader.ReadLine(); }
                    string user = Decode(initial);
                    writer.WriteLine("334 " + Encode("Password:"));
                    string password = Decode(reader.ReadLine());
                    return user == _userName && password == _password;
                }
            }
            catch (FormatException)
            {
            }
            return false;
        }

        private static string Decode(string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? ""));

        private static string Encode(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        /// <summary>"FROM:&lt;a@b&gt; SIZE=10" gives a@b.</summary>
        private static string Address(string argument)
        {
            int start = argument.IndexOf('<');
            int end = argument.IndexOf('>', start + 1);
            if (start >= 0 && end > start) return argument.Substring(start + 1, end - start - 1);
            int colon = argument.IndexOf(':');
            return argument.Substring(colon + 1).Trim();
        }

        /// <summary>
        /// Reads the message up to the line holding one dot, undoing the dot-stuffing, and writes
        /// it; null when the connection ends first.
        /// </summary>
        private string Keep(string from, List<string> to, StreamReader reader)
        {
            var message = new StringBuilder();
            message.Append("X-Sender: ").Append(from).Append("\r\n");
            foreach (var recipient in to) message.Append("X-Receiver: ").Append(recipient).Append("\r\n");
            string line;
            while ((line = reader.ReadLine()) != ".")
            {
                if (line == null) return null;
                message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
            }
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref _count) + ".eml";
            File.WriteAllText(Path.Combine(MailFolder, name), message.ToString(), Bytes);
            return name;
        }
    }
}
