using System;
using AMServeLib;

namespace ArchManagerNs
{
    /// <summary>
    /// The program's access to the engine, implemented by the main window and handed to the
    /// dialogs through Utility.Host.
    /// </summary>
    public interface IAMAccess
    {
        IAMHost AMEngine { get; }
        User AMUser { get; }
        Devices AMDevices { get; }
        string TargetDiagnosticPath { get; }
        void OpenUrl(string url);
    }
}
