/*
 * Collects a support request from the window's fields, checks it and builds a mail body. It then
 * opens a new Outlook message addressed to a fixed support mailbox, with up to two trace files
 * from the application's debug_trace folder attached. The send handler builds the subject and body
 * in the fields mailsub and mailBodyMsg. Every exit path clears both fields, so each click starts
 * from empty text. The firmware version comes from the shared UART transfer singleton when the
 * message is built, and the reset handler returns the controls and both fields to their starting
 * state.
 */
namespace SupportEmailTemplate
{
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Analog.NetworkTransferClass;
    using MahApps.Metro.Controls;
    using Microsoft.Office.Interop.Outlook;
    using Application = Microsoft.Office.Interop.Outlook.Application;
    using Generic = Analog.Generic;

    public partial class MailTemplate : MetroWindow
    {
        /// <summary>
        /// Holds the shared singleton, so the firmware version in the body is whatever that
        /// instance holds when Send is clicked.
        /// </summary>
        private readonly M2M2UARTTransferClass M2M2UartTransferClass = M2M2UARTTransferClass.Instance;
        private string ToolVersion = "";
        public MailTemplate()
        {
            InitializeComponent();
            // If the TOOL_VERSION key is absent this is null, and the "Tool Version" line in the
            // body then shows nothing.
            this.ToolVersion = ConfigurationManager.AppSettings["TOOL_VERSION"];
        }
        private string mailsubpreface = "Support Request: ";
        private string mailsub = "";

        /// <summary>
        /// The line breaks here are plain newlines and become &lt;br&gt; tags only just before the
        /// body is handed to Outlook.
        /// </summary>
        private string mailbodypreface = "------------------------------------------------------------\nExample Healthcare - Service Request \n------------------------------------------------------------\nEnter the below details (if applicable). This will be used to generate a ticket for your issue \n------------------------------------------------------------\n";

        private string mailBodyMsg = "";

        /// <summary>
        /// Recipient for every message this window creates.
        /// </summary>
        private string username = "healthcare-support@vendor.example";

