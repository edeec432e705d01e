using System.ComponentModel;
using Caldazo.Academy.Lib.CloudService;

namespace SoldaTro {
    /// <summary>
    /// Estado de um servidor da lista, como a verificação o achou.
    /// </summary>
    public enum EnumServerStatus {
        [Description("Offline")]
        Offline,
        [Description("Online")]
        Online,
        [Description("Verificando")]
        Checking
    }

    /// <summary>
    /// O que se sabe de um servidor: seu estado, a senha com que a nuvem o liberou para o usuário e se
    /// ele é alcançado pelo Mir.
    /// </summary>
    public class ServerData {
        public EnumServerStatus Status { get; set; }
        public string Password { get; set; }
        public bool IsMir { get; set; }
    }

    /// <summary>
    /// Resultado de uma verificação feita fora da tela.
    /// </summary>
    public class StatusResult {
        public DatabaseInfo Info { get; set; }
        public ServerData ServerData { get; set; }
    }
}
