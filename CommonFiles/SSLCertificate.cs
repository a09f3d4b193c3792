/*
 * Sets process-wide HTTPS behaviour through ServicePointManager, and constructing an instance is
 * what applies it. Idle connections can be made to expire at once, only TLS 1.2 is offered, and a
 * certificate check accepts only certificates with no policy errors, logging why any other
 * certificate was refused.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace CommonFiles
{
    public class SSLCertificate
    {
        public SSLCertificate()
        {
            try
            {
                bool sslOnEveryRequest;
                // TryParse guards the string setting: any value other than "True" or "False" (in
                // any case) leaves the idle time at its default instead of throwing.
                if (bool.TryParse(Properties.Settings.Default.SSLOnEveryRequest, out sslOnEveryRequest) && sslOnEveryRequest)
                {
                    // Zero idle time lets idle connections expire at once, so later requests open
                    // new connections and handshakes.
                    ServicePointManager.MaxServicePointIdleTime = 0;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CertificateValidationCallBack);
                // This assignment replaces any protocols set earlier, so only TLS 1.2 is offered.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog("SSLCertificate", MethodBase.GetCurrentMethod().Name, ex, "", false);
            }
        }

        private static bool CertificateValidationCallBack(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            try
            {
                if (sslPolicyErrors == SslPolicyErrors.None)
                {
                    return true;
                }

                // For chain errors, the first status other than NoError is logged. A name mismatch
                // or a missing certificate goes to the general log entry below instead. Every
                // outcome except None returns false.
                if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
                {
                    if (chain != null && chain.ChainStatus != null)
                    {
                        foreach (X509ChainStatus status in chain.ChainStatus)
                        {
                            if (status.Status != X509ChainStatusFlags.NoError)
                            {
                                ApplicationLogger.Log("SSLCertificate", MethodBase.GetCurrentMethod().Name, "Error connecting through HTTPS.Reason" + status.StatusInformation.ToString(), "", false, false);
                                return false;
                            }
                        }
                    }
                    return false;
                }

                ApplicationLogger.Log("SSLCertificate", MethodBase.GetCurrentMethod().Name, "Error connecting through HTTPS", "", false, false);
                return false;
            }
            catch (Exception ex)
            {
                ApplicationLogger.ErrorLog("SSLCertificate", MethodBase.GetCurrentMethod().Name, ex, "", false);
                return false;
            }
        }
    }
}
