using System;
using System.Collections.Generic;
using System.Linq;
using MVVM_Framework;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The parts of the WPF generation that run without WPF: the message hub the pages are switched by and the Gen2 UDP
    /// controller.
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
    }
}
