/*
 * Builds the list of work lists for the slideshow and picks up to three files for the base list
 * manager to load first. Initialize reloads the work lists, wraps each one with its work file and
 * source files, and then calls the base initialization. The first load starts with the work file
 * of the last work list. It then walks the work lists from the start, adding their source files
 * and work file, until three files are gathered. Dispose releases the image load manager made in
 * the constructor, and ClearWorkList empties the list.
 */
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Xml.Showcase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Selnevel.QuickMenu.Util;

namespace Selnevel.QuickMenu.Showcase
{
    class WorkListManager : FileListManager
    {
        /// <summary>
        /// Starts empty, so WorkListCount is 0 before Initialize.
        /// </summary>
        private List<WorkListFileInformation> _WorkListFileInformations = new List<WorkListFileInformation>();

        public int WorkListCount
        {
            get
            {
                return _WorkListFileInformations.Count;
            }
        }

        public WorkListManager()
            : base()
        {
            _ImageLoadManager = new ImageLoadManager();
        }

        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    _ImageLoadManager.Dispose();
                    _ImageLoadManager = null;
                }

                base.Dispose(disposing);
            }
        }

        public override void Initialize(bool loadSamples)
        {
            _WorkListFileInformations = GetTargetFileInformations(loadSamples);
            base.Initialize(loadSamples);
        }

        protected override List<FileInformation> GetFirstLoadFileInformations()
        {
            List<FileInformation> list = new List<FileInformation>();

            if (_WorkListFileInformations.Count <= 0)
            {
                return list;
            }

            int index = _WorkListFileInformations.Count - 1;
            // Example: with lists A (sources a1, a2, work file Aw) and B (source b1, work file
            // Bw), the result is Bw, a1, a2.
            list.Add(_WorkListFileInformations[index].WorkFileInformation);
            foreach (var workfInfo in _WorkListFileInformations)
            {
                foreach (var info in workfInfo.SourceFileInformations)
                {
                    list.Add(info);
                    if (list.Count == 3)
                        return list;
                }
                // Only work files are checked for duplicates, so the last list's work file is not
                // added twice; source files are added without a check.
                if (!list.Contains(workfInfo.WorkFileInformation))
                {
                    list.Add(workfInfo.WorkFileInformation);
                    if (list.Count == 3)
                        return list;
                }
            }

            return list;
        }

        public WorkListFileInformation GetWorkListFileInformation(int index)
        {
            ThrowExceptionIfDisposed();
            return _WorkListFileInformations[index];
        }

        private List<WorkListFileInformation> GetTargetFileInformations(bool loadSamples = false)
        {
            List<WorkListFileInformation> result = new List<WorkListFileInformation>();

            MyImageGarden.ReloadWorkLists(loadSamples);
            List<Xml.Showcase.WorkList.File> files = MyImageGarden.GetWorkListForSlideshow(loadSamples);
            foreach (var info in files)
            {
                // Work list entries that fail to convert are skipped without notice, so
                // WorkListCount can be lower than the number of files read.
                try
                {
                    result.Add(new WorkListFileInformation(info.GetInformations()));
                }
                catch
                {

                }
            }

            return result;
        }

        public void ClearWorkList()
        {
            // Clears the list and trims its capacity, leaving WorkListCount at 0.
            if ((_WorkListFileInformations != null) || (!_WorkListFileInformations.Count.Equals(0)))
            {
                _WorkListFileInformations.Clear();
                _WorkListFileInformations.TrimExcess();
            }
        }
    }
}
