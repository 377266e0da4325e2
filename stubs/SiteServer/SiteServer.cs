// STAND-IN for the maker's web site and web service, which can't be had here. The program reaches
// it through the http_proxy environment variable (e.g. http_proxy=http://127.0.0.1:8099), so the
// addresses in the code stay as they are. CONNECT (https through a proxy) is refused, GET of any
// host serves the file of the site folder named like the last segment of the URL path, and a SOAP
// LogError post is appended to the log file as it arrives (nothing in it is decoded).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SiteServer
{
    internal static class Program
    {
        private const string Usage = "Usage: mono SiteServer.exe [port (8099)] [site folder (./site)] [log file (logerror.log next to the site folder)]";
        private const int MaxLineLength = 8192;
        private const int MaxHeaderCount = 100;
        private const int MaxBodyLength = 10 * 1024 * 1024;
        private const string LogErrorResponse = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><LogErrorResponse xmlns=\"http://evralia.com/\"><LogErrorResult>OK</LogErrorResult></LogErrorResponse></soap:Body></soap:Envelope>";

        private static readonly object _logLock = new object();
        private static string _siteDir;
        private static string _logPath;

        private static int Main(string[] args)
        {
            int port = 8099;
            if (args.Length > 3 || (args.Length > 0 && (!int.TryParse(args[0], out port) || port < 1 || port > 65535)))
            {
                Console.Error.WriteLine(Usage);
                return 1;
            }
            _siteDir = Path.GetFullPath(args.Length > 1 ? args[1] : "site");
            if (!Directory.Exists(_siteDir))
            {
                Console.Error.WriteLine("Site folder not found: " + _siteDir);
                Console.Error.WriteLine(Usage);
                return 1;
            }
            _logPath = Path.GetFullPath(args.Length > 2 ? args[2] : Path.Combine(Path.GetDirectoryName(_siteDir), "logerror.log"));

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SiteServer listening on http://127.0.0.1:{0}/ (site folder {1}, log file {2})", port, _siteDir, _logPath);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => Handle(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>Reads one request from the connection, answers it and closes the connection.</summary>
        private static void Handle(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    stream.ReadTimeout = 30000;
                    stream.WriteTimeout = 30000;
                    string requestLine = ReadLine(stream);
                    string[] parts = requestLine == null ? new string[0] : requestLine.Split(' ');
                    if (parts.Length != 3)
                    {
                        Send(stream, 400, "Bad Request");
                        return;
                    }

                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    string line;
                    while (!string.IsNullOrEmpty(line = ReadLine(stream)))
                    {
                        int colon = line.IndexOf(':');
                        if (colon <= 0 || headers.Count >= MaxHeaderCount)
                        {
                            Send(stream, 400, "Bad Request");
                            return;
                        }
                        headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }
                    if (line == null)
                    {
                        return;
                    }

                    string method = parts[0].ToUpperInvariant();
                    if (method == "CONNECT")
                    {
                        Send(stream, 405, "Method Not Allowed");
                        return;
                    }

                    if (headers.ContainsKey("Transfer-Encoding"))
                    {
                        Send(stream, 411, "Length Required");
                        return;
                    }
                    int contentLength = 0;
                    string value;
                    if (headers.TryGetValue("Content-Length", out value) && (!int.TryParse(value, out contentLength) || contentLength < 0))
                    {
                        Send(stream, 400, "Bad Request");
                        return;
                    }
                    if (contentLength > MaxBodyLength)
                    {
                        Send(stream, 413, "Payload Too Large");
                        return;
                    }
                    if (contentLength > 0 && headers.TryGetValue("Expect", out value) && value.IndexOf("100-continue", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        byte[] interim = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                        stream.Write(interim, 0, interim.Length);
                    }
                    byte[] body = new byte[contentLength];
                    int read = 0;
                    while (read < contentLength)
                    {
                        int n = stream.Read(body, read, contentLength - read);
                        if (n <= 0)
                        {
                            return;
                        }
                        read += n;
                    }

                    if (method == "GET")
                    {
                        SendFile(stream, parts[1]);
                    }
                    else if (method == "POST")
                    {
                        string soapAction;
                        headers.TryGetValue("SOAPAction", out soapAction);
                        if ((soapAction != null && soapAction.IndexOf("LogError", StringComparison.Ordinal) >= 0)
                            || Encoding.UTF8.GetString(body).IndexOf("<LogError", StringComparison.Ordinal) >= 0)
                        {
                            AppendLog(body);
                            Send(stream, 200, "OK", "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(LogErrorResponse));
                        }
                        else
                        {
                            Send(stream, 404, "Not Found");
                        }
                    }
                    else
                    {
                        Send(stream, 405, "Method Not Allowed");
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>Serves the file of the site folder named like the last segment of the URL path, whatever the host.</summary>
        private static void SendFile(NetworkStream stream, string target)
        {
            string path = target;
            Uri uri;
            if (!target.StartsWith("/", StringComparison.Ordinal) && Uri.TryCreate(target, UriKind.Absolute, out uri))
            {
                path = uri.AbsolutePath;
            }
            int query = path.IndexOfAny(new char[] { '?', '#' });
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }
            string name = Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1));

            if (name.Length > 0)
            {
                foreach (string file in Directory.GetFiles(_siteDir))
                {
                    if (string.Equals(Path.GetFileName(file), name, StringComparison.OrdinalIgnoreCase))
                    {
                        string contentType = file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml; charset=utf-8" : "application/octet-stream";
                        Send(stream, 200, "OK", contentType, File.ReadAllBytes(file));
                        return;
                    }
                }
            }
            Send(stream, 404, "Not Found");
        }

        /// <summary>Appends one record: a separator line with the UTC time, then the request body as it arrived.</summary>
        private static void AppendLog(byte[] body)
        {
            byte[] separator = Encoding.ASCII.GetBytes("----- LogError " + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") + " UTC -----\n");
            lock (_logLock)
            {
                using (FileStream log = new FileStream(_logPath, FileMode.Append, FileAccess.Write))
                {
                    log.Write(separator, 0, separator.Length);
                    log.Write(body, 0, body.Length);
                    log.WriteByte((byte)'\n');
                }
            }
        }

        private static void Send(NetworkStream stream, int status, string reason)
        {
            Send(stream, status, reason, "text/plain; charset=utf-8", Encoding.ASCII.GetBytes(status + " " + reason + "\n"));
        }

        private static void Send(NetworkStream stream, int status, string reason, string contentType, byte[] body)
        {
            byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n", status, reason, contentType, body.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }

        /// <summary>Reads one line of the request head (up to CRLF or LF); null at the end of the stream.</summary>
        private static string ReadLine(NetworkStream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    return line.ToString().TrimEnd('\r');
                }
                if (line.Length >= MaxLineLength)
                {
                    throw new IOException("Request line too long.");
                }
                line.Append((char)b);
            }
            return null;
        }
    }
}
