/*
 * Drives a singleton math window in which the user combines source rows, each a constant times a
 * source raised to an exponent with an optional filter and parentheses, into several stored
 * expressions and evaluates them sample by sample. Row controls sit in parallel lists indexed by
 * the two-digit suffix of their names, and every control event writes into the MathParameters at
 * expression_index. Each expression is kept as a ';'-separated snapshot that ParseExpression
 * replays when switching, adding or loading. Multi-slot samples pass through Add_DatatoSourceList,
 * Calculate_SourceResult and CalculateMathExpression into the recursive EvaluateExpression; the
 * Time View folds operators left to right in Calculate_MathOprResult().
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework;
using Newtonsoft.Json;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using MetroFramework.Forms;
using System.IO;
using Analog.AWSCloud;

namespace Analog.Views
{
    public partial class MathOperation : MetroForm
    {
        #region Private members
        /// <summary>
        /// Static filter slots visible to other views. In this class only activeFilterInst is used:
        /// CreateFilter_SingleSource builds it as the output filter, Calculate_MathOprResult()
        /// passes each Time View result through it, and the output-filter handlers also store it on
        /// the current expression as iFilter_final.
        /// </summary>
        public static IFilter activeFilter0;
        public static IFilter activeFilter1;
        public static IFilter activeFilter2;
        public static IFilter activeFilter3;
        public static IFilter activeFilterInst;
        public static IFilter activeFilterInstPPG;
        public static IFilter[] activeFilterInstSignalCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2 = new IFilter[12];
        public static IFilter[] activeFilterInstDarkCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstDarkCH2 = new IFilter[12];
        public static IFilter[] activeFilterInstLitCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstLitCH2 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH1_SPO2 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_SPO2 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH1_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH1_SPO2_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_SPO2_Log = new IFilter[12];

        /// <summary>
        /// Parallel per-row control lists. Entry i of each list belongs to the same source row,
        /// whose controls are named with the two-digit suffix i, so cmbSource03 is Cmb_Source[3].
        /// AddSourceControls appends to every list and RemoveSourceControls trims every list from
        /// the end, which keeps all their lengths equal to Math_Rowcount.
        /// </summary>
        public List<NumericUpDown> Num_Constant;
        public List<NumericUpDown> Num_Exponent;
        public List<NumericUpDown> Num_Filtertap;
        public List<MetroComboBox> Cmb_Source;
        public List<MetroComboBox> Cmb_Filter;
        public List<MetroComboBox> Cmb_Operations;
        public List<TextBox> Txt_Open;
        public List<TextBox> Txt_Close;
        public List<Panel> Panel_Control;
        /// <summary>
        /// OprEqn is the Time View preview text built by UpdateLabel; OprEqn_multislot is the last
        /// multi-slot title built by UpdateMathExpression, which ValidateMathExpression puts back
        /// into the expression combo when an edit is rejected.
        /// </summary>
        public string OprEqn;
        public string OprEqn_multislot;
        /// <summary>
        /// Copies of the first four constant boxes, rounded to their decimal places, read by
        /// UpdateLabel; constant2 and constant3 further down complete the set.
        /// </summary>
        public double constant0;
        public double constant1;

        //Casting all the references to an instance of FilterProperty JSON file in this class.
        private readonly Analog.DriverClasses.DriverClass m_driverclass = DriverClasses.DriverClass.Instance;
        /// <summary>
        /// Filter definitions (name, pass type, 3 dB cut-offs) come from this singleton's
        /// FilterPropertyList; the constructor calls InitFilterProperty before any row's filter
        /// combo is filled from it.
        /// </summary>
        private readonly FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        /// <summary>
        /// Shared transfer singleton: it receives the row count, cut-off frequencies and filter
        /// type and tap codes set here, and supplies the sampling rate, slot settings and the
        /// current tab name that routes the control events.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// One MathParameters per stored expression; math_expression, math_title and the items of
        /// cmb_Opreqn use the same indices, and AddExpression and RemoveExpression change all four
        /// together so their counts stay equal.
        /// </summary>
        public List<MathParameters> math_list = new List<MathParameters>();
        public List<string> math_expression = new List<string>();
        public List<string> math_title = new List<string>();
        /// <summary>
        /// Current number of source rows, kept equal to Math_Rowcount by AddSourceControls and
        /// RemoveSourceControls; the initial 4 matches the four rows the constructor creates.
        /// </summary>
        public int NumberofRows_Math = 4;
        public bool is_height_reduced = false;
        /// <summary>
        /// Upper bound for every row's exponent box, read from the MAXIMUM_EXPONENT application
        /// setting; Convert.ToInt16 turns a missing key, which arrives as null, into 0.
        /// </summary>
        public int maximum_exponent = Convert.ToInt16(ConfigurationManager.AppSettings["MAXIMUM_EXPONENT"]);
        bool isWindowOpen = false;
        public bool is_source_removed = false;
        /// <summary>
        /// Created during type initialisation, so the form, its four starting rows and the first
        /// expression exist before Instance is first read; closing only hides the form, so this one
        /// object is reused every time it is shown.
        /// </summary>
        private static readonly MathOperation m_instance = new MathOperation();
        /// <summary>
        /// Snapshot loaded into every expression after the first, in the layout
        /// Create_MathExpression writes: eight ';'-separated sections for constants, opening
        /// parentheses, sources, closing parentheses, exponents, filter indices, tap counts and
        /// operators. The filter and tap sections hold five entries, four rows plus the output
        /// filter, and the operator section ends with a comma, so splitting it yields an empty
        /// fourth operator for the last row.
        /// </summary>
        string default_source = "1,1,1,1;(,(,(,(;No source,No source,No source,No source;),),),);1,1,1,1;0,0,0,0,0;8,8,8,8,8;+,+,+,";
        /// <summary>
        /// Tap count given to each new row's tap box and to the output tap box in the constructor.
        /// </summary>
        int tapCount = 8;
        /// <summary>
        /// is_MSMathgraph_opened, together with the driver's play flag, blocks removing rows and
        /// loading files; is_mathexpression_changed is raised only by a user's commit in
        /// cmb_Opreqn, so programmatic selection changes don't make its SelectedIndexChanged
        /// handler switch expressions.
        /// </summary>
        public bool is_MSMathgraph_opened = false;
        public bool is_parenthesis_balanced = true;
        public bool is_mathexpression_changed = false;
        /// <summary>
        /// Multi-slot source names, duplicates allowed; AddSource_Multislot offers them
        /// de-duplicated after "No source".
        /// </summary>
        public List<string> Source_Multislot = new List<string>();
        public List<string> prev_source = new List<string>();
        /// <summary>
        /// Number of rows the Time View works with: the constructor creates this many rows, each
        /// new expression gets this many parameter rows, and the Time View source-list helpers fill
        /// only these first combos.
        /// </summary>
        public int MathSource_Timeview_Count = 4;
        /// <summary>
        /// Math_Rowcount is the counter behind the control-name suffixes; Expression_count is how
        /// many expressions are stored; expression_index selects the MathParameters that every
        /// control handler writes into.
        /// </summary>
        private int Math_Rowcount = 0;
        public int Expression_count = 0;
        public int expression_index = 0;
        /// <summary>
        /// Base names for the row controls; AddSourceControls appends the two-digit row number and
        /// getIndex reads it back from the last two characters.
        /// </summary>
        private string constant_controlname = "nupConstant";
        private string source_controlname = "cmbSource";
        private string power_controlname = "num_exponent";
        private string sourcefilter_controlname = "cmb_SourceFilter";
        private string filtertap_controlname = "nud_filtertap";
        private string operation_controlname = "cmbOperation";
        private string txtOpen_controlname = "txtOpen";
        private string txtClose_controlname = "txtClose";
        private string panel_controlname = "panel";
        /// <summary>
        /// Callbacks for other views, invoked with the index of the expression just added by
        /// AddExpression or removed by RemoveExpression; the null-conditional calls skip them while
        /// unset.
        /// </summary>
        public Remove_Mathexpression delegate_removeexpression = null;
        public Add_MathTitle delegate_addtitle = null;
        /// <summary>
        /// Pieces of the Time View preview: SourceN and OperationN hold the combos' current text,
        /// SourceNSelect is row N's rendered term and OprN adds its operator, all rebuilt by
        /// UpdateLabel.
        /// </summary>
        public string Opr1 = null;
        public string Opr2 = null;
        public string Opr3 = null;
        public string Opr4 = null;
        public string Source0 = null;
        public string Source1 = null;
        public string Source2 = null;
        public string Source3 = null;
        public string Operation0 = null;
        public string Operation1 = null;
        public string Operation2 = null;
        public string Source0Select = null;
        public string Source1Select = null;
        public string Source2Select = null;
        public string Source3Select = null;
        public double constant2 = 0;
        public double constant3 = 0;

        public delegate void Add_MathTitle(int i);
        public delegate void Remove_Mathexpression(int i);

        /// <summary>
        /// Picks the lower or the upper 3 dB cut-off in GetCutOffFrequency.
        /// </summary>
        private enum CUTOFF_BOUNDARY
        {
            LOWER,
            HIGHER
        }

        /// <summary>
        /// The mixed-case members are aliases carrying the same values as the upper-case ones, so
        /// either spelling compares equal.
        /// </summary>
        public enum MathOperationType
        {
            OPERATION0,
            OPERATION1,
            OPERATION2,
            NONE,
            // the names the ADPDCL view uses
            Operation0 = OPERATION0, Operation1 = OPERATION1, Operation2 = OPERATION2
        }

        /// <summary>
        /// Chooses whose cut-off pair SetCutOffFrequency and GetCutOffFrequency use;
        /// Source0..Source3 alias SOURCE0..SOURCE3, and Source_LiveStreaming and FILE share the
        /// general LOWER_CUTOFF/HIGHER_CUTOFF pair.
        /// </summary>
        public enum MathSourceType
        {
            SOURCE0,
            SOURCE1,
            SOURCE2,
            SOURCE3,
            SOURCE_OUTPUT,
            SOURCE_PPG,
            NONE,
            // the ADPDCL view's own live stream (its filter combo), and its names of the sources
            Source_LiveStreaming,
            FILE,
            Source0 = SOURCE0, Source1 = SOURCE1, Source2 = SOURCE2, Source3 = SOURCE3
        }

        #endregion
        /// <summary>
        /// Builds the first expression and the starting rows. AddExpression runs with
        /// Expression_count 0, so it only adds the MathParameters entry and its combo item; the row
        /// parameters are then added by the four AddSourceControls(true) calls, each of which
        /// appends one entry per list.
        /// </summary>
        public MathOperation()
        {
            InitializeComponent();
            Cmb_Source = new List<MetroComboBox>();
            Num_Exponent = new List<System.Windows.Forms.NumericUpDown>();
            Cmb_Filter = new List<MetroFramework.Controls.MetroComboBox>();
            Cmb_Operations = new List<MetroComboBox>();
            Num_Constant = new List<System.Windows.Forms.NumericUpDown>();
            Num_Filtertap = new List<System.Windows.Forms.NumericUpDown>();
            Txt_Open = new List<System.Windows.Forms.TextBox>();
            Txt_Close = new List<System.Windows.Forms.TextBox>();
            Panel_Control = new List<System.Windows.Forms.Panel>();
            // Runs before AddExpression and the row creation below, because each new row's filter
            // combo is filled from the loaded filter list.
            filter_property_inst.InitFilterProperty();
            AddExpression();
            // These collections are emptied so the entries the four rows add below start at index
            // 0, matching the controls' suffixes.
            math_list[expression_index].constantInput_lst.Clear();
            math_list[expression_index].sourceSelected_lst.Clear();
            math_list[expression_index].arithmeticOpr_lst.Clear();
            math_list[expression_index].filter_passtype_lst.Clear();
            math_list[expression_index].filterTapCount_lst.Clear();
            math_list[expression_index].iFilter_lst.Clear();
            math_list[expression_index].lower_CutOffFreq_lst.Clear();
            math_list[expression_index].higher_CutOffFre_lst.Clear();
            math_list[expression_index].open_Par.Clear();
            math_list[expression_index].close_Par.Clear();
            math_list[expression_index].open_Par_Expression.Clear();
            math_list[expression_index].close_Par_Expression.Clear();

            for (int i = 0; i < MathSource_Timeview_Count; i++)
            {
                AddSourceControls(true);
            }
            if (Cmb_Operations.Count != 0)
            {
                // Math_Rowcount is 4 at this point; the last row has no following term, so its
                // operator is hidden, yet index 0 is still selected so its handler stores a valid
                // operator in the row's list entry.
                Cmb_Operations[this.Math_Rowcount - 1].Visible = false;
                Cmb_Operations[this.Math_Rowcount - 1].SelectedIndex = 0;
            }
            // Seeds the preview constants from the new rows before UpdateLabel builds the first
            // Time View preview.
            constant0 = (double)Num_Constant[0].Value;
            constant1 = (double)Num_Constant[1].Value;
            constant2 = (double)Num_Constant[2].Value;
            constant3 = (double)Num_Constant[3].Value;
            UpdateLabel();
            // The output filter combo gets the same list as the rows, with index 0 meaning NONE,
            // and its tap box starts at the default count.
            AddFilterItems(cmb_SourceFilterFinal);
            cmb_SourceFilterFinal.SelectedIndex = 0;
            nud_filtertapFinal.Value = tapCount;
        }

        public static MathOperation Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Applies the tool tips once per category in ToolTipHandler.CATEGORY; where two categories
        /// both give text for the same control, the later category's text replaces the earlier one.
        /// </summary>
        public void ApplyToolTips()
        {
            foreach (ToolTipHandler.CATEGORY category in Enum.GetValues(typeof(ToolTipHandler.CATEGORY)))
            {
                ApplyTooltips(this, category);
            }
        }

        /// <summary>
        /// Controls without a name are skipped because tool tip text is looked up by name; tool
        /// strips go to the per-item routine since their buttons are items rather than child
        /// controls.
        /// </summary>
        private void ApplyTooltips(Control form, ToolTipHandler.CATEGORY category)
        {
            IEnumerable<Control> controls = TemplateViewClass.GetControls(form);
            foreach (Control ctrl in controls)
            {
                if (ctrl.Name != string.Empty)
                {
                    if (ctrl is ToolStrip)
                    {
                        SetToolTip_ToolStrip(ctrl, category);
                    }
                    else
                    {
                        SetToolTip_Controls(ctrl, category);
                    }
                }
            }
        }
        /// <summary>
        /// Matches only the exact types ToolStrip, MenuStrip and StatusStrip through GetType
        /// equality, so subclasses are not handled; an empty lookup result leaves the item's
        /// existing tool tip in place.
        /// </summary>
        public void SetToolTip_ToolStrip(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            if (ctrl.GetType() == typeof(ToolStrip) || ctrl.GetType() == typeof(MenuStrip) || ctrl.GetType() == typeof(StatusStrip))
            {
                foreach (ToolStripItem tsi in ((ToolStrip)ctrl).Items)
                {
                    String strTooltipname = TemplateViewClass.GetToolTipName(tsi.Name, category);
                    if (strTooltipname != string.Empty)
                    {
                        tsi.ToolTipText = strTooltipname;
                    }

                }
            }
        }
        /// <summary>
        /// An empty lookup result leaves any tool tip already set on the control.
        /// </summary>
        public void SetToolTip_Controls(Control ctrl, ToolTipHandler.CATEGORY category) //Set the tooltip for all the controls
        {
            string strTooltipname = TemplateViewClass.GetToolTipName(ctrl.Name, category);

            if (strTooltipname != string.Empty)
            {
                toolTipMath.SetToolTip(ctrl, strTooltipname);
            }

        }

        /// <summary>
        /// Appends row i's entry to every list of the current expression. Constant, exponent,
        /// operator and parentheses come from row i's controls, rounded to the boxes' decimal
        /// places; both parenthesis lists start from the box text, open_Par tracking edits and
        /// open_Par_Expression holding the last accepted value. Input and output start at 1, taps
        /// at 8, the pass type at NONE with no filter object, and both cut-offs at 0. Nothing is
        /// added when is_add is false.
        /// </summary>
        public void AddMathParameters(int i, bool is_add)
        {
            try
            {
                if (is_add)
                {
                    math_list[expression_index].constantInput_lst.Add((double)Math.Round(Num_Constant[i].Value, Num_Constant[i].DecimalPlaces));
                    math_list[expression_index].sourceSelected_lst.Add(Cmb_Source[i].Text);
                    math_list[expression_index].powerInput_lst.Add((double)Math.Round(Num_Exponent[i].Value, Num_Exponent[i].DecimalPlaces));
                    math_list[expression_index].arithmeticOpr_lst.Add(Cmb_Operations[i].Text);
                    math_list[expression_index].open_Par.Add(Txt_Open[i].Text);
                    math_list[expression_index].close_Par.Add(Txt_Close[i].Text);
                    math_list[expression_index].open_Par_Expression.Add(Txt_Open[i].Text);
                    math_list[expression_index].close_Par_Expression.Add(Txt_Close[i].Text);
                    math_list[expression_index].sourceInput_lst.Add(1);
                    math_list[expression_index].sourceOutput_lst.Add(1);
                    math_list[expression_index].filterTapCount_lst.Add(8);
                    math_list[expression_index].filter_passtype_lst.Add(FILTER_PASSTYPE.NONE);
                    math_list[expression_index].iFilter_lst.Add(null);
                    math_list[expression_index].lower_CutOffFreq_lst.Add(0);
                    math_list[expression_index].higher_CutOffFre_lst.Add(0);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddMathParameters API = " + e);
            }
        }

        #region Source controls and expressions
        /// <summary>
        /// Create one source row, name its controls by row number and bind their events
        /// </summary>
        /// <param name="is_add"></param>
        public void AddSourceControls(bool is_add)
        {
            try
            {
                // Two-digit suffix from the running row count, so the fifth row gets "04";
                // getIndex reads exactly two characters back, which ties list index and name
                // together.
                string row = Math_Rowcount.ToString("00");
                // MathSource lays the row's controls out on its own panel; this method gives them
                // names, list slots and event handlers.
                global::Analog.Views.MathOperation.MathSource source_row = new global::Analog.Views.MathOperation.MathSource();

                NumericUpDown constant = source_row.nupConstant;
                constant.Name = constant_controlname + row;
                Num_Constant.Add(constant);
                constant.KeyPress += new KeyPressEventHandler(nupConstant_KeyPress);
                constant.Validating += new CancelEventHandler(nupConstant_Validating);
                constant.ValueChanged += new EventHandler(nupConstant_ValueChanged);

                TextBox open_par = source_row.txtOpen;
                open_par.Name = txtOpen_controlname + row;
                Txt_Open.Add(open_par);
                open_par.KeyPress += new KeyPressEventHandler(tbOpen_KeyPress);
                open_par.TextChanged += new EventHandler(tb_OpenParTextChanged);

                MetroComboBox source = source_row.cmbSource;
                source.Name = source_controlname + row;
                Cmb_Source.Add(source);
                source.SelectedIndexChanged += new EventHandler(cmbSource_SelectedIndexChanged);

                TextBox close_par = source_row.txtClose;
                close_par.Name = txtClose_controlname + row;
                Txt_Close.Add(close_par);
                close_par.KeyPress += new KeyPressEventHandler(tbClose_KeyPress);
                close_par.TextChanged += new EventHandler(tb_CloseParTextChanged);

                NumericUpDown exponent = source_row.num_exponent;
                exponent.Name = power_controlname + row;
                // MathSource sets no maximum on the exponent box, so each row applies the
                // configured limit here.
                exponent.Maximum = maximum_exponent;
                Num_Exponent.Add(exponent);
                exponent.Validating += new CancelEventHandler(num_exponent_Validating);
                exponent.ValueChanged += new EventHandler(num_exponent_ValueChanged);

                MetroComboBox source_filter = source_row.cmb_SourceFilter;
                source_filter.Name = sourcefilter_controlname + row;
                Cmb_Filter.Add(source_filter);
                // The filter items are filled before the handler is attached, and the tap value
                // below is set before its handlers are attached, so these starting values raise no
                // change events.
                AddFilterItems(source_filter);
                source_filter.SelectedIndexChanged += new EventHandler(cmb_SourceFilter_SelectedIndexChanged);

                NumericUpDown filter_tap = source_row.nud_filtertap;
                filter_tap.Name = filtertap_controlname + row;
                Num_Filtertap.Add(filter_tap);
                filter_tap.Value = tapCount;
                filter_tap.Validating += new CancelEventHandler(nud_filtertap_Validating);
                filter_tap.ValueChanged += new EventHandler(nud_filtertap_ValueChanged);

                MetroComboBox operation = source_row.cmbOperation;
                operation.Name = operation_controlname + row;
                Cmb_Operations.Add(operation);
                operation.SelectedIndexChanged += new EventHandler(cmbOperation_SelectedIndexChanged);

                Panel panel = source_row.pl_source;
                panel.Name = panel_controlname + row;
                Panel_Control.Add(panel);
                // Adding the panel to the flow layout shows the row after the existing ones.
                flowLayoutPanel_source.Controls.Add(source_row.pl_source);

                // The parameter entry must exist before the filter combo's index is set, because
                // that SelectedIndexChanged handler writes into this row's slot of the current
                // expression's lists.
                AddMathParameters(Math_Rowcount, is_add);
                source_filter.SelectedIndex = 0;
                // The counters move last, so during the calls above Math_Rowcount still equalled
                // this row's index; the transfer class gets the same row count.
                Math_Rowcount++;
                NumberofRows_Math = Math_Rowcount;
                uarttransferclass.NumberofRows_Math = Math_Rowcount;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddSourceControls API: " + ex.Message);
            }
        }

        /// <summary>
        /// Remove the last source row and, if requested, its math parameters
        /// </summary>
        /// <param name="is_remove"></param>
        public void RemoveSourceControls(bool is_remove)
        {
            try
            {
                if (NumberofRows_Math != 0)
                {
                    // Only the last row can go, so the remaining controls' suffixes still equal
                    // their list indices. With is_remove false only the controls are removed and
                    // the current expression's parameter lists keep their length.
                    int last = NumberofRows_Math - 1;
                    flowLayoutPanel_source.Controls.Remove(Panel_Control[last]);
                    Panel_Control.RemoveAt(last);
                    Cmb_Source.RemoveAt(last);
                    Num_Exponent.RemoveAt(last);
                    Cmb_Filter.RemoveAt(last);
                    Cmb_Operations.RemoveAt(last);
                    Num_Constant.RemoveAt(last);
                    Num_Filtertap.RemoveAt(last);
                    Txt_Open.RemoveAt(last);
                    Txt_Close.RemoveAt(last);
                    if (is_remove)
                    {
                        MathParameters parameters = math_list[expression_index];
                        parameters.constantInput_lst.RemoveAt(last);
                        parameters.sourceSelected_lst.RemoveAt(last);
                        parameters.powerInput_lst.RemoveAt(last);
                        parameters.arithmeticOpr_lst.RemoveAt(last);
                        parameters.open_Par.RemoveAt(last);
                        parameters.close_Par.RemoveAt(last);
                        parameters.open_Par_Expression.RemoveAt(last);
                        parameters.close_Par_Expression.RemoveAt(last);
                        parameters.sourceInput_lst.RemoveAt(last);
                        parameters.sourceOutput_lst.RemoveAt(last);
                        parameters.filterTapCount_lst.RemoveAt(last);
                        parameters.filter_passtype_lst.RemoveAt(last);
                        parameters.iFilter_lst.RemoveAt(last);
                        parameters.lower_CutOffFreq_lst.RemoveAt(last);
                        parameters.higher_CutOffFre_lst.RemoveAt(last);
                    }
                    Math_Rowcount--;
                    NumberofRows_Math = Math_Rowcount;
                    uarttransferclass.NumberofRows_Math = Math_Rowcount;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Removing the Source Controls :" + ex.Message);
            }
        }

        /// <summary>
        /// Add a new math expression with the default sources
        /// </summary>
        public void AddExpression()
        {
            try
            {
                // The new entry lands at index Expression_count, with matching blank slots in
                // math_expression, the expression combo and math_title.
                MathParameters parameters = new MathParameters();
                math_list.Add(parameters);
                math_expression.Add("");
                cmb_Opreqn.Items.Add("");
                math_title.Add("");
                // Cleared before selecting the new combo item, so the SelectedIndexChanged this
                // raises does not treat it as a user's switch.
                is_mathexpression_changed = false;
                cmb_Opreqn.SelectedIndex = Expression_count;
                // expression_index still points at the expression being left, so its current
                // controls are saved as the snapshot that ParseExpression replays when it is
                // selected again.
                math_list[expression_index].math_expression_list = Create_MathExpression();
                // An enabled apply button means parenthesis edits are pending; replaying the
                // snapshot runs ValidateMathExpression, which either accepts those edits or
                // restores the last accepted parentheses before the switch.
                if (btn_applyParenthesis.Enabled)
                {
                    ParseExpression(math_list[expression_index].math_expression_list, false);
                }
                // For every expression after the first: switch to the new index, give it
                // MathSource_Timeview_Count parameter rows built from the current controls, then
                // load default_source, which resizes the visible rows to four and resets their
                // values, and notify listeners.
                if (Expression_count != 0)
                {
                    expression_index = Expression_count;
                    for (int i = 0; i < MathSource_Timeview_Count; i++)
                    {
                        AddMathParameters(i, true);
                    }
                    ParseExpression(default_source, false);
                    delegate_addtitle?.Invoke(Expression_count);
                }
                // Counted last, so Expression_count equalled the new entry's index throughout the
                // method.
                Expression_count++;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddExpression : " + ex.Message);
            }
        }

        /// <summary>
        /// Remove the last math expression and show the one before it
        /// </summary>
        public void RemoveExpression()
        {
            try
            {
                // Removes the last stored expression whichever one is selected, then selects the
                // new last one and replays its snapshot onto the controls; with one expression
                // nothing happens.
                if (Expression_count > 1)
                {
                    int last = Expression_count - 1;
                    math_list.RemoveAt(last);
                    cmb_Opreqn.Items.RemoveAt(last);
                    math_expression.RemoveAt(last);
                    math_title.RemoveAt(last);
                    delegate_removeexpression?.Invoke(last);
                    Expression_count--;
                    is_mathexpression_changed = false;
                    cmb_Opreqn.SelectedIndex = Expression_count - 1;
                    expression_index = Expression_count - 1;
                    ParseExpression(math_list[expression_index].math_expression_list, false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in RemoveExpression :" + ex.Message);
            }
        }
        #endregion

        #region Filter selection
        private void SetFilterIndex(object cmb_item, int setIndex)
        {
            MetroComboBox cmb_filter = cmb_item as MetroComboBox;
            if (cmb_filter.Items.Count > 0)
            {
                cmb_filter.SelectedIndex = setIndex;
            }
            else
            {
                cmb_filter.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Index 0 is NONE; the other entries follow FilterPropertyList order, dropping blank names
        /// and names containing PPG_BP or Biquad. Saved expressions store these positions rather
        /// than names, so a file restores the intended filters only against the same filtered list.
        /// </summary>
        private void AddFilterItems(object cmb_item)
        {
            MetroComboBox cmb_filter = cmb_item as MetroComboBox;
            try
            {
                cmb_filter.Items.Clear();
                cmb_filter.Items.Add("NONE");
                foreach (FilterPropertyClass.FilterProperty_RootObject myFilterPropertyRootObject in filter_property_inst.FilterPropertyList)
                {
                    string filter_name = myFilterPropertyRootObject.FilterProperty.FilterName;
                    if (filter_name != "")
                    {
                        if (!filter_name.Contains("PPG_BP") && !filter_name.Contains("Biquad"))
                        {
                            cmb_filter.Items.Add(filter_name);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + e);
            }
        }

        /// <summary>
        /// Handles a filter choice for one shared filter slot. NONE clears the referenced filter
        /// and disables its tap box. Any other name first copies that filter's 3 dB cut-offs into
        /// the slot for SourceType, because CreateFilter_SingleSource reads them back through
        /// GetCutOffFrequency. Outside the PPG source the ECG filter code is reset to 0 and then
        /// set again by the filter creator for the types it handles.
        /// </summary>
        public void OnFilterTypeChanged_SingleSource(string filter_name, object num_filterTap, ref IFilter activeFilter, MathSourceType SourceType)
        {
            NumericUpDown filterTap = num_filterTap as NumericUpDown;
            try
            {
                if (SourceType != MathSourceType.SOURCE_PPG)
                {
                    uarttransferclass.filterTypeECG = 0;
                }
                if (filter_name == "NONE")
                {
                    activeFilter = null;
                    filterTap.Enabled = false;
                    return;
                }
                SetCutOff_Frequency(filter_name, SourceType);
                filterTap.Enabled = true;
                CreateFilter_SingleSource(filter_name, (int)filterTap.Value, ref activeFilter, SourceType);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnFilterChanged API = " + e);
            }
        }

        /// <summary>
        /// Returns the pass type of the named filter; if several entries share the name the last
        /// one wins, and an unknown name, an unrecognised pass type or a lookup error gives NONE.
        /// </summary>
        public FILTER_PASSTYPE GetFilterType(string filter_name)
        {
            FILTER_PASSTYPE filter_type = FILTER_PASSTYPE.NONE;
            try
            {
                foreach (FilterPropertyClass.FilterProperty_RootObject myFilterPropertyRootObject in filter_property_inst.FilterPropertyList)
                {
                    if (myFilterPropertyRootObject.FilterProperty.FilterName == filter_name)
                    {
                        filter_type = GetEnum_PassType(myFilterPropertyRootObject.FilterProperty.PassType);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return filter_type;
        }

        /// <summary>
        /// The configured pass-type text must equal an enum member name exactly, for example "LPF";
        /// any other text maps to NONE.
        /// </summary>
        private FILTER_PASSTYPE GetEnum_PassType(string Filter_PassType)
        {
            FILTER_PASSTYPE filter_type = FILTER_PASSTYPE.NONE;
            if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.MOVING_AVG))
            {
                filter_type = FILTER_PASSTYPE.MOVING_AVG;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.DELAY))
            {
                filter_type = FILTER_PASSTYPE.DELAY;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.LPF))
            {
                filter_type = FILTER_PASSTYPE.LPF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BPF))
            {
                filter_type = FILTER_PASSTYPE.BPF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BSF))
            {
                filter_type = FILTER_PASSTYPE.BSF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BIQUAD))
            {
                filter_type = FILTER_PASSTYPE.BIQUAD;
            }
            return filter_type;
        }

        private string getFilterType_EnumName(FILTER_PASSTYPE filter_type)
        {
            return Enum.GetName(typeof(FILTER_PASSTYPE), filter_type);
        }

        private void SetCutOff_Frequency(string filter_name, MathSourceType SourceType)
        {
            try
            {
                foreach (FilterPropertyClass.FilterProperty_RootObject myFilterPropertyRootObject in filter_property_inst.FilterPropertyList)
                {
                    if (myFilterPropertyRootObject.FilterProperty.FilterName == filter_name)
                    {
                        if (myFilterPropertyRootObject.FilterProperty.LowFrequency_3db != "NA" && myFilterPropertyRootObject.FilterProperty.HighFrequency_3db != "NA")
                        {
                            SetCutOffFrequency(SourceType, Convert.ToDouble(myFilterPropertyRootObject.FilterProperty.LowFrequency_3db),
                                               Convert.ToDouble(myFilterPropertyRootObject.FilterProperty.HighFrequency_3db));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Stores a cut-off pair per source type. The output filter's pair goes both to the shared
        /// transfer fields and to the current expression, so each multi-slot expression keeps its
        /// own output cut-offs.
        /// </summary>
        private void SetCutOffFrequency(MathSourceType SourceType, double LowerCutOff, double HigherCutOff)
        {
            switch (SourceType)
            {
                case MathSourceType.SOURCE0:
                    uarttransferclass.LOWER_CUTOFF_Source0 = LowerCutOff;
                    uarttransferclass.HIGHER_CUTOFF_Source0 = HigherCutOff;
                    break;
                case MathSourceType.SOURCE1:
                    uarttransferclass.LOWER_CUTOFF_Source1 = LowerCutOff;
                    uarttransferclass.HIGHER_CUTOFF_Source1 = HigherCutOff;
                    break;
                case MathSourceType.SOURCE2:
                    uarttransferclass.LOWER_CUTOFF_Source2 = LowerCutOff;
                    uarttransferclass.HIGHER_CUTOFF_Source2 = HigherCutOff;
                    break;
                case MathSourceType.SOURCE3:
                    uarttransferclass.LOWER_CUTOFF_Source3 = LowerCutOff;
                    uarttransferclass.HIGHER_CUTOFF_Source3 = HigherCutOff;
                    break;
                case MathSourceType.SOURCE_OUTPUT:
                    uarttransferclass.LOWER_CUTOFF_Source_final = LowerCutOff;
                    uarttransferclass.HIGHER_CUTOFF_Source_final = HigherCutOff;
                    math_list[expression_index].lower_CutOffFreq_final = LowerCutOff;
                    math_list[expression_index].higher_CutOffFre_final = HigherCutOff;
                    break;
                case MathSourceType.SOURCE_PPG:
                    uarttransferclass.LOWER_CUTOFF_Source_PPG = LowerCutOff;
                    uarttransferclass.HIGHER_CUTOFF_Source_PPG = HigherCutOff;
                    break;
                // the views' own filter boxes (live stream, ECG): the cut-offs their filters are built with
                case MathSourceType.Source_LiveStreaming:
                case MathSourceType.FILE:
                    uarttransferclass.LOWER_CUTOFF = LowerCutOff;
                    uarttransferclass.HIGHER_CUTOFF = HigherCutOff;
                    break;
            }
        }

        /// <summary>
        /// Reads back what SetCutOffFrequency stored. For the output filter the MultiSlot View uses
        /// the current expression's own pair and other tabs the shared pair; a source type with no
        /// case here returns 0.
        /// </summary>
        private double GetCutOffFrequency(CUTOFF_BOUNDARY cutOffType, MathSourceType SourceType)
        {
            switch (SourceType)
            {
                case MathSourceType.SOURCE0:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return uarttransferclass.LOWER_CUTOFF_Source0;
                    if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return uarttransferclass.HIGHER_CUTOFF_Source0;
                    break;
                case MathSourceType.SOURCE1:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return uarttransferclass.LOWER_CUTOFF_Source1;
                    if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return uarttransferclass.HIGHER_CUTOFF_Source1;
                    break;
                case MathSourceType.SOURCE2:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return uarttransferclass.LOWER_CUTOFF_Source2;
                    if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return uarttransferclass.HIGHER_CUTOFF_Source2;
                    break;
                case MathSourceType.SOURCE3:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return uarttransferclass.LOWER_CUTOFF_Source3;
                    if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return uarttransferclass.HIGHER_CUTOFF_Source3;
                    break;
                case MathSourceType.SOURCE_OUTPUT:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                    {
                        if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                            return math_list[expression_index].lower_CutOffFreq_final;
                        return uarttransferclass.LOWER_CUTOFF_Source_final;
                    }
                    if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                    {
                        if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                            return math_list[expression_index].higher_CutOffFre_final;
                        return uarttransferclass.HIGHER_CUTOFF_Source_final;
                    }
                    break;
                case MathSourceType.SOURCE_PPG:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return uarttransferclass.LOWER_CUTOFF_Source_PPG;
                    if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return uarttransferclass.HIGHER_CUTOFF_Source_PPG;
                    break;
                case MathSourceType.Source_LiveStreaming:
                case MathSourceType.FILE:
                    if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                        return uarttransferclass.LOWER_CUTOFF;
                    if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                        return uarttransferclass.HIGHER_CUTOFF;
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds each row filter of the current expression and the output filter from the
        /// current combo and tap values, replacing the existing filter objects. A row showing NONE
        /// or a biquad gets null, since CreateFilter_MultiSource creates nothing for those and
        /// activeFilter starts out null.
        /// </summary>
        public void CreateAllFilterTypeInstance()
        {
            try
            {
                for (int i = 0; i < Cmb_Filter.Count; i++)
                {
                    IFilter activeFilter = null;
                    CreateFilter_MultiSource(Cmb_Filter[i].Text, (int)Num_Filtertap[i].Value, ref activeFilter, (short)i);
                    math_list[expression_index].iFilter_lst[i] = activeFilter;
                }
                // For the output filter the ref is the shared slot itself, so a type this creator
                // doesn't build leaves the previous activeFilterInst in place.
                CreateFilter_SingleSource(cmb_SourceFilterFinal.Text, (int)nud_filtertapFinal.Value, ref activeFilterInst, MathSourceType.SOURCE_OUTPUT);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Drops the current expression's row filters and the shared output filter; other
        /// expressions' row filters and every iFilter_final are left as they are.
        /// </summary>
        public void ResetAllFilterOnClickStop()
        {
            for (int i = 0; i < Cmb_Filter.Count; i++)
            {
                math_list[expression_index].iFilter_lst[i] = null;
            }
            activeFilterInst = null;
        }

        /// <summary>
        /// Builds a filter of the named type into activeFilter and sets the transfer class's filter
        /// type codes. Cut-offs come from GetCutOffFrequency for sourceType; a type with no case
        /// here, such as NONE or an unknown name, leaves activeFilter as it was, and BIQUAD only
        /// records codes and taps without creating an object. The ECG tap count is set to tapCount
        /// on every path that doesn't throw.
        /// </summary>
        public void CreateFilter_SingleSource(string FilterName, int tapCount, ref IFilter activeFilter, MathSourceType sourceType)
        {
            double LowerCutOffFreq = GetCutOffFrequency(CUTOFF_BOUNDARY.LOWER, sourceType);
            double HigherCutOffFreq = GetCutOffFrequency(CUTOFF_BOUNDARY.HIGHER, sourceType);
            // LOWER_CUTOFF/HIGHER_CUTOFF are the views' filter cut-offs (their biquads are built from them); the math
            // window's output filter, rebuilt at each Play, keeps its own
            if (sourceType != MathSourceType.SOURCE_OUTPUT)
            {
                uarttransferclass.LOWER_CUTOFF = LowerCutOffFreq;
                uarttransferclass.HIGHER_CUTOFF = HigherCutOffFreq;
            }
            try
            {
                switch (GetFilterType(FilterName))
                {
                    case (FILTER_PASSTYPE.MOVING_AVG):
                        {
                            activeFilter = new MovingAverageFilter();
                            activeFilter.CreateFilter(tapCount, 0.0, 0.0, 0.0);
                            uarttransferclass.filterTypeECG = 1;
                            break;
                        }
                    case (FILTER_PASSTYPE.DELAY):
                        {
                            activeFilter = new DelayUnit();
                            activeFilter.CreateFilter(tapCount, 0.0, 0.0, 0.0);
                            uarttransferclass.filterTypeECG = 2;
                            break;
                        }
                    case (FILTER_PASSTYPE.BPF):
                        {
                            // PPG band-pass filters are built with a fixed 50.0 rate argument and
                            // record their tap count for PPG; other sources use the transfer
                            // class's sampling rate.
                            if (sourceType == MathSourceType.SOURCE_PPG)
                            {
                                activeFilter = new BandPassFiter();
                                activeFilter.CreateFilter(tapCount, 50.0, LowerCutOffFreq, HigherCutOffFreq);
                                uarttransferclass.filterTypePPG = 3;
                                uarttransferclass.filterTapPPG = tapCount;
                            }
                            else
                            {
                                activeFilter = new BandPassFiter();
                                activeFilter.CreateFilter(tapCount, uarttransferclass.sampling_frequency_rate, LowerCutOffFreq, HigherCutOffFreq);
                                uarttransferclass.filterTypeECG = 3;
                            }
                            break;
                        }
                    case (FILTER_PASSTYPE.LPF):
                        {
                            // The low-pass filter takes only the lower cut-off; its upper argument
                            // is 0.
                            activeFilter = new LPF();
                            activeFilter.CreateFilter(tapCount, uarttransferclass.sampling_frequency_rate, LowerCutOffFreq, 0.0);
                            uarttransferclass.filterTypeECG = 4;
                            break;
                        }
                    case (FILTER_PASSTYPE.BSF):
                        {
                            activeFilter = new BandStopFilter();
                            activeFilter.CreateFilter(tapCount, uarttransferclass.sampling_frequency_rate, LowerCutOffFreq, HigherCutOffFreq);
                            uarttransferclass.filterTypeECG = 5;
                            break;
                        }
                    case (FILTER_PASSTYPE.BIQUAD):
                        {
                            uarttransferclass.filterTypePPG = 6;
                            uarttransferclass.filterTapPPG = tapCount;
                            // The ECG code and taps follow the biquad setting only while any of
                            // the driver's is_spo2open, is_adpdclopen or is_ecgopen flags is set.
                            if (m_driverclass.is_spo2open || m_driverclass.is_adpdclopen || m_driverclass.is_ecgopen)
                            {
                                uarttransferclass.filterTypeECG = 6;
                                uarttransferclass.filterTapECG = tapCount;
                            }
                            break;
                        }
                }
                uarttransferclass.filterTapECG = tapCount;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }
        }
        #endregion

        #region Source selection changes
        /// <summary>
        /// Maps the combo to its row through the name suffix, records the new pass type in that
        /// row's slot, which Calculate_SourceResult checks before filtering, and rebuilds the row's
        /// filter with the row's stored tap count. A name containing "Final" targets the last slot
        /// of the lists instead.
        /// </summary>
        private void OnSourceFilter_Changed(object sender)
        {
            try
            {
                ComboBox cmb_filter = sender as ComboBox;
                short index = getIndex(cmb_filter.Name);
                if (cmb_filter.Name.Contains("Final"))
                {
                    math_list[expression_index].filter_passtype_lst[math_list[expression_index].filter_passtype_lst.Count - 1] = GetFilterType(cmb_filter.Text);
                    index = (short)(math_list[expression_index].filter_passtype_lst.Count - 1);
                }
                else if (!(math_list[expression_index].sourceSelected_lst.Count < index))
                {
                    math_list[expression_index].filter_passtype_lst[index] = GetFilterType(cmb_filter.Text);
                }
                OnFilterTypeChanged_MultiSource(cmb_filter.Text, math_list[expression_index].filterTapCount_lst[index],
                                                math_list[expression_index].iFilter_lst[index], index);

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnSourceFilter_Changed API = " + e);
            }
        }

        /// <summary>
        /// activeFilter is passed by value, so the NONE branch only disables the tap box and leaves
        /// the stored filter object; filtering still stops because the pass type already recorded
        /// as NONE makes Calculate_SourceResult skip it. Other names store the row's cut-offs
        /// first, since CreateFilter_MultiSource reads them from the lists.
        /// </summary>
        public void OnFilterTypeChanged_MultiSource(string filter_name, double num_filterTap, IFilter activeFilter, short SourceIndex)
        {
            try
            {
                uarttransferclass.filterTypeECG = 0;
                if (filter_name == "NONE")
                {
                    activeFilter = null;
                    Num_Filtertap[SourceIndex].Enabled = false;
                    return;
                }
                SetCutOff_Frequency_MultiSlot(filter_name, SourceIndex);
                Num_Filtertap[SourceIndex].Enabled = true;
                CreateFilter_MultiSource(filter_name, (int)num_filterTap, ref activeFilter, SourceIndex);
                math_list[expression_index].iFilter_lst[SourceIndex] = activeFilter;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnFilterChanged API = " + e);
            }
        }
        /// <summary>
        /// Same lookup as SetCutOff_Frequency, but the cut-offs go into the current expression's
        /// per-row lists; "NA" bounds keep the row's previous values, which are 0 for a new row.
        /// </summary>
        private void SetCutOff_Frequency_MultiSlot(string filter_name, short SourceIndex)
        {
            foreach (FilterPropertyClass.FilterProperty_RootObject myFilterPropertyRootObject in filter_property_inst.FilterPropertyList)
            {
                if (myFilterPropertyRootObject.FilterProperty.FilterName == filter_name)
                {
                    if (myFilterPropertyRootObject.FilterProperty.LowFrequency_3db != "NA" && myFilterPropertyRootObject.FilterProperty.HighFrequency_3db != "NA")
                    {
                        SetCutOffFrequency_MultiSlot(SourceIndex, Convert.ToDouble(myFilterPropertyRootObject.FilterProperty.LowFrequency_3db),
                                           Convert.ToDouble(myFilterPropertyRootObject.FilterProperty.HighFrequency_3db));
                    }
                }
            }
        }
        private void SetCutOffFrequency_MultiSlot(short sourceIndex, double LowerCutOff, double HigherCutOff)
        {
            if (!(math_list[expression_index].lower_CutOffFreq_lst.Count < sourceIndex))
            {
                math_list[expression_index].lower_CutOffFreq_lst[sourceIndex] = LowerCutOff;
            }
            if (!(math_list[expression_index].higher_CutOffFre_lst.Count < sourceIndex))
            {
                math_list[expression_index].higher_CutOffFre_lst[sourceIndex] = HigherCutOff;
            }
        }
        /// <summary>
        /// Builds a row filter from the row's stored cut-offs: MOVING_AVG and DELAY ignore
        /// frequencies and LPF uses only the lower cut-off. NONE, BIQUAD and unknown names leave
        /// activeFilter as passed in, which callers here pass as null.
        /// </summary>
        public void CreateFilter_MultiSource(string FilterName, int tapCount, ref IFilter activeFilter, short SourceIndex)
        {
            double LowerCutOffFreq = math_list[expression_index].lower_CutOffFreq_lst[SourceIndex];
            double HigherCutOffFreq = math_list[expression_index].higher_CutOffFre_lst[SourceIndex];
            try
            {
                switch (GetFilterType(FilterName))
                {
                    case (FILTER_PASSTYPE.MOVING_AVG):
                        {
                            activeFilter = new MovingAverageFilter();
                            activeFilter.CreateFilter(tapCount, 0.0, 0.0, 0.0);
                            uarttransferclass.filterTypeECG = 1;
                            break;
                        }

                    case (FILTER_PASSTYPE.DELAY):
                        {
                            activeFilter = new DelayUnit();
                            activeFilter.CreateFilter(tapCount, 0, 0.0, 0.0);
                            uarttransferclass.filterTypeECG = 2;
                            break;
                        }
                    case (FILTER_PASSTYPE.BPF):
                        {
                            activeFilter = new BandPassFiter();
                            activeFilter.CreateFilter(tapCount, uarttransferclass.sampling_frequency_rate, LowerCutOffFreq, HigherCutOffFreq);
                            uarttransferclass.filterTypeECG = 3;
                            break;
                        }
                    case (FILTER_PASSTYPE.LPF):
                        {
                            activeFilter = new LPF();
                            activeFilter.CreateFilter(tapCount, uarttransferclass.sampling_frequency_rate, LowerCutOffFreq, 0.0);
                            uarttransferclass.filterTypeECG = 4;
                            break;
                        }
                    case (FILTER_PASSTYPE.BSF):
                        {
                            activeFilter = new BandStopFilter();
                            activeFilter.CreateFilter(tapCount, uarttransferclass.sampling_frequency_rate, LowerCutOffFreq, HigherCutOffFreq);
                            uarttransferclass.filterTypeECG = 5;
                            break;
                        }
                }
                uarttransferclass.filterTapECG = tapCount;

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }
        }

        /// <summary>
        /// Stores the new tap count in the row's slot and rebuilds that row's filter as a new
        /// object. The filter combo is looked up with the same index, so a row's tap box and filter
        /// combo must share a suffix; a row showing NONE ends with a null filter.
        /// </summary>
        private void OnFilterTapCountChanged(object sender)
        {
            try
            {
                NumericUpDown filterTapCount = sender as NumericUpDown;
                short index = getIndex(filterTapCount.Name);
                IFilter activeFilter = null;

                if (filterTapCount.Name.Contains("Final"))
                {
                    math_list[expression_index].filterTapCount_lst[math_list[expression_index].filterTapCount_lst.Count - 1] = (double)Math.Round(filterTapCount.Value, filterTapCount.DecimalPlaces);
                    index = (short)(math_list[expression_index].filterTapCount_lst.Count - 1);
                }
                if (!(math_list[expression_index].filterTapCount_lst.Count < index))
                {
                    math_list[expression_index].filterTapCount_lst[index] = (double)Math.Round(filterTapCount.Value, filterTapCount.DecimalPlaces);
                }

                CreateFilter_MultiSource(Cmb_Filter[index].Text, (int)math_list[expression_index].filterTapCount_lst[index], ref activeFilter, index);
                math_list[expression_index].iFilter_lst[index] = activeFilter;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnFilterTapCountChanged API = " + e);
            }
        }

        /// <summary>
        /// This and the next three handlers share one pattern: the row comes from the last two
        /// characters of the sender's name and the new value is written into that row of the
        /// current expression's lists.
        /// </summary>
        private void OnConstantParamChanged(object sender)
        {
            try
            {
                NumericUpDown constant = sender as NumericUpDown;
                short index = getIndex(constant.Name);
                if (!(math_list[expression_index].constantInput_lst.Count < index))
                {
                    math_list[expression_index].constantInput_lst[index] = (double)Math.Round(constant.Value, constant.DecimalPlaces);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnConstantParamChanged API = " + e);
            }
        }

        private void OnSourceParamChanged(object sender)
        {
            try
            {
                ComboBox source = sender as ComboBox;
                short index = getIndex(source.Name);
                if (!(math_list[expression_index].sourceSelected_lst.Count < index))
                {
                    math_list[expression_index].sourceSelected_lst[index] = source.Text;

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnSourceParamChanged API = " + e);
            }
        }

        private void OnpowerParamChanged(object sender)
        {
            try
            {
                NumericUpDown power = sender as NumericUpDown;
                short index = getIndex(power.Name);
                if (!(math_list[expression_index].powerInput_lst.Count < index))
                {
                    math_list[expression_index].powerInput_lst[index] = (double)Math.Round(power.Value, power.DecimalPlaces);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnConstantParamChanged API = " + e);
            }
        }

        private void OnArithmaticOprChanged(object sender)
        {
            try
            {
                ComboBox operation = sender as ComboBox;
                short index = getIndex(operation.Name);
                if (!(math_list[expression_index].arithmeticOpr_lst.Count < index))
                {
                    math_list[expression_index].arithmeticOpr_lst[index] = operation.Text;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnSourceParamChanged API = " + e);
            }
        }
        #endregion

        /// <summary>
        /// From available source and operation, update math expression and bind the controls
        /// </summary>
        private void UpdateMathExpression()
        {
            // Builds the multi-slot title for the current expression. A constant above 1 is
            // written before its source, 0 is written alone and hides the source, and any other
            // constant (1, 0.5, or a negative one) is left out so only the source shows; with
            // polynomial mode on, an exponent above 1 adds "^n". A "No source" row shows just its
            // constant. The row texts are then joined with their parentheses and operators.
            int open_par_index = 0;
            int sources_index = 0;
            int close_par_index = 0;
            string temp = string.Empty;
            int exp_size = 0;
            int temp_exp_size = 0;
            try
            {
                List<string> Source_items = new List<string>();
                for (int i = 0; i < NumberofRows_Math; i++)
                {
                    temp = string.Empty;
                    if (!math_list[expression_index].sourceSelected_lst[i].Contains("No source"))
                    {
                        //Add Constant
                        if (math_list[expression_index].constantInput_lst[i] > 1)
                        {
                            temp += (math_list[expression_index].constantInput_lst[i] + " ");
                        }
                        else if (math_list[expression_index].constantInput_lst[i] == 0)
                        {
                            temp += math_list[expression_index].constantInput_lst[i];
                        }
                        if (!(math_list[expression_index].constantInput_lst[i] == 0))
                        {
                            //Add source
                            temp += math_list[expression_index].sourceSelected_lst[i];

                            //Add power source
                            if (cb_Polynomial.Checked)
                            {
                                if (math_list[expression_index].powerInput_lst[i] > 1)
                                {
                                    temp += ('^' + math_list[expression_index].powerInput_lst[i].ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        temp += (math_list[expression_index].constantInput_lst[i]);
                    }
                    // An item is empty only when the source text is empty and its constant isn't
                    // written; empty items are skipped when joining but still advance all three
                    // indices, so parentheses and operators stay with their own rows.
                    Source_items.Add(temp);
                    if (temp != string.Empty)
                    {
                        exp_size++;
                    }
                }

                //Converting list to string
                temp = string.Empty;
                foreach (string sitem in Source_items)
                {
                    if (sitem == string.Empty)
                    {
                        sources_index++;
                        open_par_index++;
                        close_par_index++;
                    }
                    else if (exp_size > (temp_exp_size + 1))
                    {       //To add the space between source and operations
                        temp += (math_list[expression_index].open_Par[open_par_index++] + sitem + math_list[expression_index].close_Par[close_par_index++] + ' ' + math_list[expression_index].arithmeticOpr_lst[sources_index++] + ' ');
                        temp_exp_size++;
                    }
                    else
                    {
                        temp += (math_list[expression_index].open_Par[open_par_index++] + sitem + math_list[expression_index].close_Par[close_par_index++]);
                    }
                }
                is_mathexpression_changed = false;
                // The live parentheses are used only when they balance and no edit is pending,
                // shown by a black apply button; otherwise the title is rebuilt from the last
                // accepted parentheses. Either way the result becomes OprEqn_multislot.
                if (CheckForBalancedBracketing(temp) && btn_applyParenthesis.ForeColor == Color.Black)
                {
                    OprEqn_multislot = temp;
                }
                else
                {

                    open_par_index = 0;
                    sources_index = 0;
                    close_par_index = 0;
                    temp = string.Empty;
                    temp_exp_size = 0;
                    foreach (string sitem in Source_items)
                    {
                        if (sitem == string.Empty)
                        {
                            sources_index++;
                            open_par_index++;
                            close_par_index++;
                        }
                        else if (exp_size > (temp_exp_size + 1))
                        {       //To add the space between source and operations
                            temp += (math_list[expression_index].open_Par_Expression[open_par_index++] + sitem + math_list[expression_index].close_Par_Expression[close_par_index++]
                                                            + ' ' + math_list[expression_index].arithmeticOpr_lst[sources_index++] + ' ');
                            temp_exp_size++;
                        }
                        else
                        {
                            temp += (math_list[expression_index].open_Par_Expression[open_par_index++] + sitem + math_list[expression_index].close_Par_Expression[close_par_index++]);
                        }
                    }
                    OprEqn_multislot = temp;
                }
                // The title is shown as the expression combo's item and kept in math_title at the
                // same index.
                cmb_Opreqn.Items[expression_index] = temp;
                math_title[expression_index] = temp;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateMathExpression API = " + e);
            }
        }
        /// <summary>
        /// Check the parenthesis is equal or not
        /// </summary>
        private void CheckMathExpression()
        {
            // Builds the same text as UpdateMathExpression but always from the live parentheses,
            // and writes it only into the combo item, leaving OprEqn_multislot and math_title
            // untouched; ValidateMathExpression then checks that combo text.
            int open_par_index = 0;
            int sources_index = 0;
            int close_par_index = 0;
            string temp = string.Empty;
            int exp_size = 0;
            int temp_exp_size = 0;
            try
            {
                List<string> Source_items = new List<string>();
                for (int i = 0; i < NumberofRows_Math; i++)
                {
                    temp = string.Empty;
                    if (!math_list[expression_index].sourceSelected_lst[i].Contains("No source"))
                    {
                        //Add Constant
                        if (math_list[expression_index].constantInput_lst[i] > 1)
                        {
                            temp += (math_list[expression_index].constantInput_lst[i] + " ");
                        }
                        else if (math_list[expression_index].constantInput_lst[i] == 0)
                        {
                            temp += math_list[expression_index].constantInput_lst[i];
                        }
                        if (!(math_list[expression_index].constantInput_lst[i] == 0))
                        {
                            //Add source
                            temp += math_list[expression_index].sourceSelected_lst[i];

                            //Add power source
                            if (cb_Polynomial.Checked)
                            {
                                if (math_list[expression_index].powerInput_lst[i] > 1)
                                {
                                    temp += ('^' + math_list[expression_index].powerInput_lst[i].ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        temp += (math_list[expression_index].constantInput_lst[i]);
                    }
                    Source_items.Add(temp);
                    if (temp != string.Empty)
                    {
                        exp_size++;
                    }
                }

                //Converting list to string
                temp = string.Empty;
                foreach (string sitem in Source_items)
                {
                    if (sitem == string.Empty)
                    {
                        sources_index++;
                        open_par_index++;
                        close_par_index++;
                    }
                    else if (exp_size > (temp_exp_size + 1))
                    {       //To add the space between source and operations
                        temp += (math_list[expression_index].open_Par[open_par_index++] + sitem + math_list[expression_index].close_Par[close_par_index++]
                                                        + ' ' + math_list[expression_index].arithmeticOpr_lst[sources_index++] + ' ');
                        temp_exp_size++;
                    }
                    else
                    {
                        temp += (math_list[expression_index].open_Par[open_par_index++] + sitem + math_list[expression_index].close_Par[close_par_index++]);
                    }
                }

                is_mathexpression_changed = false;

                cmb_Opreqn.Items[expression_index] = temp;

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CheckMathExpression API = " + e);
            }
        }
        /// <summary>
        /// Turns every stored expression into numeric text for EvaluateExpression. Each row's
        /// current output replaces its source, wrapped in the row's accepted parentheses and
        /// followed by its operator except on the last row. Outputs 2, 3, 4, 5 with "(" on row 0,
        /// ")" on row 1 and operators +, *, - give "(2 + 3) * 4 - 5", which evaluates to 15.
        /// </summary>
        public void CalculateMathExpression()
        {
            try
            {
                for (int i = 0; i < math_list.Count; i++)
                {
                    int sources_index = 0;
                    int open_par_index = 0;
                    int close_par_index = 0;
                    string temp = string.Empty;
                    List<string> Source_result = new List<string>();

                    for (int j = 0; j < math_list[i].sourceSelected_lst.Count; j++)
                    {
                        temp = string.Empty;
                        //result Source check
                        temp += (math_list[i].sourceOutput_lst[j].ToString("0." + new string('#', 339)));
                        if (temp != string.Empty)
                        {
                            Source_result.Add(temp);
                        }
                    }

                    temp = string.Empty;
                    foreach (string sitem in Source_result)
                    {
                        if (sitem == string.Empty)
                        {
                            sources_index++;
                            open_par_index++;
                            close_par_index++;
                        }
                        else if (Source_result.Count > (sources_index + 1))
                        {   //To add the space between source and operations
                            temp += (math_list[i].open_Par_Expression[open_par_index++] + sitem + math_list[i].close_Par_Expression[close_par_index++]
                                                        + ' ' + math_list[i].arithmeticOpr_lst[sources_index++] + ' ');
                        }
                        else
                        {
                            temp += (math_list[i].open_Par_Expression[open_par_index++] + sitem + math_list[i].close_Par_Expression[close_par_index++]);
                        }
                    }
                    math_expression[i] = temp;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CalculateMathExpression API = " + e);
            }
        }

        /// <summary>
        /// Reads the row number from the last two characters of a control name, so "cmbSource07"
        /// gives 7. Int16.TryParse sets 0 when those characters aren't digits, so a name like
        /// nud_filtertapFinal yields 0 and the callers' "Final" branches replace it.
        /// </summary>
        private short getIndex(string ctrlText)
        {
            short index = -1;
            string num = ctrlText.Substring(ctrlText.Length - 2);
            Int16.TryParse(num, out index);
            return (index);
        }

        /// <summary>
        /// Assigning the multi plot data source values to math source
        /// </summary>
        /// <param name="Multi_plotData"></param>
        /// <param name="CH1_buff"></param>
        /// <param name="CH2_buff"></param>
        public void Add_DatatoSourceList(bool[] Multi_plotData, double[] CH1_buff, double[] CH2_buff)
        {
            // Copies one sample per source into sourceInput_lst for every stored expression. The
            // plotted-flag array holds six flags per slot and each channel buffer three values per
            // slot, with offsets from getSourceDataIndex: a source containing "S2" at slot index 2
            // checks flag 2*6+4 = 16 and reads buffer entry 2*3+1 = 7.
            int slot_index = 0;
            int data_index = 0;
            int channel_index = 0;
            try
            {
                double[] ch_buff;
                for (int expressioncount = 0; expressioncount < math_list.Count; expressioncount++)
                {
                    for (int i = 0; i < math_list[expressioncount].sourceSelected_lst.Count; i++)
                    {
                        if (!math_list[expressioncount].sourceSelected_lst[i].Contains("No source"))
                        {
                            slot_index = getSlotIndex(math_list[expressioncount].sourceSelected_lst[i]);
                            // The two offsets are declared outside the loops, so a source
                            // containing none of the known tokens reuses the previous source's
                            // offsets, 0 for the first one.
                            getSourceDataIndex(math_list[expressioncount].sourceSelected_lst[i], ref data_index, ref channel_index);
                            // Any source name containing '1' reads the first channel buffer, every
                            // other name the second.
                            ch_buff = getChannelDataBuffer(math_list[expressioncount].sourceSelected_lst[i], CH1_buff, CH2_buff);
                            // An inactive or low-power slot, or a series that isn't plotted,
                            // leaves the row's previous input in place, so that source holds its
                            // last value.
                            if (uarttransferclass.cl_settings.active_slot[slot_index] && !(uarttransferclass.cl_settings.low_power[slot_index]))
                            {
                                if (Multi_plotData[slot_index * 6 + data_index])
                                {
                                    math_list[expressioncount].sourceInput_lst[i] = ch_buff[slot_index * 3 + channel_index];
                                }
                            }
                        }
                        else
                        {
                            // A "No source" row gets input 1, so Calculate_SourceResult makes its
                            // output equal to its constant and it acts as a constant term.
                            math_list[expressioncount].sourceInput_lst[i] = 1;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Add_DatatoSourceList API = " + e);
            }
        }

        /// <summary>
        /// Final result of each source
        /// </summary>
        public void Calculate_SourceResult()
        {
            // Computes each row's output as constant × input^exponent, so constant 2, input 3 and
            // exponent 2 give 18, then passes it through the row's filter when its pass type isn't
            // NONE and a filter object exists. It sits between Add_DatatoSourceList, which
            // supplies the inputs, and CalculateMathExpression, which reads these outputs.
            try
            {
                for (int expressioncount = 0; expressioncount < math_list.Count; expressioncount++)
                {
                    for (int i = 0; i < math_list[expressioncount].sourceSelected_lst.Count; i++)
                    {
                        math_list[expressioncount].sourceOutput_lst[i] = (math_list[expressioncount].constantInput_lst[i]
                           * Math.Pow((math_list[expressioncount].sourceInput_lst[i]), math_list[expressioncount].powerInput_lst[i]));

                        if (math_list[expressioncount].filter_passtype_lst[i] != FILTER_PASSTYPE.NONE)
                        {
                            if (math_list[expressioncount].iFilter_lst[i] != null)
                            {
                                math_list[expressioncount].sourceOutput_lst[i] = math_list[expressioncount].iFilter_lst[i].ProcessSample(math_list[expressioncount].sourceOutput_lst[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Calculate_SourceResult API = " + e);
            }
        }
        /// <summary>
        /// Math result for single source timeview math plot
        /// </summary>
        /// <returns></returns>
        public double Calculate_MathOprResult()
        {
            // Time View result for the current expression, folded strictly left to right with no
            // precedence: start from the first output, then apply operator k with output k+1.
            // Outputs 2, 3, 4, 5 with +, *, - give ((2 + 3) * 4) - 5 = 15. The counter check skips
            // the operator list's last entry, which belongs to the last row and has no output
            // after it.
            double Math_result = 0;
            int i = 0;
            double temp = 0;
            try
            {
                Math_result = math_list[expression_index].sourceOutput_lst[i++];
                int count = math_list[expression_index].arithmeticOpr_lst.Count;
                foreach (string opr in math_list[expression_index].arithmeticOpr_lst)
                {
                    if (count != i) //Avoid the last index element to be multiplied
                    {
                        switch (opr)
                        {
                            case "+":
                                {
                                    temp = math_list[expression_index].sourceOutput_lst[i++];
                                    Math_result += temp;
                                    break;
                                }
                            case "-":
                                {
                                    temp = math_list[expression_index].sourceOutput_lst[i++];
                                    Math_result -= temp;
                                    break;

                                }
                            case "*":
                                {
                                    temp = math_list[expression_index].sourceOutput_lst[i++];
                                    Math_result *= temp;
                                    break;

                                }
                            case "/":
                                {
                                    temp = math_list[expression_index].sourceOutput_lst[i++];
                                    Math_result /= temp;
                                    // A division by zero, or any quotient that is infinite or NaN,
                                    // replaces the running result with 1 and the fold continues;
                                    // the '^' case below does the same.
                                    if (double.IsInfinity(Math_result) || double.IsNaN(Math_result))
                                    {
                                        Math_result = 1;
                                    }
                                    break;
                                }
                            case "^":
                                {
                                    temp = math_list[expression_index].sourceOutput_lst[i++];
                                    Math_result = Math.Pow(Math_result, temp);
                                    if (double.IsInfinity(Math_result) || double.IsNaN(Math_result))
                                    {
                                        Math_result = 1;
                                    }
                                    break;
                                }
                        }
                    }
                }
                // The output filter runs only while the chosen output pass type isn't NONE and a
                // filter object exists; the value is then rounded to two decimals, so 15.456
                // becomes 15.46.
                if (TemplateViewClass.eFilter_PassType != FILTER_PASSTYPE.NONE)
                {
                    if (activeFilterInst != null)
                    {
                        Math_result = activeFilterInst.ProcessSample(Math_result);
                    }
                }
                Math_result = Math.Round(Math_result, 2);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Calculate_MathOprResult API = " + e);
            }
            return Math_result;
        }


        /// <summary>
        /// Math result for multislot plot
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double Calculate_MathOprResult(string expression, int index)
        {
            // Multi-slot result for expression index: evaluates its numeric text, which yields 0
            // on a syntax error, then applies that expression's own output filter when its pass
            // type isn't NONE and an object exists. No rounding is applied here, unlike the Time
            // View result.
            double result = 0;
            result = CalculateExpression(expression);
            if (math_list[index].filter_passtype_final != FILTER_PASSTYPE.NONE)
            {
                if (math_list[index].iFilter_final != null)
                {
                    result = math_list[index].iFilter_final.ProcessSample(result);
                }
            }
            return result;
        }

        /// <summary>
        /// To get the plot data
        /// </summary>
        /// <param name="sourceSelected"></param>
        /// <param name="CH1_buff"></param>
        /// <param name="CH2_buff"></param>
        /// <returns></returns>
        private double[] getChannelDataBuffer(string sourceSelected, double[] CH1_buff, double[] CH2_buff)
        {
            double[] ch_buff;
            if (sourceSelected.Contains("1"))
            {
                ch_buff = CH1_buff;
            }
            else
            {
                ch_buff = CH2_buff;
            }
            return ch_buff;
        }

        /// <summary>
        /// To get the slot index of source
        /// </summary>
        /// <param name="sourceSelected"></param>
        /// <returns></returns>
        private int getSlotIndex(string sourceSelected)
        {
            // The slot comes from the last character of the source name, mapped by the transfer
            // class's GetSlot and shifted down by one to a zero-based index.
            string slot = sourceSelected.Substring(sourceSelected.Length - 1);
            int slot_index = (int)uarttransferclass.GetSlot(slot) - 1;
            return slot_index;
        }

        /// <summary>
        /// To get the data slot index and channel slot index value
        /// </summary>
        /// <param name="sourceSelected"></param>
        /// <param name="dataIndex"></param>
        /// <param name="channelIndex"></param>
        private void getSourceDataIndex(string sourceSelected, ref int dataIndex, ref int channelIndex)
        {
            // Maps the tokens D1, S1, L1, D2, S2, L2 to plotted-flag offsets 0 to 5 and
            // channel-buffer offsets 0, 1, 2, 0, 1, 2; the two halves share buffer offsets and
            // differ only in the buffer getChannelDataBuffer picks. Tokens are tried in this order
            // and the first match wins; with no match the refs keep their values.
            if (sourceSelected.Contains("D1"))
            {
                dataIndex = 0;
                channelIndex = 0;
            }
            else if (sourceSelected.Contains("S1"))
            {
                dataIndex = 1;
                channelIndex = 1;
            }
            else if (sourceSelected.Contains("L1"))
            {
                dataIndex = 2;
                channelIndex = 2;
            }
            else if (sourceSelected.Contains("D2"))
            {
                dataIndex = 3;
                channelIndex = 0;
            }
            else if (sourceSelected.Contains("S2"))
            {
                dataIndex = 4;
                channelIndex = 1;
            }
            else if (sourceSelected.Contains("L2"))
            {
                dataIndex = 5;
                channelIndex = 2;
            }
        }
        /// <summary>
        /// To enable or disable the Polynomial control
        /// </summary>
        /// <param name="is_enable"></param>
        public void EnablePolynomial(bool is_enable)
        {
            // Switches between the polynomial layout, with tool strip, polynomial check box,
            // expression combo and its add/remove buttons, and the plain text preview.
            // is_height_reduced records that the form has already been shortened by the tool
            // strip's height, so the shrink isn't applied twice in a row. Changing
            // cb_Polynomial.Checked here raises its handler, which rebuilds the operator lists and
            // exponent states.
            try
            {
                if (is_enable && is_height_reduced)
                {
                    flowLayoutPanel_MathOperation.Height = flowLayoutPanel_MathOperation.Height + toolStripMath.Height;
                    this.Height = this.Height + toolStripMath.Height;
                    is_height_reduced = false;
                }
                else
                {
                    if (!is_height_reduced)
                    {
                        flowLayoutPanel_MathOperation.Height = flowLayoutPanel_MathOperation.Height - toolStripMath.Height;
                        this.Height = this.Height - toolStripMath.Height;
                        is_height_reduced = true;
                    }
                }
                toolStripMath.Visible = is_enable;
                cb_Polynomial.Checked = is_enable;
                cb_Polynomial.Enabled = is_enable;
                cb_Polynomial.Visible = is_enable;
                cmb_Opreqn.Visible = is_enable;
                btn_AddExpression.Visible = is_enable;
                btn_RemoveExpression.Visible = is_enable;
                tbOprEqn.Visible = !(is_enable);
                flowLayoutPanel_source.AutoScroll = is_enable;
                if (is_enable)
                {
                    // The fourth row's operator is shown only when there are more than four rows;
                    // with exactly four it belongs to the last row and stays hidden.
                    if (!(Cmb_Operations.Count == 4))
                        Cmb_Operations[3].Visible = true;
                }
                else
                {
                    Cmb_Operations[3].Visible = false;
                }

                foreach (TextBox textbox in Txt_Open)
                {
                    textbox.Enabled = is_enable;
                }
                foreach (TextBox textbox in Txt_Close)
                {
                    textbox.Enabled = is_enable;
                }
                flowLayoutPanel_source.Invalidate();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in EnablePolynomial API = " + e);
            }
        }

        /// <summary>
        /// Calculating the Multislot math result
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private double CalculateExpression(string expression)
        {
            // Any format or evaluation error is logged and the result becomes 0, so a malformed
            // expression plots as zero rather than breaking the caller's loop.
            double result = 0.0d;
            try
            {
                result = EvaluateExpression(expression);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculating Expression Result: " + ex.Message);
            }

            return result;
        }
        /// <summary>
        /// Evaluates the given expression. Expression may contain these operators:
        /// 1. Sine, cosine, tangent, square roots (sin, cos, tan, sqrt)
        /// 2. Powers (^)
        /// 3. Unary minus (-)
        /// 4. Multiply and divide (*, /)
        /// 5. Modulus (%)
        /// 6. Addition and subtraction (+, -).
        /// </summary>
        /// <param name="expression"></param>
        /// <exception cref="System.FormatException">If the expression has a syntax 
        /// error or is missing parenthesis, an exception is thrown with a description
        /// of the problem</exception>
        private double EvaluateExpression(string expression)
        {
            // Evaluates by splitting: it finds the operator outside parentheses with the lowest
            // precedence and evaluates both sides recursively. Ties go to the rightmost operator,
            // which makes operators left-associative, so "8-3-2" splits at the second '-' into
            // (8-3)-2 = 3. Without such an operator it strips enclosing parentheses, a leading
            // sign or a sin/cos/tan/sqrt call, and otherwise parses a number.
            int min_precedence = 0;
            int pos_of_min_precedence = 0;

            // All spaces are removed first, so the " + " spacing CalculateMathExpression inserts
            // has no effect on positions or parsing.
            var expr = expression.Replace(" ", "");
            int length = expr.Length;

            if (length == 0) return 0;

            // unmatched is true at the start and after any operator or '(', marking a following
            // '+' or '-' as a sign rather than a binary operator; in "2*-3" the '-' is not
            // recorded, the split happens at '*', and the right side "-3" is negated later, giving
            // -6.
            bool unmatched = true;
            MathOperation.Precedence precedence_so_far = MathOperation.Precedence.None;

            int paren_balancer = 0;
            for (int i = 0; i < length; i++)
            {
                string next_char = expr.Substring(i, 1);
                bool op_here = false;

                if (next_char == " ")
                    continue;

                if (next_char == "(")
                {
                    ++paren_balancer;
                    op_here = true;
                }
                else if (next_char == ")")
                {
                    // A ')' sets op_here to false, so a sign right after a closing parenthesis
                    // counts as binary, as in "(1)-2".
                    --paren_balancer;
                    op_here = false;
                    if (paren_balancer < 0) throw new FormatException("Too many close parentheses in '" + expression + "'");
                }
                else if (paren_balancer == 0)      // Not inside parentheses
                {
                    if (next_char == "^" || next_char == "*" || next_char == "/" || next_char == "\\" || next_char == "%" || next_char == "+" || next_char == "-")
                    {
                        op_here = true;

                        switch (next_char)
                        {
                            // Each case moves the split when the operator's level is at or below
                            // the lowest seen so far. "2^3^2" therefore splits at the second '^'
                            // into (2^3)^2 = 64; '/' shares the Times level with '*', and '%' sits
                            // below both, so "6*4%5" splits at '%' into (6*4)%5 = 4.
                            case "^":
                                if (precedence_so_far >= MathOperation.Precedence.Power)
                                {
                                    precedence_so_far = MathOperation.Precedence.Power;
                                    pos_of_min_precedence = i;
                                }
                                break;
                            case "*":
                                if (precedence_so_far >= MathOperation.Precedence.Times)
                                {
                                    precedence_so_far = MathOperation.Precedence.Times;
                                    pos_of_min_precedence = i;
                                }
                                break;
                            case "/":
                                if (precedence_so_far >= MathOperation.Precedence.Times)
                                {
                                    precedence_so_far = MathOperation.Precedence.Times;
                                    pos_of_min_precedence = i;
                                }
                                break;
                            case "%":
                                if (precedence_so_far >= MathOperation.Precedence.Modulus)
                                {
                                    precedence_so_far = MathOperation.Precedence.Modulus;
                                    pos_of_min_precedence = i;
                                }
                                break;
                            case "+":
                            case "-":
                                if (!unmatched && (precedence_so_far >= MathOperation.Precedence.Plus))
                                {
                                    precedence_so_far = MathOperation.Precedence.Plus;
                                    pos_of_min_precedence = i;
                                }
                                break;
                        }
                    }
                }
                unmatched = op_here;
            }
            // A missing ')' is caught here after the scan; an extra ')' was already rejected
            // inside the loop as soon as the count went negative.
            if (paren_balancer != 0)
            {
                throw new FormatException("Missing close parenthesis in '" + expression + "'");
            }

            // See if this is an operator.
            if (precedence_so_far < MathOperation.Precedence.None)
            {
                string left, right;

                // Get the arguments.
                left = expr.Substring(0, pos_of_min_precedence);
                right = expr.Substring(pos_of_min_precedence + 1);
                switch (expr.Substring(pos_of_min_precedence, 1))
                {
                    case "^":
                        return Math.Pow(EvaluateExpression(left), EvaluateExpression(right));
                    case "*":
                        return EvaluateExpression(left) * EvaluateExpression(right);
                    case "/":
                        return EvaluateExpression(left) / EvaluateExpression(right);
                    case "%":
                        return EvaluateExpression(left) % EvaluateExpression(right);
                    case "+":
                        return EvaluateExpression(left) + EvaluateExpression(right);
                    case "-":
                        return EvaluateExpression(left) - EvaluateExpression(right);
                }
            }

            // See if the entire expression is wrapped in parentheses.
            if (expr.StartsWith("(") && expr.EndsWith(")"))
            {
                // Return the value of the contents of the parentheses.
                return EvaluateExpression(expr.Substring(1, length - 2));
            }
            else if (expr.StartsWith("-"))
            {
                // Return the negative of the rest of the expression.
                return -EvaluateExpression(expr.Substring(1));
            }
            else if (expr.StartsWith("+"))
            {
                // Positive this: Return the rest of the expression.
                return EvaluateExpression(expr.Substring(1));
            }

            // See if this is a function.
            if (length > 5 && expr.EndsWith(")"))
            {
                // See if it starts with a function name.
                int paren_pos = expr.IndexOf("(");
                // A name must precede the first '(' and the text must end with ')' and be longer
                // than five characters; fargs is everything between them, so "sqrt(16)" gives name
                // sqrt, argument 16 and result 4. Names are compared in lower case, and an unknown
                // name falls through to number parsing and fails there.
                if (paren_pos > 0)
                {
                    string fname = expr.Substring(0, paren_pos);
                    string fargs = expr.Substring(paren_pos + 1, length - paren_pos - 2);

                    switch (fname.ToLower())
                    {
                        case "sin":
                            return Math.Sin(EvaluateExpression(fargs));
                        case "cos":
                            return Math.Cos(EvaluateExpression(fargs));
                        case "tan":
                            return Math.Tan(EvaluateExpression(fargs));
                        case "sqrt":
                            return Math.Sqrt(EvaluateExpression(fargs));
                    }
                }
            }

            // See if it is in fact a number.
            try
            {
                // Whatever remains must be a plain number; otherwise a FormatException quoting the
                // expression passed to this call is thrown, which CalculateExpression turns into
                // 0.
                return double.Parse(expr);
            }
            catch (Exception)
            {
                // Not a number.
                throw new FormatException("Error evaluating '" + expression +
                    "' as a constant.");
            }
        }
        #region Private helper class

        /// <summary>
        /// Lower values bind more loosely: the parser splits at the lowest value found outside
        /// parentheses, and None, the highest, means no operator was seen.
        /// </summary>
        private enum Precedence
        {
            None = 11,       // Not an operator.
            Unary = 10,      // Unary negation.
            Power = 9,       // Exponentiation.
            Times = 8,       // Multiplication.
            Div = 7,         // Division.
            Modulus = 6,
            Plus = 5,        // Addition.
        }
        #endregion

        public bool IsWindowOpen
        {
            get { return isWindowOpen; }
            set { isWindowOpen = value; }
        }

        /// <summary>
        /// Closing is cancelled and the form only hidden, with the open flags cleared, so the
        /// singleton keeps its rows, expressions and filters for the next time it is shown.
        /// </summary>
        private void MathOperation_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            m_driverclass.is_operationopen = false;
            IsWindowOpen = false;
            this.Hide();
        }
        /// <summary>
        /// Update the label text for equation preview
        /// </summary>
        public void UpdateLabel()
        {
            #region UpdateLabel
            // Builds the Time View preview from the first four rows. A "No source" row shows its
            // constant unless it is 0; a real source shows alone for constant 1, not at all for 0,
            // and as "constant source" otherwise. SA_Ch1 with constant 1 and "+", then SA_Ch2 with
            // constant 2 and "-", then two empty rows build "SA_Ch1 + 2 SA_Ch2 - ", whose trailing
            // "- " is trimmed.
            if (Source0 == "No source")
            {
                if (constant0 == 0)
                    Source0Select = "";
                else
                    Source0Select = constant0.ToString() + " ";
            }
            else
            {
                if (constant0 == 1)
                    Source0Select = Source0 + " ";
                else if (constant0 == 0)
                    Source0Select = "";
                else
                    Source0Select = constant0.ToString() + " " + Source0 + " ";
            }

            if (Source1 == "No source")
            {
                if (constant1 == 0)
                    Source1Select = "";
                else
                    Source1Select = constant1.ToString() + " ";
            }
            else
            {
                if (constant1 == 1)
                    Source1Select = Source1 + " ";
                else if (constant1 == 0)
                    Source1Select = "";
                else
                    Source1Select = constant1.ToString() + " " + Source1 + " ";
            }

            if (Source2 == "No source")
            {
                if (constant2 == 0)
                    Source2Select = "";
                else
                    Source2Select = constant2.ToString() + " ";
            }
            else
            {
                if (constant2 == 1)
                    Source2Select = Source2 + " ";
                else if (constant2 == 0)
                    Source2Select = "";
                else
                    Source2Select = constant2.ToString() + " " + Source2 + " ";
            }

            if (Source3 == "No source")
            {
                if (constant3 == 0)
                    Source3Select = "";
                else
                    Source3Select = constant3.ToString() + " ";
            }
            else
            {
                if (constant3 == 1)
                    Source3Select = Source3 + " ";
                else if (constant3 == 0)
                    Source3Select = "";
                else
                    Source3Select = constant3.ToString() + " " + Source3 + " ";
            }

            #region Operation Update
            // An operator follows only a row that produced text, so a dropped row drops its
            // operator too; the fourth row never takes one.
            if (Source0Select != "")
                Opr1 = Source0Select + Operation0 + " ";
            else
                Opr1 = "";

            if (Source1Select != "")
                Opr2 = Source1Select + Operation1 + " ";
            else
                Opr2 = "";

            if (Source2Select != "")
                Opr3 = Source2Select + Operation2 + " ";
            else
                Opr3 = "";

            if (Source3Select != "")
                Opr4 = Source3Select;
            else
                Opr4 = "";
            #endregion

            OprEqn = Opr1 + Opr2 + Opr3 + Opr4;
            // Only one trailing operator is trimmed, which covers the last non-empty row being
            // followed by empty rows.
            if ((OprEqn.EndsWith("+ ")) || (OprEqn.EndsWith("- ")) || (OprEqn.EndsWith("* ")) || (OprEqn.EndsWith("/ ")) || (OprEqn.EndsWith("^ ")))
            {
                OprEqn = OprEqn.Remove(OprEqn.Length - 2, 2);
            }

            tbOprEqn.Text = OprEqn;
            #endregion

        }

        #region Filter events
        private void nud_filtertap_ValueChanged(object sender, EventArgs e)
        {
            OnFilterTapCountChanged(sender);
        }
        /// <summary>
        /// Rebuilds the shared output filter with the new tap count and stores both the count and
        /// the new filter object on the current expression, so the Time View and multi-slot output
        /// filters use the same object.
        /// </summary>
        private void nud_filtertapFinal_ValueChanged(object sender, EventArgs e)
        {
            CreateFilter_SingleSource(cmb_SourceFilterFinal.Text, (int)nud_filtertapFinal.Value, ref activeFilterInst, MathSourceType.SOURCE_OUTPUT);
            math_list[expression_index].filterTapCount_final = (double)Math.Round(nud_filtertapFinal.Value, nud_filtertapFinal.DecimalPlaces);
            math_list[expression_index].iFilter_final = activeFilterInst;
        }

        private void cmb_SourceFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSourceFilter_Changed(sender);
            pnlMain.Select();
        }
        /// <summary>
        /// The chosen pass type goes to TemplateViewClass.eFilter_PassType, which gates the Time
        /// View output filter, and to the current expression's filter_passtype_final, which gates
        /// its multi-slot output filter; the filter built into activeFilterInst is then shared with
        /// that expression. Choosing NONE nulls activeFilterInst and so also clears the
        /// expression's iFilter_final.
        /// </summary>
        private void cmb_SourceFilterFinal_SelectedIndexChanged(object sender, EventArgs e)
        {
            TemplateViewClass.eFilter_PassType = GetFilterType(cmb_SourceFilterFinal.Text);
            math_list[expression_index].filter_passtype_final = TemplateViewClass.eFilter_PassType;
            OnFilterTypeChanged_SingleSource(cmb_SourceFilterFinal.Text, nud_filtertapFinal, ref activeFilterInst, MathSourceType.SOURCE_OUTPUT);
            math_list[expression_index].iFilter_final = activeFilterInst;
            pnlMain.Select();
        }
        /// <summary>
        /// Typing can leave the displayed text out of step with Value; when the box loses focus a
        /// blank or different text is reset to Value's text.
        /// </summary>
        private void nud_filtertap_Validating(object sender, CancelEventArgs e)
        {
            NumericUpDown nup = sender as NumericUpDown;
            if (nup.Text == string.Empty || nup.Text != nup.Value.ToString())
            {
                nup.Text = nup.Value.ToString();
            }
        }

        #endregion
        #region Polynomial events
        /// <summary>
        /// Each row's operator list is rebuilt with '^' added to the four basic operators, keeping
        /// a row's choice while it is still listed. Exponent boxes are enabled only in polynomial
        /// mode, and turning the mode off resets each to 1, so powers stop affecting the results.
        /// </summary>
        private void cb_Polynomial_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                string[] items;
                bool enable = false;
                int value = 1;
                items = new string[] {"+",
                           "-",
                           "*",
                           "/",
                           "^"};

                if (cb_Polynomial.Checked)
                {
                    enable = true;
                }
                else
                {
                    enable = false;
                }
                foreach (MetroComboBox cmb in Cmb_Operations)
                {
                    Update_operations(cmb, items);
                }
                foreach (NumericUpDown nud in Num_Exponent)
                {
                    Update_ExponentState(nud, enable, value);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// If the shown operator isn't among the new items, the first item, "+", is selected, which
        /// raises the operation handler and updates the row's stored operator.
        /// </summary>
        public void Update_operations(MetroComboBox control, string[] items)
        {
            try
            {
                control.Items.Clear();
                control.Items.AddRange(items);
                if (!control.Items.Contains(control.Text))
                {
                    control.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The value argument is applied only while polynomial mode is off.
        /// </summary>
        public void Update_ExponentState(NumericUpDown control, bool state, int value)
        {
            control.Enabled = state;
            if (!cb_Polynomial.Checked)
            {
                control.Value = value;
            }
        }

        public void Update_ParenthesesState(bool state)
        {
            foreach (TextBox textbox in Txt_Open)
            {
                textbox.Enabled = state;
            }
            foreach (TextBox textbox in Txt_Close)
            {
                textbox.Enabled = state;
            }

        }
        #endregion

        #region Combo box events
        /// <summary>
        /// Same resynchronisation of displayed text and Value as for the tap boxes, applied to the
        /// exponent boxes.
        /// </summary>
        private void num_exponent_Validating(object sender, CancelEventArgs e)
        {
            var num_exp = ((NumericUpDown)(sender));
            if (num_exp.Text == string.Empty || num_exp.Text != num_exp.Value.ToString())
            {
                num_exp.Text = num_exp.Value.ToString();
            }
        }
        /// <summary>
        /// Adds one row, up to 25 counted through the operator combos. The new source combo is
        /// filled from the multi-slot list, which also re-selects every row's stored source, and
        /// the new row starts with "No source" and "+"; its exponent box is enabled when polynomial
        /// mode is on.
        /// </summary>
        private void btn_addSource_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(Cmb_Operations.Count < 25))
                {
                    MetroMessageBox.Show(this, "Can not add the source above maximum limit(25)", "Unable to add the source", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                AddSourceControls(true);
                if (Cmb_Operations.Count != 0)
                {
                    // Math_Rowcount already includes the new row, so Math_Rowcount - 2 is the
                    // previous last row, whose operator now joins it to the new one.
                    Cmb_Operations[Math_Rowcount - 2].Visible = true;
                    Cmb_Operations[Math_Rowcount - 1].Visible = false;
                }
                AddSource_Multislot(Cmb_Source[Math_Rowcount - 1]);
                Cmb_Source[Math_Rowcount - 1].SelectedIndex = 0;
                Cmb_Operations[Math_Rowcount - 1].SelectedIndex = 0;
                if (cb_Polynomial.Checked)
                    Num_Exponent[Math_Rowcount - 1].Enabled = true;
                lbl_FinalFilter.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Adding controls: " + ex.Message);
            }
        }

        /// <summary>
        /// Refuses to go below four rows, or to change rows while playback runs with the multi-slot
        /// math graph open. After removal the title is rebuilt; if the remaining parentheses no
        /// longer balance, say a removed row held a ')', the apply button turns red and
        /// is_source_removed blocks adding or removing expressions until the parentheses are
        /// applied, and turns back the first attempt to switch expressions.
        /// </summary>
        private void btn_removeSource_Click(object sender, EventArgs e)
        {
            try
            {
                if (Cmb_Operations.Count == 4)
                {
                    MetroMessageBox.Show(this, "Can not remove the source below the minimum limit(4)", "Unable to remove the source", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (m_driverclass.is_adpd_playclicked && is_MSMathgraph_opened)
                {
                    MetroMessageBox.Show(this, "Please stop playback and remove the source", "Unable to remove the source", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                RemoveSourceControls(true);
                if (Cmb_Operations.Count != 0)
                {
                    Cmb_Operations[Math_Rowcount - 1].Visible = false;
                }
                UpdateMathExpression();
                lbl_FinalFilter.Select();
                bool state = CheckForBalancedBracketing(cmb_Opreqn.Items[expression_index].ToString());
                if (!state)
                {
                    btn_applyParenthesis.Enabled = true;
                    btn_applyParenthesis.ForeColor = Color.Red;
                    is_source_removed = true;
                }

            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in Removing controls: " + exp.Message);
            }
        }
        /// <summary>
        /// The add button allows at most ten stored expressions; the remove button below keeps at
        /// least one.
        /// </summary>
        private void btn_AddExpression_Click(object sender, EventArgs e)
        {
            try
            {
                if (is_source_removed)
                {
                    MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Expression_count == 10)
                {
                    MetroMessageBox.Show(this, "Can not add the expression above maximum limit(10)", "Unable to add the expression", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                AddExpression();
                lbl_FinalFilter.Select();
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in adding math expression : " + exp.Message);
            }
        }
        private void btn_RemoveExpression_Click(object sender, EventArgs e)
        {
            try
            {
                if (is_source_removed)
                {
                    MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Expression_count == 1)
                {
                    MetroMessageBox.Show(this, "Can not remove the expression below the minimum limit(1)", "Unable to remove the expression", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                RemoveExpression();
                lbl_FinalFilter.Select();
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in remvoing math expression : " + exp.Message);
            }
        }

        private void num_exponent_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                OnpowerParamChanged(sender);
                // Exponent changes rebuild the multi-slot title only; the Time View preview shows
                // no exponents, so it isn't refreshed.
                if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                {
                    UpdateMathExpression();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Resets the first four rows and the output filter to NONE, each raising its change
        /// handler; rows beyond the fourth keep their filters.
        /// </summary>
        public void ResetSourceFilter()
        {
            Cmb_Filter[0].SelectedIndex = 0;
            Cmb_Filter[1].SelectedIndex = 0;
            Cmb_Filter[2].SelectedIndex = 0;
            Cmb_Filter[3].SelectedIndex = 0;
            cmb_SourceFilterFinal.SelectedIndex = 0;
        }
        /// <summary>
        /// Only '(' and Backspace reach the box; every other key except Enter is marked handled and
        /// dropped. Enter drops focus from the box and pushes its text into open_Par.
        /// </summary>
        private void tbOpen_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    this.ActiveControl = null;
                }
                else if ((e.KeyChar == '(') || (e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }

                if (e.KeyChar == '\r')
                {
                    Update_OpenParenthesisList(sender);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Same rules as the opening-parenthesis box, with ')' as the only accepted character.
        /// </summary>
        private void tbClose_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    this.ActiveControl = null;
                }
                else if ((e.KeyChar == ')') || (e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }

                if (e.KeyChar == '\r')
                {
                    Update_CloseParenthesisList(sender);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Each text change updates open_Par and marks the box and the apply button red, signalling
        /// an unaccepted edit that UpdateMathExpression ignores until ValidateMathExpression
        /// accepts it.
        /// </summary>
        private void tb_OpenParTextChanged(object sender, EventArgs e)
        {
            try
            {
                Update_OpenParenthesisList(sender);
                //to find the parenthesis is mismatched
                TextBox tb = sender as TextBox;
                tb.ForeColor = Color.Red;
                btn_applyParenthesis.Enabled = true;
                btn_applyParenthesis.ForeColor = Color.Red;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnOpenParChanged API = " + ex);
            }
        }
        private void tb_CloseParTextChanged(object sender, EventArgs e)
        {
            try
            {
                Update_CloseParenthesisList(sender);
                //to find the parenthesis is mismatched
                TextBox tb = sender as TextBox;
                tb.ForeColor = Color.Red;
                btn_applyParenthesis.Enabled = true;
                btn_applyParenthesis.ForeColor = Color.Red;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnCloseParChanged API = " + ex);
            }
        }
        private void OnOpenParChanged(object sender, CancelEventArgs e)
        {
            try
            {
                Update_OpenParenthesisList(sender);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnOpenParChanged API = " + ex);
            }
        }
        private void OnCloseParChanged(object sender, CancelEventArgs e)
        {
            try
            {
                Update_CloseParenthesisList(sender);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnCloseParChanged API = " + ex);
            }
        }

        /// <summary>
        /// To update the open parenthesis list
        /// </summary>
        /// <param name="sender"></param>
        public void Update_OpenParenthesisList(object sender)
        {
            // In the MultiSlot View the combo immediately shows the expression with the edited
            // parentheses through CheckMathExpression, while math_title keeps the last accepted
            // text.
            try
            {
                TextBox OpenPar = sender as TextBox;
                short index = getIndex(OpenPar.Name);
                if (!(math_list[expression_index].open_Par.Count < index))
                {
                    math_list[expression_index].open_Par[index] = OpenPar.Text;
                }
                if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                {
                    CheckMathExpression();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Update_OpenParenthesisList API = " + e);
            }
        }


        /// <summary>
        /// To update the close parenthesis list
        /// </summary>
        /// <param name="sender"></param>
        public void Update_CloseParenthesisList(object sender)
        {
            try
            {
                TextBox ClosePar = sender as TextBox;
                short index = getIndex(ClosePar.Name);
                if (!(math_list[expression_index].close_Par.Count < index))
                {
                    math_list[expression_index].close_Par[index] = ClosePar.Text;
                }
                if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                {
                    CheckMathExpression();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Update_CloseParenthesisList API = " + e);
            }
        }
        #endregion

        #region Automatic property change events for source,parameters and operations

        /// <summary>
        /// Records the row's new source, refreshes the first four source names for the Time View
        /// preview, and rebuilds whichever preview belongs to the current tab; on other tabs only
        /// the value is recorded.
        /// </summary>
        private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                OnSourceParamChanged(sender);
                //Source Update & Label update
                Source0 = Cmb_Source[0].Text;
                Source1 = Cmb_Source[1].Text;
                Source2 = Cmb_Source[2].Text;
                Source3 = Cmb_Source[3].Text;
                if (uarttransferclass.m_AdpdClCurrentTabName == "Time View")
                {
                    UpdateLabel();
                }
                else if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                {
                    UpdateMathExpression();
                }
                pnlMain.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Any row's change refreshes constant0 to constant3 from the first four boxes; rows beyond
        /// the fourth affect only their list entry and the multi-slot title.
        /// </summary>
        private void nupConstant_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                OnConstantParamChanged(sender);
                #region Constant_value
                constant0 = (double)Math.Round(Num_Constant[0].Value, Num_Constant[0].DecimalPlaces);
                constant1 = (double)Math.Round(Num_Constant[1].Value, Num_Constant[1].DecimalPlaces);
                constant2 = (double)Math.Round(Num_Constant[2].Value, Num_Constant[2].DecimalPlaces);
                constant3 = (double)Math.Round(Num_Constant[3].Value, Num_Constant[3].DecimalPlaces);
                //Source Update & Label update
                if (uarttransferclass.m_AdpdClCurrentTabName == "Time View")
                {
                    UpdateLabel();
                }
                else if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                {
                    UpdateMathExpression();
                }
                #endregion
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Lets through at most one '-' in the text; Enter with a blank or lone '-' text warns and
        /// restores the row's last stored constant to both the text and Value.
        /// </summary>
        private void nupConstant_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;
            if (e.KeyChar == '-')
            {
                if (num.Text.Contains("-"))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (e.KeyChar == 13)
            {
                if (num.Text == string.Empty || num.Text == "-")
                {
                    MetroMessageBox.Show(this, "Enter a valid Constant value");
                    short index = getIndex(num.Name);
                    num.Text = math_list[expression_index].constantInput_lst[index].ToString();
                    num.Value = (decimal)math_list[expression_index].constantInput_lst[index];
                }
            }
        }

        /// <summary>
        /// The same recovery when the box loses focus, restoring only the displayed text from the
        /// stored constant.
        /// </summary>
        private void nupConstant_Validating(object sender, CancelEventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;
            if (num.Text == string.Empty || num.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid Constant value");
                short index = getIndex(num.Name);
                num.Text = math_list[expression_index].constantInput_lst[index].ToString();
            }
        }

        /// <summary>
        /// Only the first three operators feed the Time View preview, matching the three joins
        /// between its four rows.
        /// </summary>
        private void cmbOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                OnArithmaticOprChanged(sender);
                //Operation(x) - Update
                #region Operation_update
                Operation0 = Cmb_Operations[0].Text;
                Operation1 = Cmb_Operations[1].Text;
                Operation2 = Cmb_Operations[2].Text;
                //Source Update & Label update
                if (uarttransferclass.m_AdpdClCurrentTabName == "Time View")
                {
                    UpdateLabel();
                }
                else if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                {
                    UpdateMathExpression();
                }
                #endregion
                pnlMain.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// SelectionChangeCommitted fires only for a choice made by the user, so this flag tells
        /// the SelectedIndexChanged handler that a real switch was requested.
        /// </summary>
        private void cmb_Opreqn_SelectionChangeCommitted(object sender, EventArgs e)
        {
            is_mathexpression_changed = true;
        }
        /// <summary>
        /// While a row removal has left parentheses unbalanced, the switch is refused once: the
        /// warning shows, the flag is cleared and the old selection restored. Otherwise the
        /// expression being left is saved as a snapshot, with pending parenthesis edits first
        /// replayed and validated, and the newly selected one is replayed onto the controls.
        /// </summary>
        private void cmb_Opreqn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (is_mathexpression_changed && is_source_removed)
            {
                MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                is_source_removed = false;
                cmb_Opreqn.SelectedIndex = expression_index;
            }
            else if (is_mathexpression_changed)
            {
                math_list[expression_index].math_expression_list = Create_MathExpression();
                if (btn_applyParenthesis.Enabled)
                {
                    ParseExpression(math_list[expression_index].math_expression_list, false);
                }
                // expression_index changes only after the old snapshot is taken and before the new
                // one is replayed, since every control handler writes into
                // math_list[expression_index].
                expression_index = cmb_Opreqn.SelectedIndex;
                ParseExpression(math_list[expression_index].math_expression_list, false);
                is_mathexpression_changed = false;
            }
        }
        #endregion
        private void btn_apply_Click(object sender, EventArgs e)
        {
            ValidateMathExpression();
            pnlMain.Select();
        }

        /// <summary>
        /// Checks the combo text, built from the live parentheses. Unbalanced: warns, restores the
        /// combo to OprEqn_multislot and the boxes to the last accepted parentheses, where changed
        /// text makes their handlers mark them red again. Balanced: the boxes become the accepted
        /// parentheses, red state and pending flags clear, and UpdateMathExpression, now seeing a
        /// black button, rebuilds the title from them.
        /// </summary>
        public void ValidateMathExpression()
        {
            try
            {
                bool state = CheckForBalancedBracketing(cmb_Opreqn.Items[expression_index].ToString());
                if (!state)
                {
                    MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    is_mathexpression_changed = false;
                    cmb_Opreqn.Items[expression_index] = OprEqn_multislot;
                    for (int i = 0; i < NumberofRows_Math; i++)
                    {
                        Txt_Open[i].Text = math_list[expression_index].open_Par_Expression[i];
                        Txt_Close[i].Text = math_list[expression_index].close_Par_Expression[i];
                    }
                }
                else
                {
                    btn_applyParenthesis.Enabled = false;
                    btn_applyParenthesis.ForeColor = Color.Black;
                    is_source_removed = false;
                    is_parenthesis_balanced = true;
                    for (int i = 0; i < NumberofRows_Math; i++)
                    {
                        math_list[expression_index].open_Par_Expression[i] = Txt_Open[i].Text;
                        math_list[expression_index].close_Par_Expression[i] = Txt_Close[i].Text;
                        Txt_Open[i].ForeColor = Color.Black;
                        Txt_Close[i].ForeColor = Color.Black;
                    }
                    UpdateMathExpression();
                }
            }


            catch (Exception e)
            {
                Console.WriteLine("Exception in ValidateMathExpression : " + e.Message);
            }
        }
        /// <summary>
        /// Counts '(' up and ')' down in an unsigned counter with overflow checking; a ')' with no
        /// open '(' before it underflows and returns false at once, so "())(" fails although its
        /// counts are equal. Only a final count of zero returns true, as for "(a)(b)".
        /// </summary>
        public bool CheckForBalancedBracketing(String IncomingString)
        {
            uint counter = 0;
            try
            {
                for (int i = 0; i < IncomingString.Length; i = checked(i + 1))
                {
                    switch (IncomingString[i])
                    {
                        case '(':
                            counter = checked(counter + 1u);
                            break;
                        case ')':
                            counter = checked(counter - 1u);
                            break;
                    }
                }
            }
            catch (System.OverflowException)
            {
                return false;
            }
            if (counter == 0u)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only a balanced expression is saved. The snapshot line is written to the chosen file,
        /// encrypted into a sibling file with the same base name and extension .enc, and the plain
        /// file is deleted so the .enc remains. The dialog opens in a MathExpression folder under
        /// the user's documents, created when absent.
        /// </summary>
        private void btn_saveExpression_Click(object sender, EventArgs e)
        {
            try
            {
                bool state = CheckForBalancedBracketing(cmb_Opreqn.Items[expression_index].ToString());
                if (!state)
                {
                    MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SaveFileDialog SFD = new SaveFileDialog();
                SFD.Filter = "All files (*.*)|*.*";
                SFD.FilterIndex = 1;
                SFD.RestoreDirectory = true;
                SFD.OverwritePrompt = true;
                string initial_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MathExpression";
                if (!Directory.Exists(initial_path))
                {
                    Directory.CreateDirectory(initial_path);
                }
                SFD.InitialDirectory = initial_path;
                if (SFD.ShowDialog() == DialogResult.OK)
                {
                    string Data = Create_MathExpression();
                    using (StreamWriter writer = new StreamWriter(SFD.FileName))
                    {
                        if (writer == null)
                        {
                            Console.WriteLine("Cannot open file");
                            return;
                        }
                        writer.WriteLine(Data);
                    }
                    string inputFile = SFD.FileName;
                    string outputFile = Path.GetDirectoryName(inputFile) + @"\" + Path.GetFileNameWithoutExtension(inputFile) + ".enc";
                    EncryptFile(inputFile, outputFile);
                    File.Delete(inputFile);
                }
                pnlMain.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SaveExpression : " + ex.Message);
            }
        }

        /// <summary>
        /// Serialises the current expression as one line of eight ';'-separated sections:
        /// constants, accepted opening parentheses, sources, accepted closing parentheses,
        /// exponents, filter combo indices, tap counts and operators. Filter and tap sections carry
        /// an extra output-filter entry, and operators are written only for rows before the last,
        /// each followed by ','. Two rows with constants 1 and 2, sources A and B, no parentheses
        /// or filters, exponent 1, taps 8 and "+" give "1,2;,;A,B;,;1,1;0,0,0;8,8,8;+,".
        /// </summary>
        public string Create_MathExpression()
        {
            string MathExpression_list = String.Empty;
            try
            {
                string temp_1 = String.Empty;
                string temp_2 = String.Empty;
                string temp_3 = String.Empty;
                string temp_4 = String.Empty;
                string temp_5 = String.Empty;
                string temp_6 = String.Empty;
                string temp_7 = String.Empty;
                string temp_8 = String.Empty;
                for (int i = 0; i < NumberofRows_Math; i++)
                {
                    if (i != NumberofRows_Math - 1)
                    {
                        temp_1 += (math_list[expression_index].constantInput_lst[i].ToString() + ',');
                        temp_2 += (math_list[expression_index].open_Par_Expression[i] + ',');
                        temp_3 += (math_list[expression_index].sourceSelected_lst[i] + ',');
                        temp_4 += (math_list[expression_index].close_Par_Expression[i] + ',');
                        temp_5 += (math_list[expression_index].powerInput_lst[i].ToString() + ',');
                        temp_6 += (math_list[expression_index].arithmeticOpr_lst[i].ToString() + ',');
                        temp_8 += (math_list[expression_index].filterTapCount_lst[i].ToString() + ',');
                        // Filter positions are read from the live combos rather than from the
                        // stored pass types.
                        temp_7 += (Cmb_Filter[i].SelectedIndex.ToString() + ',');
                    }
                    else
                    {
                        temp_1 += (math_list[expression_index].constantInput_lst[i].ToString() + ';');
                        temp_2 += (math_list[expression_index].open_Par_Expression[i] + ';');
                        temp_3 += (math_list[expression_index].sourceSelected_lst[i] + ';');
                        temp_4 += (math_list[expression_index].close_Par_Expression[i] + ';');
                        temp_5 += (math_list[expression_index].powerInput_lst[i].ToString() + ';');
                        temp_7 += (Cmb_Filter[i].SelectedIndex.ToString() + ',');
                        temp_7 += (cmb_SourceFilterFinal.SelectedIndex.ToString() + ';');
                        temp_8 += (math_list[expression_index].filterTapCount_lst[i].ToString() + ',');
                        temp_8 += (nud_filtertapFinal.Value.ToString() + ';');
                    }
                }
                MathExpression_list = temp_1 + temp_2 + temp_3 + temp_4 + temp_5 + temp_7 + temp_8 + temp_6;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Create_MathExpression API : " + ex.Message);
            }
            return MathExpression_list;
        }

        /// <summary>
        /// Refused during playback with the multi-slot math graph open. The chosen .enc file is
        /// decrypted into a sibling .txt, its first line is replayed with ParseExpression(line,
        /// true) so any rows added or removed also resize the current expression's parameter lists,
        /// and the .txt is then deleted.
        /// </summary>
        private void btn_loadExpression_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_driverclass.is_adpd_playclicked && is_MSMathgraph_opened)
                {
                    MetroMessageBox.Show(this, "Please stop playback and load the expression", "Unable to load the math expression", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                OpenFileDialog OFD = new OpenFileDialog();
                OFD.Filter = " Encrypted Files (*.enc*)|*.enc*";
                OFD.FilterIndex = 1;
                OFD.RestoreDirectory = true;
                if (OFD.ShowDialog() == DialogResult.OK)
                {
                    string path = OFD.FileName;
                    string inputFile = path;
                    string outputFile = Path.GetDirectoryName(inputFile) + @"\" + Path.GetFileNameWithoutExtension(inputFile) + ".txt";
                    DecryptFile(inputFile, outputFile);
                    using (StreamReader sr = new StreamReader(outputFile))
                    {
                        String line;
                        if ((line = sr.ReadLine()) != null)
                        {
                            ParseExpression(line, true);
                        }
                    }
                    File.Delete(outputFile);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Loading MathExpression : " + ex.Message);
            }
        }
        /// <summary>
        /// Replays a snapshot onto the controls of the current expression. A six-section line is
        /// the shorter layout with operators in section 5 and no filter data; otherwise sections 5,
        /// 6 and 7 hold filter indices, tap counts and operators. The number of constants sets the
        /// row count; is_remove decides whether the rows added or removed here also add or remove
        /// parameter entries, or only controls.
        /// </summary>
        public void ParseExpression(string exp, bool is_remove)
        {
            try
            {
                List<string> mathSourceList = new List<string>();
                List<string> mathOperatorList = new List<string>();
                List<double> mathExponentList = new List<double>();
                List<double> mathConstantList = new List<double>();
                List<string> mathOPeningPar = new List<string>();
                List<string> mathClosingPar = new List<string>();
                List<double> mathFiltertypeList = new List<double>();
                List<double> mathFiltertapcount = new List<double>();
                string[] parsedString = exp.Split(new Char[] { ';' });
                int mathExpressionSize = parsedString.Length;
                for (int j = 0; j < mathExpressionSize; j++)
                {
                    string[] result2 = parsedString[j].Split(',');

                    if (j == 0)
                    {
                        double[] array = new double[result2.Length];

                        for (int i = 0; i < result2.Length; i++)
                        {
                            array[i] = Convert.ToDouble(result2[i]);
                        }
                        mathConstantList = array.ToList();
                    }
                    else if (j == 1)
                    {
                        mathOPeningPar = result2.ToList();
                    }
                    else if (j == 2)
                    {
                        mathSourceList = result2.ToList();
                    }
                    else if (j == 3)
                    {
                        mathClosingPar = result2.ToList();
                    }
                    else if (j == 4)
                    {
                        double[] array = new double[result2.Length];

                        for (int i = 0; i < result2.Length; i++)
                        {
                            array[i] = Convert.ToDouble(result2[i]);
                        }
                        mathExponentList = array.ToList();
                    }
                    else if (j == 5)
                    {
                        if (mathExpressionSize == 6)
                        {
                            mathOperatorList = result2.ToList();
                        }
                        else
                        {
                            double[] array = new double[result2.Length];

                            for (int i = 0; i < result2.Length; i++)
                            {
                                array[i] = Convert.ToDouble(result2[i]);
                            }
                            mathFiltertypeList = array.ToList();
                        }
                    }
                    else if (j == 6)
                    {
                        double[] array = new double[result2.Length];

                        for (int i = 0; i < result2.Length; i++)
                        {
                            array[i] = Convert.ToDouble(result2[i]);
                        }
                        mathFiltertapcount = array.ToList();
                    }
                    else if (j == 7)
                    {
                        mathOperatorList = result2.ToList();
                    }
                }
                // The current last row's operator is shown first because it will no longer be
                // last, and after the loop the new last row's operator is hidden; a five-constant
                // line on four rows adds one row and shows row 3's operator.
                int count = mathConstantList.Count - NumberofRows_Math;
                if (count > 0)
                {
                    Cmb_Operations[NumberofRows_Math - 1].Visible = true;
                    for (int i = 0; i < count; i++)
                    {
                        AddSourceControls(is_remove);
                        AddSource_Multislot(Cmb_Source[NumberofRows_Math - 1]);
                        if (cb_Polynomial.Checked)
                            Num_Exponent[Math_Rowcount - 1].Enabled = true;
                    }
                    Cmb_Operations[NumberofRows_Math - 1].Visible = false;
                }
                else if (count < 0)
                {
                    for (int i = 0, len = NumberofRows_Math - mathConstantList.Count; i < len; i++)
                    {
                        RemoveSourceControls(is_remove);
                        if (Cmb_Operations.Count != 0)
                        {
                            Cmb_Operations[Math_Rowcount - 1].Visible = false;
                        }
                    }
                }

                // Setting each control raises its change handler, and those handlers copy the
                // values into the current expression's lists; a source that isn't in the combo
                // falls back to index 0, which is "No source" in the lists AddSource_Multislot
                // builds.
                for (int i = 0; i < NumberofRows_Math; i++)
                {
                    Num_Constant[i].Value = (decimal)mathConstantList[i];
                    Num_Exponent[i].Value = (decimal)mathExponentList[i];
                    Txt_Open[i].Text = mathOPeningPar[i];
                    Txt_Close[i].Text = mathClosingPar[i];
                    if (Cmb_Source[i].Items.Contains(mathSourceList[i]))
                    {
                        var index = Cmb_Source[i].FindString(mathSourceList[i]);
                        Cmb_Source[i].SelectedIndex = index;
                    }
                    else
                    {
                        Cmb_Source[i].SelectedIndex = 0;
                    }
                    if (!(mathExpressionSize == 6))
                    {
                        Cmb_Filter[i].SelectedIndex = (int)mathFiltertypeList[i];
                        Num_Filtertap[i].Value = (decimal)mathFiltertapcount[i];
                    }
                    var index1 = Cmb_Operations[i].FindString(mathOperatorList[i]);
                    Cmb_Operations[i].SelectedIndex = index1;
                }

                if (!(mathExpressionSize == 6))
                {
                    cmb_SourceFilterFinal.SelectedIndex = (int)mathFiltertypeList[mathFiltertypeList.Count - 1];
                    nud_filtertapFinal.Value = (decimal)mathFiltertapcount[mathFiltertapcount.Count - 1];
                }

                // CheckMathExpression puts the loaded parentheses into the combo so
                // ValidateMathExpression can accept or reject them; the resulting state is then
                // stored back as this expression's snapshot.
                CheckMathExpression();
                ValidateMathExpression();
                math_list[expression_index].math_expression_list = Create_MathExpression();
                Refresh();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ParseExpression : " + e.Message);
            }
        }

        /// <summary>
        /// Resets the first four rows: first source entries, "+" for rows 0 to 2, constants of rows
        /// 2 and 3 set to 0 so only two terms remain, no filters and 8 taps everywhere; the
        /// constants of rows 0 and 1 and all exponents keep their values.
        /// </summary>
        public void Default_MathSettings()
        {
            try
            {
                Cmb_Source[0].SelectedIndex = 0;
                Cmb_Source[1].SelectedIndex = 0;
                Cmb_Source[2].SelectedIndex = 0;
                Cmb_Source[3].SelectedIndex = 0;
                Cmb_Operations[0].SelectedIndex = 0;
                Cmb_Operations[1].SelectedIndex = 0;
                Cmb_Operations[2].SelectedIndex = 0;
                Num_Constant[2].Value = 0;
                Num_Constant[3].Value = 0;
                Cmb_Filter[0].SelectedIndex = 0;
                Cmb_Filter[1].SelectedIndex = 0;
                Cmb_Filter[2].SelectedIndex = 0;
                Cmb_Filter[3].SelectedIndex = 0;
                cmb_SourceFilterFinal.SelectedIndex = 0;
                Num_Filtertap[0].Value = 8;
                Num_Filtertap[1].Value = 8;
                Num_Filtertap[2].Value = 8;
                Num_Filtertap[3].Value = 8;
                nud_filtertapFinal.Value = 8;
            }
            catch (Exception)
            {
                Console.WriteLine("Exception in setting the defaults in MathOperation");
            }
        }
        /// <summary>
        /// Empties the first MathSource_Timeview_Count source combos. The helpers below either
        /// start with "No source" (4CH slot A, SUM slot A, plot 1 and Add_NoSource) or only append,
        /// so clearing, then one of the former, then optionally one of the latter yields a list
        /// with "No source" at index 0, for example "No source", SA_Ch1..SA_Ch4, SB_Ch1..SB_Ch4,
        /// which Set_Default_Source selects.
        /// </summary>
        public void SourceClear_Timeview()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    Cmb_Source[i].Items.Clear();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SourceClear_Timeview :" + e.Message);
            }

        }

        public void AddSource_4CH_SlotA()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    Cmb_Source[i].Items.AddRange(new object[] {
                                "No source",
                                "SA_Ch1",
                                "SA_Ch2",
                                "SA_Ch3",
                                "SA_Ch4"});
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_4CH_SlotA :" + e.Message);
            }
        }

        public void AddSource_4CH_SlotB()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    Cmb_Source[i].Items.AddRange(new object[] {
                                "SB_Ch1",
                                "SB_Ch2",
                                "SB_Ch3",
                                "SB_Ch4"});
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_4CH_SlotB :" + e.Message);
            }
        }

        public void AddSource_SUM_SlotA()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    Cmb_Source[i].Items.AddRange(new object[] {
                                "No source",
                                "SA_Sum"});
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_SUM_SlotA :" + e.Message);
            }

        }

        public void AddSource_SUM_SlotB()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    Cmb_Source[i].Items.AddRange(new object[] {
                                "SB_Sum"});
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_SUM_SlotB :" + e.Message);
            }

        }

        public void Add_NoSource()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    Cmb_Source[i].Items.AddRange(new object[] {
                                "No source"});
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Add_NoSource :" + e.Message);
            }
        }

        public void Set_Default_Source()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    Cmb_Source[i].SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Set_Default_Source :" + e.Message);
            }
        }
        /// <summary>
        /// With IsLitSupported the L entries are added after the D and S entries; the two-channel
        /// helpers add the second channel's entries after the first's in the same way.
        /// </summary>
        public void AddSource_CH1_plot1()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    if (uarttransferclass.IsLitSupported)
                    {

                        Cmb_Source[i].Items.AddRange(new object[] {
                        "No source",
                        "P1_D1",
                        "P1_S1",
                        "P1_L1"});
                    }
                    else
                    {
                        Cmb_Source[i].Items.AddRange(new object[] {
                        "No source",
                        "P1_D1",
                        "P1_S1"});
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_CH1_plot1 :" + e.Message);
            }
        }

        public void AddSource_CH2_plot1()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    if (uarttransferclass.IsLitSupported == true)
                    {
                        Cmb_Source[i].Items.AddRange(new object[] {
                        "No source",
                        "P1_D1",
                        "P1_S1",
                        "P1_L1",
                        "P1_D2",
                        "P1_S2",
                        "P1_L2"});
                    }
                    else
                    {
                        Cmb_Source[i].Items.AddRange(new object[] {
                        "No source",
                        "P1_D1",
                        "P1_S1",
                        "P1_D2",
                        "P1_S2"});
                    }

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_CH2_plot1 :" + e.Message);
            }
        }

        public void AddSource_CH2_plot2()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    if (uarttransferclass.IsLitSupported == true)
                    {
                        Cmb_Source[i].Items.AddRange(new object[] {
                        "P2_D1",
                        "P2_S1",
                        "P2_L1",
                        "P2_D2",
                        "P2_S2",
                        "P2_L2"});
                    }
                    else
                    {
                        Cmb_Source[i].Items.AddRange(new object[] {
                                "P2_D1",
                                "P2_S1",
                                "P2_D2",
                                "P2_S2"});
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_CH2_plot2 :" + e.Message);
            }
        }
        public void AddSource_CH1_plot2()
        {
            try
            {
                for (int i = 0; i < MathSource_Timeview_Count; i++)
                {
                    if (uarttransferclass.IsLitSupported)
                    {

                        Cmb_Source[i].Items.AddRange(new object[] {
                            "P2_D1",
                            "P2_S1",
                            "P2_L1"});
                    }
                    else
                    {
                        Cmb_Source[i].Items.AddRange(new object[] {
                                "P2_D1",
                                "P2_S1"});
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_CH1_plot2 :" + e.Message);
            }
        }

        /// <summary>
        /// Refills one source combo with "No source" and the distinct Source_Multislot names in
        /// first-seen order, then re-selects every row's stored source by name, or index 0 when the
        /// name isn't listed. Each re-selection raises that row's source handler, which writes the
        /// name back into the current expression.
        /// </summary>
        public void AddSource_Multislot(MetroComboBox source)
        {
            try
            {
                //comboboxes to display distinct source of multi slot
                string[] sourcelist = Source_Multislot.Distinct().ToArray();
                source.Items.Clear();
                source.Items.Add("No source");
                source.Items.AddRange(sourcelist);
                int sourceIndex = 0;
                for (int i = 0; i < NumberofRows_Math; i++)
                {
                    if (Cmb_Source[i].Items.Contains(math_list[expression_index].sourceSelected_lst[i]))
                    {
                        sourceIndex = Cmb_Source[i].FindString(math_list[expression_index].sourceSelected_lst[i]);
                        Cmb_Source[i].SelectedIndex = sourceIndex;
                    }
                    else
                    {
                        Cmb_Source[i].SelectedIndex = 0;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddSource_CH1_plot2 :" + e.Message);
            }
        }
        /// <summary>
        /// Encrypts byte by byte with RijndaelManaged's defaults (128-bit blocks, CBC mode, PKCS7
        /// padding), using the UTF-16 bytes of a fixed string as both key and IV, so DecryptFile
        /// must derive exactly the same bytes. Because the IV must match the 16-byte block, the
        /// string has to encode to 16 bytes. Closing the CryptoStream writes the final padded
        /// block; errors show a message box.
        /// </summary>
        private void EncryptFile(string inputFile, string outputFile)
        {
            try
            {
                string password = @"CHANGEME";
                UnicodeEncoding UE = new UnicodeEncoding();
                byte[] key = UE.GetBytes(password);

                string cryptFile = outputFile;
                FileStream fsCrypt = new FileStream(cryptFile, FileMode.Create);

                RijndaelManaged RMCrypto = new RijndaelManaged();

                CryptoStream cs = new CryptoStream(fsCrypt,
                    RMCrypto.CreateEncryptor(key, key),
                    CryptoStreamMode.Write);
                FileStream fsIn = new FileStream(inputFile, FileMode.Open);
                int data;
                while ((data = fsIn.ReadByte()) != -1)
                    cs.WriteByte((byte)data);
                fsIn.Close();
                cs.Close();
                fsCrypt.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Encryption failed! : " + e.Message);
            }
        }
        /// <summary>
        /// Reverses EncryptFile with the same key and IV bytes, writing the plaintext to
        /// outputFile; a different key or a damaged file makes reading fail with a padding error,
        /// which is logged here.
        /// </summary>
        private void DecryptFile(string inputFile, string outputFile)
        {
            try
            {
                string password = @"CHANGEME";
                UnicodeEncoding UE = new UnicodeEncoding();
                byte[] key = UE.GetBytes(password);

                FileStream fsCrypt = new FileStream(inputFile, FileMode.Open);
                RijndaelManaged RMCrypto = new RijndaelManaged();

                CryptoStream cs = new CryptoStream(fsCrypt,
                    RMCrypto.CreateDecryptor(key, key),
                    CryptoStreamMode.Read);
                FileStream fsOut = new FileStream(outputFile, FileMode.Create);
                int data;

                while ((data = cs.ReadByte()) != -1)
                    fsOut.WriteByte((byte)data);

                fsOut.Close();
                cs.Close();
                fsCrypt.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("Decryption failed! : " + e.Message);
            }
        }

    }
}
