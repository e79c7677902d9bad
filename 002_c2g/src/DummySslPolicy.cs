/*
 * Register hooks ValidateRemoteCertificate into the process-wide ServicePointManager callback,
 * which then accepts a server certificate only when .NET reports no SSL policy errors.
 */
using System.Net;
using System.Net.Security;
public class DummySslPolicy
{
    public static void Register()
    {
        // Uses +=, so each call to Register adds the handler once more.
        ServicePointManager.ServerCertificateValidationCallback +=
            new RemoteCertificateValidationCallback(ValidateRemoteCertificate);
    }

    public static bool ValidateRemoteCertificate(object sender,
                                                  System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                                                  System.Security.Cryptography.X509Certificates.X509Chain chain,
                                                  SslPolicyErrors sslPolicyErrors)
    {
        return sslPolicyErrors == SslPolicyErrors.None;
    }
}