        private void BtSendmail_Click(object sender, RoutedEventArgs e)
        {
            // The subject is built before any check runs, so every failure branch below must clear
            // it again.
            mailsub = mailsubpreface + txtsub.Text;
            // Appends rather than assigns, so this relies on mailBodyMsg being empty on entry,
            // which every exit path of this handler and the reset handler ensure.
            mailBodyMsg += mailbodypreface;

            try
            {
                mailBodyMsg = mailBodyMsg + "Customer:\n" + txtcustname.Text + " \n-------------------------------------------------\n";
                mailBodyMsg = mailBodyMsg + "Project:\n" + cmbprjsel.Text + "\n-------------------------------------------------\n";
                mailBodyMsg = mailBodyMsg + "Category:\n" + cmbissueCategSel.Text + "\n-------------------------------------------------\n";
                // Slider values are doubles, so a slider at 3 writes "3" and a fractional position
                // writes its decimal form.
                mailBodyMsg = mailBodyMsg + "Resolution Urgency:\n" + slResUrg.Value.ToString() + "\n-------------------------------------------------\n";
                mailBodyMsg = mailBodyMsg + "Business Impact:\n" + slbusImpact.Value.ToString() + "\n-------------------------------------------------\n";

            }
            catch
            {
                // Clears both fields before returning so that a retry does not append to a
                // half-built body.
                Generic.AlertDialog.MessageBoxShow("Wrong Input", "Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Error);
                mailBodyMsg = "";
                mailsub = "";
                return;
            }
            try
            {
                // Checks run in a fixed order: description, subject, customer, project, then
                // category. Only the first failure is reported. Only a truly empty string fails,
                // so text made of spaces passes.
                if (txtIssueDesc.Text == "")
                {
                    Generic.AlertDialog.MessageBoxShow("Invalid issue description", "Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Error);
                    txtIssueDesc.Focus();
                    mailBodyMsg = "";
                    mailsub = "";
                    return;
                }
                if (txtsub.Text == "")
                {
                    Generic.AlertDialog.MessageBoxShow("Invalid subject", "Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Error);
                    txtIssueDesc.Focus();
                    mailBodyMsg = "";
                    mailsub = "";
                    return;
                }
                if (txtcustname.Text == "")
                {
                    Generic.AlertDialog.MessageBoxShow("Invalid customer", "Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Error);
                    txtIssueDesc.Focus();
                    mailBodyMsg = "";
                    mailsub = "";
                    return;
                }
                // An index of -1 means nothing is selected, which is also the state the reset
                // handler sets.
                if (cmbprjsel.SelectedIndex == -1)
                {
                    Generic.AlertDialog.MessageBoxShow("Invalid project selection", "Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Error);
                    txtIssueDesc.Focus();
                    mailBodyMsg = "";
                    mailsub = "";
                    return;
                }
                if (cmbissueCategSel.SelectedIndex == -1)
                {
                    Generic.AlertDialog.MessageBoxShow("Invalid category", "Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Error);
                    txtIssueDesc.Focus();
                    mailBodyMsg = "";
                    mailsub = "";
                    return;
                }
                // These three sections are added only after every check has passed, so they always
                // follow the category and slider sections.
                mailBodyMsg = mailBodyMsg + "Issue Description:\n" + txtIssueDesc.Text + "\n-------------------------------------------------\n";
                mailBodyMsg = mailBodyMsg + "Tool Version:\n" + ToolVersion + "\n-------------------------------------------------\n";
                mailBodyMsg = mailBodyMsg + "Firmware Version:\n" + M2M2UartTransferClass.FWVersion + "\n-------------------------------------------------\n";
            }

            catch
            {
                Generic.AlertDialog.MessageBoxShow("Invalid issue description", "Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Error);
                txtIssueDesc.Focus();
                mailBodyMsg = "";
                mailsub = "";
                return;
            }

            //Email part
            try
            {
                // Creating the COM Application starts Outlook or attaches to it. Any failure from
                // here on goes to the last catch block.
                Application olApp = new Application();
                /* bind a MailItem instance to the back of the outlook item */
                Microsoft.Office.Interop.Outlook.MailItem olNewMessage = (Microsoft.Office.Interop.Outlook.MailItem)
                                              olApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);

                // Get files in a directory
                string folder = System.AppContext.BaseDirectory + "\\debug_trace\\";
                // A missing folder gives an empty array, and the message is then sent without
                // attachments.
                FileInfo[] allFiles = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles() : new FileInfo[0];
                System.Collections.Generic.List<FileInfo> allFilesSorted = new System.Collections.Generic.List<FileInfo>();
                System.DateTime lastFile = System.DateTime.MinValue;

                // Create a list of files sorted by time
                foreach (FileInfo cur_file in allFiles)
                {
                    // Keeps a file only if it is newer than every file seen before it, so the list
                    // is ascending by time but may skip files. For example, write times 5, 3, 8
                    // give [5, 8], and its last element is always the newest file in the folder.
                    if (cur_file.LastWriteTime > lastFile)
                    {
                        allFilesSorted.Add(cur_file);
                        lastFile = cur_file.LastWriteTime;
                    }
                }

                // The body goes into HTMLBody, so newlines must become <br> to keep the line
                // breaks.
                mailBodyMsg = mailBodyMsg.Replace("\n", "<br>");
                /* now, populate the MailItem object */
                olNewMessage.Subject = mailsub;
                // Add the last file in the folder
                if (allFilesSorted.Count > 0)
                {
                    // Attaches the newest file first, then the element before it in the list,
                    // which is not always the second-newest file in the folder.
                    olNewMessage.Attachments.Add(allFilesSorted[allFilesSorted.Count() - 1].FullName, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                    if (allFilesSorted.Count() > 1)
                    {
                        olNewMessage.Attachments.Add(allFilesSorted[allFilesSorted.Count() - 2].FullName, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                    }
                }
                olNewMessage.To = username;
                olNewMessage.HTMLBody = mailBodyMsg;
                olNewMessage.Importance = OlImportance.olImportanceLow;
                // Passing true shows the message window modally, so the handler waits here until
                // the user closes it.
                olNewMessage.Display(true);
                mailBodyMsg = "";
                mailsub = "";

            }
            catch
            {
                // On any failure, both fields are cleared and a help web page is opened in the
                // default browser instead.
                Generic.AlertDialog.MessageBoxShow("Error opening the default mail client. Trying to open Outlook", "Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Error);
                mailBodyMsg = "";
                mailsub = "";
                Process.Start("https://wiki.vendor.example/resources/healthcare");
            }
        }

        /// <summary>
        /// Sets the sliders to 1 and the combo boxes to -1, the unselected state that the send
        /// checks reject.
        /// </summary>
        private void BtReset_Click(object sender, RoutedEventArgs e)
        {
            txtcustname.Text = "";
            cmbprjsel.SelectedIndex = -1;
            cmbissueCategSel.SelectedIndex = -1;
            slbusImpact.Value = 1;
            slResUrg.Value = 1;
            txtIssueDesc.Text = "";
            mailBodyMsg = "";
            txtsub.Text = "";
            mailsub = "";
        }
    }
}
