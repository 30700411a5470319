/*
 * Builds an XML file rooted at a command element and saves it through Serializer. Its fileInfoList
 * element has the type attribute deleteAll with no targets, or delete with one fileInfo path
 * element for each non-empty path. Each class has a public parameterless constructor, which
 * XmlSerializer requires when it builds its serializer for a type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Selnevel.QuickMenu.Xml.Showcase.ArrangeList
{
    [XmlRoot("command")]
    public class File
    {
        /// <summary>
        /// Private fields are not written by XmlSerializer; only the public FileInfos property
        /// reaches the file.
        /// </summary>
        private bool _IsAll;

        private IEnumerable<string> _FilePaths;

        public File()
        {
        }

        public File(bool isAll, IEnumerable<string> filePaths)
        {
            // When isAll is false, at least one path is required, and null or empty filePaths
            // throws ArgumentNullException. When isAll is true, filePaths may be null.
            if (!(isAll))
            {
                if ((filePaths == null) || filePaths.Count() == 0)
                {
                    throw new ArgumentNullException("filePaths");
                }
            }

            this._IsAll = isAll;
            this._FilePaths = filePaths;

            this.FileInfos = new FileInfoList(isAll, filePaths);
        }

        [XmlElement("fileInfoList")]
        public FileInfoList FileInfos { get; set; }

        public void Save(string filePath)
        {
            // A namespace set holding only the empty name keeps xmlns:xsi and xmlns:xsd off the
            // command element.
            var ns = new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty });

            Serializer.Serialize(this, filePath, ns);
        }

        public class FileInfoList
        {
            private const string TypeOfDeleteAll = "deleteAll";

            private const string TypeOfDelete = "delete";

            public FileInfoList()
            {
            }

            public FileInfoList(bool isAll, IEnumerable<string> filePaths)
            {
                if (isAll)
                {
                    this.Type = TypeOfDeleteAll;

                    return;
                }

                this.Type = TypeOfDelete;
                // Null and empty paths are dropped before Target construction, so Target's own
                // check never fires here. Example: {"a", "", null} yields one fileInfo with path
                // "a". If every path is empty, Targets is an empty list.
                this.Targets = filePaths.Where(path => !(string.IsNullOrEmpty(path))).Select(path => new Target(path)).ToList();
            }

            [XmlAttribute("type")]
            public string Type { get; set; }

            [XmlElement(ElementName = "fileInfo", Type = typeof(Target))]
            public List<Target> Targets { get; set; }

            [System.Diagnostics.DebuggerDisplay("Path={Path}")]
            public class Target
            {
                public Target()
                {
                }

                public Target(string filePath)
                {
                    if (string.IsNullOrEmpty(filePath))
                    {
                        throw new ArgumentNullException("filePath");
                    }

                    this.Path = filePath;
                }

                [XmlAttribute("path")]
                public string Path { get; set; }
            }
        }
    }
}
