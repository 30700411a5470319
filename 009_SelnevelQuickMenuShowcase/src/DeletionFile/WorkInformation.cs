/*
 * A Work-type deletion request that saves itself as an XML request file under the user's
 * application-data folder and can delete that file again. The path is built lazily on first read
 * of RequestFilePath, which also creates the caches folder if it is absent. The path is kept in
 * _RequestFilePath and carried into clones.
 */
using System;
using System.Collections.Generic;
using Selnevel.QuickMenu.Xml.Showcase;
using Selnevel.QuickMenu.Common;
using System.IO;

namespace Selnevel.QuickMenu.Showcase.DeletionFile
{
    public class WorkInformation : Information, ICloneable
    {
        private string _RequestFilePath;


        public WorkInformation(bool isAll, IEnumerable<string> filePaths)
            : base(Information.Type.Work, isAll, filePaths)
        {

        }

        protected WorkInformation(WorkInformation workInformation)
            : base(workInformation)
        {
            this._RequestFilePath = workInformation._RequestFilePath;
        }

        public string RequestFilePath
        {
            get
            {
                // The path is recomputed on every read while it stays null or empty.
                // GetRequestFilePath returns null for any type other than Work, so no value is
                // ever kept for such types.
                if (String.IsNullOrEmpty(_RequestFilePath))
                {
                    _RequestFilePath = this.GetRequestFilePath();
                }
                return this._RequestFilePath;
            }
        }

        protected string GetRequestFilePath()
        {
            string workRequestFilePath_WorkFolder = null;

            switch (this.FileType)
            {
                case Type.Work:
                    workRequestFilePath_WorkFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Selnevel", "IJ Image Display", "caches");
                    // Creating the folder here means the first read of RequestFilePath already
                    // touches the disk, before anything is saved.
                    if (!System.IO.Directory.Exists(workRequestFilePath_WorkFolder)) Directory.CreateDirectory(workRequestFilePath_WorkFolder);
                    return System.IO.Path.Combine(workRequestFilePath_WorkFolder, "workconfiglist.xml");
                default: return null;
            }
        }

        public void CreateRequestFile()
        {
            try
            {
                // The request content comes from IsAll and FilePaths; FilePaths is null when IsAll
                // is true.
                Selnevel.QuickMenu.Xml.Showcase.ArrangeList.File file = new Selnevel.QuickMenu.Xml.Showcase.ArrangeList.File(this.IsAll, this.FilePaths);
                file.Save(this.RequestFilePath);
            }
            catch
            {
                throw;
            }
        }

        public void DeleteRequestFile()
        {
            try
            {
                // File.Delete raises no error when the file itself is absent, so repeated deletes
                // are harmless. Other exceptions are rethrown unchanged.
                System.IO.File.Delete(this.RequestFilePath);
            }
            catch
            {
                throw;
            }
        }

        public override object Clone()
        {
            return new WorkInformation(this);
        }
    }
}
