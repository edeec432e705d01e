/*
 * Keeps one shared license helper that reads a semicolon-separated license specification string
 * from the registry and splits it into parameters on first use. It also shows Portuguese
 * license-restriction messages in a Windows Forms message box.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TalnoZa.Patterns;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.License
{
    public class LicenseManager: SingletonPattern<LicenseManager>
    {
        
        private string[] _specificationParams = null;
        public string[] SpecificationParams 
        {
            get 
            {
                // The split runs only once; later reads return the cached array, so a registry
                // value changed afterwards is not seen. For example, "A;B;C" yields three entries.
                if (_specificationParams == null)
                {
                    _specificationParams = RegistryData.AppRegistry.Instance.SpecificationLicenseParams.Split(';');
                }
                return _specificationParams;
            }
        }
        

        public bool VerifyModulePermission(string strRequiredModules)
        {
            return true;
        }
        public enum EnumMessages
        {
            WithoutFeature,
            WithoutLicenseToChange
        }
        internal void ShowMessage(EnumMessages enumMessage)
        {
            // If the value matches neither case, this stays empty and the box shows no text.
            string strMessage = string.Empty;
            switch (enumMessage)
            {
                case EnumMessages.WithoutFeature:
                    strMessage = "Sua licença do software  não  contém essa funcionalidade. Para ampliar as funcionalidades da sua licença entre em contato com a Caldazo.";
                    break;
                case EnumMessages.WithoutLicenseToChange:
                    strMessage = "Sua licença do software não permite a alteração desse valor. Para ampliar a capacidade de configuração do seu programa entre em contato com a Caldazo";
                    break;                
            }
            // Shows a modal box that blocks the caller until the user closes it.
            MessageBox.Show(strMessage);
        }  

        

    }
}
