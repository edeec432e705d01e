using System.Collections.Generic;
using System.Windows.Forms;
using Caldazo.Wizard;
using Xunit;

namespace Caldazo.Tests.Foundation
{
    public class WizardTests
    {
        /// <summary>
        /// A page that logs what the wizard asks of it and moves to its neighbours.
        /// </summary>
        private class StepPage : WizardPageControl
        {
            public StepPage Next, Back;
            public ControlButtons Buttons;
            public List<string> Log;

            /// <summary>
            /// isPrior tells whether the page was reached by going back; each visit sets the
            /// buttons that page allows.
            /// </summary>
            public override void UpdateData(bool isPrior)
            {
                Log.Add(Name + (isPrior ? " voltou" : " abriu"));
                Context.SetControlButtons(Buttons);
            }

            /// <summary>
            /// Next and Back are only set where the test uses them; pressing the other button would
            /// pass null.
            /// </summary>
            public override void Forward() { Context.ShowPage(Next, false); }

            public override void Prior() { Context.ShowPage(Back, true); }

            public override void Finish() { Log.Add(Name + " finalizou"); }

            public override void Cancel() { Context.CloseWizard(); }
        }

        /// <summary>
        /// Finds the button by name at any depth, because the buttons sit inside child containers.
        /// </summary>
        private static Button ButtonOf(Form wizard, string name)
        {
            return (Button)wizard.Controls.Find(name, true)[0];
        }

        [Fact]
        public void DlgWizard_MovesForwardBackAndFinishes()
        {
            var log = new List<string>();
            var first = new StepPage { Name = "um", Log = log, Buttons = ControlButtons.Forward | ControlButtons.Cancel };
            var second = new StepPage { Name = "dois", Log = log, Buttons = ControlButtons.Prior | ControlButtons.Finish };
            first.Next = second;
            second.Back = first;

            using (var wizard = new DlgWizard())
            {
                // As the callers do: show the first page, then open the dialog.
                wizard.ShowPage(first, false);
                var states = new List<string>();
                // ShowDialog blocks until the dialog closes, so the clicks run from Shown inside
                // the dialog's own message loop.
                wizard.Shown += (s, e) =>
                {
                    ButtonOf(wizard, "btnForward").PerformClick();
                    // Recorded as the page name and then HasPrior, HasForward and HasFinish, each
                    // written as True or False.
                    states.Add(string.Format("{0} {1}{2}{3}", wizard.currentPage.Name, wizard.HasPrior, wizard.HasForward, wizard.HasFinish));
                    ButtonOf(wizard, "btnPrior").PerformClick();
                    states.Add(string.Format("{0} {1}{2}{3}", wizard.currentPage.Name, wizard.HasPrior, wizard.HasForward, wizard.HasFinish));
                    ButtonOf(wizard, "btnForward").PerformClick();
                    ButtonOf(wizard, "btnFinish").PerformClick();
                    // Closes the dialog if Finish left it open, so a failure cannot hang the run.
                    if (wizard.Visible)
                        wizard.Close();
                };

                Assert.Equal(DialogResult.OK, wizard.ShowDialog());
                Assert.Equal(new[] { "dois TrueFalseTrue", "um FalseTrueFalse" }, states);
                // "um abriu" comes from ShowPage before the dialog opens. Going back logs
                // "voltou", and Finish runs on the current page only.
                Assert.Equal(new[] { "um abriu", "dois abriu", "um voltou", "dois abriu", "dois finalizou" }, log);
            }
        }
    }
}
