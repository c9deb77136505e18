/*
 * Launches a companion executable from an AutoCAD command and shuts it down when AutoCAD exits.
 * The command resolves the executable's path from the plugin assembly's own folder and records the
 * started process in static fields. Terminate and AcadQuiting read those fields to end that
 * process, and both swallow any exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Autodesk.AutoCAD.Runtime;

namespace OpenHelp
{
    public class OpenHelp : IExtensionApplication
    {
        /// <summary>
        /// Shared state: written by OpenHelpCommand and read by AcadQuiting and Terminate; it stays
        /// null or 0 until the command succeeds.
        /// </summary>
        public static int processID = 0;
        public static string processName;
        static Process proc = null;
        public OpenHelp()
        {
        }

        // Define the new AutoCAD command "OpenHelp".
        [CommandMethod("OpenHelp", CommandFlags.Session)]
        public void OpenHelpCommand()
        {
            // CodeBase is a URI, so it goes through Uri.LocalPath to get a file-system path.
            string directoryName = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            // Case-insensitive, and it replaces every match, e.g. C:\Tools\bin becomes
            // C:\Staff\bin.
            directoryName = Regex.Replace(directoryName, "tools", "Staff", RegexOptions.IgnoreCase);
            directoryName = Path.Combine(directoryName, "ECSOsupport.exe");
            if (directoryName.ToLower().StartsWith(@"file:\"))
            {
                // The whole path is lowercased here as well as losing the prefix.
                directoryName = directoryName.ToLower().Replace(@"file:\", "");
            }
            try
            {
                // The executable gets the current host's process name as its only argument.
                proc = Process.Start(directoryName, Process.GetCurrentProcess().ProcessName);
                processID = proc.Id;
            }
            catch (System.Exception exception)
            {
                ProjectData.SetProjectError(exception);
                Interaction.MsgBox("Unable to launch ECSOsupport from location: " + directoryName + "\n" + exception.Message, MsgBoxStyle.Exclamation, null);
                ProjectData.ClearProjectError();
            }
        }

        public static void AcadQuiting()
        {
            try
            {
                Process[] processes = Process.GetProcesses();
                Process process;
                for (int i = 0; i < processes.Length; i = (checked(i + 1)))
                {
                    process = processes[i];
                    // It kills only the entry whose Id matches, and only while the launched
                    // process is still running.
                    if (proc != null && !proc.HasExited && process.Id == processID)
                    {
                        process.Kill();
                    }
                }
            }
            catch (System.Exception exception)
            {
                ProjectData.SetProjectError(exception);


                ProjectData.ClearProjectError();
            }
        }

        #region IExtensionApplication Members

        public void Initialize()
        {
        }

        public void Terminate()
        {
            try
            {
                if (proc == null || proc.HasExited)
                {
                    return;
                }

                // The process first gets a close request and 100 ms to exit before it is
                // force-killed.
                proc.CloseMainWindow();
                Thread.Sleep(100);

                if(!proc.HasExited)
                {
                    proc.Kill();
                }
            }
            catch (System.Exception exception)
            {
                ProjectData.SetProjectError(exception);


                ProjectData.ClearProjectError();
            }
        }

        #endregion
    }
}
