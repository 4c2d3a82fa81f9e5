/*
 * File system access behind IStorage: appending log text, writing and reading raw bytes, deleting
 * files, and saving objects as JSON to be loaded once. Every method except the constructor catches
 * its own exceptions and logs them through Logger, so a failure shows up as null, a default value
 * or nothing.
 */
using System;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Utils
{
    public class LocalStorage : IStorage
    {
        private readonly string logFolder;

        public LocalStorage()
        {
            // The LogFolder app setting wins, otherwise a fixed default folder is used; the folder
            // is created here, and errors at this point are not caught.
            logFolder = ConfigurationManager.AppSettings["LogFolder"];
            if (logFolder == null) logFolder = "C:/MIVOVEX/SyraNix/Log";

            if (!Directory.Exists(logFolder)) Directory.CreateDirectory(logFolder);
        }

        public void CreateDirectory(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                Logger.Error("CreateDirectory failed : " + path);
                Logger.Exception(ex);
            }
        }

        public void WriteLogs(string fileName, string logs)
        {
            try
            {
                // AppendAllText creates the file if it is missing and adds to its end, so repeated
                // calls build up the log.
                File.AppendAllText(Path.Combine(logFolder, fileName), logs);
            }
            catch (Exception ex)
            {
                Logger.Error("WriteLogs failed : " + ex.Message);
                Logger.Error("fileName : " + fileName + " ; taille sur log : " + logs.Length);
                Logger.Exception(ex);
            }
        }

        public string WriteFile(string path, string fileName, byte[] bytes)
        {
            // Any null argument skips the write and returns null, as a failed write also does; on
            // success the full path of the new file is returned.
            if (path != null && fileName != null && bytes != null)
                try
                {
                    // CreateDirectory swallows its own errors, so a failure there surfaces as the
                    // WriteAllBytes exception below.
                    CreateDirectory(path);

                    string file = Path.Combine(path, fileName);

                    // WriteAllBytes replaces any existing file of the same name.
                    File.WriteAllBytes(file, bytes);

                    return file;
                }
                catch (Exception ex)
                {
                    Logger.Error("WriteFile failed : " + path + " > " + fileName + " " + bytes.Length + " bytes");
                    Logger.Exception(ex);
                }


            return null;
        }

        public void DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath)) File.Delete(filePath);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        public byte[] GetFileBytes(string filePath)
        {
            try
            {
                // A missing file returns null, just as a read error does.
                if (File.Exists(filePath)) return File.ReadAllBytes(filePath);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }

            return null;
        }

        public void Serialize<T1>(string serializationFileName, T1 obj)
        {
            try
            {
                // FileMode.Create truncates any existing file before the JSON is written.
                using (FileStream fileStream = File.Open(serializationFileName, FileMode.Create))
                using (StreamWriter writer = new StreamWriter(fileStream))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, obj);
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        /// Reads once and then removes: an existing file is deleted after the read attempt, even a
        /// failed one, in its own try, so the saved state cannot be loaded twice. A missing file or
        /// a read error yields default(T1).
        /// </summary>
        public T1 Deserialize<T1>(string serializationFileName)
        {
            T1 obj = default;

            try
            {
                if (File.Exists(serializationFileName))
                {
                    try
                    {
                        using (FileStream fileStream = File.Open(serializationFileName, FileMode.Open))
                        using (StreamReader reader = new StreamReader(fileStream))
                        using (JsonTextReader jsonReader = new JsonTextReader(reader))
                        {
                            JsonSerializer serializer = new JsonSerializer();
                            obj = serializer.Deserialize<T1>(jsonReader);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Exception(ex);
                    }

                    try
                    {
                        File.Delete(serializationFileName);
                    }
                    catch (Exception ex)
                    {
                        Logger.Exception(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }


            return obj;
        }
    }
}
