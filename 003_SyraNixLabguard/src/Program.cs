/*
 * Runs LabguardAccessPointService as a Windows service; ServiceBase.Run blocks until the service
 * stops.
 */
using System.ServiceProcess;

// ---------------------------------- MAIN ENTRY POINT ----------------------------------

namespace SyraNix.LabguardAccessPoint
{
    public static class Program
    {
        public static void Main()
        {
            ServiceBase.Run(new LabguardAccessPointService());
        }
    }
}
