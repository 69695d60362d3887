/*
 * Runs a one-minute frequency-sweep log of body-composition results, validates the form's profile
 * entries, and drives the post-logging conversion chain. Ticking the sweep checkbox checks the
 * profile and computes G_PMDateTimeTicks through GetDateTime. It then starts a 60-second stop
 * timer and a one-second countdown timer, and opens the CSV through SweepAction. LogWrite then
 * appends one row per call, computing FFM, fat percentage and BMI from the profile boxes and the
 * configured b0 to b7; the shared WriteDetails flag makes only the first row carry profile and
 * coefficient columns. Stopping BCM logging runs No_ps_stoplogging, which closes the raw writer,
 * parses the M2M2 log to JSON, and starts an asynchronous JSON-to-CSV conversion whose callback
 * updates status and prunes sub-files.
 */
using System;
using System.IO;
using System.Configuration;
using System.ComponentModel.Composition;
using MetroFramework;
using MetroFramework.Forms;
using Analog.Views;
using M2M2toJSON;
using Analog.NetworkTransferClass;
using System.Timers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows.Forms;


namespace Analog.Views
{
    public partial class BCM : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Opens the per-sweep CSV and writes its header row. The file name is the participant ID,
        /// an MMddyy date and a 12-hour time with an AM/PM designator; a sweep started at 14:15:30
        /// ends in -021530PM.csv. Any exception is caught and reported, and LogWriter is set to
        /// null.
        /// </summary>
        void SweepAction()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // LogWrite later reads b0 to b7 from this same configwindow field, so a sweep's
                // rows depend on this assignment having run first.
                configwindow = BCM_Config.Instance;

                //Logger
                uarttransferclass.LogDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\log";
                if (!System.IO.Directory.Exists(uarttransferclass.LogDir))
                {
                    System.IO.Directory.CreateDirectory(uarttransferclass.LogDir);
                }
                DateTime SweepTime = DateTime.Now;
                string SweepDate = SweepTime.ToString("MMddyy");
                string SweepTimeStamp = SweepTime.ToString("hhmmsstt");

                string SweepFilename = tb_participant_id.Text + "-" + SweepDate + "-" + SweepTimeStamp + ".csv";
                // File.CreateText overwrites an existing file of the same name, so two sweeps for
                // one participant started in the same second share one file.
                LogWriter = File.CreateText(Path.Combine(uarttransferclass.LogDir, SweepFilename));
                string Impedance_CSV = "";
                string Phase_CSV = "";

                // Module and Phase values in each row go under these two columns, so only the
                // header wording changes with the radio button, not the data.
                if (rb_Imp.Checked == true)
                {
                    Impedance_CSV = "Impedance Magnitude";
                    Phase_CSV = "Impedance Phase";
                }
                else
                {
                    Impedance_CSV = "Admittance Magnitude";
                    Phase_CSV = "Admittance Phase";
                }

                // Weight and height column names come from the on-screen unit labels with any
                // colons removed.
                string Weight_unit = lbl_wt.Text;
                string Height_unit = lbl_ht.Text;

                Weight_unit = Weight_unit.Replace(":", "");
                Height_unit = Height_unit.Replace(":", "");

