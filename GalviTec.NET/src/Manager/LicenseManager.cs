using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using GalviTec.NET.Data;
using GalviTec.NET.LicenseService;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Licence check of the control. The licence source comes from the licence settings
    /// (LicenseHelper: registry values LICENSE_IP / LICENSE_PORT / LICENSE_FILE). A server licence is
    /// certified by the licence server through IClientService and kept alive while the control lives;
    /// when the server cannot be reached the control is simply not authenticated. Nothing here makes
    /// or accepts a key of its own.
    /// </summary>
    public class LicenseManager
    {
        internal GalviTecControl VIZCtrl;

        private readonly object _sync = new object();

        private Timer _keepTimer;

        private bool _keepConnectionStopped;

        /// <summary>
        /// Interval of the keep-connection check against the licence server.
        /// </summary>
        private const int KeepConnectionInterval = 60000;

        /// <summary>
        /// Time the licence server has to answer one call.
        /// </summary>
        private static readonly TimeSpan ServerTimeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Raised on a pool thread when the licence server stops answering the keep-connection check.
        /// </summary>
        public event EventHandler OnFailKeepConnection;

        /// <summary>
        /// Licence source read from the licence settings.
        /// </summary>
        public LicenseMethods LicenseMethod { get; private set; }

        /// <summary>
        /// Result of the last authentication.
        /// </summary>
        public LicenseResults AuthenticationStatus { get; private set; }

        /// <summary>
        /// Time of the last successful authentication; DateTime.MinValue when never authenticated.
        /// </summary>
        public DateTime AuthenticationTime { get; private set; }

        public string LicenseFilePath { get; private set; }

        public string LicenseServerIp { get; private set; }

        public string LicenseServerPort { get; private set; }

        internal LicenseManager(GalviTecControl ctrl)
        {
            this.VIZCtrl = ctrl;
            this.AuthenticationTime = DateTime.MinValue;
            Authenticate();
        }

        /// <summary>
        /// True only while the last authentication succeeded.
        /// </summary>
        public bool IsAuthentication()
        {
            return AuthenticationStatus == LicenseResults.SUCCESS;
        }

        /// <summary>
        /// Reads the licence settings again and certifies against the licence server anew.
        /// </summary>
        public LicenseResults ReconnectServer()
        {
            StopTimer();
            lock (_sync) _keepConnectionStopped = false;
            return Authenticate();
        }

        /// <summary>
        /// Stops the keep-connection check; no failure is reported afterwards.
        /// </summary>
        public void StopKeepConnection()
        {
            lock (_sync) _keepConnectionStopped = true;
            StopTimer();
        }

        private LicenseResults Authenticate()
        {
            LicenseFilePath = string.Empty;
            LicenseServerIp = string.Empty;
            LicenseServerPort = string.Empty;
            LicenseResults result;
            try
            {
                Dictionary<string, string> info = LicenseHelper.GetLicenseInformation();
                switch (LicenseHelper.GetLicenseDataKind())
                {
                    case LicenseHelper.LicenseData.SERVER:
                        LicenseMethod = LicenseMethods.SERVER;
                        LicenseServerIp = info["LICENSE_IP"];
                        LicenseServerPort = info["LICENSE_PORT"];
                        result = CertifyByServer();
                        break;
                    case LicenseHelper.LicenseData.FILE:
                        LicenseMethod = LicenseMethods.FILE;
                        LicenseFilePath = info["LICENSE_FILE"];
                        // A licence file is verified by the native engine's licence block, which
                        // this build does not have: a file alone never authenticates.
                        result = LicenseResults.INVALID_LICENSE_TYPE;
                        break;
                    default:
                        LicenseMethod = LicenseMethods.NONE;
                        result = LicenseResults.NONE;
                        break;
                }
            }
            catch (Exception)
            {
                result = LicenseResults.THROW_EXCEPTION;
            }

            AuthenticationStatus = result;
            if (result == LicenseResults.SUCCESS)
            {
                AuthenticationTime = DateTime.Now;
                StartTimer();
            }
            return result;
        }

        private LicenseResults CertifyByServer()
        {
            if (string.IsNullOrEmpty(LicenseServerIp)) return LicenseResults.NULL_SERVER_IP;
            if (string.IsNullOrEmpty(LicenseServerPort)) return LicenseResults.NULL_SERVER_PORT;
            int port;
            if (!int.TryParse(LicenseServerPort, out port) || port <= 0 || port > 65535) return LicenseResults.WRONG_SERVER_PORT;
            string mac = HardwareHelper.GetNetworkMacAddress();
            if (string.IsNullOrEmpty(mac)) return LicenseResults.NULL_MACADDRESS;

            string answer;
            try
            {
                answer = CallServer(s => s.CertifyUser(LicenseHelper.Product.ToString(), string.Empty, mac, Environment.MachineName, Environment.UserName));
            }
            catch (UriFormatException)
            {
                return LicenseResults.WRONG_SERVER_IP;
            }
            catch (EndpointNotFoundException)
            {
                return LicenseResults.LICENSE_SERVER_DOWN;
            }
            catch (TimeoutException)
            {
                return LicenseResults.NETWORK_DOWN;
            }
            catch (CommunicationException)
            {
                return LicenseResults.NETWORK_DOWN;
            }
            return ToLicenseResult(answer);
        }

        /// <summary>
        /// The server answers with a LicenseCodeResults name or number.
        /// </summary>
        private static LicenseResults ToLicenseResult(string answer)
        {
            LicenseCodeResults code;
            if (string.IsNullOrEmpty(answer) || !Enum.TryParse(answer.Trim(), true, out code) || !Enum.IsDefined(typeof(LicenseCodeResults), code))
                return LicenseResults.NONE;
            switch (code)
            {
                case LicenseCodeResults.AUTHENTICATION_SUCCESS: return LicenseResults.SUCCESS;
                case LicenseCodeResults.WRONG_FILE: return LicenseResults.WRONG_FILE;
                case LicenseCodeResults.UNAUTHORIZED_PRODUCT: return LicenseResults.UNAUTHORIZED_PRODUCT;
                case LicenseCodeResults.EXPIRATION:
                case LicenseCodeResults.TRIAL_EXPIRATION: return LicenseResults.EXPIRATION;
                case LicenseCodeResults.UNAUTHORIZED_HARDWARE: return LicenseResults.UNAUTHORIZED_HARDWARE;
                case LicenseCodeResults.THROW_EXCEPTION: return LicenseResults.THROW_EXCEPTION;
                case LicenseCodeResults.INVALID_LICENSE_TYPE: return LicenseResults.INVALID_LICENSE_TYPE;
                case LicenseCodeResults.AVAILABLE_QUANTITY_EXCEEDS: return LicenseResults.AVAILABLE_QUANTITY_EXCEEDS;
                case LicenseCodeResults.LICENSE_SERVER_FULL: return LicenseResults.LICENSE_SERVER_FULL;
                case LicenseCodeResults.LICENSE_SERVER_DOWN: return LicenseResults.LICENSE_SERVER_DOWN;
                case LicenseCodeResults.FAIL_NETWORK_CONNECTION: return LicenseResults.NETWORK_DOWN;
                case LicenseCodeResults.WRONG_PC_TIME: return LicenseResults.WRONG_PC_DATE;
                case LicenseCodeResults.WRONG_LICENSECODE: return LicenseResults.WRONG_LICENSECODE;
                case LicenseCodeResults.WRONG_PRODUCTCODE: return LicenseResults.WRONG_PRODUCTCODE;
                default: return LicenseResults.NONE;
            }
        }

        private T CallServer<T>(Func<IClientService, T> call)
        {
            var address = new EndpointAddress(new UriBuilder(Uri.UriSchemeHttp, LicenseServerIp, int.Parse(LicenseServerPort), "ClientService").Uri);
            var binding = new BasicHttpBinding { OpenTimeout = ServerTimeout, SendTimeout = ServerTimeout, ReceiveTimeout = ServerTimeout, CloseTimeout = ServerTimeout };
            var factory = new ChannelFactory<IClientService>(binding, address);
            IClientService channel = factory.CreateChannel();
            try
            {
                T value = call(channel);
                ((ICommunicationObject)channel).Close();
                factory.Close();
                return value;
            }
            catch
            {
                ((ICommunicationObject)channel).Abort();
                factory.Abort();
                throw;
            }
        }

        private void StartTimer()
        {
            lock (_sync)
            {
                if (_keepConnectionStopped || LicenseMethod != LicenseMethods.SERVER) return;
                if (_keepTimer == null)
                    _keepTimer = new Timer(OnKeepConnection, null, KeepConnectionInterval, KeepConnectionInterval);
            }
        }

        private void StopTimer()
        {
            lock (_sync)
            {
                if (_keepTimer != null)
                {
                    _keepTimer.Dispose();
                    _keepTimer = null;
                }
            }
        }

        private void OnKeepConnection(object state)
        {
            lock (_sync)
            {
                if (_keepConnectionStopped || _keepTimer == null) return;
            }
            try
            {
                CallServer(s => s.GetServerTime());
                return;
            }
            catch (Exception)
            {
                // The server stopped answering: the licence is no longer in force.
            }
            StopTimer();
            lock (_sync)
            {
                if (_keepConnectionStopped) return;
            }
            AuthenticationStatus = LicenseResults.LICENSE_SERVER_DOWN;
            EventHandler handler = OnFailKeepConnection;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
