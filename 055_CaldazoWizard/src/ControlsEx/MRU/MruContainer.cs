using System;
using Microsoft.Win32;
using System.Collections.Generic;

namespace Caldazo.Wizard.ControlsEx.MRU
{
    /// <summary>
    /// Container de historico de valor.
    /// Serve para manter uma lista de mru em qualquer armazenamento com chave e valor.
    /// </summary>
    public class MruContainer
    {
        #region Constants
        #region Registry Keys
        /// <summary>
        /// Only slots OldValue0 to OldValue9 are read back.
        /// </summary>
        const int MAX_OLD_VALUES = 10;
        const string CURRENT_VALUE_KEY = "CurrentValue";
        const string OLD_VALUE_PREFIX_KEY = "OldValue";
        #endregion
        #endregion

        #region Fields
        RegistryKey _containerKey; 
        #endregion

        #region Ctor
        /// <summary>
        /// Construtor...
        /// </summary>
        public MruContainer(RegistryKey containerKey)
        {
            if (containerKey == null)
                throw new ArgumentNullException("containerKey");

            _containerKey = containerKey;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Valor atual 
        /// </summary>
        public string Value
        {
            // A missing entry reads as an empty string.
            get { return _containerKey.GetValue(CURRENT_VALUE_KEY, string.Empty).ToString(); }
            // Writes the current value, then puts it at the front of the history only if it is
            // new, so an existing entry keeps its position. For example, history a, b plus c saves
            // OldValue0=c, OldValue1=a, OldValue2=b.
            set
            {
                _containerKey.SetValue(CURRENT_VALUE_KEY, value);
                List<string> oldValues = new List<string>(LoadOldValues());

                //Adiciona o novo valor no inicio da lista e 
                //Atualiza os valores novos apenas se o item nao existir
                //na lista de itens antigos
                if (!oldValues.Contains(value))
                {
                    oldValues.Insert(0, value);
                    SaveOldValues(oldValues.ToArray());
                }
            }
        }

        /// <summary>
        /// Valores antigos.
        /// </summary>
        public string[] OldValues
        {
            get
            {
                return LoadOldValues();
            }
        }

        public MruTextItem[] MruTextItem
        {
            get 
            {
                throw new NotImplementedException(); 
            }
            set 
            {
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Carrega os valores antigos
        /// </summary>
        private string[] LoadOldValues()
        {
            List<string> items = new List<string>();

            // Empty or missing slots are skipped, so the list comes back compacted and the next
            // save writes it without gaps.
            for (int i = 0; i < MAX_OLD_VALUES; i++)
            {
                string val = _containerKey.GetValue(OLD_VALUE_PREFIX_KEY + i.ToString(), string.Empty).ToString();
                if (!String.IsNullOrEmpty(val))
                    items.Add(val);
            }

            return items.ToArray();
        }

        /// <summary>
        /// Writes slots 0 to length-1 only, so higher slots keep their earlier contents.
        /// </summary>
        private void SaveOldValues( string[] oldValues )
        {
            for ( int i = 0; i < oldValues.Length; i++)
                _containerKey.SetValue(OLD_VALUE_PREFIX_KEY + i.ToString(), oldValues[i] );
        }
        #endregion
    }
}
