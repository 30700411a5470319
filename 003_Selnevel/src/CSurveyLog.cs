// The survey log's entry points: each forwards to the survey log library with the log itself.
internal unsafe partial struct CSurveyLog
{
    // Counts one occurrence of Item under Category.
    public void AddData(uint Category, uint Item)
    {
        fixed (CSurveyLog* self = &this)
        {
            NativeMethods.SurveyLogAddData(self, Category, 0u, Item, 1, 0);
        }
    }

    // Records Value for Item under Category.
    public void AddData(uint Category, uint Item, ushort Value)
    {
        fixed (CSurveyLog* self = &this)
        {
            NativeMethods.SurveyLogAddData(self, Category, 0u, Item, Value, 1);
        }
    }

    // Counts one occurrence of Item under the sub node of Category.
    public void AddWithSubNode(uint Category, uint SubNode, uint Item)
    {
        fixed (CSurveyLog* self = &this)
        {
            NativeMethods.SurveyLogAddData(self, Category, SubNode, Item, 1, 0);
        }
    }

    // Stores what was added so far.
    public void Commit()
    {
        fixed (CSurveyLog* self = &this)
        {
            NativeMethods.SurveyLogCommit(self);
        }
    }
}

internal unsafe partial class NativeMethods
{
    [System.Runtime.InteropServices.DllImport(SurveyLogLibrary, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern CSurveyLog* SurveyLogOpen(int bCreate);

    [System.Runtime.InteropServices.DllImport(SurveyLogLibrary, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void SurveyLogClose(CSurveyLog* p0);

    [System.Runtime.InteropServices.DllImport(SurveyLogLibrary, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void SurveyLogAddData(CSurveyLog* p0, uint dwCategory, uint dwSubNode, uint dwItem, ushort usValue, int bSet);

    [System.Runtime.InteropServices.DllImport(SurveyLogLibrary, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern int SurveyLogCommit(CSurveyLog* p0);
}
