using System;
using System.IO;
using System.Linq;
using Analog.ASICBridge.UartBridge;
using Analog.NetworkTransferClass;
using MVVM_Framework;
using TemplateView.Filter;
using TemplateView.MathOperation;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The WPF applications' plain pieces: TemplateView's math operation (the expression the ADPD views evaluate, built
    /// from the messages of the math-operation window's source rows) and the bridge's BLE connection handler (ConnectionHandler).
    /// </summary>
    public class MathOperationAndBLETests
    {
        /// <summary>Runs the body with etc/FilterConfig/FilterProperty.json of the program folder taken from data/FilterConfig.</summary>
        static void WithFilterFile(Action body)
        {
            if (!AppContext.BaseDirectory.EndsWith("/"))
                AppDomain.CurrentDomain.SetData("APP_CONTEXT_BASE_DIRECTORY", AppContext.BaseDirectory + "/");
            string dir = Path.Combine(AppContext.BaseDirectory, "etc", "FilterConfig");
            string file = Path.Combine(dir, "FilterProperty.json");
            bool existed = File.Exists(file);
            string saved = existed ? File.ReadAllText(file) : null;
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "FilterConfig", "FilterProperty.json"), file, true);
            try
            {
                body();
            }
            finally
            {
                if (existed) File.WriteAllText(file, saved); else File.Delete(file);
            }
        }

        [Fact]
        public void MathOperationRowsBuildTheExpressionTheViewsEvaluate()
        {
            WithFilterFile(() =>
            {
                var vm = MathOperationViewModel.Instance;
                vm.skipResetMathOperationParams = false;
                vm.ResetMathOperation();
                Assert.Equal(new[] { "None", "LPF_5Hz", "BPF_1_8Hz", "Unread" }, vm.lst_filterOptions);
                ExpressionClass expr = Assert.Single(vm.Lst_Expr);
                Assert.Equal("1;;No source;;1;0;8;+", expr.ExpressionFormulationString);

                // what the MathSource rows send when the user edits them
                Mediator.Notify("ConstantChanged", new SourceProperty(0, "2"));
                Mediator.Notify("SourceValueChanged", new SourceProperty(0, "SlotA"));
                Mediator.Notify("ExponentChanged", new SourceProperty(0, "2"));
                Assert.Equal("2;;SlotA;;2;0;8;+", expr.ExpressionFormulationString);
                Assert.Equal("2*SlotA^2", expr.ExpressionString);
                Assert.True(expr.ValidExpression);

                // a source filter: index 1 of the list is LPF_5Hz, built with the row's taps
                Mediator.Notify("FilterTapChanged", new SourceProperty(0, "20"));
                Mediator.Notify("SourceFilterChanged", new SourceProperty(0, "1"));
                IFilter filter = expr.ActiveSourceFilterList[0];
                Assert.IsType<LPF>(filter);
                double last = 0;
                for (int i = 0; i < 60; i++) last = filter.ProcessSample(4.0);
                Assert.Equal(4.0, last, 3);
                Mediator.Notify("FilterTapChanged", new SourceProperty(0, "x")); // taps that are no number: no filter
                Assert.Null(expr.ActiveSourceFilterList[0]);
                Mediator.Notify("FilterTapChanged", new SourceProperty(0, "20"));
                Assert.NotNull(expr.ActiveSourceFilterList[0]);
                Mediator.Notify("SourceFilterChanged", new SourceProperty(0, "0"));
                Assert.Null(expr.ActiveSourceFilterList[0]);
            });
        }

        [Fact]
        public void MathOperationRejectsBadRowsAndKeepsExpressionsWhenAViewAsks()
        {
            WithFilterFile(() =>
            {
                var vm = MathOperationViewModel.Instance;
                vm.skipResetMathOperationParams = false;
                vm.ResetMathOperation();
                ExpressionClass expr = vm.Lst_Expr[0];

                Mediator.Notify("ConstantChanged", new SourceProperty(3, "5")); // no row 3: ignored
                Assert.Equal("1;;No source;;1;0;8;+", expr.ExpressionFormulationString);

                Mediator.Notify("OpenBracketChanged", new SourceProperty(0, "("));
                Assert.False(expr.ValidExpression); // "(" without ")"
                Mediator.Notify("CloseBracketChanged", new SourceProperty(0, ")"));
                Mediator.Notify("ConstantChanged", new SourceProperty(0, "x"));
                Assert.False(expr.ValidExpression); // the constant is no number
                Mediator.Notify("ConstantChanged", new SourceProperty(0, "3"));
                Assert.True(expr.ValidExpression);
                Assert.Equal("(3*No source)^1", expr.ExpressionString);

                vm.skipResetMathOperationParams = true; // a view replaying a log keeps the expressions
                vm.ResetMathOperation();
                Assert.Same(expr, vm.Lst_Expr[0]);
                vm.skipResetMathOperationParams = false;
                vm.ResetMathOperation();
                Assert.NotSame(expr, vm.Lst_Expr[0]);
            });
        }
    
        [Fact]
        public void BleScanWithoutADongleListsNothingAndStillTellsTheWindow()
        {
            var handler = ConnectionHandler.Instance;
            handler.bleDetailslist.Add(new BLE_Details("Not connected", "00-11-22-33-44-55", "stale"));
            bool told = false;
            handler.OnBLEDevicesFound = () => told = true;
            handler.GetBLEDevice();
            Assert.True(told);
            Assert.Empty(handler.bleDetailslist);

            Assert.False(handler.ConnectToBLEDevice("00-11-22")); // not six octets
            Assert.False(handler.ConnectToBLEDevice("00-11-22-33-44-55")); // no dongle
            Assert.False(M2M2UARTTransferClass.Instance.is_BLE_connected);
        }
    }
}
