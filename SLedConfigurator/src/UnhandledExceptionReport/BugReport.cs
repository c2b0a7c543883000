/*
 * Holds one error report (application, user, subject, text and attachments) and round-trips it as
 * XML through XmlSerializer. The Save overloads for a file or a string build a stream or writer
 * and pass it to the core overloads. The Load overloads mirror this for a string, stream, reader
 * or file. CreationDate is skipped by the serializer and travels as CreationDateString in a fixed
 * text format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace SLedConfigurator.UnhandledExceptionReport
{
    /// <summary>
    /// Interne Klasse zum Speichern von Fehlerberichten
    /// </summary>
    public class BugReport
    {
      
        public Guid ID { get; set; }
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public string UserName { get; set; }
        public string UserEmail { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Each attachment becomes its own repeated Attachment element directly under the report,
        /// with no wrapping list element.
        /// </summary>
        [XmlElement("Attachment")]
        public List<ErrorReportAttachment> Attachments { get; set; }
        [XmlIgnore]
        public DateTime CreationDate { get; set; }
        [XmlElement("CreationDate")]
        public string CreationDateString
        {
            get
            {
                // The zzz part writes the UTC offset, so the text parses back with the same
                // pattern in the setter.
                return this.CreationDate.ToString("yyyy-MM-dd HH:mm:ss zzz");
            }
            set
            {
                DateTime d;
                // Text that doesn't match the pattern, including null, sets CreationDate to
                // DateTime.MinValue instead of failing deserialization.
                if (DateTime.TryParseExact(value, "yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d))
                    this.CreationDate = d;
                else
                    this.CreationDate = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BugReport()
        { 
            this.Attachments = new List<ErrorReportAttachment>();
            // The deserializer also runs this constructor, then replaces the new ID with the
            // stored one when the XML has it.
            this.ID = Guid.NewGuid();
        }

        public void Save(XmlWriter xmlWriter)
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(xmlWriter, this);
        }

        public void Save(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(stream, this);
        }

        public string SaveToXmlString()
        {
            StringBuilder sb = new StringBuilder();
            XmlWriter xmlWriter = new XmlTextWriter(new StringWriter(sb));
            this.Save(xmlWriter);
            return sb.ToString();
        }

        public void Save(string fileName)
        {
            // FileMode.Create overwrites an existing file of the same name.
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            try
            {
                this.Save(fileStream);
            }
            finally
            {
                // Closing in finally frees the file handle even when serialization throws.
                fileStream.Close();
            }
        }

        /// <summary>
        /// The argument is the XML text itself, not a path; LoadFromFile reads from a path.
        /// </summary>
        public static BugReport Load(string xmlString)
        {
            return Load(XmlReader.Create(new StringReader(xmlString)));
        }

        public static BugReport Load(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(BugReport));
            return (BugReport)serializer.Deserialize(stream);
        }

        public static BugReport Load(XmlReader xmlReader)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(BugReport));
            return (BugReport)serializer.Deserialize(xmlReader);
        }

        public static BugReport LoadFromFile(string fileName)
        {
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                return Load(fileStream);
            }
            finally
            {
                fileStream.Close();
            }
        }

    }
}
