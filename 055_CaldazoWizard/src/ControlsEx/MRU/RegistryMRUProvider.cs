using System;
using Microsoft.Win32;

namespace Caldazo.Wizard.ControlsEx.MRU
{
    /// <summary>
    /// Implementa um provedor que salva a MRU no registro.
    /// </summary>
    public class RegistryMRUProvider
    {
        /// <summary>
        /// Created eagerly with the type, so Instance always returns this one object.
        /// </summary>
        private static RegistryMRUProvider _instance = new RegistryMRUProvider();

        private RegistryKey _mruRootKey;
        private bool _initialized;

        #region Properties

        /// <summary>
        /// Instancia do provedor MRU baseado em registros.
        /// </summary>
        public static RegistryMRUProvider Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Construtor privado para manter a classe no formato Singleton.
        /// </summary>
        private RegistryMRUProvider()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Inicializa a raiz dos registros
        /// </summary>
        public void Initialize( RegistryKey mruRootKey )
        {
            // Must run before CreateContainer or MRURootKey. Calling it again replaces the root,
            // while containers already created keep their own keys.
            if ( mruRootKey == null )
                throw new ArgumentNullException("mruRootKey");

            //Adiciona a raiz no registro
            _mruRootKey = mruRootKey;
            _initialized = true;
        }

        /// <summary>
        /// Retorna o registro raiz do MRU.
        /// Lembrando que o método Initialize precisa ser chamado antes deste.
        /// </summary>
        public RegistryKey MRURootKey
        {
            get
            {
                if (!_initialized)
                    throw new InvalidOperationException("O método Initialize não foi chamado.");

                return _mruRootKey;
            }
        }

        /// <summary>
        /// Cria um container de MRU baseado em uma raiz registro.
        /// </summary>
        public MruContainer CreateContainer( string name )
        {
            if ( !_initialized )
                throw new InvalidOperationException("O método Initialize não foi chamado.");

            // Opens the named subkey, or creates it if absent, with write access. A null name
            // makes CreateSubKey throw.
            return new MruContainer(_mruRootKey.CreateSubKey(name));
        }
        #endregion
    }
}
