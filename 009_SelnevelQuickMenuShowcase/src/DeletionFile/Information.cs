/*
 * Describes a deletion request: a file type, with Unknown rejected, and an all-files flag. A
 * non-empty list of paths is required only when the flag is false. Clone goes through the
 * protected copy constructor, which copies the path list into a new List, so a clone and its
 * source do not share one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selnevel.QuickMenu.Showcase.DeletionFile
{
    public class Information : ICloneable
    {
        public enum Type : int
        {
            Unknown = 0,
            Work,
        }

        public Information(Type fileType, bool isAll, IEnumerable<string> filePaths)
        {
            if (fileType == Type.Unknown) throw new NotSupportedException();

            if (!isAll)
            {
                // Paths are validated and stored only when isAll is false. With isAll true,
                // FilePaths stays null even if paths were passed.
                if (filePaths == null || filePaths.Count() == 0) throw new ArgumentException();
            }

            this.FileType = fileType;
            this.IsAll = isAll;
            if (!isAll)
            {
                this.FilePaths = filePaths.ToList();
            }
        }

        protected Information(Information information)
        {
            if (information == null) throw new ArgumentNullException();
            if (information.FileType == Type.Unknown) throw new NotSupportedException();
            this.FileType = information.FileType;


            this.IsAll = information.IsAll;
            if (information.FilePaths != null)
            {
                this.FilePaths = information.FilePaths.ToList();
            }
        }


        public Type FileType { get; private set; }
        public bool IsAll { get; private set; }
        public List<string> FilePaths { get; private set; }

        public virtual object Clone()
        {
            // Derived types override Clone to call their own copy constructor; this version
            // returns a plain Information.
            return new Information(this);
        }
    }
}
