/*
 * Checks XMLValidateClass against a small schema written to a fresh temporary directory. xUnit
 * builds a new instance for every test, so the constructor and Dispose run around each one. The
 * schema is passed either as a file path or as its UTF-8 bytes. GetError returns the collected
 * errors separated by CRLF, and "" after a successful validation. Logging is switched off for the
 * tests and back on afterwards.
 */
using System;
using System.IO;
using System.Text;
using Analog.Generic;
using Analog.XML;
using Xunit;

namespace VSMTool.Tests
{
    public class XMLValidateTests : IDisposable
    {
        /// <summary>
        /// Root cfg must hold one or more odr elements, each an unsigned 16-bit number (0 to
        /// 65535), and nothing else.
        /// </summary>
        const string Xsd = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>
  <xs:element name='cfg'><xs:complexType><xs:sequence>
    <xs:element name='odr' type='xs:unsignedShort' maxOccurs='unbounded'/>
  </xs:sequence></xs:complexType></xs:element>
</xs:schema>";

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance gets its own
        /// directory.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "xmlvalidate-" + Guid.NewGuid().ToString("N"));

        public XMLValidateTests()
        {
            // Failures are reported through ExceptionPrint, whose log file nothing creates yet: keep to its console output.
            LoggingFileClass.ChangeLoggingStatus(false);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "cfg.xsd"), Xsd);
        }

        public void Dispose()
        {
            LoggingFileClass.ChangeLoggingStatus(true);
            // Recursive, so the written XML files go along with the directory.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes `text` under `name` in the test directory and returns the full path.
        /// </summary>
        string Xml(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void DocumentMatchingTheSchemaIsValid()
        {
            var validator = new XMLValidateClass();
            // 100 and 500 both fit an unsigned short.
            Assert.True(validator.Validate(Xml("ok.xml", "<cfg><odr>100</odr><odr>500</odr></cfg>"), Path.Combine(dir, "cfg.xsd")));
            Assert.Equal("", validator.GetError());
        }

        [Fact]
        public void SchemaErrorsAreCollectedAndClearedByTheNextValidation()
        {
            var validator = new XMLValidateClass();
            // Two faults: "fast" is not a number, and rate is not allowed in cfg.
            string bad = Xml("bad.xml", "<cfg><odr>fast</odr><rate>1</rate></cfg>");
            Assert.False(validator.Validate(bad, Encoding.UTF8.GetBytes(Xsd)));
            // The error text is split on CRLF, dropping empty pieces, which should leave one entry
            // per fault.
            string[] errors = validator.GetError().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, errors.Length);

            // The same validator is reused, so this also checks that the earlier errors are
            // cleared.
            Assert.True(validator.Validate(Xml("ok.xml", "<cfg><odr>1</odr></cfg>"), Encoding.UTF8.GetBytes(Xsd)));
            Assert.Equal("", validator.GetError());
        }

        [Fact]
        public void MissingFilesAndNullInputsGiveFalseWithoutThrowing()
        {
            var validator = new XMLValidateClass();
            Assert.False(validator.Validate(Path.Combine(dir, "none.xml"), Path.Combine(dir, "cfg.xsd")));
            Assert.False(validator.Validate(Xml("ok.xml", "<cfg><odr>1</odr></cfg>"), Path.Combine(dir, "none.xsd")));
            // The casts pick the path-and-bytes overload for the null call.
            Assert.False(validator.Validate((string)null, (byte[])null));
        }
    }
}
