using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Security;
using Caldazo.Interaction.Lib.Containers;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Mixed;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.Interaction.Draw.Nodes;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Queues;
using TalnoZa.Security;
using Xunit;

namespace Caldazo.Tests.Foundation
{
    public class InteractionTests
    {
        #region A paper sheet of contacts, built the way the program's input controls are

        public class Contato : ModelBase
        {
            public string Nome { get; set; }
        }

        public class Ficha
        {
            public Contato[] Contatos { get; set; }
        }

        public class ContatoItem : ModelInteractionItem<Contato>
        {
            public ContatoItem(Contato model) : base(model)
            {
                IsEmpty = model.ModelState == ModelStates.New;
                IsMultiItem = true;
            }

            public ContatoItem() : this(new Contato())
            {
            }

            public override bool CanDelete
            {
                get { return !IsEmpty; }
            }

            public override Size OriginalSize
            {
                get { return new Size(300, 40); }
            }
        }

        public class ContatoEditor : DynamicInteractionEditor
        {
            public readonly TextBox txtNome = new TextBox();

            public ContatoEditor()
            {
                pnlInternalContent.Controls.Add(txtNome);
                CreateBinder<Contato>()
                    .Bind(txtNome)
                    .OnLoad((box, model) => box.Text = model.Nome)
                    .OnSave((box, model) =>
                    {
                        model.Nome = box.Text;
                        model.ModelState = ModelStates.Modified;
                    })
                    .Validate(box => box.Text != string.Empty, "Preencha o nome.");
            }

            protected override void OnCleanup()
            {
                txtNome.Text = string.Empty;
            }
        }

        public class FichaInputControl : PaperInteractionQueue
        {
            public ContatoEditor Editor
            {
                get { return (ContatoEditor)_editors[typeof(ContatoItem)]; }
            }

            protected override void ConfigItems()
            {
                AddItem<ContatoEditor, ContatoItem>("Contatos");
            }
        }

        private static Ficha FichaWith(params string[] nomes)
        {
            return new Ficha
            {
                Contatos = nomes.Select(n => new Contato { Nome = n, ModelState = ModelStates.Edit }).ToArray()
            };
        }

        /// <summary>
        /// Shows the sheet in a container on a form, as the program's dialogs do, and runs the
        /// steps while the form is up.
        /// </summary>
        private static void WithSheet(Ficha ficha, Action<InteractionQueueContainer, FichaInputControl> steps)
        {
            // The editors hold TalnoZa controls, which ask for the program's registration first.
            Registration.Instance.SetRegistration(BlebsGen.Generate());
            using (var form = new Form { Size = new Size(900, 700) })
            {
                var queue = new FichaInputControl();
                var container = new InteractionQueueContainer { InteractionQueue = queue, Dock = DockStyle.Fill };
                form.Controls.Add(container);
                form.Show();
                queue.LoadModel(ficha);
                Application.DoEvents();
                steps(container, queue);
                form.Close();
            }
        }

        #endregion

        [Fact]
        public void SceneGraph_LaysOutNodesAnchoredToOtherNodes()
        {
            var layer = new LayerNode { IsAutoSize = true };
            var card = new RectangleNode { Color = Color.Red }
                .SetPosition(new AbsolutePosition(new Point(10, 20)))
                .SetSize(new AbsoluteSize(new Size(100, 50)))
                .AppendTo(layer);
            // A strip 5 px in from the card's left edge and 2 px below its bottom.
            var strip = new RectangleNode { Color = Color.Blue }
                .SetPosition(new AnchoredPosition(card).Anchor(AnchorPoints.Left, 5).Anchor(AnchorPoints.Bottom, 2))
                .SetSize(new AbsoluteSize(new Size(30, 10)))
                .AppendTo(layer);
            // An inset 10 px inside each side of the card.
            var inset = new RectangleNode { Color = Color.Lime }
                .SetMixedHandlers(new AnchoredSize(card)
                    .Anchor(AnchorPoints.Left, 10).Anchor(AnchorPoints.Top, 10)
                    .Anchor(AnchorPoints.Right, -10).Anchor(AnchorPoints.Bottom, -10))
                .AppendTo(layer);

            Assert.Equal(new Rectangle(15, 72, 30, 10), strip.GetRectangle());
            Assert.Equal(new Rectangle(20, 30, 80, 30), inset.GetRectangle());
            // An auto-sized layer measures as the union of its children.
            Assert.Equal(RectangleF.FromLTRB(10, 20, 110, 82), layer.Measure(new RectangleF(0, 0, 1, 1), null));

            using (var bitmap = new Bitmap(200, 120))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                layer.Paint(g);
                // Children paint in order, so the inset covers the card.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(12, 22).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(25, 35).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(20, 75).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(60, 90).ToArgb());
            }
        }

