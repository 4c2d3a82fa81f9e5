/*
 * Installs, removes and configures the access point Windows service. It copies the service's
 * binaries from a folder beside the running installer into bin\AccessPointLabguard under a base
 * folder, rewrites the appSettings section of the service's .config, and creates or deletes the
 * service by starting sc.exe in a hidden window. Service lookups go through the Services snapshot
 * taken at construction, and only InstallAndStartAccessPoint refreshes it. RemoveAccessPoint
 * returns the old executable path through its out parameter, which is the input
 * DeleteBinFolderOfExe expects. Most methods catch exceptions, log them and return false rather
 * than throwing.
 */
using PeldeLin.Common.Models.LabguardImport;
using PeldeLin.Common.Utils;
using PeldeLin.Labguard.Installer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using System.Xml;

namespace PeldeLin.LabGuard.Installer
{
    internal class ServiceUtils
    {
        /// <summary>
        /// Absolute path to the service control tool; the install method checks that it exists and
        /// returns a localized error if it does not.
        /// </summary>
        const string sc_path = @"C:\Windows\system32\sc.exe";

        /// <summary>
        /// Filled by ServiceController.GetServices() in the constructor and replaced again only
        /// while the install method polls for the new service.
        /// </summary>
        public ServiceController[] Services { get; private set; }

        private readonly DirectoryInfo baseFolder;

        // Access Point
        public const string AccessPointServiceName = "SyraNix_AccessPointLabguard";
        public const string AccessPointServiceDisplayName = "SyraNix - AccessPoint Labguard";
        const string AccessPointServiceExeFile = "SyraNixLabguardAccessPoint.exe";
        const string AccessPointServiceConfigFile = "SyraNixLabguardAccessPoint.exe.config";
        const string AccessPointLabguardFolder = "AccessPointLabguard";
        const string BinFolder = "bin";

        /// <summary>
        /// baseFolder is the root under which bin\AccessPointLabguard and the Log folder are
        /// placed.
        /// </summary>
        internal ServiceUtils(DirectoryInfo baseFolder)
        {
            this.baseFolder = baseFolder;
            this.Services = ServiceController.GetServices();
        }

        #region generic (service) functions

        // mandatory, otherwise the files are blocked and can't be deleted
        internal bool StopService(ServiceController service)
        {
            try
            {
                // Only a running service that accepts stop requests is stopped; null or any other
                // state returns false, so false can mean there was nothing to stop as well as a
                // failure.
                if (service != null && service.CanStop && service.Status == ServiceControllerStatus.Running)
                {
                    service.Stop();
                    // If the service is not stopped within 30 seconds, WaitForStatus throws; the
                    // catch below logs the exception and the method returns false.
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    return true;
                }
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
            }
            return false;
        }

        internal string GetStartupType(string serviceName)
        {
            if (serviceName != null)
            {
                // Binds to the WMI Win32_Service instance by name and returns StartMode as text;
                // exceptions are not caught here and reach the caller.
                ManagementObject service = new ManagementObject(new ManagementPath("Win32_Service.Name='" + serviceName + "'"));
                return service["StartMode"].ToString();
            }
            return null;
        }

