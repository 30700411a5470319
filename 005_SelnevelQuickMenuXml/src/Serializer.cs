/*
 * Writes objects to XML files and reads them back through XmlSerializer, using UTF-8 by default
 * when writing. Each call creates a new XmlSerializer, for the value's runtime type when writing
 * or for the given type when reading. The stream is closed in a finally block, so the file is
 * released even when serialization fails.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace Selnevel.QuickMenu.Xml
{
    public static class Serializer
    {
        /// <summary>
        /// シリアライズします 文字コードはUTF-8
        /// </summary>
        /// <param name="value">シリアライズするオブジェクト</param> 
        /// <param name="filePath">出力先のパス</param> 
        public static void Serialize(object value, string filePath, XmlSerializerNamespaces ns = null)
        {
            // When ns holds only an empty name, the default xmlns:xsi and xmlns:xsd declarations
            // are left out of the output, as the ArrangeList file does.
            Serialize(value, filePath, Encoding.UTF8, ns);
        }

        /// <summary>
        /// シリアライズします
        /// </summary>
        /// <param name="value">シリアライズするオブジェクト</param> 
        /// <param name="filePath">出力先のパス</param>
        /// <param name="encoding">文字コード</param>
        public static void Serialize(object value, string filePath, Encoding encoding, XmlSerializerNamespaces ns = null)
        {
            // value must not be null; calling GetType on null throws NullReferenceException.
            System.Type type = value.GetType();
            XmlSerializer serializer = null;
            StreamWriter stream = null;
            try
            {
                serializer = new XmlSerializer(type);
                // append is false, so an existing file is overwritten.
                stream = new StreamWriter(filePath, false, encoding);
            }
            catch (Exception)
            {
                throw;
            }

            try
            {
                // The file has already been truncated when StreamWriter opened it, so a failure
                // here can leave it empty or only partly written.
                serializer.Serialize(stream, value, ns);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                serializer = null;
            }
        }


        public static object Deserialize(Type type, string filePath)
        {
            // A null, empty or missing path is reported as FileNotFoundException carrying the
            // path.
            if (String.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }

            XmlSerializer serializer = null;
            FileStream stream = null;
            try
            {
                serializer = new XmlSerializer(type);
                // The file is opened read-only with FileMode.Open, so it must already exist.
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            try
            {
                // The result is typed as object, so callers cast it to type. Malformed XML makes
                // Deserialize throw InvalidOperationException.
                return serializer.Deserialize(stream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                serializer = null;
            }
        }
    }
}
