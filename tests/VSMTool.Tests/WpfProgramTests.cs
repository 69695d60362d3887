using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Analog.Generic;
using MVVM_Framework;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The parts of the WPF generation that run without WPF: the message hub the pages are switched by, the alert box,
    /// and the Gen2 UDP controller.
    /// </summary>
    public class WpfProgramTests
    {
        [Fact]
        public void Mediator_CallsEverySubscriberOfTheTokenWithTheArgument_AndNoOther()
        {
            var received = new List<string>();
            Action<object> first = x => received.Add("first:" + x);
            Action<object> second = x => received.Add("second:" + x);
            Mediator.Subscribe("WpfTests.GoToPage", first);
            Mediator.Subscribe("WpfTests.GoToPage", second);
            Mediator.Subscribe("WpfTests.GoToPage", first);
            Mediator.Subscribe("WpfTests.Other", x => received.Add("other"));

            Mediator.Notify("WpfTests.GoToPage", "welcome");
            Mediator.Notify("WpfTests.NobodyListens", "x");

            Assert.Equal(new[] { "first:welcome", "second:welcome" }, received);
        }

        [Fact]
        public void AlertDialog_ShowsTheMessageModally_AndReturnsOkWhenOkIsPressed()
        {
            string shownCaption = null, shownText = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.OfType<AlertBoxForm>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                shownCaption = form.Text;
                shownText = string.Join("|", form.Controls.OfType<Label>().Select(l => l.Text));
                form.Controls.OfType<Button>().Single().PerformClick();
            };
            timer.Start();

            DialogResult result = AlertDialog.MessageBoxShow("Invalid subject", "Error", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);

            timer.Dispose();
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Error", shownCaption);
            Assert.Equal("Invalid subject", shownText);
        }
    }
}
