/*
 * Manages the local server that exposes cryptoboxes, which runs as the Windows service
 * CBIOSServer, and connects to it through the inherited NetworkCBManager. Start first brings the
 * service to Running, then finds its executable through the registry, reads the port from a .cfg
 * file beside it and calls Connect to localhost. The service is started before Connect is called,
 * so the port is read and used only after startup has been attempted.
 */
namespace QuareLor.CBIOS
{
    using System;
    using System.Linq;
    using Microsoft.Win32;
    using Ini;
    using System.ServiceProcess;
    using System.IO;
    using QuareLor.Network;

    internal class LocalCBManager : NetworkCBManager, ILocalCBManager, IDisposable
    {
        const string _ServiceName = "CBIOSServer";
        private ServiceController GetServiceController()
        {
            // Lists every installed service and matches the name exactly. A missing service raises
            // NotFoundException instead of returning null.
            var sc = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == _ServiceName);
            if (sc == null)
                throw new NotFoundException("Not installed BellatraOS Network Server as service!", _ServiceName);
            return sc;
        }

        public bool IsServiceRunning()
        {
            using (var sc = GetServiceController())
                return sc.Status == ServiceControllerStatus.Running;
        }

        void StartService()
        {
            // When IsRunning is already true, no service call is made, but Start still goes on to
            // read the port and connect.
            if (IsRunning)
                return;
            using (var sc = GetServiceController())
            {
                bool res = false;
                // Paused or pausing services are resumed, and stopped or stopping ones are
                // started. Running skips the wait, and other states such as StartPending only
                // wait.
                switch (sc.Status)
                {
                    case ServiceControllerStatus.PausePending:
                        sc.Continue();
                        break;
                    case ServiceControllerStatus.Paused:
                        sc.Continue();
                        break;
                    case ServiceControllerStatus.Running:
                        res = true;
                        break;
                    case ServiceControllerStatus.StopPending:
                        sc.Start();
                        break;
                    case ServiceControllerStatus.Stopped:
                        sc.Start();
                        break;
                    default:
                        break;
                }
                // WaitForStatus throws System.ServiceProcess.TimeoutException if Running is not
                // reached within 3 seconds.
                if (!res)
                    sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 3));
                sc.Close();
            }
        }

        public void Start()
        {
            StartService();
            // The config path is the service executable with its extension replaced, so server.exe
            // becomes server.cfg in the same folder.
            IniFile ini = new IniFile(Path.ChangeExtension(GetImagePath(_ServiceName), "cfg"));
            var port = ini.IniReadValue("SETTINGS", "Port");
            Connect("localhost", port);
        }

        string GetImagePath(string ServiceName)
        {
            string key = "SYSTEM\\CurrentControlSet\\Services\\" + ServiceName;
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key);
            string imagePath = regKey.GetValue("ImagePath").ToString();
            regKey.Close();
            // Expands variables such as %SystemRoot% that ImagePath values may contain.
            return Environment.ExpandEnvironmentVariables(imagePath);
        }
    }
}
