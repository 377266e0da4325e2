/*
 * Runs downloads through a WebClient subclass that tunes each request and keeps the last one, and
 * gzips or un-gzips files on disk. Every request passes through GetWebRequest, which sets the
 * connection limit and process-wide TLS and certificate rules, then stores the request in
 * _webRequest so CancelAsync and Dispose can abort it later. C_Zip walks a folder by file mask and
 * hands each match to Compress or Decompress, which copy 4096-byte blocks through a GZipStream.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using System.Management;

namespace C_QuasaRoPublic
{
  public class C_WebClient : WebClient
  {
    /// <summary>
    /// Holds only the most recent request; each new request made by this client replaces it.
    /// </summary>
    private System.Net.HttpWebRequest _webRequest;
    private int _connectionLimit = 1;
    /// <summary>
    /// Values below 1, such as 0 or -5, are raised to 1.
    /// </summary>
    public C_WebClient(int connectionLimit = 1)
    {
      _connectionLimit = connectionLimit;
      if (_connectionLimit < 1)
      {
        _connectionLimit = 1;
      }
    }
    protected override WebRequest GetWebRequest(Uri address)
    {
      _webRequest = (HttpWebRequest)base.GetWebRequest(address);
      // The limit is set on the request's ServicePoint, which is shared by requests to the same
      // host, not only by this client.
      _webRequest.ServicePoint.ConnectionLimit = _connectionLimit;
      // Both ServicePointManager settings are static, so each request made here resets them for
      // the whole process.
      System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications);
      System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;
#pragma warning disable 0219
      var v = System.Net.ServicePointManager.SecurityProtocol; // so that the value is loaded
      _webRequest.KeepAlive = true;
      _webRequest.Pipelined = true;

#pragma warning restore 0219
      return _webRequest;
    } // GetWebRequest
      // ----------------------------------------------------------

    /// <summary>
    /// Cancel
    /// </summary>
    public new void CancelAsync() // stopuje stahování
    {
      if (_webRequest != null)
      {
        _webRequest.Abort(); // prerusi stream asynchronniho nacitani  
      }
      base.CancelAsync();
    } // CancelAsync

    public bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
      // Accepts the server certificate only when validation reported no policy errors.
      return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
    } // AcceptAllCertifications
      // ----------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
      // Any failure while fetching, aborting or closing the response is swallowed so that
      // base.Dispose still runs.
      try
      {
        if (_webRequest != null)
        {
          WebResponse dispResponse = _webRequest.GetResponse();
          _webRequest.Abort();
          if (dispResponse != null)
          {
            Stream st = dispResponse.GetResponseStream();
            if (st != null)
            {
              st.Close();
            }
          }
          System.Windows.Forms.Application.DoEvents();
        }
      }
      catch
      {
      }
      base.Dispose(disposing);
    } // Dispose
      // ------------------------------------------------------

    public HttpWebRequest WebRequest
    {
      get
      {
        return _webRequest;
      }
      set
      {
        _webRequest = value;
      }
    }
  }

  public class C_Zip
  {
    public static void CompressFiles(string dirpath, string fileMask, string outputPath)
    {
      var di = new DirectoryInfo(dirpath);
      foreach (FileInfo fi in di.GetFiles(fileMask))
      {
        // Only the extension and folder of outputPath are used, and each match becomes its own
        // file: outputPath "c:\out\x.gz" turns "a.txt" into "c:\out\a.txt.gz".
        Compress(fi, System.IO.Path.GetExtension(outputPath), System.IO.Path.GetDirectoryName(outputPath));
      }
    }

    public static void DecompressFiles(string dirpath, string fileMask)
    {
      var di = new DirectoryInfo(dirpath);

      foreach (FileInfo fi in di.GetFiles(fileMask))
      {
        Decompress(fi);
      }
    }

    /// <summary>
    /// Writes the file gzipped, with the extension added, into outputFolder, or beside it when no
    /// folder is given.
    /// </summary>
    public static void Compress(FileInfo fi, string fileExtension, string outputFolder = null)
    {
      using (FileStream inFile = fi.OpenRead())
      {
        bool isHidden = (File.GetAttributes(fi.FullName) & FileAttributes.Hidden) == FileAttributes.Hidden;

        // fi.Extension keeps its leading dot, so fileExtension needs one to match; hidden files
        // and files already ending in it are skipped.
        if (isHidden || fi.Extension == fileExtension) return;
        using (FileStream outFile = File.Create(Path.Combine(string.IsNullOrEmpty(outputFolder) ? fi.DirectoryName : outputFolder, fi.Name + fileExtension)))
        {
          using (var Compress = new System.IO.Compression.GZipStream(outFile, System.IO.Compression.CompressionMode.Compress))
          {
            var buffer = new byte[4096];
            int numRead;
            while ((numRead = inFile.Read(buffer, 0, buffer.Length)) != 0)
            {
              Compress.Write(buffer, 0, numRead);
            }
          }
        }
      }
    }

    public static void Decompress(FileInfo fi)
    {
      using (FileStream inFile = fi.OpenRead())
      {
        string curFile = fi.FullName;
        // Cuts only the last extension, so "a.txt.gz" is written out as "a.txt" in the same
        // folder, replacing any file with that name.
        string newFile = curFile.Remove(curFile.Length - fi.Extension.Length);

        using (FileStream outFile = File.Create(newFile))
        {
          using (var Decompress = new System.IO.Compression.GZipStream(inFile, System.IO.Compression.CompressionMode.Decompress))
          {
            var buffer = new byte[4096];
            int numRead;
            while ((numRead = Decompress.Read(buffer, 0, buffer.Length)) != 0)
            {
              outFile.Write(buffer, 0, numRead);
            }
          }
        }
      }
    }
  }
}
