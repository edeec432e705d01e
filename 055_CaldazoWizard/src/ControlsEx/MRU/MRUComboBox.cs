using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Caldazo.Wizard.ControlsEx.MRU
{
    /// <summary>
    /// Componente combobox que permite ser vinculado a lista MRU que é atualizado automaticamente no registro.
    /// </summary>
    public class MRUComboBox : ComboBox
    {
        private MruContainer _mruContainer;

        public MRUComboBox()
        {

        }

        [Browsable(true)]
        public string MruName{get;set;}
        
        /// <summary>
        /// This uses _mruContainer, which LoadMRU creates on Enter. Empty text is not stored.
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            //Atualiza a lista de MRU com o valor atualmente digitado.
            if (!string.IsNullOrEmpty(this.Text))
                _mruContainer.Value = this.Text;

            base.OnValidating(e);
        }

        protected override void OnEnter(EventArgs e)
        {            
            LoadMRU();
            base.OnEnter(e);
        }

        /// <summary>
        /// The container is created only once, so MruName must be set before first use. Throws
        /// InvalidOperationException if RegistryMRUProvider.Initialize has not run.
        /// </summary>
        public void LoadMRU()
        {
            //Carrega o container MRU caso este ainda nao tenha sido carregado.
            if (_mruContainer == null)
                _mruContainer = RegistryMRUProvider.Instance.CreateContainer(this.MruName);

            this.Items.Clear();

            foreach (string text in _mruContainer.OldValues)
                this.Items.Add( text );
        }
    }
}
