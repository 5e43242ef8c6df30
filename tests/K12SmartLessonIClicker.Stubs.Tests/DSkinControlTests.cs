using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace K12SmartLessonIClicker.Stubs.Tests
{
    // These create controls: run with DISPLAY=:99 (Xvfb).
    public class DSkinControlTests
    {
        private class Host : DSkinUserControl
        {
            public void Click(int x, int y)
            {
                var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                OnMouseMove(e);
                OnMouseDown(e);
                OnMouseUp(e);
            }
        }

        [Fact]
        public void FlowPanelScrollBarReachesItsMaximumAtTheEndOfTheContent()
        {
            using (var form = new Form())
            {
                var panel = new DSkinFlowLayoutPanel { AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, Size = new Size(200, 200) };
                for (int i = 0; i < 20; i++) panel.Controls.Add(new Button { Height = 50 });
                form.Controls.Add(panel);
                form.Show();
                Assert.Equal(0, panel.VScrollBar.Value);
                Assert.Equal(0, panel.HScrollBar.Maximum);

                // The class-record page loads its next page once the bar is within 10 of Maximum.
                var last = panel.Controls[19];
                panel.ScrollControlIntoView(last);
                Assert.InRange(panel.VScrollBar.Value, panel.VScrollBar.Maximum - 10, panel.VScrollBar.Maximum);

                // The drag-scrolling panel writes Maximum back into the real scroll position.
                panel.VerticalScroll.Value = 0;
                panel.VerticalScroll.Value = panel.VScrollBar.Maximum;
                Assert.Equal(panel.VScrollBar.Maximum, panel.VScrollBar.Value);
                Assert.InRange(last.Bottom, 0, panel.ClientSize.Height);
            }
        }

        [Fact]
        public void DuiClickReachesTheElementAndItsRowButNotHiddenOrDisabledElements()
        {
            using (var host = new Host { Size = new Size(300, 100) })
            {
                var clicked = "";
                var row = new DuiBaseControl { Name = "row", Location = new Point(0, 0), Size = new Size(300, 45) };
                row.Controls.Add(new DuiLabel { Text = "school", Location = new Point(30, 12), Size = new Size(200, 30) });
                row.MouseClick += (s, e) => clicked += ((DuiBaseControl)s).Name + ";";
                var hidden = new DuiButton { Name = "hidden", Location = new Point(0, 50), Size = new Size(40, 40), Visible = false };
                var disabled = new DuiButton { Name = "disabled", Location = new Point(50, 50), Size = new Size(40, 40), Enabled = false };
                host.DUIControls.Add(row);
                host.DUIControls.Add(hidden);
                host.DUIControls.Add(disabled);
                foreach (var element in host.DUIControls)
                {
                    if (element != row) element.MouseClick += (s, e) => clicked += ((DuiBaseControl)s).Name + ";";
                }

                host.Click(100, 20);
                host.Click(20, 70);
                host.Click(70, 70);
                Assert.Equal("row;", clicked);

                host.DUIControls["disabled"].Enabled = true;
                host.Click(70, 70);
                Assert.Equal("row;disabled;", clicked);
            }
        }
    }
}
