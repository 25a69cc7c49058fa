/*
 * Static helpers around XmlSerializer that write an object of type T as XML to a file, a
 * MemoryStream, a string or a StringWriter, and read one back from a file path, a FileInfo, a
 * string or a Stream. Each writer has an overload that also takes XmlSerializerNamespaces to
 * control the prefixes written. The catch blocks only rethrow, so any failure reaches the caller.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Xml.XPath;

namespace LibUtilidades.Serializacion
{
    public class SerializacionXML
    {
        /// <summary>
        /// Creates or overwrites the file as UTF-8. It returns true on success and never false: a
        /// failure throws instead.
        /// </summary>
        public static bool XmlSerializar<T>(T clase, string archivo)
        {
            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(T));
                using (XmlTextWriter Escri = new XmlTextWriter(archivo, Encoding.UTF8))
                {
                    Ser.Serialize(Escri, clase);
                    Escri.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static bool XmlSerializar<T>(T clase, string archivo, XmlSerializerNamespaces nameSpaces)
        {
            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(T));
                using (XmlTextWriter Escri = new XmlTextWriter(archivo, Encoding.UTF8))
                {
                    Ser.Serialize(Escri, clase, nameSpaces);
                    Escri.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Closing the writer also closes memStr, so the caller gets a closed stream: ToArray still
        /// returns the bytes, while reading or seeking it throws.
        /// </summary>
        public static MemoryStream XmlSerializar1<T>(T clase)
        {
            MemoryStream memStr = new MemoryStream();
            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(T));
                XmlTextWriter Escri = new XmlTextWriter(memStr, Encoding.UTF8);

                Ser.Serialize(Escri, clase);
                Escri.Close();

                return memStr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Serialize flushes the writer, so after rewinding memStr the reader sees the whole
        /// document; the read must come before Escri.Close, which would close memStr. The
        /// declaration in the result names utf-8.
        /// </summary>
        public static string XmlSerializar11<T>(T clase)
        {
            MemoryStream memStr = new MemoryStream();
            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(T));
                XmlTextWriter Escri = new XmlTextWriter(memStr, Encoding.UTF8);

                Ser.Serialize(Escri, clase);
                memStr.Position = 0;
                StreamReader Leer = new StreamReader(memStr);
                String cadena = Leer.ReadToEnd();

                Escri.Close();

                return cadena;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same steps as the overload above, with the given namespaces.
        /// </summary>
        public static string XmlSerializar11<T>(T clase, XmlSerializerNamespaces nameSpaces)
        {
            MemoryStream memStr = new MemoryStream();
            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(T));
                XmlTextWriter Escri = new XmlTextWriter(memStr, Encoding.UTF8);

                Ser.Serialize(Escri, clase, nameSpaces);
                memStr.Position = 0;
                StreamReader Leer = new StreamReader(memStr);
                String cadena = Leer.ReadToEnd();

                Escri.Close();

                return cadena;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a closed stream, like the other XmlSerializar1.
        /// </summary>
        public static MemoryStream XmlSerializar1<T>(T clase, XmlSerializerNamespaces nameSpaces)
        {
            MemoryStream memStr = new MemoryStream();
            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(T));
                XmlTextWriter Escri = new XmlTextWriter(memStr, Encoding.UTF8);

                Ser.Serialize(Escri, clase, nameSpaces);
                Escri.Close();

                return memStr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// XmlTextWriter takes the StringWriter's encoding, so the declaration names utf-16;
        /// closing the writer also closes cadenaXml, and ToString still returns the XML afterwards.
        /// </summary>
        public static StringWriter XmlSerializar2<T>(T clase)
        {
            StringWriter cadenaXml = new StringWriter();
            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(T));
                XmlTextWriter Escri = new XmlTextWriter(cadenaXml);

                Ser.Serialize(Escri, clase);

                Escri.Close();

                return cadenaXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static StringWriter XmlSerializar2<T>(T clase, XmlSerializerNamespaces nameSpaces)
        {
            StringWriter cadenaXml = new StringWriter();
            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(T));
                XmlTextWriter Escri = new XmlTextWriter(cadenaXml);
                Ser.Serialize(Escri, clase, nameSpaces);
                Escri.Close();

                return cadenaXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Setting XmlResolver to null keeps the reader from fetching external resources such as a
        /// DTD. The using block disposes the reader also when Deserialize throws.
        /// </summary>
        public static T XmlDeserializar<T>(FileInfo archivo)
        {
            try
            {
                XmlSerializer Des = new XmlSerializer(typeof(T));
                using (XmlTextReader reader = new XmlTextReader(archivo.FullName))
                {
                    reader.XmlResolver = null;

                    T obj = (T)Des.Deserialize(reader);

                    reader.Close();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// archivo is a path or URI to read from, not XML text; text goes to
        /// XmlDeserializarStringXml.
        /// </summary>
        public static T XmlDeserializar<T>(string archivo)
        {
            try
            {
                XmlSerializer Des = new XmlSerializer(typeof(T));
                using (XmlTextReader reader = new XmlTextReader(archivo))
                {
                    reader.XmlResolver = null;

                    T obj = (T)Des.Deserialize(reader);

                    reader.Close();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// The string is read as text, so an encoding named in its XML declaration (utf-16 from
        /// XmlSerializar2, for example) is not applied to it.
        /// </summary>
        public static T XmlDeserializarStringXml<T>(string sXml)
        {
            try
            {
                XmlSerializer Des = new XmlSerializer(typeof(T));
                XmlTextReader reader = new XmlTextReader(new StringReader(sXml));
                reader.XmlResolver = null;

                T obj = (T)Des.Deserialize(reader);
                reader.Close();
                return obj;

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// Deserializes through the reader, which has already buffered the start of the stream;
        /// closing it also closes the stream.
        /// </summary>
        public static T XmlDeserializar<T>(Stream archivo)
        {
            try
            {
                XmlSerializer Des = new XmlSerializer(typeof(T));
                // XmlResolver is left at its default here, unlike the other readers.
                XmlTextReader reader = new XmlTextReader(archivo);

                T obj = (T)Des.Deserialize(reader);

                reader.Close();
                return obj;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
    }
}
