using PeldeLin.Common.Models;
using PeldeLin.Common.Interfaces;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace PeldeLin.Common.Utils
{
    public static class StorageUtils
    {
        /// <summary>
        /// Matches any character that is invalid in a file name or a path. Regex.Escape keeps
        /// characters such as backslash literal inside the character class.
        /// </summary>
        public static readonly Regex RegexInvalidFileNameChars = new Regex(string.Format("[{0}]", Regex.Escape(new String(Path.GetInvalidFileNameChars()) + new String(Path.GetInvalidPathChars()))));

        private static IStorage storage;

        /// <summary>
        /// Each invalid character becomes one '_', so the length is kept. For example, "a:b/c"
        /// becomes "a_b_c". A null fileName makes Replace throw.
        /// </summary>
        public static string SecureFilename(string fileName)
        {
            return RegexInvalidFileNameChars.Replace(fileName, "_");
        }


        /// <summary>
        /// Retrieve the storage depending on environment
        /// if working on the local machine :  use a local storage on the disk
        /// otherwise user NoStorage : no file logs, no result from read files
        /// </summary>
        static StorageUtils()
        {
            // Runs once, before the first member of this class is used, to choose a default. A
            // later Init call replaces whichever storage was chosen here.
            if (Directory.Exists("C:/"))
            {
                storage =  new LocalStorage();
            }
            else
            {
                storage =  new NoStorage();
            }
        }

        /// <summary>
        /// HOW TO USE : put this function in the DI Container of the worker to get the instance of the IStorage used by workers logic
        /// </summary>
        /// <param name="_storage"></param>
        public static void Init(IStorage _storage)
        {
            // This replaces the storage for every caller in the process, and the last call wins.
            // Nothing checks for null, so passing null makes every later call throw.
            storage = _storage;
        }

        /// <summary>
        /// Write a binary file on the disk or in azure blobstorage
        /// </summary>
        /// <param name="fileName">the file name</param>
        /// <param name="path">the path for the file</param>
        /// <param name="bytes">the bytes of the file</param>
        /// <returns>The absolute path to the file</returns>
        public static string WriteFile(string path, string fileName, byte[] bytes)
        {
            // The name is passed through unchanged. Only WriteLogs passes its file name through
            // SecureFilename.
            return storage.WriteFile(path, fileName, bytes);
        }

        /// <summary>
        /// Write a log file on the disk or in azure blobstorage
        /// </summary>
        /// <param name="fileName">the file name of f</param>
        /// <param name="logs">the content of the file</param>
        public static void WriteLogs(string fileName, string logs)
        {
            storage.WriteLogs(SecureFilename(fileName), logs);
        }

        /// <summary>
        /// Serialize an object into a file on disk or azure blobstorage : simple json file is written
        /// </summary>
        /// <typeparam name="T1">the Type of the Object to serialize </typeparam>
        /// <param name="serializationFileName">the name of the file to create</param>
        /// <param name="obj">the object to serialize</param>
        public static void Serialize<T1>(string serializationFileName, T1 obj)
        {
            storage.Serialize(serializationFileName, obj);
        }

        /// <summary>
        /// Deserialize an object from a file in disk or azure storage
        /// </summary>
        /// <typeparam name="T1">the type of the object to deserialize</typeparam>
        /// <param name="serializationFileName">the file to read</param>
        /// <returns></returns>
        public static T1 Deserialize<T1>(string serializationFileName)
        {
            return storage.Deserialize<T1>(serializationFileName);
        }

        /// <summary>
        /// Retrieve bytes from a file
        /// </summary>
        /// <param name="filePath">the path to the file to read</param>
        /// <returns></returns>
        public static byte[] GetFileBytes(String filePath)
        {
            return storage.GetFileBytes(filePath);
        }

        public static void DeleteFile(String filePath)
        {
            storage.DeleteFile(filePath);
        }

        /// <summary>
        /// Create a directory if not existing 
        /// </summary>
        /// <param name="folderPath"></param>
        public static void CreateDirectory(String folderPath)
        {
            storage.CreateDirectory(folderPath);
        }


        /// <summary>
        /// When there is no storage in the environment, make the storage implementation kinda empty
        /// </summary>
        private class NoStorage : IStorage
        {
            public void WriteLogs(string fileName, string logs)
            {
                
            }

            public string WriteFile(string path, string fileName, byte[] bytes)
            {
                // Returns the path a write would have used even though nothing is written, so
                // callers still receive a path.
                return Path.Combine(path, fileName);
            }

            public void Serialize<T1>(string serializationFileName, T1 dictionary)
            {
               
            }

            public T1 Deserialize<T1>(string serializationFileName)
            {
                // Returns null for reference types, so callers must handle a missing object.
                return default(T1);
            }

            public byte[] GetFileBytes(string filePath)
            {
                // Returns null rather than an empty array.
                return null;
            }

            public void CreateDirectory(string path)
            {
                
            }

            public void DeleteFile(string filePath)
            {
                           
            }
        }
    }
}
