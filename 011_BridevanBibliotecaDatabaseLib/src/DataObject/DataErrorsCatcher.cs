using TalnoZa.Patterns;
using System;
using System.IO;
using System.Linq;

namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
    /// <remarks>
    /// Esta classe é responsavel por criar um log de operações realizadas contra a base de dados, ela armazena tambem erros do banco.
    /// </remarks>
    public class DataErrorsCatcher : SingletonPattern<DataErrorsCatcher>
    {
        /// <summary>
        /// Appends one entry to databaseErros.log in the Caldazo folder under local application
        /// data, creating the folder when missing. objParams, each of its items and ex must not be
        /// null.
        /// </summary>
        internal void Save(string strSQL, object[] objParams, Exception ex, string local)
        {
            string parameters = string.Empty;
            objParams.ToList().ForEach(p => parameters += p.ToString() + "\n");
            string valores = DateTime.Now.ToString() + " - " + local + "\n";
            valores += "SQL: " + strSQL + "\n";
            valores += ("Parametros: " + parameters + "\n----Fim parametros\n");
            valores += ("Mensagem Exceção: " + ex.Message + "\n");
            valores += ("\nStack:\n" + ex.StackTrace + "\n");
            valores += "\n" + "--------------------------------------------------------------------------------" + "\n";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Caldazo\\";

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            File.AppendAllText(path + "databaseErros.log", valores);
        }

        /// <summary>
        /// No newline is added, so the next entry continues on the same line unless text ends with
        /// one.
        /// </summary>
        internal void Start(string text)
        {
            text = DateTime.Now.ToString() + " - " + text;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Caldazo\\";

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            File.AppendAllText(path + "databaseErros.log", text);
        }
    }
}
