/*
 * Tests that FormType gives the tool window size for each of four layouts, cycles and toggles the
 * current layout, and pulls a window rectangle back onto the primary screen, and that
 * ChangedIconButton picks its background image from its enabled flag and back colour. Each test
 * builds its own FormType with the same arguments, so the layout sequence always starts from a
 * fresh state.
 */
using System.Drawing;
using System.Windows.Forms;
using calrivex.OpenSTAGE.Common;
using Xunit;
using ControlType = calrivex.OpenSTAGE.Common.FormType.ControlType;

namespace calrivex.OpenSTAGE.Common.Tests
{
    /// <summary>
    /// ツールウィンドウの配置とアイコンボタンのテスト
    /// </summary>
    public class FormTests
    {
        [Fact]
        public void FormSize_ForEachLayout()
        {
            FormType formType = new FormType(200, 5, 4);

            // Horizontal and vertical sizes are transposes of each other: H1 472x52 matches V1
            // 52x472, and H2 362x96 matches V2 96x362.
            Assert.Equal(new Size(472, 52), formType.getFormSize(ControlType.H1));
            Assert.Equal(new Size(362, 96), formType.getFormSize(ControlType.H2));
            Assert.Equal(new Size(52, 472), formType.getFormSize(ControlType.V1));
            Assert.Equal(new Size(96, 362), formType.getFormSize(ControlType.V2));
        }

        [Fact]
        public void NextLayout_FourStepCycleAndTwoStepToggle()
        {
            FormType formType = new FormType(200, 5, 4);

            // Each call moves the current layout on, so the expected order depends on every
            // earlier call in this test: the four-step cycle goes V1, H1, H2, V2.
            Assert.Equal(ControlType.V1, formType.getNextformType());
            Assert.Equal(ControlType.H1, formType.getNextformType());
            Assert.Equal(ControlType.H2, formType.getNextformType());
            Assert.Equal(ControlType.V2, formType.getNextformType());

            // After the cycle ends on V2, the two-step toggle swings between H2 and V2.
            Assert.Equal(ControlType.H2, formType.getNextformType_2pattern());
            Assert.Equal(ControlType.V2, formType.getNextformType_2pattern());
            // Starting the toggle from H1 gives back H1, not H2 or V2.
            formType.CurrentControlType = ControlType.H1;
            Assert.Equal(ControlType.H1, formType.getNextformType_2pattern());
        }

        [Fact]
        public void FormLocation_KeepsTheWindowOnAScreen()
        {
            FormType formType = new FormType(200, 5, 4);
            // Expectations are built from the real primary screen bounds, so they hold on any
            // display size.
            Rectangle screen = Screen.PrimaryScreen.Bounds;

            Point inside = new Point(screen.X + 10, screen.Y + 10);
            Assert.Equal(inside, formType.getFormLocation(new Rectangle(inside, new Size(100, 80))));
            // A 300x200 window overhanging the right and bottom edges is moved so its right and
            // bottom edges meet the screen's: x becomes Right - 300 and y becomes Bottom - 200.
            Assert.Equal(new Point(screen.Right - 300, screen.Bottom - 200),
                formType.getFormLocation(new Rectangle(screen.Right - 50, screen.Bottom - 40, 300, 200)));
            // A window overhanging the left and top edges is moved to the screen's top-left
            // corner.
            Assert.Equal(screen.Location,
                formType.getFormLocation(new Rectangle(screen.X - 50, screen.Y - 40, 300, 200)));
        }

        [Fact]
        public void ChangedIconButton_ShowsSelectedIconOnlyWithTheSelectColor()
        {
            // Each bitmap is a distinct object, so Assert.Same shows exactly which icon the button
            // chose.
            Bitmap enabled = new Bitmap(1, 1), disabled = new Bitmap(1, 1), selected = new Bitmap(1, 1);
            using (ChangedIconButton button = new ChangedIconButton())
            {
                button.EnabledIcon = enabled;
                button.DisabledIcon = disabled;
                button.SelectedIcon = selected;

                button.BtnEnabled = true;
                Assert.Same(enabled, button.BackgroundImage);
                // The selected icon appears only while the button is enabled and its back colour
                // is the select colour.
                button.BackColor = CommonProperties.btnBGColorSelect;
                Assert.Same(selected, button.BackgroundImage);
                // When the button is disabled, the disabled icon is shown whatever the back colour
                // is, and resetting the colour keeps it.
                button.BtnEnabled = false;
                Assert.Same(disabled, button.BackgroundImage);
                button.BackColor = CommonProperties.btnBGColor;
                Assert.Same(disabled, button.BackgroundImage);
                button.BtnEnabled = true;
                button.BackColor = CommonProperties.btnBGColor;
                Assert.Same(enabled, button.BackgroundImage);
            }
        }
    }
}
