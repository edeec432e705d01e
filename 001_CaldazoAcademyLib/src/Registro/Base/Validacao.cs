/*
 * Decides whether the program runs as a trial, as registered, or not at all, by keeping a
 * six-record BinaryFormatter file in the Windows system directory and a one-letter marker under a
 * current-user registry key. Inicializar stores the keys and forms, then runs
 * AtualizarSituacaoDoSoftware, which calls PegarDiasRestantesDoPeriodoDeDemonstracao, which calls
 * CalculaDiasRestantes. The result -1 means blocked, -2 means registered, and any other value is
 * the number of trial days left. Every read and write of the data file uses the same record order:
 * a DateTime, three longs, the numeric Windows serial and an expiry DateTime. ValidacaoManual lets
 * the user register later through the fProtecao form.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace Caldazo.Academy.Lib.Registro.Base
{
    /// <summary>
    /// Only derived types can create an instance, because the constructor is protected, and they
    /// must call Inicializar before using Situacao or ValidacaoManual.
    /// </summary>
    internal class Validacao
    {
        /// <summary>
        /// DEMOSTRACAO is set while trial days remain, REGISTRADO after a valid license, and
        /// NAO_REGISTRADO when blocked or expired. NENHUMA is the value before Inicializar has run.
        /// </summary>
        public enum EnumSituacao { DEMOSTRACAO, REGISTRADO, NAO_REGISTRADO, NENHUMA };
        
        #region Variáveis
        
        private EnumSituacao mudtSituacao = EnumSituacao.NENHUMA;
        /// <summary>
        /// Holds the last value from PegarDiasRestantesDoPeriodoDeDemonstracao, so it can be -1 or
        /// -2 as well as a count of days.
        /// </summary>
        private long mlngDiasRestantes;
        private long mlngDiasDeDemonstacao;
        private string mstrNomeDoSoftware = string.Empty;
        private string mstrNomeDoArquivoDeDados;
        private string mstrUrlRetiradaDeSenha = string.Empty;
        private string mstrUrlRenovacao = string.Empty;
        private string mstrNomeDoArquivoDeConfirmacao;
        /// <summary>
        /// Name of the registry value that MarcaCopiaIlegal writes and VerificaCopiaIlegal reads.
        /// </summary>
        private string mstrChaveRegistro;
        private long mlngChaveSoftware;
        private long mlngChaveWindows;
        private long mlngChaveRegistroManual;
        private bool mblnInicializado = false;
        
        private fProtecao mobjfProtecao;
        private fRegistre mobjfRegistre;
        private fVencimento mobjfVencimento;
        /// <summary>
        /// Expiry date read from the data file, or taken from mobjfProtecao when registration
        /// succeeds. VerificarExpiracaoDaLicenca compares it with the current time.
        /// </summary>
        private System.DateTime mdtVencimento = System.DateTime.Now;
        
        #endregion
        protected Validacao()
        {
        }
        
        /// <summary>
        /// Stores every argument and sets mblnInicializado before AtualizarSituacaoDoSoftware runs,
        /// because that chain reads these fields and the three forms.
        /// </summary>
        protected void Inicializar(long lngChaveSoftware, long lngChaveWindows, long lngChaveRegistroManual, string strChaveRegistro, string strNomeDoArquivoDeDados,
            string strNomeDoArquivoDeConfirmacao, string strNomeDoSoftware, long lngDiasDeDemonstacao, string strUrlRetiradaDeSenha, string strUrlRenovacao,
            fProtecao objfProtecao, fRegistre objfRegistre, fVencimento objfVencimento)
        {
            TimeSpan DifData;
            DateTime dtmDataPadrao = new DateTime(2002, 7, 7,0,0,0);
            DateTime dtmData = DateTime.Now;
            DifData = dtmData - dtmDataPadrao;
            // The software key is offset by the whole days elapsed since a fixed reference date,
            // so the value passed to fProtecao.Validar increases by one each day.
            mlngChaveSoftware = lngChaveSoftware + DifData.Days;
            mlngChaveWindows = lngChaveWindows;
            mstrUrlRetiradaDeSenha = strUrlRetiradaDeSenha;
            mlngChaveRegistroManual = lngChaveRegistroManual;
            mstrUrlRenovacao = strUrlRenovacao;
            mstrChaveRegistro = strChaveRegistro;
            mstrNomeDoArquivoDeDados = strNomeDoArquivoDeDados;
            mstrNomeDoArquivoDeConfirmacao = strNomeDoArquivoDeConfirmacao;
            mstrNomeDoSoftware = strNomeDoSoftware;
            mlngDiasDeDemonstacao = lngDiasDeDemonstacao;
            mblnInicializado = true;
            
            mobjfProtecao = objfProtecao;
            mobjfRegistre = objfRegistre;
            mobjfVencimento = objfVencimento;

            AtualizarSituacaoDoSoftware();
        }

        #region Registro de Software
        /// <summary>
        /// Opens the registration form on request, unless this machine already holds a registration
        /// with more than 15 days left. On success it rewrites the data file, so that later
        /// startups take the registered (-2) path.
        /// </summary>
        public void ValidacaoManual()
        {
            if (!mblnInicializado)
            {
                throw new Exception("O objeto de validação não foi inicializado");
            }
            FileStream objStream;
            BinaryFormatter objBinaryFormatter = new BinaryFormatter();
            object objData;
            long lngSerialEncrypt;
            long lngCodigoAleatorio = 0;
            long lngSenhaAleatorio;
            DateTime dtmVencimento;
            // The same path is built in every method that touches the data file, so the file name
            // must stay consistent across all of them.
            string nomeArquivo = System.Environment.SystemDirectory + "\\" + mstrNomeDoArquivoDeDados;
            if (File.Exists(nomeArquivo))
            {
                objStream = new FileStream(nomeArquivo, FileMode.Open);
                // The first two records are read only to move the stream forward. The third record
                // is the code that fProtecao.Validar checks.
                objData = (DateTime)objBinaryFormatter.Deserialize(objStream); // dtmData
                objData = (long)objBinaryFormatter.Deserialize(objStream);  // lngNumRegistro
                lngCodigoAleatorio = (long)objBinaryFormatter.Deserialize(objStream);   // lngNumeroAleatorio
                lngSerialEncrypt = (long)objBinaryFormatter.Deserialize(objStream);    // lngSerialCodificado
                objData = (long)objBinaryFormatter.Deserialize(objStream); // lngSerial
                dtmVencimento = (DateTime)objBinaryFormatter.Deserialize(objStream);
                objStream.Close();
                TimeSpan Dias = dtmVencimento - DateTime.Now;
                // Skips the form only when the fourth record matches this machine's encoded serial
                // and the expiry is more than 15 whole days away. A registration within 15 days of
                // expiry can therefore be renewed here.
                if (lngSerialEncrypt == PegarSerialWindowsCodificado() && Dias.Days > 15)
                {
                    MessageBox.Show("Seu software já está registrado");

                    return;
                }
            }
            // lngCodigoAleatorio is still 0 here if the data file did not exist.
            if (!mobjfProtecao.Validar(lngCodigoAleatorio, mlngChaveSoftware, mstrNomeDoArquivoDeConfirmacao, mstrUrlRetiradaDeSenha, mlngChaveRegistroManual, mstrUrlRenovacao))
            {
                MessageBox.Show("Seu software ainda não está registrado !!!");

                return;
            }
            try
            {
                lngCodigoAleatorio = GerarCodigoNovo();
                lngSenhaAleatorio = 0;
                lngSerialEncrypt = PegarSerialWindowsCodificado();
                // Overwrites the file in the record order that CalculaDiasRestantes expects. The
                // day counter goes back to 0, a fresh code goes in the third slot, and the encoded
                // serial goes in the fourth slot, which marks the machine as registered.
                objStream = new FileStream(nomeArquivo, FileMode.Create);
                objBinaryFormatter.Serialize(objStream, DateTime.Now);
                objBinaryFormatter.Serialize(objStream, lngSenhaAleatorio);
                objBinaryFormatter.Serialize(objStream, lngCodigoAleatorio);
                objBinaryFormatter.Serialize(objStream, lngSerialEncrypt);
                objBinaryFormatter.Serialize(objStream, PegarSerialDoWindows());
                objBinaryFormatter.Serialize(objStream, mobjfProtecao.DataVencimento);
                objStream.Close();
                // Resets the registry marker to "a", which clears any earlier "x" flag that would
                // otherwise block the next startup.
                MarcaCopiaIlegal(false);
                mudtSituacao = EnumSituacao.REGISTRADO;

                string strMsg = "Parabéns, agora seu software ";
                strMsg += mstrNomeDoSoftware;
                strMsg += " está registrado.";
                MessageBox.Show(strMsg);
            }
            catch
            {
                MessageBox.Show("Não foi possivel criar arquivo de validação");
            }
        }
        #endregion Registro de Software

        public EnumSituacao Situacao
        {
            get 
            {
                if (!mblnInicializado)
                {
                    throw new Exception("O objeto de validação não foi inicializado");
                }

                return mudtSituacao;
            }
        }
        /// <summary>
        /// The value is not checked for initialization, so it returns 0 before Inicializar has run.
        /// </summary>
        public long DiasRestantes
        {
            get
            {
                return mlngDiasRestantes;
            }
        }

        #region Preparação de teste de software
        /// <summary>
        /// Reads or creates the data file and returns the trial days left, -1 to block, or -2 when
        /// the fourth record shows a registration on this machine. Each successful pass rewrites
        /// the first record with the current time, so usage builds up in the second record as day
        /// increments between runs.
        /// </summary>
        private long CalculaDiasRestantes()
        {
            FileStream objStream;
            BinaryFormatter objBinaryFormatter = new BinaryFormatter();
            DateTime dtmData = DateTime.Now;
            DateTime dtmDataInstalacao;
            long lngCodigoAleatorio = 0;
            long lngSenhaAleatorio = 0;
            long lngSerialCodificado = 90985454;
            long lngSerial;
            DateTime dtmDataVencimento;

            string sTmpWinDir = System.Environment.SystemDirectory;
            // New files get an expiry 380 days ahead. For registered files this date is later
            // replaced with the one from fProtecao.
            TimeSpan DifData = TimeSpan.FromDays(380);
            dtmDataVencimento = dtmData + DifData;

            string nomeArquivo = sTmpWinDir + "\\";
            nomeArquivo += mstrNomeDoArquivoDeDados;
            // First run, or after the file was deleted. The file is created with a zero day
            // counter and this method's placeholder encoded value, so the registered check below
            // cannot match.
            if (!File.Exists(nomeArquivo))
            {
                try
                {
                    dtmDataInstalacao = dtmData;
                    lngSenhaAleatorio = GerarCodigoNovo();
                    objStream = new FileStream(nomeArquivo, FileMode.Create);
                    objBinaryFormatter.Serialize(objStream, dtmDataInstalacao);
                    objBinaryFormatter.Serialize(objStream, lngCodigoAleatorio);
                    objBinaryFormatter.Serialize(objStream, lngSenhaAleatorio);
                    objBinaryFormatter.Serialize(objStream, lngSerialCodificado);
                    objBinaryFormatter.Serialize(objStream, PegarSerialDoWindows());
                    objBinaryFormatter.Serialize(objStream, dtmDataVencimento);
                    objStream.Close();
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    MessageBox.Show("Não foi possivel criar arquivo de validacao");
                    return -1;
                }
                // A prior "a" marker means the file has existed before, for example after
                // VerificarExpiracaoDaLicenca deleted it. A fresh file then does not start a new
                // trial.
                if (VerificaCopiaIlegal() == 2)
                {
                    MessageBox.Show("Registro vencido.");
                    return -1;
                }
                if (VerificaCopiaIlegal() == 1)
                {
                    MessageBox.Show("Regularize seu software, entre em contato com a Fabrikam Sistemas. Comprar um software é contribuir para sua melhoria");
                    return -1;
                }
                // Writes "a" so that any later recreation of the file is caught by the check
                // above.
                MarcaCopiaIlegal(false);
                return mlngDiasDeDemonstacao;
            }
            else
            {
                // The stream is opened before the try block so that the catch below can close it
                // before deleting the file.
                objStream = new FileStream(nomeArquivo, FileMode.Open);
                long lngSerialCodificadoLido;
                try
                {
                    dtmDataInstalacao = (DateTime)objBinaryFormatter.Deserialize(objStream);
                    lngCodigoAleatorio = (long)objBinaryFormatter.Deserialize(objStream);
                    lngSenhaAleatorio = (long)objBinaryFormatter.Deserialize(objStream);
                    lngSerialCodificadoLido = (long)objBinaryFormatter.Deserialize(objStream);
                    lngSerial = (long)objBinaryFormatter.Deserialize(objStream);
                    dtmDataVencimento = (DateTime)objBinaryFormatter.Deserialize(objStream);
                    objStream.Close();

                    // A serial that differs from the current machine's flags the copy with "x",
                    // then rewrites the file with a different placeholder in the fourth slot and a
                    // fresh code in the third, and blocks.
                    if (lngSerial != PegarSerialDoWindows())
                    {
                        MessageBox.Show("Ocorreu algum problema no registro de seu software, entre em contato com a Fabrikam Sistemas\n" +
                                        "para regularizar a situação.");
                        MarcaCopiaIlegal(true);
                        lngSerialCodificadoLido = 54354443;
                        objStream = new FileStream(nomeArquivo, FileMode.Create);
                        objBinaryFormatter.Serialize(objStream, dtmData);
                        objBinaryFormatter.Serialize(objStream, lngCodigoAleatorio);
                        objBinaryFormatter.Serialize(objStream, GerarCodigoNovo());
                        objBinaryFormatter.Serialize(objStream, lngSerialCodificadoLido);
                        objBinaryFormatter.Serialize(objStream, PegarSerialDoWindows());
                        objBinaryFormatter.Serialize(objStream, dtmDataVencimento);
                        objStream.Close();
                        return -1;
                    }


                }
                catch (Exception ex)
                {
                    ex.ToString();
                    if (objStream != null)
                    {
                        objStream.Close();
                        File.Delete(nomeArquivo);
                    }
                    // A file that cannot be read is deleted and the method is called again, which
                    // takes the creation branch above.
                    return CalculaDiasRestantes();
                }
            // An "x" marker blocks every later run until a successful registration writes "a"
            // again.
            if (VerificaCopiaIlegal() == 1)
            {
                MessageBox.Show("Regularize seu software, entre em contato com a Fabrikam Sistemas. Comprar um software é contribuir para sua melhoria");
                return -1;
            }		
            
            mdtVencimento = dtmDataVencimento;
            // The fourth record equals the encoded serial only after ValidacaoManual or
            // PegarDiasRestantesDoPeriodoDeDemonstracao registered this machine.
            if (lngSerialCodificadoLido == PegarSerialWindowsCodificado())
            {
                // significa que está registrado e o Windows não foi violado
                return -2;
            }

            // Calcula dias restantes
            TimeSpan DiasUsado;
            long lngDiasUsado;
            // The first record holds the time of the previous run. A current time that is not
            // later than it is treated as the clock being set back, and the run is blocked.
            if (dtmDataInstalacao < dtmData)
            {
                // Significa que o cara está usando realmente o sistema
                DiasUsado = dtmData - dtmDataInstalacao;
                lngDiasUsado = 0;
                lngDiasUsado += (long)DiasUsado.TotalDays;
                // Partial days are truncated, but crossing midnight counts as one day. Example:
                // previous run at 23:00 and now at 08:00 gives TotalDays 0.375, which becomes 0,
                // and because the day of the month differs it becomes 1.
                if (lngDiasUsado == 0 && dtmData.Day != dtmDataInstalacao.Day)
                {
                    lngDiasUsado++;
                }
                // Example: counter 3 plus 1 day used gives 4. With 30 demo days the method returns
                // 26.
                lngCodigoAleatorio += lngDiasUsado;
            }
            else
            {
                MessageBox.Show("Você regrediu o relógio de seu computador. Para utilizar o programa coloque na data correta");
                return -1;
            }
            // Both branches write the same records, including the updated counter and the current
            // time. Only the return value differs: -1 when the counter has reached the trial
            // length.
            if (lngCodigoAleatorio >= mlngDiasDeDemonstacao)
            {
                // Dias do teste estourados, vai travar agora
                objStream = new FileStream(nomeArquivo, FileMode.Create);
                objBinaryFormatter.Serialize(objStream, dtmData);
                objBinaryFormatter.Serialize(objStream, lngCodigoAleatorio);
                objBinaryFormatter.Serialize(objStream, lngSenhaAleatorio);
                objBinaryFormatter.Serialize(objStream, lngSerialCodificado);
                objBinaryFormatter.Serialize(objStream, PegarSerialDoWindows());
                objBinaryFormatter.Serialize(objStream, dtmDataVencimento);
                objStream.Close();
                return -1;
            }
            else
            {
                objStream = new FileStream(nomeArquivo, FileMode.Create);
                objBinaryFormatter.Serialize(objStream, dtmData);
                objBinaryFormatter.Serialize(objStream, lngCodigoAleatorio);
                objBinaryFormatter.Serialize(objStream, lngSenhaAleatorio);
                objBinaryFormatter.Serialize(objStream, lngSerialCodificado);
                objBinaryFormatter.Serialize(objStream, PegarSerialDoWindows());
                objBinaryFormatter.Serialize(objStream, dtmDataVencimento);
                objStream.Close();
                return (int)(mlngDiasDeDemonstacao - lngCodigoAleatorio);
            }
            }
        }
        #endregion

        #region Funções de datas
        /// <summary>
        /// Turns a -1 from CalculaDiasRestantes into a chance to register. Any exception here,
        /// including a missing file at the open, yields -1.
        /// </summary>
        private long PegarDiasRestantesDoPeriodoDeDemonstracao()
        {
            FileStream objStream;
            BinaryFormatter objBinaryFormatter = new BinaryFormatter();
            long lngRetorno;
            long lngSerialCodificado = 43243433;
            long lngSenhaAleatorio = 0;
            long lngCodigoAleatorio = 0;
            string nomeArquivo = System.Environment.SystemDirectory + "\\" + mstrNomeDoArquivoDeDados;
            try
            {
                lngRetorno = CalculaDiasRestantes();
                if (lngRetorno == -1)
                {
                    // Only the second, third and fourth records are kept. The third is the code
                    // passed to Validar, and the second is written back unchanged so the day
                    // counter is preserved.
                    objStream = new FileStream(nomeArquivo, FileMode.Open);
                    objBinaryFormatter.Deserialize(objStream); // dtmData
                    lngCodigoAleatorio = (long)objBinaryFormatter.Deserialize(objStream);   // lngNumeroAleatorio
                    lngSenhaAleatorio = (long)objBinaryFormatter.Deserialize(objStream);    // lngNumRegistro
                    lngSerialCodificado = (long)objBinaryFormatter.Deserialize(objStream);  // lngSerialCodificado
                    objBinaryFormatter.Deserialize(objStream);  // lngSerial
                    objBinaryFormatter.Deserialize(objStream);
                    objStream.Close();
                    if (!mobjfProtecao.Validar(lngSenhaAleatorio, mlngChaveSoftware, mstrNomeDoArquivoDeConfirmacao, mstrUrlRetiradaDeSenha, mlngChaveRegistroManual, mstrUrlRenovacao))
                    {
                        return -1;
                    }
                    // Storing the encoded serial in the fourth slot makes the next
                    // CalculaDiasRestantes return -2.
                    lngSerialCodificado = PegarSerialWindowsCodificado();
                    objStream = new FileStream(nomeArquivo, FileMode.Create);
                    objBinaryFormatter.Serialize(objStream, DateTime.Now);
                    objBinaryFormatter.Serialize(objStream, lngCodigoAleatorio);
                    objBinaryFormatter.Serialize(objStream, lngSenhaAleatorio);
                    objBinaryFormatter.Serialize(objStream, lngSerialCodificado);
                    objBinaryFormatter.Serialize(objStream, PegarSerialDoWindows());
                    objBinaryFormatter.Serialize(objStream, mobjfProtecao.DataVencimento);
                    mdtVencimento = mobjfProtecao.DataVencimento;
                    objStream.Close();
                    // Clears a possible "x" marker that would otherwise block the next run.
                    MarcaCopiaIlegal(false);
                    MessageBox.Show("Parabéns, seu software está registrado !");
                    return -2;
                }
            }
            catch
            {
                return -1;
            }
            return lngRetorno;
        }
        
        /// <summary>
        /// Maps the sentinel values to a situation: -1 means not registered, -2 is checked against
        /// the license expiry, and any other value means a trial with that many days left.
        /// </summary>
        private void AtualizarSituacaoDoSoftware()
        {
            long lngDiasRestantes = PegarDiasRestantesDoPeriodoDeDemonstracao();
            mlngDiasRestantes = lngDiasRestantes;
            if (lngDiasRestantes == -1)
            {
                mudtSituacao = EnumSituacao.NAO_REGISTRADO;
            }
            else if (lngDiasRestantes == -2)
            {
                mudtSituacao = VerificarExpiracaoDaLicenca();
            }
            else
            {
                mudtSituacao = EnumSituacao.DEMOSTRACAO;
                // Shows the registration screen on every trial start with the days left and the
                // full trial length. Both long values are cast to int.
                mobjfRegistre.MostraTelaDeRegistro((int)lngDiasRestantes, (int)mlngDiasDeDemonstacao);
            }
        }
        #endregion

        #region Seriais do Windows
        /// <summary>
        /// Reads ProductId from the local-machine Windows key, removes the dashes and formats the
        /// result with Encrypta.Format. The parse on the next line throws if the formatted text is
        /// not a number that fits in a long.
        /// </summary>
        private long PegarSerialDoWindows()
        {
            string strChaveDoWindows = "";
            RegistryKey objRegistryKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion");
            object objValor = objRegistryKey.GetValue("ProductId");
            if (objValor != null)
            {
                strChaveDoWindows = objValor.ToString();
            }
            strChaveDoWindows = Encrypta.Format(strChaveDoWindows.Replace("-", ""), "00000000");
            return Convert.ToInt64(strChaveDoWindows);
        }
        #endregion

        #region Marcadores de Uso Ilegal
        /// <summary>
        /// Função para escrever o uso ilegal do software
        /// </summary>
        private void MarcaCopiaIlegal(bool flag)
        {
            // CreateSubKey opens the key if it already exists. A char passed to SetValue is stored
            // as a one-character string, which is why VerificaCopiaIlegal compares against "x" and
            // "a".
            RegistryKey objCZPhysical = Registry.CurrentUser.CreateSubKey("tipical_files");
            if (flag)
            {
                objCZPhysical.SetValue(mstrChaveRegistro , 'x');
            }
            else
            {
                objCZPhysical.SetValue(mstrChaveRegistro , 'a');
            }
        }

        /// <summary>
        /// Verifica se foi feito uso de cópia ilegal
        /// </summary>
        private int VerificaCopiaIlegal()
        {
            // Returns 1 for "x", 2 for "a", and 0 when the value is missing or holds anything
            // else. Successful registration also writes "a", so 2 means only that the file was set
            // up before, not that a license expired.
            int lngRetorno = 0;
            RegistryKey objCZPhysical = Registry.CurrentUser.CreateSubKey("tipical_files");
            if (objCZPhysical.GetValue(mstrChaveRegistro) != null)
            {
                string xx = objCZPhysical.GetValue(mstrChaveRegistro).ToString();
                if (xx == "x")
                {
                    lngRetorno = 1;
                }
                else if(xx == "a")
                {
                    lngRetorno = 2;
                }
            }

            return lngRetorno;
        }
        #endregion

        /// <summary>
        /// Builds a number from weighted date and time parts. The result is never negative, and two
        /// calls within the same second return the same value.
        /// </summary>
        private long GerarCodigoNovo()
        {
            long lngCodigo = 0;
            DateTime dtm = DateTime.Now;
            lngCodigo += dtm.Year * 123;
            lngCodigo += dtm.Month * 4321;
            lngCodigo += dtm.Day * 123;
            lngCodigo += dtm.Hour * 4321;
            lngCodigo += dtm.Minute * 421;
            lngCodigo += dtm.Second * 421;
            lngCodigo = Math.Abs(lngCodigo);

            return lngCodigo;
        }
        
        /// <summary>
        /// Encodes the Windows serial with mlngChaveWindows. The resulting number is what the
        /// fourth record must equal for a machine to count as registered.
        /// </summary>
        private long PegarSerialWindowsCodificado()
        {
            Encrypta objEncrypta = new Encrypta();
            string strSerialEncrypt = objEncrypta.GeraNumero(PegarSerialDoWindows().ToString(), mlngChaveWindows);
            return Convert.ToInt64(strSerialEncrypt);
        }

        /// <summary>
        /// Função que verifica se está na hora de mostrar o formulario de expiração
        /// </summary>
        private EnumSituacao VerificarExpiracaoDaLicenca()
        {
            DateTime dtmAgora = DateTime.Now;
            TimeSpan Dias = mdtVencimento - dtmAgora;
            // Dias.Days truncates, so an expiry 2.9 days away gives 2 and already shows the
            // warning below.
            if (Dias.Days > 2)
            {
                return EnumSituacao.REGISTRADO;
            }

            // With one or two whole days left, the renewal dialog is shown modally, but the
            // software still counts as registered.
            if (Dias.Days > 0)
            {
                mobjfVencimento.Inicializar(Dias.Days, mstrUrlRenovacao);
                mobjfVencimento.ShowDialog();
                return EnumSituacao.REGISTRADO;
            }
            
            // After expiry the data file is deleted and the marker set to "a", so the next startup
            // recreates the file, sees the marker and blocks until the user registers again.
            string nomeArquivo = Environment.SystemDirectory + "\\" + mstrNomeDoArquivoDeDados;
            File.Delete(nomeArquivo);
            MarcaCopiaIlegal(false);
            MessageBox.Show("O prazo de utilização de sua licença expirou. Entre em nosso site para renova-la.");
            return EnumSituacao.NAO_REGISTRADO;
        }
    }
}
