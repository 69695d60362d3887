/*
 * Holds the bindable state of the statistics view and builds the text headers for its saved
 * output. Each property setter stores its value and raises a change notification under its own
 * name. The save command only relays a notification through Mediator. Three builders append a
 * two-row, tab-separated header to a string the caller owns and passes by ref. The first row holds
 * channel labels, and the second starts with NNN and names Mean, Offset, StdDev and SNR under each
 * label. The labels depend on uarttransferclass.current_modeA and current_modeB or, for the
 * multi-slot layout, on a twelve-entry slot list and IsLitSupported.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MVVM_Framework;
using Analog.Generic;
using Analog.NetworkTransferClass;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;






namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel : BaseViewModel
    {

        /// <summary>
        /// Filled on the first read of OnBtn_Save_Clicked and returned unchanged on later reads, so
        /// the bound view gets one command instance.
        /// </summary>
        private ICommand _onBtn_save_Click;
        #region Constructors


        public List<SlotSelection> lst_SlotSelection { get; set; }
        public List<SlotSelection_Adpd> lst_SlotSelection_Adpd { get; set; }
        public List<SlotSelection_Adpd> lst_CalibrationSelection_Adpd { get; set; }
        /// <summary>
        /// Public auto-property that also backs StatisticsValue. Assigning it directly replaces the
        /// collection without raising the StatisticsValue notification, so bound views keep showing
        /// the old collection.
        /// </summary>
        public ObservableCollection<StatValueHeader> _statisticsValue { get; set; }


        #endregion

        /// <summary>
        /// Backing fields for the size properties below. Write through the properties so that
        /// bindings are notified.
        /// </summary>
        private double statistics_gridWidth;
        private double stat_window_width;
        private double stat_window_height;
        #region Binding  Property



        #region IsBtnUpdateEnabled
        /// <summary>
        /// Each bindable property here follows this pattern. The setter raises OnPropertyChanged
        /// with a literal name that must match the property name exactly, or bound controls are not
        /// refreshed. It raises the notification even when the new value equals the old one.
        /// </summary>
        public bool IsBtnUpdateEnabled
        {
            get { return _IsBtnUpdateEnabled; }
            set
            {
                _IsBtnUpdateEnabled = value;
                this.OnPropertyChanged("IsBtnUpdateEnabled");
            }
        }
        #endregion

        #region IsBtnRunEnabled
        public bool IsBtnRunEnabled
        {
            get { return _IsBtnRunEnabled; }
            set
            {
                _IsBtnRunEnabled = value;
                this.OnPropertyChanged("IsBtnRunEnabled");
            }
        }
        #endregion

        #region IsBtnSaveEnabled
        public bool IsBtnSaveEnabled
        {
            get { return _IsBtnSaveEnabled; }
            set
            {
                _IsBtnSaveEnabled = value;
                this.OnPropertyChanged("IsBtnSaveEnabled");
            }
        }
        #endregion

        #region IsSaveChecked

        public bool IsSaveChecked
        {
            get { return _IsSaveChecked; }
            set
            {
                _IsSaveChecked = value;
                this.OnPropertyChanged("IsSaveChecked");
            }
        }

        #endregion

        #region IsSampleWindowEnabled

        public bool IsSampleWindowEnabled
        {
            get { return _IsSampleWindowEnabled; }
            set
            {
                _IsSampleWindowEnabled = value;
                this.OnPropertyChanged("IsSampleWindowEnabled");
            }
        }

        #endregion


        #region Statistics_GridWidth
        public double Statistics_GridWidth
        {
            get { return statistics_gridWidth; }
            set
            {
                statistics_gridWidth = value;
                this.OnPropertyChanged("Statistics_GridWidth");
            }
        }
        #endregion

        #region Stat_Window_Width
        public double Stat_Window_Width
        {
            get { return stat_window_width; }
            set
            {
                stat_window_width = value;
                this.OnPropertyChanged("Stat_Window_Width");
            }
        }
        #endregion

        #region Stat_Window_Height
        public double Stat_Window_Height
        {
            get { return stat_window_height; }
            set
            {
                stat_window_height = value;
                this.OnPropertyChanged("Stat_Window_Height");
            }
        }
        #endregion

        #region tbvalue
        /// <summary>
        /// tbValue and comments keep their lower-case names. Their notification strings repeat
        /// those names as written, so renaming a property means changing its string too.
        /// </summary>
        public string tbValue
        {
            get { return _tbValue; }
            set
            {
                _tbValue = value;
                this.OnPropertyChanged("tbValue");
            }
        }
        #endregion

        #region comments

        public string comments
        {
            get { return _comments; }
            set
            {
                _comments = value;
                this.OnPropertyChanged("comments");
            }
        }
        #endregion
        #endregion


        #region Command Handlers
        /// <summary>
        /// Running the command ignores its parameter and does no saving here. It raises the
        /// OnBtn_Save_Clicked notification through Mediator with an empty string, and whatever
        /// handles that key does the work.
        /// </summary>
        public ICommand OnBtn_Save_Clicked
        {
            get
            {
                return _onBtn_save_Click ??
                    (_onBtn_save_Click = new BindCommand(x =>
                    {
                        Mediator.Notify("OnBtn_Save_Clicked", "");
                    }));
            }
        }
        #endregion

        #region Binding Properties

        public ObservableCollection<StatValueHeader> StatisticsValue
        {
            get
            {
                return _statisticsValue;

            }
            // Replacing the whole collection raises StatisticsValue. Adding or removing items
            // inside the ObservableCollection is reported by the collection's own change events
            // instead.
            set
            {
                _statisticsValue = value;
                this.OnPropertyChanged("StatisticsValue");
            }

        }

        #endregion
        /// <summary>
        /// Builds the single-view header. Each slot whose mode is one of the five listed names adds
        /// 20 label columns, SLOT_OFF included: four for each of Ch1 to Ch4 and Sum. The second row
        /// matches them with Mean, Offset, StdDev and SNR. Example: modeA ADPDDrv_4CH_16, modeB
        /// ADPDDrv_SLOT_OFF and an empty rawdata give Timestamp, 20 SlotA labels, 20 SlotB labels,
        /// four Math.Opn columns and USER on row one. Row two has NNN plus 45 statistic names, so
        /// each row has 46 columns.
        /// </summary>
        public void saverawdata_slotnames(ref String rawdata)
        {
            try
            {
                // Timestamp is added only when starting from an empty string; text passed in by
                // the caller keeps its own leading columns. The {0,5} alignment right-pads to five
                // characters, which has no effect on the nine-character Timestamp.
                if (rawdata == "")
                    rawdata += String.Format("{0,5}\t", "Timestamp");

                // A mode string outside the five listed cases, null included, appends nothing for
                // slot A, so its columns are missing from both rows. SLOT_OFF and the four active
                // modes produce identical labels.
                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                       " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2",
                       " SlotA_Ch2", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4",
                       "SlotA_Ch4", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                       " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2",
                       " SlotA_Ch2", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4",
                       "SlotA_Ch4", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum");
                        break;

                }

                // Tab between the slot A and slot B blocks, added only when at least one mode is
                // not SLOT_OFF. The same test before the second row keeps both rows in step.
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    rawdata += "\t";

                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                         "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch3", "SlotB_Ch3",
                         "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum");

                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                        "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch3", "SlotB_Ch3",
                        "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum");

                        break;

                }

                // This test passes for every input, because an empty input gained Timestamp above
                // and null also differs from "". It closes row one with four Math.Opn columns and
                // a USER column padded to six characters.
                if (rawdata != "")
                {
                    rawdata += "\t";

                    rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,6}\t", "Math.Opn", "Math.Opn", "Math.Opn", "Math.Opn", "USER");


                    // CRLF ends the label row. NNN takes the Timestamp position on the statistics
                    // row, so later columns sit under their labels.
                    rawdata += "\r\nNNN\t";
                }

                // The second row mirrors the first switch: each 20-name block repeats Mean,
                // Offset, StdDev and SNR once per group of four labels. " Mean" carries a leading
                // space that fills the five-character width exactly, and SNR is padded to "  SNR".
                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean",
                            "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                           " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean",
                            "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;

                }

                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    rawdata += "\t";

                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                              " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean",
                              "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                             " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean",
                            "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;

                }

                // Names the four Math.Opn columns Mean, Offset, StdDev and SNR, and puts COMMENTS
                // under USER. The trailing tab leaves the header ending in a separator.
                if (rawdata != "")
                {
                    rawdata += "\t";
                    rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,6}\t", "Mean", "Offset", "StdDev", "SNR", "COMMENTS");

                }
            }
            catch (Exception ex)
            {
                // rawdata is a ref parameter that is assigned after each append. A failure midway
                // therefore leaves the caller with the header built so far rather than the
                // original text.
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError("Exception in Statistics saverawdata_slotnames");
            }
        }


        /// <summary>
        /// Uses the same two-row layout, but an active slot (any of the four SUM or 4CH modes) gets
        /// 40 columns. Each of Ch1 to Ch4 and Sum has four plain labels and four Calib_ labels. A
        /// SLOT_OFF slot keeps the 20-column block. Example: both slots active gives 1 + 40 + 40 +
        /// 9 = 90 columns per row. The 9 are the eight Math.Opn and Calib_Math.Opn columns plus
        /// USER.
        /// </summary>
        public void saverawdata_slotnames_Efuse(ref String rawdata)
        {
            try
            {
                if (rawdata == "")
                    rawdata += String.Format("{0,5}\t", "Timestamp");

                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                       " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2",
                       " SlotA_Ch2", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4",
                       "SlotA_Ch4", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        // Forty labels in groups of eight: four plain, then four Calib_, for each
                        // of Ch1, Ch2, Ch3, Ch4 and Sum in turn.
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}",
                        " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " SlotA_Ch1", " Calib_SlotA_Ch1", " Calib_SlotA_Ch1", " Calib_SlotA_Ch1", " Calib_SlotA_Ch1",
                        " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", " SlotA_Ch2", " Calib_SlotA_Ch2", " Calib_SlotA_Ch2", " Calib_SlotA_Ch2", " Calib_SlotA_Ch2",
                        "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "SlotA_Ch3", "Calib_SlotA_Ch3", "Calib_SlotA_Ch3", "Calib_SlotA_Ch3", "Calib_SlotA_Ch3",
                        "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "SlotA_Ch4", "Calib_SlotA_Ch4", "Calib_SlotA_Ch4", "Calib_SlotA_Ch4", "Calib_SlotA_Ch4",
                        "SlotA_Sum", "SlotA_Sum", "SlotA_Sum", "SlotA_Sum","Calib_SlotA_Sum", "Calib_SlotA_Sum", "Calib_SlotA_Sum", "Calib_SlotA_Sum");
                        break;

                }

                // Same separator rule as the single-view builder: skipped only when both modes are
                // SLOT_OFF.
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    rawdata += "\t";

                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                         "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch3", "SlotB_Ch3",
                         "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum");

                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}",
                        "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "SlotB_Ch1", "Calib_SlotB_Ch1", "Calib_SlotB_Ch1", "Calib_SlotB_Ch1", "Calib_SlotB_Ch1",
                        "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "SlotB_Ch2", "Calib_SlotB_Ch2", "Calib_SlotB_Ch2", "Calib_SlotB_Ch2", "Calib_SlotB_Ch2",
                        "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "SlotB_Ch3", "Calib_SlotB_Ch3", "Calib_SlotB_Ch3", "Calib_SlotB_Ch3", "Calib_SlotB_Ch3",
                        "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "SlotB_Ch4", "Calib_SlotB_Ch4", "Calib_SlotB_Ch4", "Calib_SlotB_Ch4", "Calib_SlotB_Ch4",
                        "SlotB_Sum", "SlotB_Sum", "SlotB_Sum", "SlotB_Sum","Calib_SlotB_Sum", "Calib_SlotB_Sum", "Calib_SlotB_Sum", "Calib_SlotB_Sum");

                        break;

                }

                if (rawdata != "")
                {
                    rawdata += "\t";

                    // Row one closes with four Math.Opn columns, four Calib_Math.Opn columns and
                    // USER. The closing statistics block therefore lists Mean through SNR twice,
                    // then COMMENTS.
                    rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,6}\t", "Math.Opn", "Math.Opn", "Math.Opn", "Math.Opn",
                        "Calib_Math.Opn", "Calib_Math.Opn", "Calib_Math.Opn", "Calib_Math.Opn", "USER");


                    // CRLF and NNN start the statistics row exactly as in saverawdata_slotnames.
                    rawdata += "\r\nNNN\t";
                }

                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean",
                            "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        // This 40-name block must match the 40 labels chosen for modeA above, and
                        // the 20-name SLOT_OFF case matches its 20 labels. Editing one case
                        // without its twin shifts every later column.
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean",
                            "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;

                }

                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    rawdata += "\t";

                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_SLOT_OFF":
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}",
                              " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean",
                              "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        // Same pairing for slot B: 40 statistic names for an active mode and 20
                        // for SLOT_OFF.
                        rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}\t{24,5}\t{25,5}\t{26,5}\t{27,5}\t{28,5}\t{29,5}\t{30,5}\t{31,5}\t{32,5}\t{33,5}\t{34,5}\t{35,5}\t{36,5}\t{37,5}\t{38,5}\t{39,5}",
                             " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean",
                            "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                        break;

                }

                if (rawdata != "")
                {
                    rawdata += "\t";
                    // Pairs with the nine closing columns of row one: two sets of Mean, Offset,
                    // StdDev and SNR, then COMMENTS under USER.
                    rawdata += String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,6}\t",
                        "Mean", "Offset", "StdDev", "SNR", "Mean", "Offset", "StdDev", "SNR", "COMMENTS");

                }
            }
            catch (Exception ex)
            {
                // As in the other builders, any header text appended before the failure stays in
                // rawdata.
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError("Exception in Statistics saverawdata_slotnames_Efuse");
            }
        }



        /// <summary>
        /// Builds a header for twelve slots that does not depend on current_modeA or current_modeB.
        /// IsLitSupported chooses the layout for each slot[x]. The layout is either 24 columns (D1,
        /// S1, L1, D2, S2, L2, four each) or 16 (D1, S1, D2, S2). Example: with IsLitSupported
        /// false, the header has 12 × 16 = 192 label columns and 192 statistic columns. Only row
        /// two then adds COMMENTS.
        /// </summary>
        public void saverawdata_slotnamesMultiSlot(ref String rawdata)
        {
            try
            {
                // Timestamp is added only to an empty string. It ends up alone on its line because
                // the next append starts with a newline.
                if (rawdata == "")
                    rawdata += String.Format("{0,5}\t", "Timestamp");

                // Uses a bare \n line break rather than the \r\n of the other builders. The nine
                // spaces, the length of Timestamp, pad the start of the label row.
                rawdata += "\n         ";
                // Reads slot[0] through slot[11], so slot must hold at least twelve entries. A
                // shorter one throws inside the loop, and the catch leaves a partial header.
                for (int x = 0; x < 12; x++)
                {
                    if (uarttransferclass.IsLitSupported)
                    {
                        // Each format string starts with a tab, so slot blocks are separated from
                        // each other and the first one follows the indent.
                        rawdata = rawdata + String.Format("\t{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}",
                                                            slot[x] + "_D1", slot[x] + "_D1", slot[x] + "_D1", slot[x] + "_D1", slot[x] + "_S1", slot[x] + "_S1", slot[x] + "_S1", slot[x] + "_S1", slot[x] + "_L1", slot[x] + "_L1", slot[x] + "_L1", slot[x] + "_L1", slot[x] + "_D2", slot[x] + "_D2", slot[x] + "_D2", slot[x] + "_D2", slot[x] + "_S2", slot[x] + "_S2", slot[x] + "_S2", slot[x] + "_S2",
                                                            slot[x] + "_L2", slot[x] + "_L2", slot[x] + "_L2", slot[x] + "_L2");
                    }
                    else
                    {

                        rawdata = rawdata + String.Format("\t{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}", slot[x] + "_D1", slot[x] + "_D1", slot[x] + "_D1",
                    slot[x] + "_D1", slot[x] + "_S1", slot[x] + "_S1", slot[x] + "_S1", slot[x] + "_S1", slot[x] + "_D2", slot[x] + "_D2", slot[x] + "_D2", slot[x] + "_D2", slot[x] + "_S2", slot[x] + "_S2", slot[x] + "_S2", slot[x] + "_S2");

                    }
                }
                // Second row: NNN centred in the same nine characters, then twelve statistics
                // blocks.
                rawdata += "\n   NNN   ";

                // IsLitSupported is read again here. It must give the same answer as in the label
                // loop, or the statistics row gets 16 names per slot under 24 labels, or the
                // reverse.
                for (int ci = 0; ci < 12; ci++)
                {
                    if (uarttransferclass.IsLitSupported)
                    {
                        rawdata += String.Format("\t{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}\t{16,5}\t{17,5}\t{18,5}\t{19,5}\t{20,5}\t{21,5}\t{22,5}\t{23,5}",
                            " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");
                    }
                    else
                    {
                        rawdata += String.Format("\t{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}\t{14,5}\t{15,5}",
                                                " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR", " Mean", "Offset", "StdDev", "SNR");

                    }
                }
                // COMMENTS, which is eight characters long and so unaffected by its width of 6,
                // ends only the statistics row.
                if (rawdata != "")
                {

                    rawdata += string.Format("\t{0,6}\t", "COMMENTS");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError("Exception in Statistics saverawdata_slotnames");
            }
        }


    }
}
