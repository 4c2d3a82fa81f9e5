namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic storage allowing to implement local download (client) and diverse storage (update, saved passwords, etc)
    /// </summary>
    public interface IStorage
    {
        /// <summary>
        /// Create a directory if not exists
        /// </summary>
        /// <param name="path">Path to check and create if not exists</param>
        void CreateDirectory(string path);

        /// <summary>
        /// Create or add logs to the file with filename
        /// </summary>
        /// <param name="fileName">File name to create or add logs</param>
        /// <param name="logs">Logs to write</param>
        void WriteLogs(string fileName, string logs);

        /// <summary>
        /// Write file with bytes
        /// </summary>
        /// <param name="path">Path of the file</param>
        /// <param name="fileName">File name</param>
        /// <param name="bytes">Bytes to write in the file</param>
        /// <returns>The full file path (Path + File name)</returns>
        string WriteFile(string path, string fileName, byte[] bytes);

        /// <summary>
        /// Read the file and get the bytes of the file.
        /// </summary>
        /// <param name="filePath">Full file path</param>
        /// <returns>Bytes</returns>
        byte[] GetFileBytes(string filePath);

        /// <summary>
        /// Delete file
        /// </summary>
        /// <param name="filePath">Full file path</param>
        void DeleteFile(string filePath);

        /// <summary>
        /// Serialize object in a file.
        /// </summary>
        /// <param name="serializationFileName">Path and Filename of the file to create</param>
        /// <param name="dictionary">The object to write</param>
        void Serialize<T1>(string serializationFileName, T1 dictionary);

        /// <summary>
        /// Deserialize an object from a file.
        /// </summary>
        /// <param name="serializationFileName">Path and Filename of the file to open</param>
        /// <returns>Deserialized object</returns>
        T1 Deserialize<T1>(string serializationFileName);
    }
}
