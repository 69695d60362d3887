/*
 * Hosts the math-operation editor, a window whose SourcesContainer panel holds one MathSource row
 * per term of an expression. The constructor binds the window to the view model and hands it
 * populateSources as its CreateSources callback, so the view model decides when the rows are
 * rebuilt. Closing the window only hides it. For the ADPD and ADPD1080 application types, both the
 * close button and closing post a collapse message through Mediator, chosen by the serializer's
 * ApplicationType.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MVVM_Framework;

namespace TemplateView.MathOperation
{
    /// <summary>
    /// Interaction logic for MathOperationWindow.xaml
    /// </summary>
    public partial class MathOperationWindow : Window
    {
        private MathOperationViewModel mathOperationViewModel_inst { get; set; }
        /// <summary>
        /// Shared serializer instance; only its ApplicationType is read here, to pick which
        /// collapse message is sent.
        /// </summary>
        private readonly Analog.NetworkTransferClass.M2M2CommandSerializer m2m2_class = Analog.NetworkTransferClass.M2M2CommandSerializer.Instance;
        public MathOperationWindow(MathOperationViewModel mathOp_viewModel)
        {
            InitializeComponent();
            DataContext = mathOp_viewModel;
            
            this.mathOperationViewModel_inst = mathOp_viewModel;
            // The window does not call populateSources itself; the view model invokes it through
            // this delegate, and the method reads lst_filterOptions back from the same view model.
            mathOperationViewModel_inst.CreateSources = populateSources;
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // Application types other than ADPD and ADPD1080 send no message.
            if(m2m2_class.ApplicationType == Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.ADPD)
            {
                Mediator.Notify("OnADPD_MathOperationWindowCollapsed", "");
            }
            else if(m2m2_class.ApplicationType == Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080)
            {
                Mediator.Notify("OnADPD1080_MathOperationWindowCollapsed", "");
            }
            
        }

        /// <summary>
        /// expressionString must be a string of at least eight ';'-separated sections, each a
        /// ','-separated list in this order: constants, left brackets, sources, right brackets,
        /// exponents, source filters, filter taps, operators. selected_sources is cast to
        /// List&lt;string&gt; and passed to every row. Row i takes element i of each list. Example
        /// with sourceCt 3: rows 0 and 1 take operand[0] and operand[1], and row 2 takes none, so
        /// the operator list needs two entries and the others three. A shorter list throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void populateSources(object expressionString, int sourceCt, object selected_sources)
        {
            // Rows are unsubscribed before removal so Mediator stops calling changeSlotOptions on
            // rows no longer shown.
            foreach (MathSource row in SourcesContainer.Children)
                Mediator.Unsubscribe("SlotsChanged", row.changeSlotOptions);
            SourcesContainer.Children.Clear();

            char[] splitterLine = { ';' };
            char[] splitterCommas ={ ','};
            string displayString = expressionString as string;
            int sources = sourceCt;
            List<String> selectedSources = selected_sources as List<string>;

            string[] mainSplit = displayString.Split(splitterLine);
            string[] constants = mainSplit[0].Split(splitterCommas);
            string[] lp = mainSplit[1].Split(splitterCommas);
            string[] sourceArray = mainSplit[2].Split(splitterCommas);
            string[] rp = mainSplit[3].Split(splitterCommas);
            string[] expArr = mainSplit[4].Split(splitterCommas);
            string[] sfil = mainSplit[5].Split(splitterCommas);
            string[] taps = mainSplit[6].Split(splitterCommas);
            string[] operand = mainSplit[7].Split(splitterCommas);
            for (int i = 0; i < sources; i ++)
            {
                // Every row but the last gets an operator linking it to the next term; the last
                // row uses the constructor without one, which hides its operator box.
                if(i < (sources - 1) ) {

                    MathSource m = new MathSource(i, selectedSources,
                    mathOperationViewModel_inst.lst_filterOptions,
                    constants[i],
                    lp[i],
                    sourceArray[i],
                    rp[i],
                    expArr[i],
                    sfil[i],
                    taps[i],
                    operand[i]
                    );

                    SourcesContainer.Children.Add(m);
                }
               
                else
                {
                    MathSource m = new MathSource(i, selectedSources, 
                    mathOperationViewModel_inst.lst_filterOptions,
                    constants[i],
                    lp[i],
                    sourceArray[i],
                    rp[i],
                    expArr[i],
                    sfil[i],
                    taps[i]
                    ); 
                    
                    SourcesContainer.Children.Add(m);
                    
                }
                   
            }
        }

        /// <summary>
        /// DragMove needs the left button held, which this check ensures; it lets the window be
        /// dragged by its body.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling and hiding keeps this window instance and its rows for the next time it
            // is shown.
            e.Cancel = true;
            Hide();

            if (m2m2_class.ApplicationType == Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.ADPD)
            {
                Mediator.Notify("OnADPD_MathOperationWindowCollapsed", "");
            }
            else if (m2m2_class.ApplicationType == Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080)
            {
                Mediator.Notify("OnADPD1080_MathOperationWindowCollapsed", "");
            }
        }
    }
}
