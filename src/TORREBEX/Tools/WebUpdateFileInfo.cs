/*
 * XML-serializable description of one file: name, id, size, paths, MD5 and SM3 hash strings,
 * version, status, timestamps and a compressed flag. XmlSerializer builds instances through the
 * parameterless constructor and then sets each property whose element is present, so absent
 * elements keep the constructor defaults. Clone returns a separate instance with the same values,
 * so a copy can be changed without touching the original.
 */
using System;
using System.Xml.Serialization;

namespace TORREBEX.Tools
{
    [Serializable]
    public class WebUpdateFileInfo
    {
        private string _fileName;

        private int _fileId;

        private long _fileSize;

        /// <summary>
        /// Held as an int, unlike the three DateTime timestamps below, and written as a plain
        /// number.
        /// </summary>
        private int _fileTime;

        private string _subPath;

        /// <summary>
        /// SubPath and FilePath are separate strings; nothing here joins or checks them against
        /// each other.
        /// </summary>
        private string _filePath;

        private string _fileMd5;

        private string _fileSm3;

        private string _fileVersion;

        /// <summary>
        /// The constructor sets this to FileStatus.Update, and it is written as the FileStatus
        /// element, not Status.
        /// </summary>
        private FileStatus _status;

        private DateTime _creationTime;

        private DateTime _lastWriteTime;

        private DateTime _lastAccessTime;

        private bool _compressed;

        /// <summary>
        /// Each XmlElement name fixes the tag used in the XML text. Several differ from the
        /// property name (FileMD5, FileSM3, FileStatus), and if a name changes, documents that use
        /// the old tag no longer fill that property.
        /// </summary>
        [XmlElement("FileName")]
        public string FileName
        {
            get
            {
                return this._fileName;
            }

            set
            {
                this._fileName = value;
            }
        }

        [XmlElement("FileId")]
        public int FileId
        {
            get
            {
                return this._fileId;
            }

            set
            {
                this._fileId = value;
            }
        }

        [XmlElement("FileSize")]
        public long FileSize
        {
            get
            {
                return this._fileSize;
            }

            set
            {
                this._fileSize = value;
            }
        }

        [XmlElement("FileTime")]
        public int FileTime
        {
            get
            {
                return this._fileTime;
            }

            set
            {
                this._fileTime = value;
            }
        }

        [XmlElement("SubPath")]
        public string SubPath
        {
            get
            {
                return this._subPath;
            }

            set
            {
                this._subPath = value;
            }
        }

        [XmlElement("FilePath")]
        public string FilePath
        {
            get
            {
                return this._filePath;
            }

            set
            {
                this._filePath = value;
            }
        }

        [XmlElement("FileMD5")]
        public string FileMd5
        {
            get
            {
                return this._fileMd5;
            }

            set
            {
                this._fileMd5 = value;
            }
        }

        [XmlElement("FileSM3")]
        public string FileSm3
        {
            get
            {
                return this._fileSm3;
            }

            set
            {
                this._fileSm3 = value;
            }
        }

        [XmlElement("FileVersion")]
        public string FileVersion
        {
            get
            {
                return this._fileVersion;
            }

            set
            {
                this._fileVersion = value;
            }
        }

        [XmlElement("FileStatus")]
        public FileStatus Status
        {
            get
            {
                return this._status;
            }

            set
            {
                this._status = value;
            }
        }

        /// <summary>
        /// The constructor does not set the three DateTime properties, so they hold
        /// DateTime.MinValue until they are assigned or deserialized.
        /// </summary>
        [XmlElement("CreationTime")]
        public DateTime CreationTime
        {
            get
            {
                return this._creationTime;
            }

            set
            {
                this._creationTime = value;
            }
        }

        [XmlElement("LastWriteTime")]
        public DateTime LastWriteTime
        {
            get
            {
                return this._lastWriteTime;
            }

            set
            {
                this._lastWriteTime = value;
            }
        }

        [XmlElement("LastAccessTime")]
        public DateTime LastAccessTime
        {
            get
            {
                return this._lastAccessTime;
            }

            set
            {
                this._lastAccessTime = value;
            }
        }

        [XmlElement("Compressed")]
        public bool Compressed
        {
            get
            {
                return this._compressed;
            }

            set
            {
                this._compressed = value;
            }
        }

        /// <summary>
        /// Each string that Clone passes to string.Copy starts empty rather than null, so cloning a
        /// fresh instance succeeds. FileVersion is left null and the DateTime properties keep their
        /// defaults.
        /// </summary>
        public WebUpdateFileInfo()
        {
            this.FileName = string.Empty;
            this.FileId = 0;
            this.FileSize = 0L;
            this.FileTime = 0;
            this.SubPath = string.Empty;
            this.FilePath = string.Empty;
            this.FileMd5 = string.Empty;
            this.FileSm3 = string.Empty;
            this.Status = FileStatus.Update;
            this.Compressed = false;
        }

        /// <summary>
        /// Copies every field. Throws if any string property copied with string.Copy (all but
        /// FileVersion) has been set to null, for example by deserializing an explicit nil.
        /// </summary>
        public WebUpdateFileInfo Clone()
        {
            // FileVersion is shared by reference; strings cannot change in place, so this has the
            // same effect as a copy. For example, cloning an object whose FileName is "a.dll" and
            // FileVersion is null gives "a.dll" and null.
            return new WebUpdateFileInfo
            {
                FileId = this.FileId,
                FileMd5 = string.Copy(this.FileMd5),
                FileSm3 = string.Copy(this.FileSm3),
                FileName = string.Copy(this.FileName),
                FilePath = string.Copy(this.FilePath),
                FileSize = this.FileSize,
                FileVersion = this.FileVersion,
                FileTime = this.FileTime,
                Status = this.Status,
                SubPath = string.Copy(this.SubPath),
                CreationTime = this.CreationTime,
                LastAccessTime = this.LastAccessTime,
                LastWriteTime = this.LastWriteTime,
                Compressed = this.Compressed
            };
        }
    }
}
