/*
 * Builds the slideshow's image list from the sorted image list or the sample list, and gives the
 * base list manager the images to load first. Initialize fills the target list before it calls the
 * base initialization, and the members that read that list need it to have run. With three or more
 * images, the first load takes the last, first and second images: the images on both sides of
 * index 0 when the list is read as a ring. CreateCache and ClearAllCashes pass the whole list to a
 * cache manager, which Dispose releases.
 */
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Xml.Showcase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selnevel.QuickMenu.Showcase
{
    class SlideshowListManager : FileListManager
    {
        private List<FileInformation> _TargetFileInformations;

        public int ImageListCount
        {
            get
            {
                // The list stays null until Initialize has run, so reading this earlier throws.
                return _TargetFileInformations.Count;
            }
        }

        private CacheManager _CacheManager = new CacheManager();

        public SlideshowListManager()
            : base()
        {
            _ImageLoadManager = new CacheImageLoadManager();
        }

        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    // The cache manager is disposed only on an explicit dispose, and then the base
                    // class finishes its own cleanup.
                    _CacheManager.Dispose();
                    _CacheManager = null;
                }

                base.Dispose(disposing);
            }
        }

        public override void Initialize(bool loadSamples)
        {
            _TargetFileInformations = GetTargetFileInformations(loadSamples);
            base.Initialize(loadSamples);
        }

        protected override List<FileInformation> GetFirstLoadFileInformations()
        {
            List<FileInformation> list = new List<FileInformation>();

            if (_TargetFileInformations.Count <= 0)
            {
                return list;
            }

            int from = 0;
            int to = 0;

            // With one item, from and to both stay 0, so the result is just index 0; with two
            // items the result is indexes 0 and 1.
            if (_TargetFileInformations.Count.Equals(1))
            {
            }
            else
            {
                if (_TargetFileInformations.Count.Equals(2))
                {
                    to = 1;
                }
                else
                {
                    // With three or more items the walk starts at the last index and wraps; for
                    // example, with 5 items from=4 and to=1 give indexes 4, 0, 1.
                    from = _TargetFileInformations.Count - 1;
                    to = 1;
                }
            }

            return GetFileInformations(from, to);
        }

        public void CreateCache()
        {
            ThrowExceptionIfDisposed();

            _CacheManager.Load(_TargetFileInformations, false);
        }

        public void ClearAllCashes()
        {
            ThrowExceptionIfDisposed();
            _CacheManager.ClearAll();

        }

        //TargetFileInformationsから必要なFileInformationを取り出す
        private List<FileInformation> GetFileInformations(int from, int to)
        {
            List<FileInformation> result = new List<FileInformation>();

            // Walks forward from 'from', wraps to index 0 past the end, and stops after adding
            // 'to', so 'to' must be a valid index; from equal to to yields one item.
            for (int i = from; ; i++)
            {
                if (i.Equals(_TargetFileInformations.Count))
                {
                    i = 0;
                }

                result.Add(_TargetFileInformations[i]);
                if (i.Equals(to))
                {
                    break;
                }
            }

            return result;
        }

        public FileInformation GetFileInformation(int index)
        {
            ThrowExceptionIfDisposed();
            return _TargetFileInformations[index];
        }

        private List<FileInformation> GetTargetFileInformations(bool loadSamples)
        {
            List<FileInformation> result = new List<FileInformation>();

            Informations imageListInfomations = loadSamples ? MyImageGarden.GetSortedSampleImageListInformations() : MyImageGarden.GetSortedImageListInformations();
            foreach (var info in imageListInfomations)
            {
                // An entry whose FileInformation constructor throws is dropped silently, so
                // ImageListCount can be lower than the number of entries read.
                try
                {
                    result.Add(new FileInformation(info));
                }
                catch
                {

                }
            }

            return result;
        }
    }
}
