/*
 * Holds three list indices and a play mode, with -1 marking an index as unset; equality compares
 * all four fields.
 */
using System;

namespace Selnevel.QuickMenu.Showcase
{
    public class Index
    {
        public int ImageListIndex = -1;
        public int WorkListItemIndex = -1;
        public int WorkListIndex = -1;
        public PlayMode PlayMode;

        public Index() { }

        public Index(int imageListIndex, int workListItemIndex, int workListIndex, PlayMode playMode)
        {
            this.ImageListIndex = imageListIndex;
            this.WorkListItemIndex = workListItemIndex;
            this.WorkListIndex = workListIndex;
            this.PlayMode = playMode;
        }

        public override bool Equals(object obj)
        {
            Index objIndex = obj as Index;
            if (objIndex == null) return false;
            return
                objIndex.ImageListIndex == this.ImageListIndex &&
                objIndex.WorkListItemIndex == this.WorkListItemIndex &&
                objIndex.WorkListIndex == this.WorkListIndex &&
                objIndex.PlayMode == this.PlayMode;
        }

        public override int GetHashCode()
        {
            // Returns the base object hash rather than a value built from the four fields, so
            // equal instances need not share a hash code in hash-based collections.
            return base.GetHashCode();
        }
    }
}
