// Stand-in for the Outlook host (Application, MailItem, Attachment): a mail item is written as an .eml file and opened with the system's mail program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public interface Attachment
    {
    }

    public interface MailItem : _MailItem
    {
    }

    public class Application
    {
        /// <summary>Creates a new, unsent mail item (the code asks only for olMailItem).</summary>
        public object CreateItem(OlItemType ItemType)
        {
            // ItemType is ignored and every call gives a new mail item, whereas Outlook creates
            // the item type that was asked for.
            return new StandInMailItem();
        }
    }

    internal class StandInAttachment : Attachment
    {
        public StandInAttachment(string path) { Path = path; }
        public string Path { get; }
        public string FileName { get { return System.IO.Path.GetFileName(Path); } }
    }

    internal class StandInAttachments : Attachments
    {
        internal readonly List<StandInAttachment> Items = new List<StandInAttachment>();

        /// <summary>
        /// Type, Position and DisplayName are ignored, and Source is cast to a file path string, so
        /// Outlook's other kinds of source fail here.
        /// </summary>
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            StandInAttachment attachment = new StandInAttachment((string)Source);
            Items.Add(attachment);
            return attachment;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    internal class StandInMailItem : MailItem
    {
        private readonly StandInAttachments attachments = new StandInAttachments();

        public Attachments Attachments { get { return attachments; } }
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
        public string Subject { get; set; } = "";
        public string HTMLBody { get; set; } = "";
        public string To { get; set; } = "";

        /// <summary>Writes the message (HTML body, attachments in base64) to an .eml file and opens it.</summary>
        public void Display(object Modal)
        {
            // Outlook would open the message in its own window. This stub instead writes an .eml
            // file to the temp folder and opens it with the shell's handler for that file type. A
            // Modal of true only waits for that handler's process to exit.
            string boundary = "part_" + Guid.NewGuid().ToString("N");
            StringBuilder eml = new StringBuilder();
            eml.Append("To: ").Append(To).Append("\r\n");
            eml.Append("Subject: ").Append(Subject).Append("\r\n");
            eml.Append("Importance: ").Append(Importance == OlImportance.olImportanceLow ? "low" : Importance == OlImportance.olImportanceHigh ? "high" : "normal").Append("\r\n");
            eml.Append("X-Unsent: 1\r\nMIME-Version: 1.0\r\n");
            eml.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            eml.Append("--").Append(boundary).Append("\r\nContent-Type: text/html; charset=utf-8\r\n\r\n").Append(HTMLBody).Append("\r\n");
            foreach (StandInAttachment attachment in attachments.Items)
            {
                eml.Append("--").Append(boundary).Append("\r\nContent-Type: application/octet-stream; name=\"").Append(attachment.FileName).Append("\"\r\n");
                eml.Append("Content-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"").Append(attachment.FileName).Append("\"\r\n\r\n");
                eml.Append(Convert.ToBase64String(File.ReadAllBytes(attachment.Path), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            }
            eml.Append("--").Append(boundary).Append("--\r\n");
            string path = Path.Combine(Path.GetTempPath(), "SupportRequest_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".eml");
            File.WriteAllText(path, eml.ToString());
            Process mailProgram = Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            if (Modal is bool modal && modal && mailProgram != null)
                mailProgram.WaitForExit();
        }
    }
}
