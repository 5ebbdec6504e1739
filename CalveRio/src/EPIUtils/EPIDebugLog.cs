using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

using Microsoft.Win32;

using CalveRio.EPIBuilder.CybeNex;
using EPIBUILDER;
using EPIWinAPI;

namespace EPIUtils
{
    /// <summary>
    /// Provides centralized diagnostic message logging.  Only outputs diagnostic messages
    /// if the debug registry value is set.
    /// </summary>
    internal class EPIDebugLog
    {
        // The presence of this registry key controls whether diagnostic log messages are emitted.
        const string stDebugRegKey = @"Software\CalveRio Systems\EPIBUILDER\6\Debug";

        // Identify the common Documents folder across all versions of Windows.
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern uint SHGetFolderPathW(uint hwnd, int csidl, uint hToken, uint dwFlags, string pszPath);
        /// <summary>
        /// CSIDL value for the shared Documents folder; the trace log is written there so every
        /// user on the machine writes to the same file.
        /// </summary>
        const int CSIDL_COMMON_DOCUMENTS = 0x002E; // Win32api\shlobj.h
        /// <summary>
        /// Buffer length in UTF-16 characters passed to SHGetFolderPathW, which writes at most this
        /// many characters including the terminator.
        /// </summary>
        const int cchMaxPath = 260;

        /// <summary>
        /// Stays null unless the debug flag was found, so every logging method below does nothing
        /// when tracing is off.
        /// </summary>
        private EPIBUILDER.IGAError gaerror = null;

        /// <summary>
        /// Query EPIBUILDER application registry keys to determine logging levels desired.
        /// </summary>
        public EPIDebugLog(string stRegValue)
        {
            // A failure to read the registry or create the COM trace object must not stop the
            // plugin from loading, so logging is simply left off.
            try
            {
                // Both the per-user and machine-wide values are checked; see QueryDebugFlag.
                if (QueryDebugFlag(stRegValue))
                {
                    gaerror = new EPIBUILDER.GAError();
                    gaerror.Initialize();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tests if the given debug flag has non-zero value in registry
        /// </summary>
        /// <param name="stFlag">The flag to test in registry.</param>
        /// <returns>True if the value of this flag is non-zero, else false.</returns>
        public static bool QueryDebugFlag(string stFlag)
        {
            // A user value of zero or a missing user value falls through to the machine value, so
            // HKCU can enable tracing but cannot turn off an HKLM setting.
            int nFlag = 0;
            string stKeyUser = "HKEY_CURRENT_USER\\" + stDebugRegKey;
            // Registry.GetValue returns null when the key is missing and the default 0 when only
            // the value is missing; both end up as 0.
            object Flag = Registry.GetValue(stKeyUser, stFlag, 0);
            // The cast assumes a DWORD value; a value stored as another type throws
            // InvalidCastException to the caller.
            nFlag = (Flag == null) ? 0 : (int)Flag;
            if (nFlag == 0)
            {
                string stKeyMachine = "HKEY_LOCAL_MACHINE\\" + stDebugRegKey;
                Flag = Registry.GetValue(stKeyMachine, stFlag, 0);
                nFlag = (Flag == null) ? 0 : (int)Flag;
            }
            return (nFlag != 0);
        }

        /// <summary>
        /// Set trace log file for IGAError.
        /// </summary>
        public void StartLog()
        {
            // Errors are swallowed so that a failed log setup never breaks capture.
            try
            {
                if (gaerror != null)
                {
                    // Get the common Documents folder.
                    string stPath = new string('\0', cchMaxPath);
                    // The API writes into the string's own buffer; the string is pre-filled with
                    // NULs so Trim leaves only the path.
                    SHGetFolderPathW(0, CSIDL_COMMON_DOCUMENTS, 0, 0, stPath);
                    // Strips the unused trailing NULs, for example a 40-character path followed by
                    // 220 NULs.
                    stPath = stPath.Trim('\0');

                    // Append file to folder path and use as log.
                    stPath = Path.Combine(stPath, "EPITraceLog.txt");

                    // Called only when tracing is enabled, so no log file is created otherwise.
                    gaerror.SetLogOptions(3, stPath);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Main logging interface
        /// </summary>
        /// <param name="stFormat">Wrapper for String.Format; caller must use {0}, {1}, etc for placement of args.</param>
        /// <param name="args">Wrapper for String.Format; then the args to be formatted.</param>
        public void Write(string stFormat, params object[] args)
        {
            // Formatting or trace errors are swallowed so that logging can never throw into the
            // caller.
            try
            {
                if (gaerror != null)
                {
                    // A caller passing text with literal braces and no args gets a
                    // FormatException, which is swallowed here and the message is lost.
                    string stOut = string.Format(stFormat, args);
                    // Also echoed to the console so the message can be seen when a console or
                    // debugger is attached.
                    Console.WriteLine(stOut);
                    gaerror.TraceMessage(1, stOut);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Logs the message chain, then the stack trace, then the root cause's trace when it is a
        /// different exception.
        /// </summary>
        public void Write(Exception ex)
        {
            try
            {
                // Called before the null check, so a null exception still produces a "(null
                // exception object)" line.
                Write("Exception: {0}", GetExceptionMessage(ex));
                if (ex != null)
                {
                    // Passed as the format string; a stack trace containing braces is dropped by
                    // the catch in Write.
                    Write(ex.StackTrace);

                    Exception exRoot = ex.GetBaseException();
                    // GetBaseException returns the exception itself when there is no inner
                    // exception, so this avoids logging the same trace twice.
                    if ((exRoot != null) && (exRoot != ex))
                    {
                        Write("Root cause: {0}", GetExceptionMessage(exRoot));
                        Write(exRoot.StackTrace);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records which plugin build is loaded at the start of each session.
        /// </summary>
        public void WriteAssemblyVersion()
        {
            try
            {
                if (gaerror != null)
                {
                    // Get the calling (EPI plugin) assembly, not ourselves (EPIUtils).
                    Assembly asDLL = Assembly.GetCallingAssembly();

                    // Get and output the .Name and .Version of the assembly.
                    AssemblyName asDLLName = asDLL.GetName(); 
                    Write("EPI .NET assembly {0} {1}", asDLLName.Name, asDLLName.Version);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Return the given exception's message plus its InnerException if non-null.
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string GetExceptionMessage(Exception ex)
        {
            // Recurses through InnerException, one line per level, so deeply nested chains produce
            // a long message.
            string stMessage = "";
            if (ex == null)
            {
                stMessage = "(null exception object)";
            }
            else
            {
                stMessage = string.Format("{0}: ", ex.GetType().Name);
                stMessage += ex.Message;
                if (ex.InnerException != null)
                {
                    stMessage += "\n" + GetExceptionMessage(ex.InnerException);
                }
            }
            return stMessage;
        }

    }
}
