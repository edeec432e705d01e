using System;

namespace TalnoZa.KurupiText.Exceptions
{
    /// <summary>
    /// exceção de item não encontrado na lista
    /// </summary>
    public class ItemNotInTheListException:Exception
    {
        /// <summary>
        /// construtor: normal
        /// </summary>
        /// <param name="message">mensagem da exceção</param>
        public ItemNotInTheListException(string message):base(message)
        {}
    }
}
