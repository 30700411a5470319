/*
 * Static helpers that work on native objects purely through byte offsets: they build and release
 * COM strings and variants, check interface pointers before use, copy and append records in
 * contiguous arrays, read links and flags of tree nodes, and tear trees down. The largest group
 * reads, sets, validates, merges and resets the fields of CIJUpdateAppData, with a few read and
 * load helpers for CIJUpdateDeviceData. No state is shared between calls; every helper acts only
 * on the memory it is handed. A string block built by ajx must be released through ajy/ajz, which
 * count down a shared reference count. The reset helpers zero each raw buffer right after freeing
 * it, so a later reset or validity check sees an empty field.
 */
using MSXML2;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void ajw(ATL.CComBSTR* p)
    {
        // Frees the string whose handle is at offset 0 but leaves that handle in place, unlike
        // alh, which also zeroes it.
        SysFreeString(*(int*)p);
    }

    /// <summary>
    /// Allocates a 12-byte, reference-counted string block for p. Offset 0 holds the wide string
    /// copy, offset 4 holds a narrow copy (left 0 here), and offset 8 holds the count, which starts
    /// at 1.
    /// </summary>
    internal static unsafe _bstr_t* ajx(_bstr_t* p, char* s)
    {
        _bstr_t.Data_t* data = (_bstr_t.Data_t*)@new(12u);
        // Set only once the block is fully built; if anything throws first, the finally clause
        // frees the raw block so it does not leak.
        bool constructed = false;
        _bstr_t.Data_t* result;
        try
        {
            if (data != null)
            {
                *(int*)((byte*)data + 4) = 0;
                *(int*)((byte*)data + 8) = 1;
                char* pStr = SysAllocString(s);
                *(char**)data = pStr;
                // A null copy of a null source is allowed. Only a failed copy of a real string
                // raises the COM error.
                if (pStr == null && s != null)
                {
                    _com_issue_error(-2147024882);
                }
                // The pointer is stored in p only after the try block, so p never points at a
                // block that was freed on a failed build.
                result = data;
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                @delete((void*)data);
            }
        }

        *(_bstr_t.Data_t**)p = result;
        // Covers a null return from the 12-byte allocation: p is left null and a COM error is
        // raised.
        if (result == null)
        {
            _com_issue_error(-2147024882);
        }

        return p;
    }

    internal static unsafe void ajy(_bstr_t* p)
    {
        // Releases p's block, if any, and clears p so a second call does nothing.
        _bstr_t.Data_t* data = *(_bstr_t.Data_t**)p;
        if (data != null)
        {
            ajz(data);
            *(int*)p = 0;
        }
    }

    internal static unsafe uint ajz(_bstr_t.Data_t* p)
    {
        // Atomically decrements the count at offset 8 and returns the new value. Only the call
        // that brings it to 0 frees the block. For example, two holders sharing a block with count
        // 2: the first release returns 1 and frees nothing, the second returns 0 and frees.
        uint refCount = (uint)InterlockedDecrement((int*)((byte*)p + 8));
        if (refCount == 0u && p != null)
        {
            // Each of the two string slots is freed only if it was set; the narrow one at offset 4
            // goes through cja rather than SysFreeString.
            int wideStr = *(int*)p;
            if (wideStr != 0)
            {
                SysFreeString(wideStr);
            }

            int narrowStr = *(int*)((byte*)p + 4);
            if (narrowStr != 0)
            {
                cja(narrowStr);
            }

            @delete((void*)p);
        }

        return refCount;
    }

    /// <summary>
    /// Makes p a string variant: the type tag at offset 0 becomes 8, the VARIANT tag for a BSTR,
    /// and a fresh copy of pSrc goes into the value slot at offset 8. akb later releases it through
    /// VariantClear.
    /// </summary>
    internal static unsafe _variant_t* aka(_variant_t* p, char* pSrc)
    {
        *(ushort*)p = 8;
        char* p2 = SysAllocString(pSrc);
        *(uint*)((byte*)p + 8) = (uint)p2;
        if (p2 == null && pSrc != null)
        {
            _com_issue_error(-2147024882);
        }

        return p;
    }

    internal static unsafe void akb(_variant_t* p)
    {
        VariantClear((tagVARIANT*)p);
    }

    internal static unsafe IXMLDOMNode* akk(o* p)
    {
        // Returns the wrapped interface pointer, raising a COM error instead when it is null, so
        // callers never call through a null pointer.
        if (*(int*)p == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(IXMLDOMNode**)p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool akl(o* p, int @null)
    {
        // Compares the wrapper against a literal null. Any nonzero argument raises a COM error;
        // otherwise the result is true when the stored pointer is non-null.
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return (*(int*)p != 0) ? true : false;
    }

    /// <summary>
    /// Same null-checked unwrap as akk, for a node-list wrapper.
    /// </summary>
    internal static unsafe IXMLDOMNodeList* akn(u* p)
    {
        if (*(uint*)p == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(IXMLDOMNodeList**)p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ako(u* p, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return (*(int*)p != 0) ? true : false;
    }

    /// <summary>
    /// Same null-checked unwrap, for a document wrapper.
    /// </summary>
    internal static unsafe IXMLDOMDocument2* akq(aq* p)
    {
        if (*(int*)p == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(IXMLDOMDocument2**)p;
    }

    /// <summary>
    /// Swaps the single bytes at the two addresses.
    /// </summary>
    internal static unsafe void aks(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Does nothing. The finally blocks below call it when building an element in place throws, so
    /// a failed in-place build frees no memory.
    /// </summary>
    internal static unsafe void @delete(void* p, void* s)
    {
    }

    /// <summary>
    /// Assignment for a 44-byte record: five strings at offsets 4 through 20 are copied by civ, and
    /// the block at 24 by aln. The self check skips the work when source and target are the same
    /// record.
    /// </summary>
    internal static unsafe CAppCurrentInfo* alc(CAppCurrentInfo* p, CAppCurrentInfo* kaciCurrentInfo)
    {
        if (p != kaciCurrentInfo)
        {
            civ((ATL.r*)((byte*)p + 4), (ATL.r*)((byte*)kaciCurrentInfo + 4));
            civ((ATL.r*)((byte*)p + 8), (ATL.r*)((byte*)kaciCurrentInfo + 8));
            civ((ATL.r*)((byte*)p + 12), (ATL.r*)((byte*)kaciCurrentInfo + 12));
            civ((ATL.r*)((byte*)p + 16), (ATL.r*)((byte*)kaciCurrentInfo + 16));
            civ((ATL.r*)((byte*)p + 20), (ATL.r*)((byte*)kaciCurrentInfo + 20));
            aln((CAppStopInfo*)((byte*)p + 24), (CAppStopInfo*)((byte*)kaciCurrentInfo + 24));
        }
        return p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool alg(std.bb* p, std.bb* _Right)
    {
        // Two positions differ when their first 4-byte fields, the element addresses, differ.
        return (*(int*)p != *(int*)_Right) ? true : false;
    }

    internal static unsafe void alh(ATL.CComBSTR* p)
    {
        SysFreeString(*(int*)p);
        *(int*)p = 0;
    }

    /// <summary>
    /// Counts 4-byte entries in the array whose start is at offset 4 and end at offset 8. For
    /// example, start 0x1000 and end 0x1010 give 16 &gt;&gt; 2 = 4.
    /// </summary>
    internal static unsafe int ali(CStopInfo* p)
    {
        return ((*(int*)((byte*)p + 4 + 4) - *(int*)((byte*)p + 4)) >> 2);
    }

    internal static unsafe void alm(CAppStopInfo* p)
    {
        bcm((CStopInfo*)p);
    }

    /// <summary>
    /// Copies the block only when source and target differ, then returns the target.
    /// </summary>
    internal static unsafe CAppStopInfo* aln(CAppStopInfo* p, CAppStopInfo* kasiAppStopInfo)
    {
        if (p != kasiAppStopInfo)
        {
            bcn((CStopInfo*)p, (CStopInfo*)kasiAppStopInfo);
        }
        return p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool alp(std.be* p, std.be* _Right)
    {
        return (*(int*)p != *(int*)_Right) ? true : false;
    }

    /// <summary>
    /// Copies the int at offset 4, the four strings at 8 through 20, and the array at 24. It
    /// returns the target so calls can be chained.
    /// </summary>
    internal static unsafe CCurrentInfo* ama(CCurrentInfo* p, CCurrentInfo* kciCurrentInfo)
    {
        if (p != kciCurrentInfo)
        {
            *(int*)((byte*)p + 4) = *(int*)((byte*)kciCurrentInfo + 4);
            civ((ATL.r*)((byte*)p + 8), (ATL.r*)((byte*)kciCurrentInfo + 8));
            civ((ATL.r*)((byte*)p + 12), (ATL.r*)((byte*)kciCurrentInfo + 12));
            civ((ATL.r*)((byte*)p + 16), (ATL.r*)((byte*)kciCurrentInfo + 16));
            civ((ATL.r*)((byte*)p + 20), (ATL.r*)((byte*)kciCurrentInfo + 20));
            amd((std.ay*)((byte*)p + 24), (std.ay*)((byte*)kciCurrentInfo + 24));
        }
        return p;
    }

    /// <summary>
    /// Appends a copy of *_Val to the array of 44-byte records in p: start at offset 0, end at 4,
    /// limit at 8. It first tests whether _Val points into the array itself.
    /// </summary>
    internal static unsafe void ame(std.ay* p, CAppCurrentInfo* _Val)
    {
        uint num = *(uint*)((byte*)p + 4);
        bool inside = (uint)_Val < num && *(uint*)p <= (uint)_Val;

        if (inside)
        {
            // When _Val lies inside the array, its index is saved before ami may run, and the
            // source is found again from the base afterwards. For example, _Val at start + 88
            // gives index 2, so the copy still comes from element 2 even if the storage moves.
            long index = ((byte*)_Val - *(byte**)p) / 0x2c;
            // When the end has reached the limit at offset 8, ami is called with 1 before the new
            // element is built at the end.
            if ((int)num == *(int*)((byte*)p + 8))
            {
                ami(p, 1u);
            }

            CAppCurrentInfo* source = (CAppCurrentInfo*)(*(byte**)p + index * 0x2c);
            CAppCurrentInfo* pkaciCurrentInfo = *(CAppCurrentInfo**)((byte*)p + 4);
            CAppCurrentInfo* p2 = pkaciCurrentInfo;
            bool flag = false;
            try
            {
                if (pkaciCurrentInfo != null)
                {
                    akv(pkaciCurrentInfo, source);
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    @delete((void*)p2, (void*)pkaciCurrentInfo);
                }
            }
            *(int*)((byte*)p + 4) = *(int*)((byte*)p + 4) + 0x2c;
        }
        else
        {
            // Here _Val is outside the array, so it can be copied straight from where it is after
            // ami runs.
            if ((int)num == *(int*)((byte*)p + 8))
            {
                ami(p, 1u);
            }

            void* ptr = *(CAppCurrentInfo**)((byte*)p + 4);
            CAppCurrentInfo* p3 = (CAppCurrentInfo*)ptr;
            bool flag2 = false;
            try
            {
                if (ptr != null)
                {
                    akv((CAppCurrentInfo*)ptr, _Val);
                }
                flag2 = true;
            }
            finally
            {
                if (!flag2)
                {
                    @delete((void*)p3, ptr);
                }
            }
            *(int*)((byte*)p + 4) = *(int*)((byte*)p + 4) + 0x2c;
        }
    }

    /// <summary>
    /// Frees the record block. The count argument is ignored.
    /// </summary>
    internal static unsafe void amk(std.bn* p, CAppCurrentInfo* _Ptr, uint __unnamed001)
    {
        @delete((void*)_Ptr);
    }

    internal static unsafe std.br* amn(std.bp._Node* _Pnode)
    {
        return (std.br*)((byte*)_Pnode + 12);
    }

    internal static unsafe std.bp._Node** amo(std.bk* p)
    {
        // Returns the address of the link slot at offset 4 inside the node that the container's
        // pointer at offset 4 refers to.
        return (std.bp._Node**)(*(byte**)((byte*)p + 4) + 4);
    }

    /// <summary>
    /// Each node of this tree keeps three links at offsets 0, 4 and 8, its value at 12, and flag
    /// bytes at 0x24 and 0x25. The helpers below return the address of each part.
    /// </summary>
    internal static unsafe sbyte* amp(std.bp._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 0x25);
    }

    internal static unsafe std.bp._Node** amq(std.bp._Node* _Pnode)
    {
        return (std.bp._Node**)_Pnode;
    }

    internal static unsafe std.bp._Node** amr(std.bp._Node* _Pnode)
    {
        return (std.bp._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe std.bp._Node** ams(std.bp._Node* _Pnode)
    {
        return (std.bp._Node**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// Passes the range to anp together with the allocator at offset 12 and a non-scalar tag, so
    /// each element is built as a record rather than copied as raw bytes.
    /// </summary>
    internal static unsafe CAppCurrentInfo* amu(std.ay* p, std.bb _First, std.bb _Last, CAppCurrentInfo* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        std.bb last = _Last, first = _First;
        return anp(first, last, _Ptr, (std.bn*)((byte*)p + 12), tag);
    }

    internal static unsafe CAppCurrentInfo* amv(CAppCurrentInfo* _First, CAppCurrentInfo* _Last, CAppCurrentInfo* _Dest)
    {
        CAppCurrentInfo* dest = _Dest;
        // Assigns each record in [_First, _Last) to the matching destination record, 44 bytes at a
        // time, and returns the end of the destination. For example, 3 records return _Dest + 132.
        for (CAppCurrentInfo* current = _First; current != _Last; current = (CAppCurrentInfo*)((byte*)current + 44))
        {
            alc(dest, current);
            dest = (CAppCurrentInfo*)((byte*)dest + 44);
        }

        return dest;
    }

    internal static unsafe CAppCurrentInfo* amw(std.ay* p, CAppCurrentInfo* _First, CAppCurrentInfo* _Last, CAppCurrentInfo* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return anq(_First, _Last, _Ptr, (std.bn*)((byte*)p + 12), tag);
    }

    internal static unsafe void amx(std.bn* _Alval, CAppCurrentInfo* _Pdest, CAppCurrentInfo* _Src)
    {
        // Builds a copy of *_Src at _Pdest with akv when _Pdest is non-null. If akv throws, the
        // finally clause calls the no-op delete and the exception keeps going.
        CAppCurrentInfo* p = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                akv(_Pdest, _Src);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)p, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Same in-place copy as amx.
    /// </summary>
    internal static unsafe void amy(std.bn* _Alval, CAppCurrentInfo* _Pdest, CAppCurrentInfo* _Src)
    {
        void* pkaciCurrentInfo = _Pdest;
        CAppCurrentInfo* p2 = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                akv(_Pdest, _Src);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)p2, pkaciCurrentInfo);
            }
        }
    }

    /// <summary>
    /// Forwards to ans with the allocator at offset 12, an extra 0 argument and the non-scalar tag.
    /// </summary>
    internal static unsafe CAppCurrentInfo* amz(std.ay* p, CAppCurrentInfo* _First, CAppCurrentInfo* _Last, CAppCurrentInfo* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return ans(_First, _Last, _Ptr, (std.bn*)((byte*)p + 12), 0, tag);
    }

    internal static unsafe void ane(std.bt* p, std.bp._Node* _Ptr, uint __unnamed001)
    {
        @delete((void*)_Ptr);
    }

    internal static unsafe sbyte* anh(std.bp._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 0x24);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.br* anl(std.br* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same in-place copy as amx.
    /// </summary>
    internal static unsafe void ant(std.bn* _Alval, CAppCurrentInfo* _Pdest, CAppCurrentInfo* _Src)
    {
        CAppCurrentInfo* p = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                akv(_Pdest, _Src);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)p, (void*)_Pdest);
            }
        }
    }

    internal static unsafe int anu(CSaveControl* p)
    {
        return *(int*)((byte*)p + 4);
    }

    /// <summary>
    /// The three getters return the strings at offsets 12, 0x2c and 0x40. The setters below write
    /// the same layout: order at 8, strings at 0x10, 20, 40, 0x2c and 0x40, and 64-bit values at 24
    /// and 0x20.
    /// </summary>
    internal static unsafe char* anv(CIJUpdateAppData* p)
    {
        return cjg((ATL.q*)((byte*)p + 12));
    }

    internal static unsafe char* anw(CIJUpdateAppData* p)
    {
        return cjg((ATL.q*)((byte*)p + 0x2c));
    }

    internal static unsafe char* anx(CIJUpdateAppData* p)
    {
        return cjg((ATL.q*)((byte*)p + 0x40));
    }

    internal static unsafe void aod(CIJUpdateAppData* p, int iOrder)
    {
        *(int*)((byte*)p + 8) = iOrder;
    }

    internal static unsafe void aoe(CIJUpdateAppData* p, char* pkcTargetVersion)
    {
        civ((ATL.r*)((byte*)p + 0x10), pkcTargetVersion);
    }

    internal static unsafe void aof(CIJUpdateAppData* p, char* pkcURL)
    {
        civ((ATL.r*)((byte*)p + 20), pkcURL);
    }

    /// <summary>
    /// The unsigned value is stored bit for bit in the 8-byte field at offset 24. aou treats only
    /// values above 0 as set.
    /// </summary>
    internal static unsafe void aog(CIJUpdateAppData* p, ulong ui64Size)
    {
        *(long*)((byte*)p + 24) = (long)ui64Size;
    }

    internal static unsafe void aoh(CIJUpdateAppData* p, ulong ui64Capacity)
    {
        *(long*)((byte*)p + 0x20) = (long)ui64Capacity;
    }

    internal static unsafe void aoi(CIJUpdateAppData* p, char* pkcDeviceID)
    {
        civ((ATL.r*)((byte*)p + 40), pkcDeviceID);
    }

    internal static unsafe void aoj(CIJUpdateAppData* p, char* pkcLangCode)
    {
        civ((ATL.r*)((byte*)p + 0x2c), pkcLangCode);
    }

    /// <summary>
    /// Returns 0 only when aou(p, 1) fails and none of the three raw buffers holds text; otherwise
    /// it returns 1.
    /// </summary>
    internal static unsafe int aok(CIJUpdateAppData* p)
    {
        int temp;
        if ((aou(p, 1) == 0) && (aom(p) == 0))
        {
            temp = 0;
        }
        else
        {
            temp = 1;
        }
        return temp;
    }

    internal static unsafe int aol(CIJUpdateAppData* p)
    {
        return aou(p, 1);
    }

    /// <summary>
    /// Returns 1 as soon as any of the raw wide-string pointers at 0x30, 0x34 or 0x38 is non-null
    /// and has at least one character. The length scan is capped at 2147483647 characters.
    /// </summary>
    internal static unsafe int aom(CIJUpdateAppData* p)
    {
        uint num = *(uint*)((byte*)p + 0x30);
        if ((num != 0) && (wcsnlen(num, 2147483647u) > 0))
        {
            return 1;
        }

        uint num2 = *(uint*)((byte*)p + 0x34);
        if ((num2 != 0) && (wcsnlen(num2, 2147483647u) > 0))
        {
            return 1;
        }

        uint num3 = *(uint*)((byte*)p + 0x38);
        if ((num3 != 0) && (wcsnlen(num3, 2147483647u) > 0))
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// aon, aop and aor each run the single-buffer test from aom on one pointer: 0x30, 0x34 and
    /// 0x38 in turn.
    /// </summary>
    internal static unsafe int aon(CIJUpdateAppData* p)
    {
        uint num = *(uint*)((byte*)p + 0x30);
        int temp;
        if ((num != 0) && (wcsnlen(num, 2147483647u) > 0))
        {
            temp = 1;
        }
        else
        {
            temp = 0;
        }
        return temp;
    }

    internal static unsafe int aop(CIJUpdateAppData* p)
    {
        uint num = *(uint*)((byte*)p + 0x34);
        int temp;
        if ((num != 0) && (wcsnlen(num, 2147483647u) > 0))
        {
            temp = 1;
        }
        else
        {
            temp = 0;
        }
        return temp;
    }

    internal static unsafe int aor(CIJUpdateAppData* p)
    {
        uint num = *(uint*)((byte*)p + 0x38);
        int temp;
        if ((num != 0) && (wcsnlen(num, 2147483647u) > 0))
        {
            temp = 1;
        }
        else
        {
            temp = 0;
        }
        return temp;
    }

    internal static unsafe void aot(CIJUpdateAppData* p, char* pkcManageURL)
    {
        civ((ATL.r*)((byte*)p + 0x40), pkcManageURL);
    }

    /// <summary>
    /// Returns 1 only when cit reports false for the strings at 12, 0x10, 20, 40 and 0x2c and both
    /// 64-bit fields are above 0. Unless bRegDataOnly is nonzero, the string at 0x40 must also
    /// pass. For example, with size 0 it returns 0 even when every string is set.
    /// </summary>
    internal static unsafe int aou(CIJUpdateAppData* p, int bRegDataOnly)
    {
        if (!cit((ATL.q*)((byte*)p + 12)) && !cit((ATL.q*)((byte*)p + 0x10)) && !cit((ATL.q*)((byte*)p + 20)) && ((ulong)*(long*)((byte*)p + 24) > 0UL) && ((ulong)*(long*)((byte*)p + 0x20) > 0UL) && !cit((ATL.q*)((byte*)p + 40)) && !cit((ATL.q*)((byte*)p + 0x2c)))
        {
            if (bRegDataOnly != 0)
            {
                return 1;
            }
            if (!cit((ATL.q*)((byte*)p + 0x40)))
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Full reset: order back to -1, strings and 64-bit fields cleared, the three raw buffers freed
    /// and zeroed. The string at offset 12 is kept.
    /// </summary>
    internal static unsafe void aow(CIJUpdateAppData* p)
    {
        *(int*)((byte*)p + 8) = -1;
        ciw((ATL.q*)((byte*)p + 0x10));
        ciw((ATL.q*)((byte*)p + 20));
        *(long*)((byte*)p + 24) = 0L;
        *(long*)((byte*)p + 0x20) = 0L;
        ciw((ATL.q*)((byte*)p + 40));
        ciw((ATL.q*)((byte*)p + 0x2c));
        cja(*(int*)((byte*)p + 0x30));
        *(int*)((byte*)p + 0x30) = 0;
        cja(*(int*)((byte*)p + 0x34));
        *(int*)((byte*)p + 0x34) = 0;
        cja(*(int*)((byte*)p + 0x38));
        *(int*)((byte*)p + 0x38) = 0;
        ciw((ATL.q*)((byte*)p + 0x40));
    }

    /// <summary>
    /// Partial reset: the same fields as aow, but the raw buffers and the string at 0x40 are kept.
    /// </summary>
    internal static unsafe void aox(CIJUpdateAppData* p)
    {
        *(int*)((byte*)p + 8) = -1;
        ciw((ATL.q*)((byte*)p + 0x10));
        ciw((ATL.q*)((byte*)p + 20));
        *(long*)((byte*)p + 24) = 0L;
        *(long*)((byte*)p + 0x20) = 0L;
        ciw((ATL.q*)((byte*)p + 40));
        ciw((ATL.q*)((byte*)p + 0x2c));
    }

    /// <summary>
    /// Frees each raw buffer and zeroes its pointer, so a later free or aom check sees it as empty.
    /// aoz, apa and apb do this for one buffer each.
    /// </summary>
    internal static unsafe void aoy(CIJUpdateAppData* p)
    {
        cja(*(int*)((byte*)p + 0x30));
        *(int*)((byte*)p + 0x30) = 0;
        cja(*(int*)((byte*)p + 0x34));
        *(int*)((byte*)p + 0x34) = 0;
        cja(*(int*)((byte*)p + 0x38));
        *(int*)((byte*)p + 0x38) = 0;
    }

    internal static unsafe void aoz(CIJUpdateAppData* p)
    {
        cja(*(int*)((byte*)p + 0x30));
        *(int*)((byte*)p + 0x30) = 0;
    }

    internal static unsafe void apa(CIJUpdateAppData* p)
    {
        cja(*(int*)((byte*)p + 0x34));
        *(int*)((byte*)p + 0x34) = 0;
    }

    internal static unsafe void apb(CIJUpdateAppData* p)
    {
        cja(*(int*)((byte*)p + 0x38));
        *(int*)((byte*)p + 0x38) = 0;
    }

    /// <summary>
    /// Merges kiadAppData into p. It returns 0 and changes nothing when ciu reports that the
    /// strings at offset 12 differ.
    /// </summary>
    internal static unsafe int apc(CIJUpdateAppData* p, CIJUpdateAppData* kiadAppData)
    {
        char* pkcString = cjg((ATL.q*)((byte*)kiadAppData + 12));
        if (ciu((ATL.r*)((byte*)p + 12), pkcString) != 0)
        {
            return 0;
        }
        // An order of -1 in p means unset, so it takes the other's order.
        if (*(int*)((byte*)p + 8) == -1)
        {
            *(int*)((byte*)p + 8) = *(int*)((byte*)kiadAppData + 8);
        }
        // The values at 0x10, 20, 24 and 0x20 are copied as a group, and only when p fails aou(p,
        // 1) while the other passes it, so a complete set never gets mixed with a partial one.
        if ((aou(p, 1) == 0) && (aou(kiadAppData, 1) != 0))
        {
            char* pkcURL = cjg((ATL.q*)((byte*)kiadAppData + 0x10));
            civ((ATL.r*)((byte*)p + 0x10), pkcURL);
            char* pkcString2 = cjg((ATL.q*)((byte*)kiadAppData + 20));
            civ((ATL.r*)((byte*)p + 20), pkcString2);
            *(long*)((byte*)p + 24) = *(long*)((byte*)kiadAppData + 24);
            *(long*)((byte*)p + 0x20) = *(long*)((byte*)kiadAppData + 0x20);
        }
        CIJUpdateAppData* intPtr5 = (CIJUpdateAppData*)((byte*)p + 40);
        // The strings at 40, 0x2c, 60 and 0x40 are each filled from the other object only where
        // cit reports p's copy as empty, so values p already has are kept. The method then returns
        // 1.
        if (cit((ATL.q*)intPtr5))
        {
            char* pkcString3 = cjg((ATL.q*)((byte*)kiadAppData + 40));
            civ((ATL.r*)intPtr5, pkcString3);
        }
        CIJUpdateAppData* intPtr6 = (CIJUpdateAppData*)((byte*)p + 0x2c);
        if (cit((ATL.q*)intPtr6))
        {
            char* pkcString4 = cjg((ATL.q*)((byte*)kiadAppData + 0x2c));
            civ((ATL.r*)intPtr6, pkcString4);
        }
        CIJUpdateAppData* intPtr7 = (CIJUpdateAppData*)((byte*)p + 60);
        if (cit((ATL.q*)intPtr7))
        {
            char* pkcString5 = cjg((ATL.q*)((byte*)kiadAppData + 60));
            civ((ATL.r*)intPtr7, pkcString5);
        }
        CIJUpdateAppData* intPtr8 = (CIJUpdateAppData*)((byte*)p + 0x40);
        if (cit((ATL.q*)intPtr8))
        {
            char* pkcString6 = cjg((ATL.q*)((byte*)kiadAppData + 0x40));
            civ((ATL.r*)intPtr8, pkcString6);
        }
        return 1;
    }

    internal static unsafe void ape(std.bz* p)
    {
        // Destroys the app data at offset 8 of the element; the int key at offset 0 needs no
        // cleanup.
        aoa((CIJUpdateAppData*)((byte*)p + 8));
    }

    internal static unsafe std.ce._Node** apk(std.ca* p)
    {
        return (std.ce._Node**)(*(byte**)((byte*)p + 4) + 4);
    }

    /// <summary>
    /// Nodes of this second tree keep links at offsets 0, 4 and 8, the element at 0x10, and flag
    /// bytes at 0x60 and 0x61.
    /// </summary>
    internal static unsafe sbyte* apm(std.ce._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 0x60);
    }

    internal static unsafe sbyte* apn(std.ce._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 0x61);
    }

    internal static unsafe std.ce._Node** apo(std.ce._Node* _Pnode)
    {
        return (std.ce._Node**)_Pnode;
    }

    internal static unsafe std.ce._Node** app(std.ce._Node* _Pnode)
    {
        return (std.ce._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.ce._Node** apq(std.ce._Node* _Pnode)
    {
        return (std.ce._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe std.cc* apr(std.ce._Node* _Pnode)
    {
        return (std.cc*)((byte*)_Pnode + 0x10);
    }

    internal static unsafe void apu(std.cg* p, std.ce._Node* _Ptr, uint __unnamed001)
    {
        @delete((void*)_Ptr);
    }

    internal static unsafe std.cc* apy(std.cc* _Val)
    {
        return _Val;
    }

    internal static unsafe void apz(std.ch* _Alval, std.cc* _Pdest)
    {
        aoa((CIJUpdateAppData*)((byte*)_Pdest + 8));
    }

    /// <summary>
    /// Builds a copy of an element in place: the int at offset 0 directly, and the app data at
    /// offset 8 through any. A throw leaves the no-op delete to run.
    /// </summary>
    internal static unsafe void aqe(std.ch* _Alval, std.cc* _Pdest, std.bz* _Src)
    {
        std.cc* pziSrc = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                any((CIJUpdateAppData*)((byte*)_Pdest + 8), (CIJUpdateAppData*)((byte*)_Src + 8));
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)pziSrc, (void*)_Pdest);
            }
        }
    }

    internal static unsafe void aqg(std.bx* p)
    {
        aqx((std.ca*)p);
    }

    /// <summary>
    /// Frees the subtree under _Rootnode. It recurses on the link at offset 8, then moves along the
    /// link at offset 0, destroying each node's app data and freeing the node. It stops at a node
    /// whose byte at 0x61 is nonzero, the flag apn returns.
    /// </summary>
    internal static unsafe void aqz(std.ca* p, std.ce._Node* _Rootnode)
    {
        std.ce._Node* pNodeToDel = _Rootnode;
        if (*(sbyte*)((byte*)_Rootnode + 0x61) == 0)
        {
            do
            {
                aqz(p, *(std.ce._Node**)((byte*)pNodeToDel + 8));
                // The next node is read before the current one is freed, because its link cannot
                // be read once the node is gone.
                pNodeToDel = *(std.ce._Node**)pNodeToDel;

                std.cc* pValue = (std.cc*)((byte*)_Rootnode + 0x10);
                aoa((CIJUpdateAppData*)((byte*)pValue + 8));

                @delete((void*)_Rootnode);
                _Rootnode = pNodeToDel;
            }
            while (*(sbyte*)((byte*)pNodeToDel + 0x61) == 0);
        }
    }

    /// <summary>
    /// Frees the block whose pointer is at offset 4.
    /// </summary>
    internal static unsafe void ara(std.cf* p)
    {
        @delete(*(void**)((byte*)p + 4));
    }

    /// <summary>
    /// Same in-place element copy as aqe.
    /// </summary>
    internal static unsafe void are(std.ch* _Alval, std.cc* _Pdest, std.cc* _Src)
    {
        std.cc* pkCurrentInfo = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                any((CIJUpdateAppData*)((byte*)_Pdest + 8), (CIJUpdateAppData*)((byte*)_Src + 8));
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)pkCurrentInfo, (void*)_Pdest);
            }
        }
    }

    internal static unsafe char* arf(CDeviceData* p)
    {
        return cjg((ATL.q*)((byte*)p + 12));
    }

    /// <summary>
    /// Returns 0 if cju rejects the base data. Otherwise it returns 1 only when cit reports false
    /// for both strings at 0x30 and 0x34.
    /// </summary>
    internal static unsafe int arj(CIJUpdateDeviceData* p)
    {
        if (cju((CDeviceData*)p) == 0)
        {
            return 0;
        }
        int temp;
        if (!cit((ATL.q*)((byte*)p + 0x30)) && !cit((ATL.q*)((byte*)p + 0x34)))
        {
            temp = 1;
        }
        else
        {
            temp = 0;
        }
        return temp;
    }

    internal static unsafe void arn(std.cs* p)
    {
        arw((std.cy*)p);
    }

    /// <summary>
    /// Hands the file path to bbj along with the object embedded at offset 0x38, and returns bbj's
    /// result.
    /// </summary>
    internal static unsafe int arq(CIJUpdateDeviceData* p, char* pkcLastUpdateInfoFilePath)
    {
        return bbj((CLastUpdateInfo*) ((byte*)p + 0x38), pkcLastUpdateInfoFilePath);
    }

    /// <summary>
    /// Clears the four ints at 0x20 through 0x2c first, so that a return of 0 leaves them zero.
    /// </summary>
    internal static unsafe int arr(CIJUpdateDeviceData* p)
    {
        *(int*) ((byte*)p + 0x20) = 0;
        *(int*) ((byte*)p + 0x24) = 0;
        *(int*) ((byte*)p + 40) = 0;
        *(int*) ((byte*)p + 0x2c) = 0;
        // Needs a nonzero int at 60 and a non-empty string at 0x4c. Otherwise it returns 0.
        if ((*(int*) ((byte*)p + 60) == 0) || (wcsnlen(cjg((ATL.q*)((byte*)p + 0x4c)), 2147483647u) <= 0))
        {
            return 0;
        }
        CIJUpdateDeviceData* pdC = (CIJUpdateDeviceData*)((byte*)p + 0x38);
        *(int*) ((byte*)p + 0x24) = azb((CLastUpdateInfo*)pdC);
        *(int*) ((byte*)p + 40) = azh((CLastUpdateInfo*)pdC);
        *(int*) ((byte*)p + 0x2c) = azk((CLastUpdateInfo*)pdC);
        return 1;
    }

    internal static unsafe int ars(CIJUpdateDeviceData* p, char* pkcCurrentInfoFilePath, char* pkcDefaultLangCode)
    {
        // Loads through alt on the object at 0x6c, passing the path, the string at 0x34 and the
        // default language code.
        return alt((CCurrentInfo*) ((byte*)p + 0x6c), pkcCurrentInfoFilePath, cjg((ATL.q*)((byte*)p + 0x34)), pkcDefaultLangCode);
    }

    /// <summary>
    /// Same append as ame, for 164-byte (0xa4) records built by arh. For example, _Val at start +
    /// 328 gives index 2.
    /// </summary>
    internal static unsafe void arv(std.cr* p, CIJUpdateDeviceData* _Val)
    {
        uint num = *(uint*)((byte*)p + 4);
        bool inside = (uint)_Val < num && *(uint*)p <= (uint)_Val;

        if (inside)
        {
            long index = ((byte*)_Val - *(byte**)p) / 0xa4;
            if ((int)num == *(int*)((byte*)p + 8))
            {
                arz(p, 1u);
            }

            CIJUpdateDeviceData* source = (CIJUpdateDeviceData*)(*(byte**)p + index * 0xa4);
            CIJUpdateDeviceData* pkDeviceData = *(CIJUpdateDeviceData**)((byte*)p + 4);
            CIJUpdateDeviceData* pkdDestAppData = pkDeviceData;
            bool flag = false;
            try
            {
                if (pkDeviceData != null)
                {
                    arh(pkDeviceData, source);
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    @delete((void*)pkdDestAppData, (void*)pkDeviceData);
                }
            }
            *(int*)((byte*)p + 4) = *(int*)((byte*)p + 4) + 0xa4;
        }
        else
        {
            if ((int) num == *(int*)((byte*)p + 8))
            {
                arz(p, 1u);
            }

            void* ptrValue = *(CIJUpdateDeviceData**) ((byte*)p + 4);
            CIJUpdateDeviceData* temp2 = (CIJUpdateDeviceData*)ptrValue;
            bool flag2 = false;
            try
            {
                if (ptrValue != null)
                {
                    arh((CIJUpdateDeviceData*)ptrValue, _Val);
                }
                flag2 = true;
            }
            finally
            {
                if (!flag2)
                {
                    @delete((void*)temp2, ptrValue);
                }
            }
            *(int*)((byte*)p + 4) = *(int*)((byte*)p + 4) + 0xa4;
        }
    }

    /// <summary>
    /// asa and asc free the block whose pointer is at offset 4.
    /// </summary>
    internal static unsafe void asa(std.dg* p)
    {
        @delete(*(void**)((byte*)p + 4));
    }

    internal static unsafe void asc(std.di* p)
    {
        @delete(*(void**)((byte*)p + 4));
    }

    internal static unsafe std.dd* asi(std.dh._Node* _Pnode)
    {
        return (std.dd*)((byte*)_Pnode + 12);
    }

    internal static unsafe void asj(std.dl* p, std.dh._Node* _Ptr, uint __unnamed001)
    {
        @delete((void*)_Ptr);
    }

    internal static unsafe ATL.r* asn(std.dj._Node* _Pnode)
    {
        return (ATL.r*)((byte*)_Pnode + 12);
    }

    internal static unsafe void aso(std.dm* p, std.dj._Node* _Ptr, uint __unnamed001)
    {
        @delete((void*)_Ptr);
    }

    internal static unsafe void asp(std.dn* p, CIJUpdateDeviceData* _Ptr, uint __unnamed001)
    {
        @delete((void*)_Ptr);
    }

    /// <summary>
    /// Returns the address of the link slot at offset 4 in the node that the pointer at offset 4
    /// refers to. The node layout is links at 0, 4 and 8, the value at 12, and flags at 0x1c and
    /// 0x1d.
    /// </summary>
    internal static unsafe std.dh._Node** asq(std.cy* p)
    {
        return (std.dh._Node**)(*(byte**)((byte*)p + 4) + 4);
    }

    internal static unsafe sbyte* asr(std.dh._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 0x1c);
    }

    internal static unsafe sbyte* ass(std.dh._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 0x1d);
    }

    internal static unsafe std.dh._Node** ast(std.dh._Node* _Pnode)
    {
        return (std.dh._Node**)_Pnode;
    }

    internal static unsafe std.dh._Node** asu(std.dh._Node* _Pnode)
    {
        return (std.dh._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.dh._Node** asv(std.dh._Node* _Pnode)
    {
        return (std.dh._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Same as asq, for nodes with links at 0, 4 and 8, a string at 12, and flags at 0x10 and 0x11.
    /// </summary>
    internal static unsafe std.dj._Node** asw(std.da* p)
    {
        return (std.dj._Node**)(*(byte**)((byte*)p + 4) + 4);
    }

    internal static unsafe sbyte* asx(std.dj._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 0x10);
    }

    internal static unsafe sbyte* asy(std.dj._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 0x11);
    }

    internal static unsafe std.dj._Node** asz(std.dj._Node* _Pnode)
    {
        return (std.dj._Node**)_Pnode;
    }

    internal static unsafe std.dj._Node** ata(std.dj._Node* _Pnode)
    {
        return (std.dj._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.dj._Node** atb(std.dj._Node* _Pnode)
    {
        return (std.dj._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Same teardown as aqz: the string at offset 12 is released by ciz before each node is freed,
    /// and the walk ends at the node whose byte at 0x11 is nonzero.
    /// </summary>
    internal static unsafe void ath(std.da* p, std.dj._Node* _Rootnode)
    {
        std.dj._Node* pNodeToDel = _Rootnode;
        if (*(sbyte*)((byte*)_Rootnode + 0x11) == 0)
        {
            do
            {
                ath(p, *(std.dj._Node**)((byte*)pNodeToDel + 8));
                pNodeToDel = *(std.dj._Node**)pNodeToDel;

                ciz((ATL.r*)((byte*)_Rootnode + 12));

                @delete((void*)_Rootnode);
                _Rootnode = pNodeToDel;
            }
            while (*(sbyte*)((byte*)pNodeToDel + 0x11) == 0);
        }
    }

    /// <summary>
    /// Forwards the range to auc with the allocator at offset 12, an extra 0 argument and the
    /// non-scalar tag.
    /// </summary>
    internal static unsafe CIJUpdateDeviceData* ato(std.cr* p, CIJUpdateDeviceData* _First, CIJUpdateDeviceData* _Last, CIJUpdateDeviceData* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return auc(_First, _Last, _Ptr, (std.dn*)((byte*)p + 12), 0, tag);
    }
}
