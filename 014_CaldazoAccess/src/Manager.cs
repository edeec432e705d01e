/*
 * Keeps one shared Manager and installs the default database factory of the FactoryManager. Each
 * Initialize method builds a connection string, installs it, then opens and closes the connection
 * once to check it, passing any failure on to the caller. InitializeAccessDatabase targets a Jet
 * OLE DB file, while InitializeBlueDatabase targets a server on this machine's IPv4 address at
 * port 3050.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace Caldazo.Access
{
    public class Manager
    {
        #region singleton

        public List<DataObject> DataList { get { return _objDataList; } }

        private static Manager _objManager;

        /// <summary>
        /// The static constructor fills this before first use; the public setter can replace it,
        /// including with null.
        /// </summary>
        public static Manager Instance
        {
            get
            {
                return Manager._objManager;
            }
            set
            {
                Manager._objManager = value;
            }
        }

        static Manager()
        {
            _objManager = new Manager();
        }

        #endregion

        #region Métodos

        private List<DataObject> _objDataList = new List<DataObject>();

        public void InitializeAccessDatabase(string dbFilePath)
        {
            FactoryManager.Instance.InstallFactory(
                string.Format("Provider=microsoft.jet.oledb.4.0;Data Source={0};Jet OLEDB:Database Password=<DB_PASSWORD>;", dbFilePath));

            try
            {
                FactoryManager.Instance.DefaultFactory.Connection.Open();
                MessageBox.Show("Banco de dados carregado com sucesso.");
            }
            catch (Exception ex)
            {
                // The message box shows first, then the exception goes on to the caller.
                MessageBox.Show("Erro ao carregar banco de dados.");
                throw ex;
            }
            finally
            {
                // The connection is closed whether the open worked or not, so the call leaves it
                // closed.
                FactoryManager.Instance.DefaultFactory.Connection.Close();
            }
        }

        private string GetLocalIp()
        {
            string localIP = "?";
            IPHostEntry host;

            host = Dns.GetHostEntry(Dns.GetHostName());
            // Only IPv4 (InterNetwork) addresses are kept; the loop overwrites localIP, so the
            // last one listed wins, and "?" is returned if there are none.
            foreach (IPAddress ip in host.AddressList.Where((IPAddress ip) => ip.AddressFamily.ToString() == "InterNetwork"))
            {
                localIP = ip.ToString();
            }

            return localIP;
        }

        public void InitializeBlueDatabase(string dbFilePath)
        {
            string IP_Address = GetLocalIp();

            // The server address is this machine's own IPv4, so the database must be reachable on
            // the local host; pooling allows up to 50 connections.
            FactoryManager.Instance.InstallFactory("ServerType=0;User=SYSDBA;Password=<DB_PASSWORD>;Dialect=3;" +
                "DataSource=" + IP_Address + ";Port=3050;Database=" + dbFilePath + ";" +
                "Connection lifetime=15;Pooling=true; MinPoolSize=0;MaxPoolSize=50;Packet Size=8192;");

            try
            {
                FactoryManager.Instance.DefaultFactory.Connection.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                FactoryManager.Instance.DefaultFactory.Connection.Close();
            }
        }

        #endregion
    }
}
