/*
 * Reuses the keyboard section for barcode readers by setting keyboard type 1 and its own header.
 */
namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections
{
    public partial class BarcodeReaderSectionControl : KeyboardSectionControl
    {
        public BarcodeReaderSectionControl()
        {
            KeyboardType = 1;
            InitializeComponent();
        }
    }
}
