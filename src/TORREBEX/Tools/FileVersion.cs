/*
 * XML-serializable record of a version string, an update mode and a second version string,
 * converted to and from XML text with XmlSerializer. Serialize writes an instance to memory and
 * returns the bytes decoded as UTF-8. Deserialize parses such text back and reports any failure as
 * null instead of throwing, so callers must check for null.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TORREBEX.Tools
{
    [Serializable]
    [XmlRoot("FileVersion")]
    public class FileVersion
    {
        private string _currentVersion;

        private FileUpdateMode _updateMode;

        private string _lastForceUpdateVersion;

        [XmlElement("CurrentVersion")]
        public string CurrentVersion
        {
            get
            {
                return this._currentVersion;
            }

            set
            {
                this._currentVersion = value;
            }
        }

        [XmlElement("UpdateMode")]
        public FileUpdateMode UpdateMode
        {
            get
            {
                return this._updateMode;
            }

            set
            {
                this._updateMode = value;
            }
        }

        [XmlElement("LastForceUpdateVersion")]
        public string LastForceUpdateVersion
        {
            get
            {
                return this._lastForceUpdateVersion;
            }

            set
            {
                this._lastForceUpdateVersion = value;
            }
        }

        /// <summary>
        /// Serializes into a byte buffer first because XmlSerializer writes to a stream here; the
        /// bytes are then decoded as UTF-8 to give the XML text.
        /// </summary>
        public string Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                (new XmlSerializer(typeof(FileVersion))).Serialize(stream, this);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Null input also returns null, because the Trim call that throws on it sits inside the
        /// try.
        /// </summary>
        public static FileVersion Deserialize(string xml)
        {
            FileVersion fileVersion;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(FileVersion));
                using (StringReader stringReader = new StringReader(xml.Trim()))
                using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    fileVersion = (FileVersion)xmlSerializer.Deserialize(xmlReader);
                }
            }
            catch
            {
                return null;
            }
            return fileVersion;
        }
    }
}