        [Fact]
        public void PaperNode_DrawsItsEdgesFromTheLibraryImages()
        {
            var paper = new PaperNode()
                .SetPosition(new AbsolutePosition(new Point(0, 0)))
                .SetSize(new AbsoluteSize(new Size(60, 60)));

            using (var bitmap = new Bitmap(60, 60))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                paper.Paint(g);
                Color edge = bitmap.GetPixel(0, 30), paperSide = bitmap.GetPixel(30, 30);
                Assert.NotEqual(Color.White.ToArgb(), edge.ToArgb());
                Assert.Equal(Color.White.ToArgb(), paperSide.ToArgb());
            }
        }

        [Fact]
        public void Editor_PushesTheEditToTheModelAndAddsABlankRow()
        {
            var ficha = FichaWith("Ana");
            WithSheet(ficha, (container, queue) =>
            {
                // Loading adds a blank row after the stored contacts.
                Assert.Equal(2, queue.Items.Count);
                Assert.True(queue.Items[1].IsEmpty);

                queue.SelectedIndex = 1;
                queue.Edit();
                queue.Editor.txtNome.Text = "Bia";
                Assert.True(queue.CommitSelectedItem());

                // The blank row took the edit, and a new blank row follows it.
                Assert.Equal(3, queue.Items.Count);
                Assert.False(queue.Items[1].IsEmpty);
                Assert.True(queue.Items[2].IsEmpty);
                var built = queue.BuildModel<Ficha>();
                Assert.Equal(new[] { "Ana", "Bia", null }, built.Contatos.Select(c => c.Nome));
                Assert.Equal(ModelStates.Edit, built.Contatos[1].ModelState);
            });
        }

        [Fact]
        public void Editor_KeepsTheModelWhenTheBindingRejectsTheValue()
        {
            var ficha = FichaWith("Ana");
            WithSheet(ficha, (container, queue) =>
            {
                queue.SelectedIndex = 0;
                queue.Edit();
                // The editor loaded the contact's name from the model.
                Assert.Equal("Ana", queue.Editor.txtNome.Text);
                queue.Editor.txtNome.Text = "";

                Assert.False(queue.CommitSelectedItem());
                Assert.Equal("Ana", ficha.Contatos[0].Nome);
                Assert.Equal(2, queue.Items.Count);
            });
        }

        [Fact]
        public void Container_RemovesTheSelectedItemFromTheQueueAndTheModel()
        {
            var ficha = FichaWith("Ana", "Bia");
            WithSheet(ficha, (container, queue) =>
            {
                var remove = container.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripButton>().Single(b => b.Text == "Remover");

                queue.SelectedIndex = 0;
                Assert.True(remove.Enabled);
                remove.PerformClick();

                Assert.True(queue.Items[0].IsDeleted);
                Assert.Equal("Bia", ((Contato)queue.SelectedItem.GetModel()).Nome);
                Assert.Equal(new[] { "Bia", null }, queue.BuildModel<Ficha>().Contatos.Select(c => c.Nome));

                // The blank row cannot be removed: selecting it turns the button off.
                queue.SelectedIndex = 1;
                Assert.False(remove.Enabled);
            });
        }
    }
}
