/*
 * Handles program-wide exceptions. Treat maps an exception to an issue reason and a diagnostic
 * comment, then builds a report with program, Windows and machine details. It writes that report
 * to the Windows Application event log and may show a message box chosen by the reason. Finally it
 * emails the report unless FilterMessage rejects it. FilterMessage rejects messages that match a
 * downloaded rule list (via Match) and thread-abort errors from the backup idle process. Failures
 * while logging, looking up academy data, filtering or mailing are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net;
using Caldazo.Academy.Lib.DataObjects;
using System.IO;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Net.Sockets;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Validation;
using Caldazo.Academy.Lib.Util;
using System.Reflection;
using System.Data.Common;
using System.Diagnostics;
using FirebirdSql.Data.FirebirdClient;
using System.Text.RegularExpressions;

namespace Caldazo.Academy.Lib.Singleton
{
    /// <summary>
    /// Exceção para indicar que o banco de dados configurado não foi encontrado
    /// </summary>
    public class DatabaseNotFoundException : DbException
    {
        /// <summary>
        /// Construtor da exceção
        /// </summary>
        /// <param name="ex">A exceção original lançada, que indica o problema</param>
        public DatabaseNotFoundException(Exception ex)
            : base("Banco de Dados Não encontrado", ex)
        {
        }
    }

    /// <summary>
    /// Marker exception, recognized by Treat only when it is the InnerException.
    /// </summary>
    public class ApplicationExitException : Exception
    {
        public ApplicationExitException()
        {
        }
    }

    /// <summary>
    /// Marker exception, recognized by Treat only when it is the InnerException.
    /// </summary>
    public class ApplicationWithoutLicenseException : Exception
    {
        public ApplicationWithoutLicenseException()
        { 
        }
    }

    /// <summary>
    /// Trata excessões do programa inteiro
    /// </summary>
    public class IntelliTreatment : TalnoZa.Patterns.SingletonPattern<IntelliTreatment>
    {
        //Enumerador criado para guardar o motivo de um restart, fazendo com que
        //seja possivel conter varios problemas e tratar cada um deles de uma maneira diferente
        private enum IssueReasons
        {
            StillUnknown,       //Ainda não foi possivel identificar a razão do problema - Problema Comum
            ReportViewer,       //O cliente esta com problemas em seu Report Viewer
            NoRestarter,        //Impossibilidade de restart do software
            DatabaseNotFound,   //Database não encontrado
            Initialization,     //Data de inicialização esta incorreta (provavelmente pela data e hora do computador estar incorreta)
            WithoutLicense,     //Software instalado sem licenças
            Exit,               //Exit
            DatabaseError
        } 

        /// <summary>
        /// The level argument is not used; the call goes to the overload below with the other
        /// arguments.
        /// </summary>
        public void Treat(EnumExceptionLevel level, Exception ex, bool showMessageBox = true, string extraMessage = "", bool exit = false)
        {
            this.Treat(ex, showMessageBox,extraMessage, exit);
        }

        /// <summary>
        /// Funcao responsavel por tratar todas as exceções do programa.
        /// Esta função será chamada em quase todos os lugares que houve o 
        /// tratamento de excessões, devendo ser atualizada sempre que necessário
        /// </summary>
        /// <param name="ex">Excessão original do programa.</param>
        public void Treat(Exception ex, bool showMessageBox = true, string extraMessage = "", bool exit = false)
        {
            // Default comment for reasons that set none, such as Initialization or StillUnknown.
            string strComment = "Informação indisponível... ainda.";

            //Inicializando como problema comum.
            IssueReasons objIssueReason = IssueReasons.StillUnknown;

            //verificando se a excessão é referente ao Report Viewer
            if (ex is ReflectionTypeLoadException)
            {
                // Branches are tested top to bottom and the first match wins; some test ex itself
                // and some its InnerException. For example, a DatabaseNotFoundException wrapping
                // an IOException matches the IOException branch first and gets that comment.
                strComment = "Possivelmente o cliente esta sem o ReportViewer instalado.";
                objIssueReason = IssueReasons.ReportViewer;
            }
            else if( ex.InnerException is IOException )
            {
                // An empty DatabaseHost gives "Conexão Local"; otherwise the text shows the remote
                // server and the database path.
                strComment = new StringBuilder()
                .Append("O banco de dados não foi encontrado na pasta configurada do cliente.")
                .Append(string.Format("\nConexão {0}", AllThingsManager.Instance.DatabaseHost.Equals(string.Empty) ? "Local" : string.Format("Remota\n\tServidor: {0}\n\tLocalização: {1}", AllThingsManager.Instance.DatabaseHost, AllThingsManager.Instance.DatabasePath)))
                .ToString();
                objIssueReason = IssueReasons.DatabaseNotFound;   
            }
            //verificando se a excessão é referente ao banco de dados nao ter sido encontrado
            else if (ex is DatabaseNotFoundException)
            {
                strComment = new StringBuilder()
                .Append("Banco de dados não encontrado")
                .Append(string.Format("\nConexão {0}", AllThingsManager.Instance.DatabaseHost.Equals(string.Empty) ? "Local" : string.Format("Remota\n\tServidor: {0}\n\tLocalização: {1}", AllThingsManager.Instance.DatabaseHost, AllThingsManager.Instance.DatabasePath)))
                .ToString();
                objIssueReason = IssueReasons.DatabaseNotFound;
            }
            else if (ex is DataObjectException)
            {
                strComment = new StringBuilder()
                .Append("Perda de conexão com banco de dados")
                .Append(string.Format("\nConexão {0}", AllThingsManager.Instance.DatabaseHost.Equals(string.Empty) ? "Local" : string.Format("Remota\n\tServidor: {0}\n\tLocalização: {1}", AllThingsManager.Instance.DatabaseHost, AllThingsManager.Instance.DatabasePath)))
                .ToString();
                // DatabaseError has no case in the switch below, so it is logged and mailed
                // without a message box.
                objIssueReason = IssueReasons.DatabaseError;
            }
            else if (ex.InnerException is TypeInitializationException)
            {
                // Initialization keeps the default comment.
                objIssueReason = IssueReasons.Initialization;
            }
            //verificando se a excessão é referente ao software, estar instalado sem licenças
            else if (ex.InnerException is ApplicationWithoutLicenseException)
            {
                // WithoutLicense has no case in the switch, so no message box is shown for it.
                objIssueReason = IssueReasons.WithoutLicense;
            }
            //verificando se a excessão é referente ao encerramento do software
            else if (ex.InnerException is ApplicationExitException)
            {
                // Exit likewise has no case in the switch and shows no box.
                objIssueReason = IssueReasons.Exit;
            }

            // Formatted below as major.minor.build, for example 6.1.7601.
            OperatingSystem os = Environment.OSVersion;

            // Constrói a mensagem que será enviada por email
            string Body = string.Format(
            @"Message: {0} 
                    Exception Type: {1} 
                    Stack:\n {2} 
                    Source: {3} 
                    Comentario: {4} 
                    Versao do Programa: {5} 
                    Versao do Windows: {6}
                    IP: {7}
                    Hostname: {8}
                    Tipo do aplicativo: {9}
                    Executável: {10}", ex.Message, ex.GetType(), ex.StackTrace, ex.Source, strComment, Application.ProductVersion, (string.Format("{0}.{1}.{2}", os.Version.Major, os.Version.Minor, os.Version.Build)),
            AllThingsManager.Instance.GetLocalIp(),
            Dns.GetHostName(),
            AllThingsManager.Instance.ApplicationType.ToString(),
            Application.ExecutablePath);

            #region Error Logger

            // Escreve o log na máquina local
            try
            {
                // Cria o source se precisar
                if (!EventLog.SourceExists("CaldazoIntelliBody"))
                    EventLog.CreateEventSource("CaldazoIntelliBody", "Application");

                // Escreve entrada no logger
                EventLog log = new EventLog();
                // The source is registered under the Application log if it is missing. Any
                // failure, for example lacking the rights to create it, is swallowed so that the
                // message box and mail still go ahead.
                log.Source = "CaldazoIntelliBody";
                log.WriteEntry(Body, EventLogEntryType.Error);
            }
            catch (Exception)
            { }

            #endregion

            //se estiver setado para chamar a message box
            if (showMessageBox)
            {
                //Escondendo a splash
                FrmSplash.CloseSplash();

                // The splash is closed and loses topmost, and the main form is raised, so the
                // message box appears over the main form rather than behind the splash.
                if (FrmSplash.Form != null)
                    FrmSplash.Form.TopMost = false;

                if (WaitThread.MainForm != null)
                    WaitThread.MainForm.TopMost = true;

                System.Threading.Thread.Sleep(10);

                #region Verificando o tipo do erro
                /////////////////////////////////////////////////////////////////////////////////

                //Verificando o motivo do erro, para poder tratar ele de maneira apropriada.
                switch (objIssueReason)
                {
                    case IssueReasons.NoRestarter:
                        MessageBox.Show("Será necessário reiniciar o programa manualmente.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;

                    //Problema com o banco de dados não encontrado
                    case IssueReasons.DatabaseNotFound:
                        // If this machine is the database server, the Firebird or moved-file
                        // message is shown. Otherwise the user is told the server is unreachable,
                        // and a helper executable is started by its bare file name.
                        if (AllThingsManager.Instance.IsDatabaseServer(true))
                        {
                            MessageBox.Show("Impossibilidade de conexão com banco de dados. Verifique se o Firebird está funcionando normalmente e se seu arquivo de banco de dados não foi movido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        else
                        {
                            MessageBox.Show("Seu servidor não está disponível no endereço habitual. Sera aberto o aplicativo SoldaTro para ajuda-lo a localizar o servidor do sistema", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            System.Diagnostics.Process.Start("Soldatro.exe");
                        }
                        break;

                    //Problema comum
                    case IssueReasons.StillUnknown:
                        MessageBox.Show("Ocorreu um erro em seu software.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                        break;

                    case IssueReasons.Initialization:
                        MessageBox.Show("Não foi possível inicializar o software", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        break;
                }
                #endregion
            }



            #region Send Mail

            try
            {
                // Defaults kept if the academy lookup below fails.
                string strAcademyInfo = "(Sem Academy Info)";
                string strAcademyEmail = string.Empty;
                try
                {
                    // Takes the first academy row; any exception in this block is swallowed and
                    // the defaults stay.
                    AcademyInfo objAcademyInfo = AcademyInfo.SelectAll().FirstOrDefault();
                    // strAcademyEmail receives the academy name, which is used in the subject
                    // below.
                    strAcademyEmail = objAcademyInfo.Name;

                    // exit does not stop the program here; it only sets the Sim/Não line in the
                    // text.
                    if (objAcademyInfo != null)
                        strAcademyInfo = string.Format(@"Nome: {0}
Telefone: {1}
Endereço: {2}
CNPJ: {3}

O erro derrubou o programa ? {4}
", objAcademyInfo.Name, objAcademyInfo.Phone, objAcademyInfo.Address, objAcademyInfo.Cnpj, exit ? "Sim" : "Não");
                }
                catch { }


                // Body order is academy info, then the last logged academy, then the report, then
                // extraMessage.
                MailMessage objEmail = new MailMessage()
                {
                    From = new MailAddress("erros@mailhost.example"),
                    Body = strAcademyInfo
                    + "\r\nUltimo nome Logado : " + AppRegistry.Instance.LastAcademyLogged + "\r\n"
                    + Body
                    + "\r\n"
                    + extraMessage
                };

                // For example, name "Alpha" and last logged "Beta" give "Alpha/Beta"; if they are
                // equal, only "Alpha" remains.
                if (strAcademyEmail != AppRegistry.Instance.LastAcademyLogged)
                    strAcademyEmail = strAcademyEmail + "/" + AppRegistry.Instance.LastAcademyLogged;

                objEmail.To.Add(new MailAddress("erros@mailhost.example"));
   
                // The academy text goes first and the Validator email goes in parentheses.
                objEmail.Subject = string.Format("Erro do Intellibody no cliente {1}({0})", Validator.Instance.Email, strAcademyEmail);

               
                // Host and port come from the user registry key, with the given defaults; the port
                // defaults to 587.
                SmtpClient smtpClient = new SmtpClient(Convert.ToString(AppRegistry.Instance.UserKey.GetValue("ErrorMailSmtp", "smtp.mailhost.example")));
                NetworkCredential credentials = new NetworkCredential("erros@mailhost.example", "<SMTP_PASSWORD>");
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = credentials;
                smtpClient.Port = Convert.ToInt32(AppRegistry.Instance.UserKey.GetValue("ErrorMailSmtpPort", 587));

                // FilterMessage returns true only when the mail should be sent.
                if (FilterMessage(objEmail))
                {
                    smtpClient.Send(objEmail);
                }
 
            }
            catch (Exception)
            {
            }
            #endregion
        }

        #region "Filter Message"

        /// <summary>
        /// Returns true when the body matches any rule in a list downloaded on every call from a
        /// URL read from the registry (with a default). Each non-empty line is one rule made of
        /// ';'-separated fragments. A rule matches when every fragment occurs in x; for example,
        /// the line "Timeout;Backup" needs both words in the body. Any download or parse error
        /// gives false, so the mail is still sent.
        /// </summary>
        private bool Match(string x)
        {
            try
            {
                string url = Convert.ToString(AppRegistry.Instance.UserKey.GetValue("ErrorFilterUrl", "http://filters.example/errorfilter/filter.txt"));

                WebClient webC = new WebClient();
                var strings = webC.DownloadString(url).Split('\n').Select(a => a.Trim()).Where(a => !string.IsNullOrEmpty(a));

                foreach (string str in strings)
                {
                    int count = 0;


                    string[] arr = str.Split(';');

                    // A line made only of semicolons yields no fragments, so the count test below
                    // is 0 == 0 and that rule matches every message.
                    var parts = arr.Where(a => !string.IsNullOrEmpty(a)).Select(a => a.Trim());

                    
                    parts.ToList().ForEach(part =>
                        {
                            if (x.IndexOf(part) >= 0)
                            {
                                count++;
                            }
                        });

                    if (count == parts.Count())
                    {
                        return true;
                    }
                   
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Returns false to suppress the mail: on a downloaded-rule match, or on a backup idle
        /// process error whose text is a thread abort.
        /// </summary>
        private bool FilterMessage(MailMessage mailMessage)
        {
            if (Match(mailMessage.Body))
            {
                return false;
            }

            // The same thread-abort check is made for the Portuguese text here and for the English
            // text below.
            if (mailMessage.Body.IndexOf("Lib.IdleProcesses.CaldazoBackupIdleProcess") >= 0)
            {
                if (mailMessage.Body.IndexOf("O thread estava sendo anulado") >= 0)
                    return false;
            }

            if (mailMessage.Body.IndexOf("Lib.IdleProcesses.CaldazoBackupIdleProcess") >= 0)
            {
                if (mailMessage.Body.IndexOf("Thread was being aborted") >= 0)
                    return false;
            }

            return true;
        }

        #endregion

    }
}
