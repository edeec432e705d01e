using System;
using System.Net.Sockets;
using System.Windows.Forms;
using Caldazo.Academy.Lib.CloudService;

namespace SoldaTro {
    public partial class MainForm {
        string _password;

        /// <summary>
        /// Verifica um servidor da lista: marca-o como em verificação e procura-o primeiro pelo Mir
        /// (se checkMir) e, se não, pela porta do banco de dados, no endereço por onde TryEnter o acessa.
        /// </summary>
        ServerData VerifyConnection(DatabaseInfo info, ListView lstView, bool checkMir) {
            lock (_statusServers) {
                _statusServers[info].Status = EnumServerStatus.Checking;
            }
            UpdateListViewItem(info, lstView);

            var result = new ServerData {Status = EnumServerStatus.Offline, Password = _password};
            if (checkMir && HasMirConnection(info)) {
                result.IsMir = true;
                result.Status = EnumServerStatus.Online;
                return result;
            }
            bool cloudMode = _externalIp != info.InternetIp;
            try {
                using (var client = new TcpClient()) {
                    if (client.ConnectAsync(cloudMode ? info.InternetIp : info.LocalIp, cloudMode ? info.Port : 3050).Wait(5000))
                        result.Status = EnumServerStatus.Online;
                }
            }
            catch (Exception) {
                // servidor fora do ar
            }
            return result;
        }
    }
}
