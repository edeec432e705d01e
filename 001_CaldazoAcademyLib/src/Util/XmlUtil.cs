using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Caldazo.Academy.Lib.Util
{
    public class XmlUtil
    {
        /// <summary>
        /// Processa objeto de um XML 
        /// </summary>
        /// <typeparam name="T">Tipo do objeto que deverá estar vinculado ao xml</typeparam>
        /// <param name="dataBytes">Bytes do XML</param>
        /// <returns>Objeto representado pelo XML</returns>
        public static T MountModel<T>(byte[] dataBytes) where T : class
        {
            // A null input gives null instead of throwing; malformed XML still throws from
            // Deserialize.
            if (dataBytes == null)
                return default(T);

            T model;
            using (MemoryStream stream = new MemoryStream(dataBytes))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // The "as" cast turns a root of another type into null instead of an exception.
                model = serializer.Deserialize(stream) as T;
            }

            return model;
        }

        /// <summary>
        /// Serializes by the runtime type of the model, so a null model throws here.
        /// </summary>
        public static byte[] DismountModel(object model)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                //cria o serializador de 
                XmlSerializer xmlSerializer = new XmlSerializer(model.GetType());

                //contigura o serializador para salvar o arquivo no memoryStream 
                using (XmlWriter xmlWriter = XmlWriter.Create(memoryStream))
                {
                    // Disposing the writer flushes it; the stream is read only after that,
                    // otherwise its bytes could be incomplete.
                    xmlSerializer.Serialize(xmlWriter, model);
                }

                //retorna os bytes
                return memoryStream.ToArray();
            }
        }
    }
}
