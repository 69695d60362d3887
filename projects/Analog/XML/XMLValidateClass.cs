/*
 * Validates an XML document against an XSD schema and gathers every validation message that the
 * reader reports. The overloads that take file names or a byte array open streams and pass them on
 * to Validate(Stream, Stream), which does the actual work. Messages and their count are stored on
 * the instance. They are reset at the start of each stream validation, so GetError returns the
 * messages from the most recent run.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using Analog.Generic;

namespace Analog.XML
{
    public class XMLValidateClass
    {
        private string msgError = "";
        private int numErrors = 0;

        // Validate the XML document with a XSD file
        public Boolean Validate(Stream xml, String xsdFilename)
        {
            // The schema file is closed when the nested call returns, while the caller keeps
            // ownership of the xml stream.
            using (Stream xsd = GetFileStream(xsdFilename))
            {
                return Validate(xml, xsd);
            }
        }

        public Boolean Validate(String xmlFilename, Stream xsd)
        {
            using (Stream xml = GetFileStream(xmlFilename))
            {
                return Validate(xml, xsd);
            }
        }

        public Boolean Validate(String xmlFilename, String xsdFilename)
        {
            // Both files are disposed after validation.
            using (Stream xml = GetFileStream(xmlFilename))
            using (Stream xsd = GetFileStream(xsdFilename))
            {
                return Validate(xml, xsd);
            }
        }

        // Validate the XML document with a XSD document in the byte array
        public Boolean Validate(String xmlFilename, byte[] xsd)
        {
            Boolean ret = false;
            try
            {
                // Returning here skips ClearErrorMessage, so GetError still holds the messages
                // from the previous run.
                if (xsd == null || xmlFilename == null)
                    return false;

                MemoryStream memStream = new MemoryStream(xsd);
                using (Stream fileStream = GetFileStream(xmlFilename))
                {
                    // GetFileStream returns null when the file can't be opened, and in that case
                    // ret stays false.
                    if (fileStream != null)
                        ret = Validate(fileStream, memStream);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Validates the given xml stream with the xsd stream.
        /// </summary>
        /// <param name="xml">The xml.</param>
        /// <param name="xsd">The XSD.</param>
        public Boolean Validate(Stream xml, Stream xsd)
        {
            // The reset is needed because ErrorHandler only appends to the stored messages.
            ClearErrorMessage();
            try
            {
                XmlTextReader reader = new XmlTextReader(xsd);
                // With a null resolver, the schema reader does not resolve external resources.
                reader.XmlResolver = null;
                XmlSchemaSet schemas = new XmlSchemaSet();
                schemas.Add(null, reader);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas.Add(schemas);
                settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                // Because a handler is attached, problems are passed to it instead of being
                // thrown, so reading continues and every message is collected.
                settings.ValidationEventHandler += new ValidationEventHandler(ErrorHandler);
                XmlReader rdr = XmlReader.Create(xml, settings);
                while (rdr.Read()) ;
                rdr.Close();
                // Warnings go through the same handler, so a document that has only warnings also
                // fails here.
                if (numErrors > 0)
                    throw new Exception(msgError);
                return true;
            }
            catch (Exception e)
            {
                // Schema, parsing and validation failures all end here; the message text can be
                // read with GetError.
                Analog.Generic.ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
                return false;
            }
        }

        private void ErrorHandler(object sender, ValidationEventArgs args)
        {
            try
            {
                // Each message is prefixed with CRLF, so two messages A and B give "\r\nA\r\nB".
                msgError = msgError + "\r\n" + args.Message;
                numErrors++;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public string GetError()
        {
            return msgError;
        }

        private void ClearErrorMessage()
        {
            try
            {
                msgError = "";
                numErrors = 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private Stream GetFileStream(string filename)
        {
            try
            {
                // The file is opened read-only, and the caller disposes the stream.
                return new FileStream(filename, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
                return null;
            }
        }
    }
}