                // With the BCM_COEFFICIENT setting equal to this fixed value the header has 27
                // columns, eight of them coefficients; otherwise it has 19. LogWrite tests the
                // same setting, so its rows line up with whichever header was written.
                if (ConfigurationManager.AppSettings["BCM_COEFFICIENT"] == "9e85a1f3-06b3-423e-9b85-3fca2c533b78")
                {                    
                    LogWriter.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}"
                        , "Participant ID", "Age", "Gender", Weight_unit, Height_unit, "Athletic Level", "Measure Site", "Ethnicity", "R", "Xc", Impedance_CSV, Phase_CSV, "Sweep Frequency (Hz)"
                        , "Co-efficient 0", "Co-efficient 1", "Co-efficient 2", "Co-efficient 3", "Co-efficient 4", "Co-efficient 5", "Co-efficient 6", "Co-efficient 7", "FFM", "FP(%)", "BMI", "REF FP (%)", "Date", "Time");                    
                }
                else
                {                    
                    LogWriter.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}"
                        , "Participant ID", "Age", "Gender", Weight_unit, Height_unit, "Athletic Level", "Measure Site", "Ethnicity", "R", "Xc", Impedance_CSV, Phase_CSV, "Sweep Frequency (Hz)"
                        , "FFM", "FP(%)", "BMI", "REF FP (%)", "Date", "Time");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // A writer that was created before the failure is disposed, and the null left in
                // LogWriter is what cb_SweepEnable_CheckedChanged checks to abandon the sweep.
                if (LogWriter != null)
                {
                    LogWriter.Dispose();
                }
                LogWriter = null;
                MetroMessageBox.Show(this, "Sweep log file could not be created", "Log Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends one CSV row for a sweep point at SweepFrequency. It returns at once when no file
        /// is open. A parse failure in any coefficient, age, weight or height box throws into the
        /// outer catch, which only prints the message, so that row is not written. A BCM_Stable of
        /// zero forces FFM and fat percentage to "--" both in the row and on screen.
        /// </summary>
        public void LogWrite(double SweepFrequency, uint BCM_Stable)
        {
            try
            {
                if (LogWriter == null)
                {
                    Console.WriteLine("Cannot open file");
                    return;
                }
               
                double b0 = Convert.ToDouble(configwindow.b0);
                double b1 = Convert.ToDouble(configwindow.b1);
                double b2 = Convert.ToDouble(configwindow.b2);
                double b3 = Convert.ToDouble(configwindow.b3);
                double b4 = Convert.ToDouble(configwindow.b4);
                double b5 = Convert.ToDouble(configwindow.b5);
                double b6 = Convert.ToDouble(configwindow.b6);
                double b7 = Convert.ToDouble(configwindow.b7);                            
                double Age = Convert.ToDouble(tb_age.Text);
                double Weight = Convert.ToDouble(tb_weight.Text);
                // Metric mode takes height straight from tb_height in centimetres; imperial mode
                // converts weight to kilograms and feet plus inches to centimetres, so the
                // formulas below always see kg and cm.
                double Height = 0;
                double Reference = 0;
                string Ffm_value;
                string Fm_value;
                string Bmi_value;
                if (rb_imperial.Checked != true)
                {
                    Height = Convert.ToDouble(tb_height.Text);
                }
                else
                {
                    // Example: 154 lb becomes 69.85 kg, and 5 ft 10 in becomes 70 in, which is
                    // 177.8 cm. If a height box fails to parse, the error is passed on and the
                    // whole row is dropped.
                    try
                    {
                        Weight /= 2.2046;
                        double feet = Convert.ToDouble(tb_height_ft.Text);
                        double inch = Convert.ToDouble(tb_height_inch.Text);
                        double centimeters = (feet * 12) + inch;
                        centimeters *= 2.54;
                        Height = centimeters;
                    }
                    catch (Exception exc) { Console.WriteLine(exc.Message); throw; }
                }
                // An empty reference box leaves Reference at 0 in the row.
                if (tb_ref_bf.Text != "")
                {
                    Reference = Convert.ToDouble(tb_ref_bf.Text);
                }

                // A linear model over weight, age, height, the two height-squared quotients and
                // the R and X fields. Example: with Height 180, R 500, b3 = 0.5 and every other
                // coefficient zero, Ffm = 0.5 × 180 × 180 / 500 = 32.4. A zero R or X makes a
                // quotient infinite or NaN, which then fails the range check below and logs "--".
                double Ffm = (b0 * Weight) + (b1 * Age) + (b2 * Height) + (b3 * (Height * Height / R)) + (b4 * (Height * Height / X)) + (b5 * R) + (b6 * X) + b7;
                // When stable, an in-range result updates the label and clears its error, while an
                // out-of-range one logs "--" but leaves the label at its earlier value; when not
                // stable both show "--".
                if (BCM_Stable != 0)
                {
                    if (Ffm < 100 && Ffm > 0)
                    {
                        Ffm_value = Ffm.ToString("F2");
                        lbl_ffm.Text = Ffm_value;
                        errorProvider_ffm.Clear();
                    }
                    else
                    {
                        Ffm_value = "--";
                    }
                }
                else
                {
                    Ffm_value = "--";
                    lbl_ffm.Text = Ffm_value;
                }
                // Height is turned into metres before squaring: 70 kg at 175 cm gives 70 / (1.75 ×
                // 1.75) = 22.86.
                double Bmi = Weight / ((Height / 100) * (Height / 100));
                if (Bmi < 100 && Bmi > 0)
                {
                    Bmi_value = Bmi.ToString("F2");
                }
                else
                {
                    Bmi_value = "Invalid";
                }

                // Fat percentage uses the raw Ffm even when Ffm_value was shown as "--". Example:
                // 70 kg with Ffm 56 gives 100 × 14 / 70 = 20.00.
                double Fm = 100 * (Weight - Ffm) / Weight;
                if (BCM_Stable != 0)
                {
                    if (Fm < 100 && Fm > 0)
                    {
                        Fm_value = Fm.ToString("F2");
                        lbl_fm.Text = Fm_value;
                        errorProvider_fm.Clear();
                    }
                    else
                    {
                        Fm_value = "--";
                    }
                }
                else
                {
                    Fm_value = "--";
                    lbl_fm.Text = Fm_value;
                }

                // Only the on-screen box is filled here; the row records the SweepFrequency
                // argument.
                if (tb_freq.Text == "")
                {
                    tb_freq.Text = "50000";
                }
                if (ConfigurationManager.AppSettings["BCM_COEFFICIENT"] == "9e85a1f3-06b3-423e-9b85-3fca2c533b78")
                {
                    Console.WriteLine("utcdate : " + utcdate);
                    Console.WriteLine("utctime : " + utctime);
                    // WriteDetails is set true when a sweep starts, so the first row carries the
                    // profile and coefficients and later rows leave those columns empty. The
                    // weight and height columns take the raw box text, not the converted kilogram
                    // or centimetre values.
                    if (WriteDetails == true)
                    {
                        LogWriter.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}"
                            , tb_participant_id.Text, tb_age.Text, cmb_gender.SelectedItem, tb_weight.Text, tb_height.Text
                            , cmb_athletic.SelectedItem, cmb_measure.SelectedItem, cmb_ethnicity.SelectedItem, R, X, Module, Phase, SweepFrequency, b0, b1, b2, b3, b4, b5, b6, b7, Ffm_value, Fm_value, Bmi_value, Reference, utcdate, utctime);
                        WriteDetails = false;
                    }
                    else
                    {
                        LogWriter.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}"
                            , "", "", "", "", ""
                            , "", "", "", R, X, Module, Phase, SweepFrequency, "", "", "", "", "", "", "", "", Ffm_value, Fm_value, Bmi_value, Reference, utcdate, utctime);
                    }
                }
                else
                {
                    if (WriteDetails == true)
                    {
                        LogWriter.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}"
                            , tb_participant_id.Text, tb_age.Text, cmb_gender.SelectedItem, tb_weight.Text, tb_height.Text
                            , cmb_athletic.SelectedItem, cmb_measure.SelectedItem, cmb_ethnicity.SelectedItem, R, X, Module, Phase, SweepFrequency, Ffm_value, Fm_value, Bmi_value, Reference, utcdate, utctime);
                        WriteDetails = false;
                    }
                    else
                    {
                        // Continuation rows keep the same 19-column layout, with empty strings in
                        // the profile columns.
                        LogWriter.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}"
                            , "", "", "", "", ""
                            , "", "", "", R, X, Module, Phase, SweepFrequency, Ffm_value, Fm_value, Bmi_value, Reference, utcdate, utctime);
                    }
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        /// <summary>
        /// Checking the box starts a sweep; unchecking it, by the user or by timerNew_Tick, closes
        /// the file and restores the controls. Setting Checked to false inside the start branch
        /// fires this handler again and runs the stop branch.
        /// </summary>
        private void cb_SweepEnable_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_SweepEnable.Checked == true)
                {
                    // All four profile boxes must hold text before a sweep can start; otherwise
                    // the box is unchecked again.
                    if (tb_participant_id.Text == "" || tb_age.Text == "" || tb_weight.Text == "" || tb_height.Text == "")
                    {
                        MetroMessageBox.Show(this, "Please ensure the valid data entered in user profile", "User Info not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cb_SweepEnable.Checked = false;
                        return;
                    }
                    // The return value is ignored; only the G_PMDateTimeTicks it stores is used.
                    GetDateTime();
                uarttransferclass.BCM_SweepFreqEnable();                    
                    SweepSet = false;
                    WriteDetails = true;
                    // Removing the handler before adding it keeps repeated sweeps from attaching
                    // it more than once; removing one that is not attached does nothing.
                    SweepTimerNew.Tick -= new EventHandler(timerNew_Tick);
                    SweepTimerNew.Tick += new EventHandler(timerNew_Tick);
                    // After 60000 ms timerNew_Tick ends the sweep, so each sweep lasts one minute.
                    SweepTimerNew.Interval = 60000;
                    SweepTimerNew.Start();
                    lbl_sweep_timer.Visible = true;
                    lbl_sweepProgress.Visible = true;
                    SweepTimer_update.Tick -= new EventHandler(Sweep_timer_Tick);
                    SweepTimer_update.Tick += new EventHandler(Sweep_timer_Tick);
                    SweepTimer_update.Interval = 1000;
                    SweepTimer_update.Start();
                    // The file is opened after the timers start, so a failure here has to stop
                    // both timers and hide the labels again before unchecking the box.
                    SweepAction();
                    if (LogWriter == null)
                    {
                        SweepTimerNew.Stop();
                        SweepTimer_update.Stop();
                        lbl_sweep_timer.Visible = false;
                        lbl_sweepProgress.Visible = false;
                        cb_SweepEnable.Checked = false;
                        return;
                    }
                    // The checkbox itself is disabled for the length of the sweep, so only
                    // timerNew_Tick can end it; that handler enables it again.
                    btn_apply.Enabled = false;
                    tb_freq.Enabled = false;
                    btn_config.Enabled = false;
                    btn_save_profile.Enabled = false;
                    cb_SweepEnable.Enabled = false;

                    // Set only after the log file opened.
                    uarttransferclass.IsBCMSweepEnabled = true;
                }
                else
                {
                    if (LogWriter != null)
                    {
                        // Closing flushes the rows LogWrite has written.
                        LogWriter.Close();
                    }
                    SweepSet = false;
                    WriteDetails = false;
                    btn_apply.Enabled = true;
                    tb_freq.Enabled = true;
                    btn_config.Enabled = true;
                    btn_save_profile.Enabled = true;
                    uarttransferclass.IsBCMSweepEnabled = false;
                }
                
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Turns the device date in uarttransferclass (Day, Month, Year, TZ_sec) into seconds since
        /// the start of 2000, shifted to GMT by the time-zone offset, then scales by
        /// frequency_resolution into G_PMDateTimeTicks. Returns -1 when the offset would push the
        /// count below zero, otherwise 0, including after a caught exception. Example: 1 January
        /// 2000 gives zero days; TZ_sec 3600 then returns -1, while TZ_sec -3600 gives 3600
        /// seconds.
        /// </summary>
        public int GetDateTime()
        {
            try
            {
                ushort i;
                bool leap = false;
                double days_since;
                int tz_secs;

                days_since = uarttransferclass.Day - 1;   // subtract one because the current day has not passed through to a full day         
                leap = DateTime.IsLeapYear(uarttransferclass.Year); // Calculate the change in the current year up to the current day
                // Only months before the current one are added; DaysInMonth's row is picked by the
                // leap flag and its column by month index minus one.
                for (i = 1; i < uarttransferclass.Month; i++)
                {
                    if (leap == true)
                        days_since = days_since + DaysInMonth[1, i - 1];
                    else
                        days_since = days_since + DaysInMonth[0, i - 1];
                }

                // Add the days of each full year since 2000 to the running day count
                for (i = 2000; i < uarttransferclass.Year; i++)
                {
                    leap = DateTime.IsLeapYear((int)i);
                    if (leap == true)
                        days_since = days_since + DaysInYear[1];
                    else
                        days_since = days_since + DaysInYear[0];
                }

                double seconds_in_days = days_since * (24 * 60 * 60);
                // Now you have to subtract the time zone offset in order to calibrate the time local time to GMT time
                tz_secs = Math.Abs(uarttransferclass.TZ_sec);
                // A negative offset is added and a positive one subtracted; either way the
                // absolute value in tz_secs is used.
                if (uarttransferclass.TZ_sec < 0)
                {
                    seconds_in_days += tz_secs;  // If negative then add for going into GMT time
                    if (seconds_in_days < tz_secs)
                        return -1;
                }
                else
                {
                    if (seconds_in_days < tz_secs)
                        return -1;
                    seconds_in_days -= tz_secs;  // If positive then subtract for going into GMT time
                }
                // The result is left as a double in G_PMDateTimeTicks; nothing here rounds it.
                G_PMDateTimeTicks = seconds_in_days * frequency_resolution;
                return 0;               
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return 0;
        }

        /// <summary>
        /// Fires once, one minute after the sweep starts. Unchecking the box runs the checkbox
        /// handler's stop branch, which closes the file, and the box is then enabled again. The
        /// message appears only when the countdown label was still visible, which means a sweep was
        /// running, and is_bcmopen is true.
        /// </summary>
        private void timerNew_Tick(object sender, EventArgs e)
        {
            try
            {
                SweepTimerNew.Interval = 1;
                SweepTimerNew.Stop();
                SweepTimer_update.Stop();
                // Resets the countdown so the next sweep starts from 60.
                remaining_timer = 60;
                cb_SweepEnable.Checked = false;
                cb_SweepEnable.Enabled = true;
                if (lbl_sweep_timer.Visible)
                {
                    if (m_driverclass.is_bcmopen == true)
                    {
                        MetroMessageBox.Show(this, "Sweep enabled BCM data logged and saved in Logs folder", "Log Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                lbl_sweep_timer.Visible = false;
                lbl_sweepProgress.Visible = false;
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Each tick shows the current count and then decrements it: at 60 the label reads " 60 sec
        /// remaining" and the next tick shows 59. Negative counts are shown as 0.
        /// </summary>
        private void Sweep_timer_Tick(object sender, EventArgs e)
        {
            SweepTimer_update.Interval = 1000;
            try
            {
                Invoke(new System.Action(() =>   // In order to avoid asynchronous invokation of callback function inside timer.
                {
                    if (remaining_timer < 0)
                    {
                        remaining_timer = 0;
                    }
                    lbl_sweep_timer.Text = " " + remaining_timer.ToString() + " sec remaining";
                    remaining_timer--;
                }));

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in lbl_sweep_timer update = " + ex);
            }
        }
        private void tb_TimeInterval_KeyPress(Object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Accepts the digits 0 to 9 (codes 48 to 57) and backspace (code 8); marking any other
            // key handled keeps it out of the box.
            if (!(ch >= 48 && ch <= 57) && ch != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sends 10, 11 or 12 for the first three entries; any other index, such as -1 with nothing
        /// selected, sends 0.
        /// </summary>
        private void cmb_dft_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                byte dft_num = 0;
                if (cmb_dft.SelectedIndex == 0)
                    dft_num = 10;
                else if (cmb_dft.SelectedIndex == 1)
                    dft_num = 11;
                else if (cmb_dft.SelectedIndex == 2)
                    dft_num = 12;
                uarttransferclass.BCM_SetDFTNum(dft_num);
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Only text that parses as a whole number is checked; anything else leaves the box and
        /// error untouched. Metric weight must be 20 to 300; the imperial branch checks only the
        /// upper limit of 662. A rejected value clears the box.
        /// </summary>
        private void tb_weight_Validated(object sender, EventArgs e)
        {
            try
            {
                int value;
                if (int.TryParse(tb_weight.Text, out value))
                {
                    if (rb_metrics.Checked == true)
                    {
                        if (value <= 300 && value >= 20)
                        {
                            Console.WriteLine(value);
                            errorProvider_wt.Clear();
                        }
                        else
                        {
                            errorProvider_wt.SetError(tb_weight, "Weight should be range between 20kg to 300kg");
                            tb_weight.Text = "";
                        }
                    }
                    else
                    {
                        if (value <= 662)
                        {
                            Console.WriteLine(value);
                            errorProvider_wt.Clear();
                        }
                        else
                        {
                            errorProvider_wt.SetError(tb_weight, "Weight should be range between 44lbs to 662lbs");
                            tb_weight.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// Same digit-and-backspace filter as the other numeric boxes.
        /// </summary>
        private void tb_height_ft_KeyPress(Object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;
                if (!(ch >= 48 && ch <= 57) && ch != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// Same digit-and-backspace filter as the feet box.
        /// </summary>
        private void tb_height_inch_KeyPress(Object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;
                if (!(ch >= 48 && ch <= 57) && ch != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// Feet from 3 to 9 are accepted; at exactly 9 the inches box must hold 0 or 1, otherwise
        /// both boxes are cleared. The error is shown against the inches box in every case.
        /// </summary>
        private void tb_height_ft_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int value;
                if (int.TryParse(tb_height_ft.Text, out value))
                {
                    double ft = (Convert.ToDouble(tb_height_ft.Text));                    

                    if (ft <= 9 && ft >= 3) 
                    {
                        if (ft == 9)
                        {
                            double inch = (Convert.ToDouble(tb_height_inch.Text));
                            if (inch > 1)
                            {
                                errorProvider_ht.SetError(tb_height_inch, "Height should be range between 3'0 to 9'0");
                                tb_height_inch.Text = "";
                                tb_height_ft.Text = "";
                                return;
                            }
                        }
                        Console.WriteLine(value);
                        errorProvider_ht.Clear();
                    }
                    else
                    {
                        errorProvider_ht.SetError(tb_height_inch, "Height should be range between 3'0 to 9'0");
                        tb_height_ft.Text = "";
                        tb_height_inch.Text = "";
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// Inches from 0 to 12 are accepted, except that more than 1 inch with 9 feet is rejected
        /// and clears only the inches box.
        /// </summary>
        private void tb_height_inch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int value;
                if (int.TryParse(tb_height_inch.Text, out value))
                {
                    // A blank feet box is filled with "0" before both values are read.
                    if (tb_height_ft.Text == "")
                    {
                        tb_height_ft.Text = "0";
                    }
                    double ft = (Convert.ToDouble(tb_height_ft.Text));
                    double inch = (Convert.ToDouble(tb_height_inch.Text));
                    
                    if ((inch <= 12 && inch >= 0))
                    {
                        if (ft == 9 && inch > 1)
                        {
                            errorProvider_ht.SetError(tb_height_inch, "Height should be range between 3'0 to 9'0");
                            tb_height_inch.Text = "";
                            return;
                        }
                        Console.WriteLine(value);
                        errorProvider_ht.Clear();
                    }
                    else
                    {
                        errorProvider_ht.SetError(tb_height_inch, "Height should be range between 3'0 to 9'0");
                        tb_height_inch.Text = "";
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// Whole-number ages from 5 to 100 pass; a value outside that range clears the box and sets
        /// the error on errorProvider_fm.
        /// </summary>
        private void tb_age_Validated(object sender, EventArgs e)
        {
            try
            {
                int value;
                if (int.TryParse(tb_age.Text, out value))
                {
                    if (value <= 100 && value >= 5)
                    {
                        Console.WriteLine(value);
                        errorProvider_fm.Clear();
                    }
                    else
                    {
                        errorProvider_fm.SetError(tb_age, "Age should be range between 5 to 100");
                        tb_age.Text = "";
                    }
                    if (value == 0)
                    {
                        tb_age.Text = "";
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Only text that parses as a whole number is checked. Metric height must be 91 to 277; the
        /// imperial branch accepts whole values up to 9 and rejects 9 with any fractional part.
        /// </summary>
        private void tb_height_Validated(object sender, EventArgs e)
        {
            try
            {
                int value;
                if (int.TryParse(tb_height.Text, out value))
                {
                    if (rb_metrics.Checked == true)
                    {
                        if (value <= 277 && value >= 91)
                        {
                            Console.WriteLine(value);
                            errorProvider_ht.Clear();
                        }
                        else
                        {
                            errorProvider_ht.SetError(tb_height, "Height should be range between 91cm to 277cm");
                            tb_height.Text = "";
                        }
                    }
                    else
                    {
                        double value_f = (Convert.ToDouble(tb_height.Text));
                        // The cast truncates toward zero, so valr is the whole part and the
                        // remainder below is the fraction, rounded to two places.
                        long valr = (long)value_f;
                        if (valr <= 9)
                        {
                            double valr_d_partional = value_f - valr;
                            valr_d_partional = Math.Round(valr_d_partional, 2);                        
                            if (valr == 9 && valr_d_partional >0)
                            {
                                errorProvider_ht.SetError(tb_height, "Height should be range between 3'0 to 9'0");
                                tb_height.Text = "";
                                return;                            
                            }
                            Console.WriteLine(value);
                            errorProvider_ht.Clear();
                        }
                        else
                        {
                            errorProvider_ht.SetError(tb_height, "Height should be range between 3'0 to 9'0");
                            tb_height.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        private void gb_ecg_Enter(object sender, EventArgs e)
        {

        }

        private void gb_control_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Requests an export only while BCM streaming is playing and not paused, and resets the
        /// export buffer to a tab-separated header of time and value columns for magnitude and
        /// phase.
        /// </summary>
        private void zedGraph_Module_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_bcm_playclicked && !m_Pause)
                    exporttoclipboard_BCM_Module = true;
                datatoexport_BCM_Module = "";
                datatoexport_BCM_Module += "Time(BCM Magnitude)\t BCM Magnitude\t";
                datatoexport_BCM_Module += "Time(BCM Phase)\t BCM Phase\t";
                datatoexport_BCM_Module += Environment.NewLine;
            }
            catch (Exception e) { Console.WriteLine("**** Exception occurred in zedGraph_EDA_ContextMenuExportToClipboard ****" + e.Message); }
        }

        /// <summary>
        /// Checking the box asks for a text file, offering Documents\DataLogs (created if absent)
        /// and a name with a 24-hour timestamp such as BCM_031524_141530.txt. The writer opens in
        /// append mode only after SaveRegData accepts the path. Cancelling or a rejected path
        /// unchecks the box, which re-enters this handler and disposes any earlier writer.
        /// </summary>
        private void cbSaveRawData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (cbSaveRawData.Checked)
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.RestoreDirectory = true;
                    saveFileDialog1.OverwritePrompt = true;
                    saveFileDialog1.DefaultExt = "txt";
                    // The using block disposes the dialog when the block ends.
                    using (SaveFileDialog sfd = saveFileDialog1)
                    {
                        string saveDataMyDocs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\DataLogs";
                        if (!Directory.Exists(saveDataMyDocs))
                        {
                            Directory.CreateDirectory(saveDataMyDocs);
                        }
                        sfd.InitialDirectory = saveDataMyDocs;
                        sfd.FileName = "BCM" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            if (m_cfgsupport.SaveRegData(sfd.FileName))
                            {
                                currentRawfilePath = sfd.FileName;
                                collectRawData = true;
                                SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);
                                savedata_initial = true;
                            }
                            else
                            {
                                collectRawData = false;
                                if (cbSaveRawData.Checked)
                                {
                                    cbSaveRawData.Checked = false;
                                }
                            }
                        }
                        else
                        {
                            cbSaveRawData.Checked = false;
                            collectRawData = false;
                        }
                    }
                }
                else if (!cbSaveRawData.Checked)
                {
                    collectRawData = false;
                    // Unchecking also resets SAVE_SAMPLECOUNT so the next raw-data file counts
                    // from zero.
                    SAVE_SAMPLECOUNT = 0;
                    if (SaveRawDataBuffer != null)
                    {
                        SaveRawDataBuffer.Dispose();
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Ends BCM logging and starts the file conversions in order: flags are switched to
        /// stopped, the raw M2M2 file is closed and parsed to JSON at FS_Out_FilePath, then the
        /// JSON is converted to CSV asynchronously. The status bar messages appear only when BCM
        /// streaming was playing, which is what sets is_conversion_started.
        /// </summary>
        private void No_ps_stoplogging()
        {
            is_conversion_started = false;

            M2M2CommandSerializer m2m2_instance = M2M2CommandSerializer.Instance;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                uarttransferclass.is_save_rawdata = false;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                uarttransferclass.LogLocal.IsBCM = false;
                // Marks BCM as stopping for the shared logging state that the ADXL side also
                // reads.
                uarttransferclass.LogStopLocal.IsBCM = true;

                if (!uarttransferclass.is_save_rawdata)
                {
                    if (uarttransferclass.rawdataFileWriter != null)
                    {
                        // The raw file must be closed before ParseM2M2LogFile reads it; clearing
                        // the reference keeps a second call from parsing again.
                        uarttransferclass.rawdataFileWriter.Close();
                        uarttransferclass.rawdataFileWriter = null;
                        Cursor.Current = Cursors.WaitCursor;
                        if (m_driverclass.is_bcm_playclicked)
                        {
                            toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion is in progress...";
                            is_conversion_started = true;
                            // Repaints at once so the status text shows before the synchronous
                            // parse blocks the UI thread.
                            this.Refresh(); //Manual repaint for toolStripStatus.
                        }
                        uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, TemplateViewClass.FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                        if (is_conversion_started)
                        {
                            toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion Completed.";
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }
                if (is_conversion_started)
                {
                    toolStripLoggingStatus.Text = "JSON TO CSV Conversion is in progress...";
                }
                if (m_csvwriter == null)
                    m_csvwriter = new csv_writerClass();

                logStatus = new BCMLogConversion_Delegate(m_csvwriter.Compute_Json);
                // ParseM2M2LogFile was given FS_Out_FilePath as its output, and the CSV step reads
                // that path with ".json" appended.
                string json_readfile = TemplateViewClass.FS_Out_FilePath + ".json";
                // The delegate's BeginInvoke runs Compute_Json on a thread-pool thread, and
                // CSVconversionCompleted is called on that thread when it finishes.
                async_Operation = logStatus.BeginInvoke(json_readfile, new AsyncCallback(CSVconversionCompleted), null);
                timer_status.Tick -= new EventHandler(time_Tick);
                timer_status.Tick += new EventHandler(time_Tick);
                // The status timer fires once after ten seconds; time_Tick stops it on its first
                // tick.
                timer_status.Interval = 10000;
                timer_status.Start();
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// Clears the status bar when the shared ADXL status says CSV conversion finished, and
        /// refreshes the ADXL view when the ADPD status does and an ADXL device is open. It stops
        /// timer_status on every run, so it acts once per start.
        /// </summary>
        private void time_Tick(object sender, EventArgs e)
        {
            try
            {
                m_views = ViewsMEFHandler.Instance;
                if (uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    toolStripLoggingStatus.Text = "";
                    toolStripLoggingOpen.Text = "";
                }
                if (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    if (m_driverclass.is_adxlopen)
                    {
                        m_views.Update("ADXL Device", true);
                    }
               }
                timer_status.Stop();
            }
            catch(Exception ex)
            {
                Console.WriteLine("time_tick",ex.Message);
            }
        }
        /// <summary>
        /// Called on the conversion's worker thread; it re-posts itself to the UI thread before
        /// touching controls. It sets the completed status, refreshes the ADXL view when ADPD
        /// logging is still reported in progress, and, unless Keep_CSVSubFiles is set, deletes
        /// sub-files from the output folder.
        /// </summary>
        public void CSVconversionCompleted(System.IAsyncResult R)
        {
            string Combine = "Combine";
            string SUMMARY = "Summary";
            string ADXLAPPStream = "ADXLAppStream";
            string BCMAPPStream = "BCMAppStream";
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new System.Action<System.IAsyncResult>(CSVconversionCompleted), R);
                    return;
                }
                m_views = ViewsMEFHandler.Instance;//create the instance
                if (is_conversion_started)
                {
                        toolStripLoggingStatus.Text = "JSON TO CSV Conversion Completed.";
                        uarttransferclass.adxl_logStatus = "JSON TO CSV Conversion Completed.";
                        toolStripLoggingOpen.Text = "Click to open log";
                        is_conversion_started = false;
                }
                if(uarttransferclass.adpd_logStatus == "Adxl logging in progress")
                {
                    if (m_driverclass.is_adxlopen)
                    {
                        m_views.Update("ADXL Device", true);
                    }
                }
                if (!uarttransferclass.Keep_CSVSubFiles)
                {
                    string[] Filepath = System.IO.Directory.GetFiles(TemplateViewClass.fsout);
                    foreach (string filepath_delete in Filepath)
                    {
                        if (filepath_delete != null)
                        {
                            // The match is case-insensitive on the whole path: a file such as
                            // ...\BCMAppStream.csv is kept, while any file whose path contains
                            // none of the four words is deleted.
                            if (!((filepath_delete.ToUpper().Contains(Combine.ToUpper())) || (filepath_delete.ToUpper().Contains(SUMMARY.ToUpper()))
                            || (filepath_delete.ToUpper().Contains(ADXLAPPStream.ToUpper())) || (filepath_delete.ToUpper().Contains(BCMAPPStream.ToUpper()))))
                                System.IO.File.Delete(filepath_delete); // if not the specified files then it deletes.
                        }
                        else
                        {
                            Console.WriteLine("files not available to delete");
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }                
            }
            catch (Exception ex)
            {
                Console.WriteLine("file deletion problem", ex);
            }
        }
        /// <summary>
        /// True starts BCM logging only while BCM streaming is playing; if ADXL logging is already
        /// active and playing, BCM joins it by enabling raw-data saving, otherwise BCMLogCheck is
        /// called. False either reports that ADXL logging continues or, with no ADXL logging
        /// running, runs csv_Adpd and No_ps_stoplogging; in both cases it then clears the current
        /// file name and the BCM stop flag.
        /// </summary>
        public void BCM_logging(bool status)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_ALGO_APPLICATION;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if ((status == true) && (m_driverclass.is_bcm_playclicked == true))
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.is_save_rawdata = true;
                        uarttransferclass.LogLocal.IsBCM = true;
                        if (m_driverclass.is_bcm_playclicked == true)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adxl_logStatus = "Logging Started...";
                        }
                    }
                    else
                    {
                        BCMLogCheck();
                    }
                }
                else if (status == false)
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.adxl_logStatus = "ADXL logging in progress";
                        m_driverclass.calibrationStatus("ADXL logging in progress", "", m_driverclass.MESSAGE_PAUSE);
                        toolStripLoggingStatus.Text = uarttransferclass.adxl_logStatus;
                    }
                    else
                    {
                        if (uarttransferclass.csv_Adpd != null)
                            uarttransferclass.csv_Adpd();

                        No_ps_stoplogging();
                    }
                    // BCM's logging flag is cleared only when no ADXL stop is pending in
                    // LogStopLocal.
                    if (!uarttransferclass.LogStopLocal.IsADXL)
                    {
                        uarttransferclass.LogLocal.IsBCM = false;
                    }

                    TemplateViewClass.current_FSfilename = "";
                    uarttransferclass.LogStopLocal.IsBCM = false;
                    // csv_Adpd is invoked whenever it is set, so on the branch that already called
                    // it above it runs a second time here.
                    if (uarttransferclass.csv_Adpd != null)
                        uarttransferclass.csv_Adpd();
                }
            }
            catch (Exception e) { Console.WriteLine("Exception " + e); }
        }
    }
}
