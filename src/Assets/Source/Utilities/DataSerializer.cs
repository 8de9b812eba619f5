using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace TrafficRacerUtility
{
    /// <summary>
    /// Writes whole objects to binary files and reads them back
    /// </summary>
    public static class DataSerializer
    {
        /// <summary>
        /// Write an object to a binary file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="objectToWrite">Object to write, a serializable type</param>
        /// <param name="append">Append to the file instead of replacing it</param>
        public static void WriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
            {
                new DataContractSerializer(typeof(T)).WriteObject(writer, objectToWrite);
            }
        }

        /// <summary>
        /// Read an object from a binary file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>The object read</returns>
        public static T ReadFromBinaryFile<T>(string filePath)
        {
            using (Stream stream = File.Open(filePath, FileMode.Open))
            using (XmlDictionaryReader reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
            }
        }
    }
}
