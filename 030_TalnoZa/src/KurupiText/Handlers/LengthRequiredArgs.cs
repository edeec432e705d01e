/*
 * Carries a count request: the filter in force and the item count the handler returns.
 */
using System;

namespace TalnoZa.KurupiText.Handlers
{
    public class LengthRequiredArgs : EventArgs
    {
        public bool IsFilterOn { get; set; }
        public string FilterText { get; set; }
        public int ReturnLength { get; set; }
    }
}
