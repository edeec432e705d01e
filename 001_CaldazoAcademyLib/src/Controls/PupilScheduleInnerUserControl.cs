using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Controls
{
    /// <summary>
    /// Área rolável da agenda do aluno: o painel de conteúdo tem a altura da grade e seus
    /// eventos de pintura e de mouse são repassados por este controle.
    /// </summary>
    public partial class PupilScheduleInnerUserControl : UserControl
    {
        public event PaintEventHandler ContentPaint;

        public PupilScheduleInnerUserControl()
        {
            InitializeComponent();
        }

        public Panel PanelContent
        {
            get { return pnlContent; }
        }

        public void SetContentPanelHeight(int height)
        {
            if (pnlContent.Height != height)
            {
                pnlContent.Height = height;
            }
        }

        private void OnContentPaint(object sender, PaintEventArgs e)
        {
            if (ContentPaint != null)
            {
                ContentPaint(this, e);
            }
        }

        private void OnContentMouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void OnContentMouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        private void OnContentMouseDoubleClick(object sender, MouseEventArgs e)
        {
            OnMouseDoubleClick(e);
        }

        private void OnContentMouseLeave(object sender, System.EventArgs e)
        {
            OnMouseLeave(e);
        }

        /// <summary>
        /// Painel com buffer duplo, para a agenda não piscar ao ser redesenhada.
        /// </summary>
        private class ContentPanel : Panel
        {
            public ContentPanel()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }
    }
}
