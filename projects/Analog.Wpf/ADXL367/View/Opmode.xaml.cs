/*
 * Code-behind for an operating-mode selector that, after loading its layout, leaves only the ADXL
 * and raw entries selectable.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataClass.Util;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ADXL367.View
{
    /// <summary>
    /// Interaction logic for Opmode.xaml
    /// </summary>
    public partial class Opmode : UserControl
    {

        public Opmode()
        {

            InitializeComponent();
            foreach (ComboBoxItem item in cmb_Opmode.Items)
            {
                // Case-sensitive substring match on each item's displayed content; every other
                // item stays listed but cannot be chosen.
                if ((item.Content.ToString().Contains("ADXL")) || (item.Content.ToString().Contains("Raw")))
                {
                    item.IsEnabled = true;
                }
                else
                {
                    item.IsEnabled = false;
                }
            }
        }
    }
}
