/*
 * Serves JSON over HTTP on port 8080. Start opens the listener and starts a background thread that
 * waits for one request at a time. The callback for each request reads an entity name and an id
 * from the request body, builds the type of that name in this namespace with the id as its
 * constructor argument, and writes it back as JSON. Stop only clears the flag the loop checks, so
 * the loop exits and closes the listener after its current wait returns.
 */
using System;
using System.Net;
using System.Threading;
using Newtonsoft.Json;

using DataContractJsonSerializer = System.Runtime.Serialization.Json.DataContractJsonSerializer;
using Type = System.Type;
using System.Runtime.Serialization;

namespace Caldazo.Academy.Lib.Singleton
{
    /// <summary>
    /// JSON shape of a pupil, holding a subset of the fields of the data-layer pupil record.
    /// </summary>
    [DataContract]
    class Pupil
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long? AccordId { get; set; }
        [DataMember]
        public long PersonId { get; set; }

        [DataMember]
        public long TeacherId { get; set;}

        [DataMember]
        public Decimal Weight { get; set; }

        [DataMember]
        public Decimal Height { get; set; }

        [DataMember]
        public Decimal Fat { get; set; }

        /// <summary>
        /// This long constructor is what Activator.CreateInstance calls in ListenerCallback. It
        /// loads the record by id and copies its fields across.
        /// </summary>
        public Pupil(long lngId)
        {
            DataObjects.Pupil objPupil = new DataObjects.Pupil(lngId);
            this.Id = objPupil.Id;
            this.AccordId = objPupil.AccordId;
            this.PersonId = objPupil.PersonId;
            // TeacherId comes from the record's TeacherEmployeeId.
            this.TeacherId = objPupil.TeacherEmployeeId;

            #region Dados cadastrais
            this.Weight = objPupil.Weight;
            this.Height = objPupil.Height;
            this.Fat = objPupil.Fat;
            #endregion
       }
    }

    /// <summary>
    /// Shape of the request body. For example, {"EntityName":"Pupil","Id":5} makes the response the
    /// serialized Pupil(5).
    /// </summary>
    [DataContract]
    class EntityInfo
    {
        [DataMember]
        public String EntityName { get; set; }
        [DataMember]
        public long Id { get; set; }
    }

    public class AndroidComm
    {
        /// <summary>
        /// The * host makes the listener accept any host name on port 8080.
        /// </summary>
        private const string prefixes = "http://*:8080/";

        private HttpListener listener;
        private bool run;

        /// <summary>
        /// Builds the single shared instance once, before Instance is first read.
        /// </summary>
        static AndroidComm()
        {
            AndroidComm._instance = new AndroidComm();
        }
        private static AndroidComm _instance;
        public static AndroidComm Instance
        {
            get { return _instance; }
        }

        private bool firstRun = true;
        [STAThread]
        public void Start()
        {
            listener = new HttpListener();
            // The listener is created fresh on every Start, so its prefix list starts empty and
            // the prefix is added each time.
            if (firstRun || listener.Prefixes.Count == 0)
            {
                listener.Prefixes.Add(prefixes);
            }
            firstRun = false;

            listener.Start();
            run = true;

            // Listening runs on its own thread so that Start returns at once.
            Thread l = new Thread(new ThreadStart(this.Listen));
            l.Start();
        }

        private void Listen()
        {
            while (run)
            {
                // Blocks until a request arrives and its context is handed to the callback, then
                // asks for the next one.
                IAsyncResult result = listener.BeginGetContext(ListenerCallback, listener);
                result.AsyncWaitHandle.WaitOne();
            }
            listener.Close();
        }

        private void ListenerCallback(IAsyncResult result)
        {
            HttpListenerContext context = listener.EndGetContext(result);

            HttpListenerRequest  request = context.Request;
            HttpListenerResponse response = context.Response;

            EntityInfo entity = new DataContractJsonSerializer(typeof(EntityInfo)).ReadObject(request.InputStream) as EntityInfo;

            // The name is resolved inside this namespace, so "Pupil" means the class above, not
            // the data-layer one.
            Type t = Type.GetType(String.Format("Caldazo.Academy.Lib.Singleton.{0}", entity.EntityName));

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(t);

            // The resolved type needs a constructor that takes a single long.
            serializer.WriteObject(response.OutputStream, Activator.CreateInstance(t, entity.Id));
            
            
            response.Close();
        }

        public void Stop()
        {
            run = false;
        }
    }
}
