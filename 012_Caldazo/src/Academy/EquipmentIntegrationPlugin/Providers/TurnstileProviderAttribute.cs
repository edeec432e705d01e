/*
 * Marks a class as a turnstile provider for ProviderLoader, which stores this attribute under that
 * class. Description holds the constructor's text.
 */
using System;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers
{
    public class TurnstileProviderAttribute: Attribute
    {
        public TurnstileProviderAttribute(string description)
        {
            _description = description;
        }
        
        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
