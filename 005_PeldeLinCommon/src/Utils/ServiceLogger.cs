/*
 * Buffers log lines in memory and appends them in batches to a file named after the logger. Log
 * only adds to the shared list under its lock. A background thread flushes every 60 seconds, and a
 * ProcessExit handler flushes what is left, so lines may reach the file up to a minute late.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;

namespace PeldeLin.Common.Utils
{
    public class ServiceLogger
    {

        private List<String> messages;
        private String filePath;
        private Thread thread;
        
        public ServiceLogger(String fileName)
        {
            filePath = String.Format("C:/MIVOVEX/Log/{0}.log", fileName);
            messages = new List<String>();

            thread = new Thread(WriteQueue);
            // Background, so the endless loop does not keep the process alive.
            thread.IsBackground = true;
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                lock (messages)
                {
                    try {
                        File.AppendAllLines(filePath, messages);
                        messages.Clear();
                    } catch (IOException) { }
                }
            };
            thread.Start();
        }

        private void WriteQueue()
        {
            while (true)
            {
                lock (messages)
                {
                    if(messages.Count > 0) {
                        try {
                            // Clear runs only after a successful append, so on IOException the
                            // lines stay queued for the next pass.
                            File.AppendAllLines(filePath, messages);
                            messages.Clear();
                        } catch (IOException) { }
                    }
                }
                Thread.Sleep(60000);
            }
        }

        public void Log(String message, bool isReceived)
        {
            lock (messages)
            {
                // Each line holds the UTC time, R for received or S for sent, then the message.
                String logLine = String.Format("[{0}]{1}:{2}",
                    DateTime.UtcNow, isReceived ? "R" : "S", message);
                messages.Add(logLine);
            }
        }

    }

}
