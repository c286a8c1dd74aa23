/*
 * Converts a list of version entries to and from XML with XmlSerializer, each entry becoming an
 * UpdateVersion element with UpdateNo, Version, Path, IsFullPackage and IsVAlid children.
 * Serialize writes to memory and decodes the bytes as UTF-8, while Deserialize reads a string and
 * returns null on any failure. Clone copies a single entry.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace TORREBEX.Tools
{
    /// <summary>
    /// 版本更新信息实体类
    /// </summary>
    [Serializable]
    public class UpdateVersions
    {
        #region [ 构造 ]

        public UpdateVersions()
        {
            // Starts with an empty list, so a new instance serializes cleanly and entries can be
            // added without a null check.
            this.UpdateVersion = new List<UpdateVersionInfo>();
        }

        #endregion [ 构造 ]

        #region [ 属性 ]

        /// <summary>
        /// Each entry is written as a repeated UpdateVersion element directly under the root,
        /// without a wrapping array element.
        /// </summary>
        [XmlElement("UpdateVersion")]
        public List<UpdateVersionInfo> UpdateVersion { get; set; }

        #endregion [ 属性 ]

        #region [ 方法 ]

        public string Serialize()
        {
            string xml;
            using (var stream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UpdateVersions));
                serializer.Serialize(stream, this);
                xml = Encoding.UTF8.GetString(stream.ToArray());
            }
            return xml;
        }

        public static UpdateVersions Deserialize(string xml)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(UpdateVersions));
                using (var stream = new StringReader(xml))
                {
                    return (UpdateVersions)serializer.Deserialize(stream);
                }
            }
            catch (Exception)
            {
                // Any malformed or mismatched XML ends here, so callers must check for null.
                return null;
            }
        }

        #endregion [ 方法 ]
    }

    /// <summary>
    /// 版本更新信息实体类
    /// </summary>
    [Serializable]
    public class UpdateVersionInfo
    {
        #region [ 构造 ]

        public UpdateVersionInfo()
        {
            // Strings default to empty rather than null so that Clone's string.Copy calls, which
            // reject null, succeed on a fresh instance.
            this.UpdateNo = string.Empty;
            this.Version = string.Empty;
            this.Path = string.Empty;
            this.IsVAlid = false;
        }

        #endregion [ 构造 ]

        #region [ 属性 ]

        [XmlElement("UpdateNo")]
        public string UpdateNo { get; set; }

        [XmlElement("Version")]
        public string Version { get; set; }

        [XmlElement("Path")]
        public string Path { get; set; }

        [XmlElement("IsFullPackage")]
        public bool IsFullPackage { get; set; }

        [XmlElement("IsVAlid")]
        public bool IsVAlid { get; set; }


        #endregion [ 属性 ]

        #region [ 方法 ]
        public UpdateVersionInfo Clone()
        {
            // string.Copy gives new string instances, and the two bools copy by value.
            UpdateVersionInfo info = new UpdateVersionInfo()
            {
                UpdateNo = string.Copy(this.UpdateNo),
                Version = string.Copy(this.Version),
                Path = string.Copy(this.Path),
                IsFullPackage = this.IsFullPackage,
                IsVAlid = this.IsVAlid,
            };
            return info;
        }
        #endregion [ 方法 ]
    }
}
