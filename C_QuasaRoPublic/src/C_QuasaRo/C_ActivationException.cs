/*
 * Carries an activation error code and message. The exception text is the quoted form "(code)
 * message", so code 5 with "bad" reads "(5) bad" in quotes, and both values are also put in Data
 * under "Code" and "Message".
 */
namespace C_QuasaRo
{
  using C_QuasaRoPublic;

  using System;
  using System.Management;
  using System.Net.Security;
  using System.Net.NetworkInformation;
  using System.Security.Cryptography.X509Certificates;
  public class C_ActivationException : Exception
  {
    public C_ActivationException(int code, string message) : base(string.Format("\"({1}) {0}\"", message, code))
    {
      Data.Add("Code", code);
      Data.Add("Message", message);
    }
  }
}
