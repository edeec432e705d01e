namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Controls
{
    partial class PupilInfoControl
    {
        /// <summary>
        /// Libera os recursos em uso.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
