/*
 * Finds a running program by process name and starts it when it is not already running. The
 * constructor takes the executable path: the full path is kept for starting, and the file name
 * without extension is used for matching, so a path ending in viewer.exe matches processes named
 * viewer. Every public method catches its own exceptions, stores the message in ErrMessage and
 * reports failure through its return value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace calrivex.OpenSTAGE.Common
{
    public class ProcessUtil
    {
        private string m_ProcessName = "";
        private string m_ProcessALL = "";
        private string m_Message = "";
        public ProcessUtil(string processName)
        {
            this.ProcessName = processName;
            this.AllName = processName;
        }

        /// <summary>
        /// プロセスを起動しているかをチェックする。
        /// </summary>
        /// <returns>true：存在する。false:存在しない。</returns>
        public bool IsProcess()
        {
            bool IsProcess = false;
            try
            {
                // All processes are scanned and the scan stops at the first name match. When
                // several instances run, which one matches depends on the enumeration order.
                Process[] procs = Process.GetProcesses();
                foreach (Process p in procs)
                {
                    if (p.ProcessName == this.ProcessName)
                    {
                        IsProcess = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_Message = ex.Message;
                IsProcess = false;
            }
            return IsProcess;
        }

        /// <summary>
        /// プロセスを起動しているかをチェックし、
        /// メインウインドウのハンドルを返す。
        /// </summary>
        /// <returns>true：存在する。false:存在しない。</returns>
        public bool IsProcess(ref IntPtr handle)
        {
            bool IsProcess = false;
            try
            {
                Process[] procs = Process.GetProcesses();
                foreach (Process p in procs)
                {
                    if (p.ProcessName == this.ProcessName)
                    {
                        IsProcess = true;
                        // handle is written only on a match; otherwise it keeps the caller's
                        // value. A process without a main window gives a zero handle.
                        handle = p.MainWindowHandle;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_Message = ex.Message;
                IsProcess = false;
            }
            return IsProcess;
        }
        public bool startProcess(string cmd)
        {
            bool bRet = false;
            try
            {
                // When the program is already running, nothing is started and false is returned,
                // the same result as a failure.
                if (this.IsProcess() == false)
                {
                    if (!File.Exists(AllName))
                        throw new Exception("file not found.");

                    // This sets the working directory of the calling process to the executable's
                    // folder. The started program inherits it because StartInfo leaves
                    // WorkingDirectory empty.
                    Directory.SetCurrentDirectory(Path.GetDirectoryName(AllName));

                    using (Process proc = new Process())
                    {
                        // The single argument is wrapped in double quotes, so a value containing
                        // spaces arrives as one argument.
                        proc.StartInfo = new ProcessStartInfo(AllName, "\"" + cmd + "\"");
                        proc.Start();
                        // The result of the wait is ignored, so a slow start still returns true. A
                        // program without a message loop makes WaitForInputIdle throw, and the catch
                        // turns that into false.
                        proc.WaitForInputIdle(30000); //30秒以内にアプリケーションの起動を確認
                    }
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                this.m_Message = ex.Message;
                bRet = false;
            }
            return bRet;
        }

        public bool startProcess(List<string> cmds)
        {
            bool bRet = false;
            try
            {
                if (this.IsProcess() == false)
                {
                    if (!File.Exists(AllName))
                        throw new Exception("file not found.");

                    Directory.SetCurrentDirectory(Path.GetDirectoryName(AllName));

                    string cmdAll = string.Empty;

                    // Each argument is quoted and followed by a space, so ["a b", "c"] becomes
                    // "\"a b\" \"c\" ".
                    foreach (string cmd in cmds)
                    {
                        cmdAll = cmdAll + "\"" + cmd + "\" ";
                    }

                    using (Process proc = new Process())
                    {
                        proc.StartInfo = new ProcessStartInfo(AllName, cmdAll);
                        proc.Start();
                        proc.WaitForInputIdle(30000); //30秒以内にアプリケーションの起動を確認
                    }
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                this.m_Message = ex.Message;
                bRet = false;
            }
            return bRet;
        }

        public string ErrMessage
        {
            get
            {
                return this.m_Message;
            }
            set
            {
                this.m_Message = value;
            }
        }
        private string ProcessName
        {
            get
            {
                return this.m_ProcessName;
            }
            set
            {
                try
                {
                    // The folder and extension are stripped. If the path holds invalid characters
                    // the call throws, the name stays empty, and no process ever matches.
                    this.m_ProcessName = Path.GetFileNameWithoutExtension(value);
                }
                catch (Exception ex)
                {
                    this.m_ProcessName = "";
                    this.m_Message = ex.Message;
                }
            }
        }
        private string AllName
        {
            get
            {
                return this.m_ProcessALL;
            }
            set
            {
                this.m_ProcessALL = value;
            }
        }
        /// <summary>
        /// Returns the first process whose name matches, or null when none matches or the
        /// enumeration fails.
        /// </summary>
        public Process GetProcess()
        {
            Process proc = null;
            try
            {
                Process[] procs = Process.GetProcesses();

                foreach (Process p in procs)
                {
                    if (p.ProcessName == this.ProcessName)
                    {
                        proc = p;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_Message = ex.Message;
            }

            return proc;
        }
    }
}
