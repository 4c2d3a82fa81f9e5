/*
 * Buffers log lines in memory, one StringBuilder per dated file name, and hands them in batches to
 * StorageUtils.WriteLogs. Start launches a background loop that, every 20 seconds, flushes all
 * buffers once more than 30 seconds have passed since the last flush. Log and LogMessage only
 * buffer while isRunning is set, which the loop does on its own thread, so messages logged before
 * that or after Stop are dropped. A buffer over MAX_SIZE_BEFORE_WRITE_1_FILE is written alone on a
 * task, and once MAX_SIZE_BEFORE_WRITE_ALL_FILES characters have accumulated every buffer is
 * flushed on a task.
 */
using PeldeLin.Common.Enums;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace PeldeLin.Common.Utils
{
    public static class Logger
    {
        private static System.Threading.Thread thread;
        private static readonly object messagesLocker = new object();
        /// <summary>
        /// Guarded by messagesLocker; WriteFiles swaps in a new dictionary instead of clearing it,
        /// so the old buffers can be written outside the lock.
        /// </summary>
        private static Dictionary<string, StringBuilder> messagesByFileName = new Dictionary<string, StringBuilder>();
        private static string defaultFileName = "SyraNix";
        private static bool isRunning;
        /// <summary>
        /// Raised by the single-file write task; the loop waits an extra 2 seconds when it sees it
        /// set before deciding whether to flush.
        /// </summary>
        private static bool singleFileIsWriting;
        /// <summary>
        /// Counts characters (msg.Length), not bytes; it is incremented outside the lock and reset
        /// only by WriteFiles.
        /// </summary>
        private static int nbBytesToWrite;
        private static DateTime lastWrite = DateTime.UtcNow;
        private const int MAX_SIZE_BEFORE_WRITE_1_FILE = 1000000;
        private const int MAX_SIZE_BEFORE_WRITE_ALL_FILES = 10000000;
        private const int DEFAULT_SIZE_FOR_LOGGER = 10000;

        public static bool NeedLogMessage { get; set; } = true;

        /// <summary>
        /// Defaults to DEBUG, the first member with value 0, so every level passes until it is
        /// changed.
        /// </summary>
        public static Logger.EnumLevel Level { get; set; }

        public static void Start()
        {
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(WriteQueue));
            thread.Start();
        }

        /// <summary>
        /// Only affects messages logged afterwards without an explicit file name; files already
        /// buffered keep their names.
        /// </summary>
        public static string FileName { set {defaultFileName = value; } }

        [NotI18n]
        public enum EnumLevel : byte
        {
            /// <summary>
            /// Log filters with msgLevel &gt;= Level, so declaration order is the filter order:
            /// INFO is last and passes every threshold, even Level = ERROR.
            /// </summary>
            DEBUG,
            WARN,
            ERROR,
            INFO
        }

        private static void WriteQueue()
        {
            isRunning = true;
            while (isRunning)
            {
                // Le cas échéant on attends 2 secondes afin de savoir si le fichier n'est plus en cours d'écriture...
                if ((singleFileIsWriting))
                {
                    Thread.Sleep(2000);
                }
                // On sait que l'on peut tout écrire (ou qu'on doit tout écrire)
                if ((DateTime.UtcNow - lastWrite).TotalSeconds > 30)
                {
                    WriteFiles();
                }

                // 20 secondes entre chaque boucle
                Thread.Sleep(20000);
            }
        }

        /// <summary>
        /// Écrit tout ce qui doit être écrit maintenant
        /// </summary>
        private static void WriteFiles()
        {
            try
            {
                Dictionary<string, StringBuilder> toWrite;
                lock (messagesLocker)
                {
                    // Reset under the lock so the timer and counter restart together with the
                    // dictionary swap.
                    lastWrite = DateTime.UtcNow;
                    nbBytesToWrite = 0;
                    // Sauvegarde de la variable courante
                    toWrite = messagesByFileName;
                    // Création d'une nouvelle variable de travail
                    messagesByFileName = new Dictionary<string, StringBuilder>();
                }
                // Ecriture de la variable à écrire
                foreach (KeyValuePair<string, StringBuilder> item in toWrite)
                {
                    StringBuilder itemValue = item.Value;
                    if (itemValue.Length > 0)
                    {
                        WriteFile(item.Key, itemValue);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors raised while writing land in the fresh dictionary, so they are written on
                // a later flush.
                Logger.Error("Logger - WriteFiles : " + e.Message);
                Logger.Debug(e.StackTrace);
            }
        }

        /// <summary>
        /// Ecrit le fichier dans le storage
        /// </summary>
        /// <param name="name"></param>
        /// <param name="logs"></param>
        private static void WriteFile(string name, StringBuilder logs)
        {
            try
            {
                // On failure the same text is retried once immediately; if that also fails, these
                // buffered logs are dropped.
                StorageUtils.WriteLogs(name, logs.ToString());
            }
            catch (Exception e)
            {
                Logger.Error("Logger - WriteFile : " + e.Message);
                Logger.Error(logs.Length.ToString() + " caractères à écrire dans fichier " + name);
                Exception(e);
                try
                {
                    StorageUtils.WriteLogs(name, logs.ToString());
                    Logger.Error("Logger - WriteFile : Succès au 2ième essai...");
                }
                catch (Exception)
                {
                    Logger.Error("Logger - WriteFile : Echec aussi au 2ième essai...");
                }
            }
        }

        public static void Debug(string message)
		{
			Log(message, Logger.EnumLevel.DEBUG);
		}

		public static void Debug(string fileName, string message)
		{
			// A null file name routes the message to the default file, the same as the
			// one-argument overload; the Warn, Error and Info pairs below follow the same rule.
			if (fileName == null)
			{
				Log(message, Logger.EnumLevel.DEBUG);
			}
			else
			{
				Log(fileName, message, Logger.EnumLevel.DEBUG);
			}
		}

		public static void Warn(string message)
		{
			Log(message, Logger.EnumLevel.WARN);
		}

		public static void Warn(string fileName, string message)
		{
			if (fileName == null)
			{
				Log(message, Logger.EnumLevel.WARN);
			}
			else
			{
				Log(fileName, message, Logger.EnumLevel.WARN);
			}
		}

		public static void Error(string message)
		{
			Log(message, Logger.EnumLevel.ERROR);
		}

		public static void Error(string fileName, string message)
		{
			if (fileName == null)
			{
				Log(message, Logger.EnumLevel.ERROR);
			}
			else
			{
				Log(fileName, message, Logger.EnumLevel.ERROR);
			}
		}

		public static void Info(string message)
		{
			Log(message, Logger.EnumLevel.INFO);
		}

		public static void Info(string fileName, string message)
		{
			if (fileName == null)
			{
				Log(message, Logger.EnumLevel.INFO);
			}
			else
			{
				Log(fileName, message, Logger.EnumLevel.INFO);
			}
		}

		public static void Exception(Exception e)
		{
			Exception(null, e);
		}

		public static void Exception(string fileName, Exception e)
		{
			// Type and message, then up to two levels of inner messages, are logged at ERROR; the
			// stack trace is logged at DEBUG and so is filtered out when Level is above DEBUG.
			Error(fileName, "[" + e.GetType().ToString() + "] " + e.Message);
			if (e.InnerException != null)
			{
				Error(fileName, "InnerException : " + e.InnerException.Message);
				if (e.InnerException.InnerException != null)
				{
					Error(fileName, e.InnerException.InnerException.Message);
				}
			}
			// Matched by type name and read through reflection, so no reference to Entity
			// Framework is needed. Each validation message goes to the default file whatever
			// fileName was given, and any failure in this block is silently ignored.
			if (e.GetType().ToString() == "System.Data.Entity.Validation.DbEntityValidationException")
			{
				try
				{
					PropertyInfo property = e.GetType().GetProperty("EntityValidationErrors");
					if (property != null)
					{
						object value = property.GetValue(e, null);
						if (value is System.Collections.IEnumerable)
						{
							foreach (object entityValidationResult in (System.Collections.IEnumerable)value)
							{
								PropertyInfo validationErrorsProperty = entityValidationResult.GetType().GetProperty("ValidationErrors");
								if (validationErrorsProperty != null)
								{
									System.Collections.IEnumerable validationErrors = validationErrorsProperty.GetValue(entityValidationResult, null) as System.Collections.IEnumerable;
									foreach (object validationError in validationErrors)
									{
										PropertyInfo errorMessageProperty = validationError.GetType().GetProperty("ErrorMessage");
										if (errorMessageProperty != null)
										{
											object valueMsg = errorMessageProperty.GetValue(validationError, null);
											if (valueMsg != null)
											{
												Error("EntityValidationErrors : " + valueMsg.ToString());
											}
										}
									}
								}
							}
						}
						else
						{
							Error("EntityValidationErrors : " + value?.ToString());
						}
					}
				}
				catch (Exception)
				{
				}
			}
			Debug(fileName, e.StackTrace);
		}

		#region private methods
		private static void Log(string message, Logger.EnumLevel msgLevel)
		{
			Log(defaultFileName, message, msgLevel);
		}

		private static void Log(string fileName, string message, Logger.EnumLevel msgLevel)
		{
			if (msgLevel >= Level)
			{
				DateTime now = DateTime.UtcNow;
				// Example: a WARN "x" logged at 14:05:09 UTC becomes "14:05:09 W x", keeping only
				// the level's first letter.
				string message2 = string.Format("{0} {1} {2}", now.ToString("HH:mm:ss"), msgLevel.ToString()[0], message);
				if (isRunning)
				{
					// The name is the file name, an underscore, then the four-digit year and
					// two-digit month and day, then .log, so each UTC day starts a new buffer and
					// file.
					string filename = string.Format("{0}_{1:0000}_{2:00}_{3:00}.log", fileName, now.Year, now.Month, now.Day);
					AddMessageInTarget(filename, message2);
				}
			}
		}

		public static void LogMessage(string fileName, string message)
		{
			if (NeedLogMessage)
			{
				DateTime now = DateTime.UtcNow;
				string message2 = string.Format("{0} {1}", now.ToString("HH:mm:ss"), message);
				if (isRunning)
				{
					// Hourly file with the hour before the date, and the line carries no level;
					// Level is ignored here, only NeedLogMessage gates it.
					string filename = string.Format("{0}_{1:00}h_{2:0000}_{3:00}_{4:00}.log", fileName, now.Hour, now.Year, now.Month, now.Day);
					AddMessageInTarget(filename, message2);
				}
			}
		}

		private static void AddMessageInTarget(string datedFileName, string msg)
		{
			StringBuilder logsToWrite;
			try
			{
				logsToWrite = null;
				lock (messagesLocker)
				{
					// Si nouveau fichier : ajout
					StringBuilder sb;
					if (!messagesByFileName.TryGetValue(datedFileName, out sb))
					{
						// A new buffer starts with the message and a newline, and its size is only
						// checked on later appends, so an oversized first message waits for the
						// next append or flush.
						sb = new StringBuilder(msg, DEFAULT_SIZE_FOR_LOGGER).AppendLine();
						messagesByFileName.Add(datedFileName, sb);
					}
					else
					{
						sb.AppendLine(msg);
						if (sb.Length > MAX_SIZE_BEFORE_WRITE_1_FILE)
						{
							// Removed from the dictionary under the lock, so the next message for
							// this file starts a fresh buffer while this one is written outside
							// the lock.
							logsToWrite = sb;
							messagesByFileName.Remove(datedFileName);
						}
					}
				}

				nbBytesToWrite += msg.Length;
				// S'il y a eu plus que 10.000.000 caractères ajoutés on écrit tout
				if (nbBytesToWrite > MAX_SIZE_BEFORE_WRITE_ALL_FILES)
				{
					// Several messages arriving before this task runs WriteFiles can each start
					// their own forced flush.
					Task.Run(() =>
					{
						Debug("Logger - Force WriteFiles");
						WriteFiles();
					});
				}
				else if (logsToWrite != null)
				{
					// On écrit
					Task.Run(() =>
					{
						// The flag is a plain static bool, and overlapping single-file tasks all
						// set and clear the same value.
						singleFileIsWriting = true;
						WriteFile(datedFileName, logsToWrite);
						singleFileIsWriting = false;
					});
				}
			}
			catch (Exception e)
			{
				Error(e.Message);
				Debug(e.StackTrace);
				try
				{
					if (e is OutOfMemoryException)
					{
						Error(messagesByFileName.Count.ToString() + " éléments dans le dictionnaire de logs");
						// After an out-of-memory error the dictionary is replaced, discarding
						// every log still buffered.
						messagesByFileName = new Dictionary<string, StringBuilder>();
					}
				}
				catch (Exception){}
			}
		}

		#endregion

		public static void Stop()
		{
			isRunning = false;

			if (thread != null) {
                // Aborting ends the loop without waiting out its 20-second sleep; the final flush
                // then runs on the caller's thread.
                thread.Abort();
            }

			WriteFiles();
		}
	}
}
