// Stand-in for the outside mail (SMTP) server that MisaZo.Plugin.Mail sends through (the SmtpServer of the open
// email config, "host" or "host:port"). A minimal SMTP receiver on 127.0.0.1:<port>: it accepts every sender,
// recipient and AUTH LOGIN/PLAIN login, and saves each message it receives, as sent, to <folder>/<n>.eml with
// the envelope (MAIL FROM / RCPT TO) in X-Envelope-* header lines at the top.
// Usage: mono MailServer.exe [port=2525] [folder=mail]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// Replies 250 to RCPT even when no MAIL came first, where an SMTP server answers 503 for a bad
/// command sequence. In that case the saved file's envelope holds only X-Envelope-To lines.
/// </summary>
class Program
{
    static string folder;
    static int count;

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 2525;
        folder = Path.GetFullPath(args.Length > 1 ? args[1] : "mail");
        Directory.CreateDirectory(folder);
        count = Directory.GetFiles(folder, "*.eml").Length;
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("Mail server stand-in on 127.0.0.1:" + port + " saving to " + folder);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)).Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine("220 127.0.0.1 MisaZo mail stand-in");
            StringBuilder envelope = new StringBuilder();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                if (cmd == "EHLO")
                {
                    writer.WriteLine("250-127.0.0.1");
                    writer.WriteLine("250 AUTH LOGIN PLAIN");
                }
                else if (cmd == "AUTH")
                {
                    string[] parts = line.Split(' ');
                    if (parts[1].ToUpperInvariant() == "LOGIN")
                    {
                        if (parts.Length < 3) { writer.WriteLine("334 VXNlcm5hbWU6"); reader.ReadLine(); }
                        writer.WriteLine("334 UGFzc3dvcmQ6");
                        reader.ReadLine();
                    }
                    else if (parts.Length < 3)
                    {
                        writer.WriteLine("334 ");
                        reader.ReadLine();
                    }
                    writer.WriteLine("235 Authentication successful");
                }
                else if (cmd == "MAIL")
                {
                    envelope.Clear();
                    envelope.Append("X-Envelope-From: " + line.Substring(line.IndexOf(':') + 1).Trim() + "\r\n");
                    writer.WriteLine("250 OK");
                }
                else if (cmd == "RCPT")
                {
                    envelope.Append("X-Envelope-To: " + line.Substring(line.IndexOf(':') + 1).Trim() + "\r\n");
                    writer.WriteLine("250 OK");
                }
                else if (cmd == "DATA")
                {
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    StringBuilder data = new StringBuilder(envelope.ToString());
                    // A server following RFC 5321 deletes the first character of any data line
                    // that starts with a period. Here only lines starting with two periods lose
                    // one, so a line such as .x is saved unchanged.
                    while ((line = reader.ReadLine()) != null && line != ".")
                    {
                        data.Append((line.StartsWith("..") ? line.Substring(1) : line) + "\r\n");
                    }
                    string file = Path.Combine(folder, Interlocked.Increment(ref count) + ".eml");
                    File.WriteAllText(file, data.ToString(), new UTF8Encoding(false));
                    writer.WriteLine("250 OK saved " + Path.GetFileName(file));
                }
                else if (cmd == "QUIT")
                {
                    writer.WriteLine("221 Bye");
                    break;
                }
                else
                {
                    writer.WriteLine("250 OK");
                }
            }
        }
    }
}
