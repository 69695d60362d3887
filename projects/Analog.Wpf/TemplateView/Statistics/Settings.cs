/*
 * Holds one shared object of statistics-view state: per-slot checkbox lists, plus delegate fields
 * through which other code pushes visibility, width and button-state changes. Callers reach it
 * through Instance and must call the two Initialize methods before reading the lists, which stay
 * null until then. Each Initialize call replaces its list with fresh all-false entries, so earlier
 * selections are dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace TemplateView.Statistics
{

    public class Settings
    {
        /// <summary>
        /// These delegate fields stay null until a subscriber assigns them, so invoking one before
        /// then throws NullReferenceException.
        /// </summary>
        public Action<int, Visibility, Visibility, Visibility, Visibility, Visibility, Visibility> Slot_Visibility;
        public Action<int, Visibility, Visibility> MathVisibility;
        public List<SlotSelection> lstSlotSelection { get; set; }
        public List<SlotSelection_Adpd> lstSlotSelection_Adpd { get; set; }

        public bool set_Init_Width = false;
        public bool isSave_Checked = false;

        public double max_window_width = 600;


        public Action<List<SlotSelection>> Set_DefaultSlot;
        public Action<List<SlotSelection>> Set_DefaultSlot_Adpd;

        public Action<double> Set_Stat_GridWidth;
        public Action<double> Set_Stat_WindowWidth;
        public Action<bool> Set_Btn_Update_Enable;
        public Action<bool> Set_Btn_Run_Enable;
        public Action<bool> Set_Btn_Save_Checked;
        public static Settings Instance
        {
            get { return m_instance; }

        }

        /// <summary>
        /// Created once during type initialization, so every Instance read returns this same
        /// object.
        /// </summary>
        private static readonly Settings m_instance = new Settings();


        public void InitializeSlotSelectionList()
        {
            char c = 'A';

            try
            {

                lstSlotSelection = new List<SlotSelection>();
                // i is compared as an int: c + 12 is 'A' + 12, so i runs 'A' through 'L' and the
                // list gets 12 entries; i itself is never stored.
                for (char i = c; i < c + 12; i++)
                {
                    lstSlotSelection.Add(new SlotSelection
                    {
                        D1_IsChecked = false,
                        S1_IsChecked = false,
                        L1_IsChecked = false,
                        D2_IsChecked = false,
                        S2_IsChecked = false,
                        L2_IsChecked = false,
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in InitializeSlotSelectionList API = " + ex);
            }
        }

        public void InitializeSlotSelectionList_Adpd()
        {
            char c = 'A';

            try
            {

                lstSlotSelection_Adpd = new List<SlotSelection_Adpd>();
                // Same pattern with c + 2: i takes only 'A' and 'B', giving 2 entries.
                for (char i = c; i < c + 2; i++)
                {
                    lstSlotSelection_Adpd.Add(new SlotSelection_Adpd
                    {
                        CH1_IsChecked = false,
                        CH2_IsChecked = false,
                        CH3_IsChecked = false,
                        CH4_IsChecked = false,
                        SUM16_IsChecked = false,
                        SUM32_IsChecked = false,

                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in InitializeSlotSelectionList API = " + ex);
            }
        }
    }
}