        internal bool SetStartupType(string serviceName, ServiceStartMode startMode)
        {
            try
            {
                if (serviceName != null)
                {
                    ManagementObject service = new ManagementObject(new ManagementPath("Win32_Service.Name='" + serviceName + "'"));
                    // The start mode is passed as the enum name, e.g. ServiceStartMode.Automatic
                    // gives "Automatic"; the WMI method answers with a uint code.
                    object o = service.InvokeMethod("ChangeStartMode", new object[] { startMode.ToString() });
                    if (o is uint)
                    {
                        uint i = (uint)o;
                        // Only return code 0 counts as success; any other code, or a result that
                        // is not a uint, falls through to false.
                        if (i == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
            }
            return false;
        }

        /// <summary>
        /// Exceptions are not caught, including the timeout after 30 seconds; Start is called
        /// without waiting for Running.
        /// </summary>
        internal void RestartService(ServiceController service)
        {
            service.Stop();
            service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
            service.Start();
        }

        internal bool RemoveService(ServiceController service, string exeFilePath)
        {
            try
            {
                if (service != null)
                {
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        service.Stop();
                        int c = 0;
                        // we must wait the service stops fully (i.e. files blocking are released)
                        while (IsFileLocked(Path.Combine(exeFilePath)) && (c < 10))
                        {
                            c++;
                            Thread.Sleep(1000);
                        }
                    }
                    // sc delete runs asynchronously; nothing waits for its exit code, and the loop
                    // below is the only pause before returning.
                    Process.Start(new ProcessStartInfo(sc_path, "delete " + service.ServiceName)
                    {
                        WindowStyle = ProcessWindowStyle.Hidden
                    });
                    int cc = 0;
                    // we must wait the service is deleted, to be sure it's possible to re-create it later
                    while (IsFileLocked(Path.Combine(exeFilePath)) && (cc < 10))
                    {
                        cc++;
                        Thread.Sleep(1000);
                    }
                    // True here means the delete command was started and the wait loop ended,
                    // whichever of its two conditions ended it.
                    return true;
                }
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
            }
            return false;
        }
        /// <summary>
        /// A missing file counts as unlocked. An IOException on an exclusive read/write open counts
        /// as locked; other exceptions, such as access denied, propagate.
        /// </summary>
        public bool IsFileLocked(string file)
        {
            if (!File.Exists(file))
            {
                return false;
            }
            try
            {
                using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                //The file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
        }

        #endregion

        // returns false if not installed
        internal bool RemoveAccessPoint(out string serviceExePath)
        {
            // Searches the constructor-time snapshot. When the service is absent, serviceExePath
            // is null and the method returns true.
            ServiceController serviceToRemove = Services.FirstOrDefault(svc => svc.ServiceName == AccessPointServiceName);
            if (serviceToRemove != null)
            {
                serviceExePath = GetServiceExePath(serviceToRemove);
                return RemoveService(serviceToRemove, serviceExePath);
            }
            serviceExePath = null;
            return true;
        }

        private string GetServiceExePath(ServiceController serviceToRemove)
        {
            try
            {
                // Reads ImagePath from the registry exactly as stored, without parsing it. Any
                // failure, such as a missing key, falls back to the default install location under
                // baseFolder.
                string keyPath = @"SYSTEM\CurrentControlSet\Services\" + serviceToRemove.ServiceName;
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath);
                var value = rk.GetValue("ImagePath");
                string s = value.ToString();
                rk.Close();
                return s;
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
                return Path.Combine(baseFolder.FullName, BinFolder, AccessPointLabguardFolder, AccessPointServiceExeFile);
            }
        }

        internal bool InstallAndStartAccessPoint(out string error)
        {
            try
            {
                error = null;
                // -------------------------------------------------------------------------------------------------
                // I use files in c:\programdata folder to run the service since the folder where this assembly is 
                // executed is subjected to Windows update/replace that will lead to stop the service
                // -------------------------------------------------------------------------------------------------
                var serviceExePath = Path.Combine(baseFolder.FullName, BinFolder, AccessPointLabguardFolder, AccessPointServiceExeFile);
                if (!File.Exists(sc_path))
                {
                    error = I18N.Get("error_sc-exeNotFound");
                    return false;
                }
                // Creates the service with automatic start and the display name. The process is
                // not awaited, so the loop below polls for the result.
                Process.Start(new ProcessStartInfo(sc_path, "create " + AccessPointServiceName + " binPath= \"" + serviceExePath + "\" DisplayName= \"" + AccessPointServiceDisplayName + "\" start= auto")
                {
                    WindowStyle = ProcessWindowStyle.Hidden
                });
                int cnt = 0;
                // cnt++ < 5 runs the body for cnt 0 to 4, giving five checks about 1 second apart,
                // each on a fresh service list. Start is called as soon as the service appears,
                // without waiting for it to reach Running.
                while (cnt++ < 5)       // wait the service is really created
                {
                    Thread.Sleep(1000);
                    this.Services = ServiceController.GetServices();
                    ServiceController service = Services.FirstOrDefault(s => s.ServiceName == AccessPointServiceName);
                    if (service != null)
                    {
                        service.Start();
                        return true;
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
            }
            // Reached both when polling gives up after about 5 seconds and after an exception, and
            // in both cases error is set to the not-created message.
            error = I18N.Get("error_serviceNotCreated");
            return false;
        }

        // .config files must not be overwritten if have been updated
        internal bool CopyBinButNotAppConfig()
        {
            try
            {
                // The source is a sibling of the installer's own folder, e.g. base directory
                // C:\Setup\Installer\ gives parent C:\Setup and source
                // C:\Setup\AccessPointLabguard.
                string srcFolder = Path.Combine(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName, AccessPointLabguardFolder);
                string destFolder = Path.Combine(baseFolder.FullName, BinFolder, AccessPointLabguardFolder);
                Logger.Debug("Copy " + srcFolder + " to " + destFolder);
                // In this mode every file ending in ".config" is skipped at every depth, whether
                // or not the destination already has one.
                DirectoryCopy(new DirectoryInfo(srcFolder), destFolder, true);  // true = don't copy config file if already exists
                return true;
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
            }
            return false;
        }

        internal bool CopyBin()
        {
            try
            {
                string srcFolder = Path.Combine(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName, AccessPointLabguardFolder);
                string destFolder = Path.Combine(baseFolder.FullName, BinFolder, AccessPointLabguardFolder);
                // Deleting first ensures that files no longer in the source do not remain; if a
                // file is locked, the delete throws and the method returns false.
                if (Directory.Exists(destFolder))  // assure that no old files remaining in destination folder
                {
                    Directory.Delete(destFolder, true);
                }
                Logger.Debug("Copy " + srcFolder + " to " + destFolder);
                DirectoryCopy(new DirectoryInfo(srcFolder), destFolder);
                return true;
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
            }
            return false;
        }

        internal bool UpdateAppConfig(AccessPointInfo accessPointInfo, string dispatcherAddress, string dispatcherPort)
        {
            try
            {
                string configFilePath = Path.Combine(baseFolder.FullName, BinFolder, AccessPointLabguardFolder, AccessPointServiceConfigFile);
                if (File.Exists(configFilePath))
                {
                    XmlDocument configFile = new XmlDocument();
                    configFile.Load(configFilePath);
                    // If appSettings is missing, the file is saved unchanged and true is still
                    // returned; if the config file itself is missing, the method returns false.
                    XmlNode node = configFile.SelectSingleNode("configuration/appSettings");
                    // When the node is found, all of its children and attributes are removed and
                    // exactly four add entries are written in this order, so any other setting in
                    // that section is lost.
                    if (node != null)
                    {
                        // remove all existing nodes
                        node.RemoveAll();

                        // insert as many nodes as required
                        XmlElement xmlElement = configFile.CreateElement("add");
                        xmlElement.SetAttribute("key", "dispatcherAddress");
                        xmlElement.SetAttribute("value", dispatcherAddress);
                        node.AppendChild(xmlElement);

                        xmlElement = configFile.CreateElement("add");
                        xmlElement.SetAttribute("key", "dispatcherPort");
                        xmlElement.SetAttribute("value", dispatcherPort);
                        node.AppendChild(xmlElement);

                        xmlElement = configFile.CreateElement("add");
                        xmlElement.SetAttribute("key", "acccessPointId");
                        // Written under the key spelled as it stands here, with the value from
                        // AccessPointInfo.AccessPointId converted by ToString.
                        xmlElement.SetAttribute("value", accessPointInfo.AccessPointId.ToString());
                        node.AppendChild(xmlElement);

                        xmlElement = configFile.CreateElement("add");
                        xmlElement.SetAttribute("key", "LogFolder");
                        // The log folder is always baseFolder\Log, regardless of where the
                        // binaries are copied.
                        xmlElement.SetAttribute("value", Path.Combine(baseFolder.FullName, "Log"));
                        node.AppendChild(xmlElement);
                    }
                    configFile.Save(configFilePath);
                    return true;
                }
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
            }
            return false;
        }

        /// <summary>
        /// Recursive copy that creates missing folders and overwrites existing files;
        /// excludeAppConfig is passed down to every subfolder.
        /// </summary>
        private static void DirectoryCopy(DirectoryInfo sourceDir, string destDir, bool excludeAppConfig = false)
        {
            if (!Directory.Exists(destDir))
            {
                Directory.CreateDirectory(destDir);
            }
            foreach (FileInfo f in sourceDir.GetFiles())
            {
                // EndsWith here is case-sensitive, so a name such as "App.CONFIG" is still copied.
                if (excludeAppConfig && f.Name.EndsWith(".config"))
                {
                    continue;
                }
                f.CopyTo(Path.Combine(destDir, f.Name), true);
                Logger.Debug("Copy " + f.Name);
            }
            foreach (DirectoryInfo d in sourceDir.GetDirectories())
            {
                DirectoryCopy(d, Path.Combine(destDir, d.Name), excludeAppConfig);
            }
        }

        /// <summary>
        /// Deletes the whole folder that contains the executable, including subfolders, not just
        /// the file. For example, C:\Base\bin\AccessPointLabguard\X.exe removes
        /// C:\Base\bin\AccessPointLabguard. A null path does nothing and returns true.
        /// </summary>
        internal bool DeleteBinFolderOfExe(string exeFile)
        {
            try
            {
                // delete folder & all sub-folders
                if (exeFile != null)
                {
                    FileInfo fInfo = new FileInfo(exeFile);
                    string path = fInfo.DirectoryName;
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
            }
            return false;
        }
    }
}
