/*
 * Turns the user's edits on this control's child controls into public events that an owning window
 * can subscribe to. The child controls are check boxes, numeric spinners, buttons and combo boxes.
 * Each private handler passes its sender and event arguments on unchanged to one matching public
 * event, so the subscriber sees the inner control as the sender, not this user control. The
 * handlers share no state and run in no set order. Each one fires only when its child control
 * raises the event.
 */
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;


namespace HighlevelMAX86178
{
	/// <summary>
	/// Interaction logic for HighlevelControls.xaml
	/// </summary>

	public partial class HighlevelControls : UserControl
	{
		/// <summary>
		/// Created once per control instance, when the control is built. It is public so the host
		/// can read or replace it. No handler in this class reads or changes it.
		/// </summary>
		public HighlevelMAX86178Param highlevelParam = new HighlevelMAX86178Param();

		public HighlevelControls()
		{
			// Loads the control's XAML, which creates the child controls. Events from those
			// children can reach the forwarding handlers only after this call.
			InitializeComponent();
		}

		/// <summary>
		/// Raised for check-state changes on a channel check box. The sender is the check box
		/// itself, so a subscriber reads its IsChecked value from the sender.
		/// </summary>
		public event RoutedEventHandler CH1CheckedChanged;
		private void cb_CH1X_CheckedChanged(object sender, RoutedEventArgs e)
		{
			// The null-conditional call does nothing when no one has subscribed. An event a child
			// raises before the host attaches a handler is therefore dropped, not queued or
			// replayed.
			CH1CheckedChanged?.Invoke(sender, e);
		}

		public event RoutedEventHandler CH2CheckedChanged;
		private void cb_CH2X_CheckedChanged(object sender, RoutedEventArgs e)
		{
			CH2CheckedChanged?.Invoke(sender, e);
		}

		public event RoutedEventHandler SubSampleControlChanged;
		private void cb_SubsampleX_CheckedChanged(object sender, RoutedEventArgs e)
		{
			SubSampleControlChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// The numeric handlers use RoutedPropertyChangedEventArgs of object. OldValue and NewValue
		/// arrive boxed, so a subscriber must cast them to the spinner's value type and check for
		/// null.
		/// </summary>
		public event RoutedPropertyChangedEventHandler<object> decimationValueChanged;
		private void Num_Decimation_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// The arguments are forwarded as-is. If a subscriber sets Handled on them, that also
			// marks the original routed event from the spinner as handled.
			decimationValueChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// Forwards the pulse-count spinner's value changes with the same boxed old and new values
		/// as the other spinner events.
		/// </summary>
		public event RoutedPropertyChangedEventHandler<object> numPulseValueChanged;
		private void num_pulseX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			numPulseValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> led1ValueChanged;
		private void num_LED1A_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			led1ValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> led2ValueChanged;
		private void num_LED2A_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			led2ValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> led3ValueChanged;
		private void num_LED3A_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			led3ValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> led4ValueChanged;
		private void num_LED4A_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			led4ValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> afewidthValueChanged;
		private void num_AFEwidthx_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			afewidthValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> impulseoffsetValueChanged;
		private void num_ImpulseOffsetx_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			impulseoffsetValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> pulsewidthValueChanged;
		private void num_pulsewidthX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			pulsewidthValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> pulseoffsetValueChanged;
		private void num_pulseOffsetX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			pulseoffsetValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> afefineoffsetValueChanged;
		private void num_AFEfineOffsetX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			afefineoffsetValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> numofpointsValueChanged;
		private void num_NumOfPointsX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			numofpointsValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> minperiodValueChanged;
		private void num_MinPeriodX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			minperiodValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> float1timeValueChanged;
		private void num_float1timeX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			float1timeValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> float1widthValueChanged;
		private void num_float1widthX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			float1widthValueChanged?.Invoke(sender, e);
		}

		public event RoutedPropertyChangedEventHandler<object> float2timeValueChanged;
		private void num_float2timeX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			float2timeValueChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// The four LED button events are separate, so a subscriber knows which button was clicked
		/// from the event alone, without inspecting the sender.
		/// </summary>
		public event RoutedEventHandler LED1Clicked;
		private void btn_LED1_Click(object sender, RoutedEventArgs e)
		{
			LED1Clicked?.Invoke(sender, e);
		}

		public event RoutedEventHandler LED2Clicked;
		private void btn_LED2_Click(object sender, RoutedEventArgs e)
		{
			LED2Clicked?.Invoke(sender, e);
		}

		public event RoutedEventHandler LED3Clicked;
		private void btn_LED3_Click(object sender, RoutedEventArgs e)
		{
			LED3Clicked?.Invoke(sender, e);
		}

		public event RoutedEventHandler LED4Clicked;
		private void btn_LED4_Click(object sender, RoutedEventArgs e)
		{
			LED4Clicked?.Invoke(sender, e);
		}

		/// <summary>
		/// The three slot-format combo box events each carry SelectionChangedEventArgs. A
		/// subscriber reads AddedItems, or the sender's SelectedItem, to find the new choice.
		/// </summary>
		public event SelectionChangedEventHandler DarkBytesSelectionChanged;
		private void cmb_SlotXformat_D_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			DarkBytesSelectionChanged?.Invoke(sender, e);
		}
	
		public event SelectionChangedEventHandler SignalBytesSelectionChanged;
		private void cmb_SlotXformat_S_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SignalBytesSelectionChanged?.Invoke(sender, e);
		}

		public event SelectionChangedEventHandler LitBytesSelectionChanged;
		private void cmb_SlotXformat_L_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			LitBytesSelectionChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// The gain for the first channel gets its own event, separate from the second channel's.
		/// This lets a subscriber handle each channel's gain change without comparing senders.
		/// </summary>
		public event SelectionChangedEventHandler TIAGainCH1SelectionChanged;
		private void cmb_TIAgain_X_CH1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			TIAGainCH1SelectionChanged?.Invoke(sender, e);

		}

		public event SelectionChangedEventHandler TIAGainCH2SelectionChanged;
		private void cmb_TIAgain_X_CH2_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Like every handler here, this is a single forwarding call with no validation.
			// Checking the selected gain falls to whoever subscribes.
			TIAGainCH2SelectionChanged?.Invoke(sender, e);
		}
	}
}
