/*
 * Tests MessageProperties message boxes, whose show calls block until the box closes. Before each
 * show call, the test starts a WinForms Timer. The timer ticks while the box is running its modal
 * loop, finds the box, records what it needs, and then closes it or clicks one of its buttons.
 * That lets the show call return, and the assertions run afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using calrivex.OpenSTAGE.Common;
using Xunit;

namespace calrivex.OpenSTAGE.Common.Tests
{
    /// <summary>
    /// メッセージボックスのテスト（Timerでボックスを読み取り、閉じる）
    /// </summary>
    public class MessageBoxTests
    {
        /// <summary>
        /// ボックスが開いたら action を一度だけ呼ぶTimerを始める
        /// </summary>
        private static Timer WhenBoxOpens(Form except, Action<Form> action)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                // The box is taken to be any visible open form other than the one passed in, so no
                // other visible form may be open during the test.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != except && f.Visible);
                if (box != null)
                {
                    // The timer stops before the action runs, so the action happens once even if
                    // it outlasts the 50 ms interval.
                    timer.Stop();
                    action(box);
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ErrorBox_DisablesTheCoreFormWhileItShows()
        {
            using (Form core = new Form())
            {
                core.Show();
                bool enabledWhileOpen = true;
                string caption = null;
                using (WhenBoxOpens(core, box => { enabledWhileOpen = core.Enabled; caption = box.Text; box.Close(); }))
                {
                    MessageProperties.ShowErrorMessage(core.Handle, "error text");
                }

                Assert.False(enabledWhileOpen);
                Assert.Equal(MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_TITLE), caption);
                Assert.True(core.Enabled);
            }
        }

        [Fact]
        public void QuestionBoxWithOwner_ReturnsTheButtonThatClosedIt()
        {
            using (Form owner = new Form())
            {
                owner.Show();
                DialogResult result;
                // The No button is found by its text and clicked, so the expected result is
                // DialogResult.No.
                using (WhenBoxOpens(owner, box =>
                    box.Controls.OfType<Button>().First(b => b.Text == "No").PerformClick()))
                {
                    // A zero handle is passed together with an owner form, and the returned value
                    // is the button that closed the box.
                    result = MessageProperties.ShowQuestMessage(IntPtr.Zero, "question text", MessageBoxButtons.YesNo, owner);
                }

                Assert.Equal(DialogResult.No, result);
            }
        }
    }
}
