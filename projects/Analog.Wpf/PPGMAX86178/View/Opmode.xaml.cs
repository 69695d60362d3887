/*
 * Sets up the operating-mode control so that, once its XAML has loaded, only combo box items whose
 * text contains "PPG" or "Raw" stay enabled.
 */
using PPGMAX86178.Util;
using PPGMAX86178.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using PPGMAX86178.ViewModel.LowPower;
using DataHandler.Enums;
using System.Linq;
using PPGMAX86178.ViewModel.sdk_mode;

namespace PPGMAX86178.View
{
    /// <summary>
    /// Interaction logic for Opmode.xaml
    /// </summary>
    public partial class Opmode: UserControl
    {
        public Opmode()
        {
            InitializeComponent();
            foreach (ComboBoxItem item in this.cmb_Opmode.Items)
            {
                // The match is a case-sensitive substring test, so any label containing either
                // word stays selectable.
                if (item.Content.ToString().Contains("PPG") || item.Content.ToString().Contains("Raw"))
                    item.IsEnabled = true;
                else
                    item.IsEnabled = false;
            }
        }
    }
}
