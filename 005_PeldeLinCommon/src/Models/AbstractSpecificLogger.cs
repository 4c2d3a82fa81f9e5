/*
 * Base for classes that write to their own log file: each helper passes the message or exception
 * to the shared Logger together with loggerFileName, a protected field that subclasses assign.
 */
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Common.Models
{
    public abstract class AbstractSpecificLogger
    {
        protected string loggerFileName;

        protected void LogDebug(string message)
        {
            Logger.Debug(loggerFileName, message);
        }

        protected void LogWarn(string message)
        {
            Logger.Warn(loggerFileName, message);
        }

        protected void LogError(string message)
        {
            Logger.Error(loggerFileName, message);
        }

        protected void LogException(Exception ex)
        {
            Logger.Exception(loggerFileName, ex);
        }
    }
}
