using System;

namespace TalnoZa.KurupiText.Data.TextBox
{
    ///<summary>
    ///fábrica de DataLockers, utilizados pelas textbox durante o acesso aos dados
    ///</summary>
    public partial class DataLockerFactory
    {
        /// <summary>
        /// The default builder used until CurrentDataLockerBuilder is set; its lockers do nothing.
        /// </summary>
        private class DefaultDataLockerBuilder:IDataLockerBuilder
        {
            private class DefaultDataLocker : IDataLocker
            {
                #region Implementation of IDisposable
                /// <summary>
                /// não executa nenhuma ação
                /// </summary>
                public void Dispose()
                { } 
                #endregion
            }

            #region Implementation of IDataLockerBuilder
            /// <summary>
            /// cria quantas vezes for necessário um Locker (Objeto IDisposable, que servirá para definição do datalocker na using block)
            /// </summary>
            /// <returns>DataLocker</returns>
            public IDataLocker Build()
            {
                // A new locker is made on each call, so every using block disposes its own
                // instance.
                return new DefaultDataLocker();
            }
            #endregion
        }
      

        /// <summary>
        /// interface para gerar um DataLocker
        /// </summary>
        public interface IDataLockerBuilder
        {
            /// <summary>
            /// cria quantas vezes for necessário um Locker (Objeto IDisposable, que servirá para definição do datalocker na using block)
            /// </summary>
            /// <returns>DataLocker</returns>
            IDataLocker Build();
        }

        #region Static
        ///<summary>
        /// declaração estática que define o datalocker que será utilizado por todos os textbox dessa aplicação, quando necessário
        ///</summary>
        private static IDataLockerBuilder _currentDataLockerBuilder = new DefaultDataLockerBuilder();

        /// <summary>
        /// define qual será o data locker que será utilizado pelas textbox criadas a partir da fabrica
        /// </summary>
        /// <exception cref="InvalidOperationException">exceção gerada, caso null</exception> 
        public static IDataLockerBuilder CurrentDataLockerBuilder
        {
            // The setter only accepts a replacement, so a builder is always present and
            // CreateDataLocker never meets a null builder.
            set
            {
                if (value == null)
                {
                    throw new InvalidOperationException("CurrentDataLockerBuilder não pode ser definido com null");
                }
                // The change is static and applies to every text box that opens a locker
                // afterwards.
                _currentDataLockerBuilder = value;
            }
        }

        ///<summary>
        ///cria um novo DataLocker a partir do construtor atual
        ///<returns>Locker criado a cada chamada</returns>
        ///</summary>
        public static IDataLocker CreateDataLocker() { return _currentDataLockerBuilder.Build(); } 
        #endregion
    }
}
