internal partial class Module1
{
    /// <summary>
    /// Hands the field at byte offset 4 of the order, together with pkcProviderType, to civ. The
    /// setters in this class follow the same pattern for their text fields.
    /// </summary>
    internal static unsafe void bfn(CRssDownloadOrder* p, char* pkcProviderType) => civ((ATL.r*)((nint)p + 4), pkcProviderType);

    /// <summary>
    /// Writes the flag as a 32-bit int at offset 16. The updated flag sits next to it at offset 20.
    /// </summary>
    internal static unsafe void bfo(CRssDownloadOrder* p, int bDownloaded) => *(int*)((nint)p + 16) = bDownloaded;

    internal static unsafe void bfp(CRssDownloadOrder* p, int bUpdated) => *(int*)((nint)p + 20) = bUpdated;

    internal static unsafe void bfu(std.gl* p) => bgf((std.gm*)p);

    internal static unsafe void bfz(CRssFilter* p) => bga(p);

    /// <summary>
    /// When both pointers are the same address, p is returned without calling bgc, so the copy
    /// never reads from the object it is writing into. Returning p lets callers chain the
    /// assignment.
    /// </summary>
    internal static unsafe CRssFilter* bgb(CRssFilter* p, CRssFilter* krfFilter)
    {
        if ((nint)p == (nint)krfFilter)
            return p;
        bgc(p, (std.gl*)krfFilter);
        return p;
    }

    /// <summary>
    /// Frees a tree of nodes by recursing into the link at offset 8 and looping along the link at
    /// offset 0. The walk stops at a node whose byte at offset 21 is nonzero, and that node is
    /// never deleted. The next pointer is read before delete runs, because reading it afterwards
    /// would touch freed memory. Recursion depth follows only the offset-8 branches.
    /// </summary>
    internal static unsafe void bgh(std.gm* p, std.gr._Node* _Rootnode)
    {
        std.gr._Node* node = _Rootnode;
        while (*(sbyte*)((nint)node + 21) == 0)
        {
            bgh(p, (std.gr._Node*)*(int*)((nint)node + 8));
            node = (std.gr._Node*)*(int*)node;
            delete((void*)_Rootnode);
            _Rootnode = node;
        }
    }
    
    /// <summary>
    /// Reads the 32-bit pointer at offset 4 of the container and returns the address 4 bytes into
    /// the node it points to. That is the same link slot that bgp exposes for any node.
    /// </summary>
    internal static unsafe std.gr._Node** bgi(std.gm* p) => (std.gr._Node**)(*(int*)((nint)p + 4) + 4);

    internal static unsafe void bgj(std.gs* p) => delete((void*)*(int*)((nint)p + 4));

    /// <summary>
    /// The accessors below describe the node layout that bgh walks: links at offsets 0, 4 and 8,
    /// and one-byte fields at offsets 20 and 21. Offset 21 is the one bgh tests to stop.
    /// </summary>
    internal static unsafe sbyte* bgn(std.gr._Node* _Pnode) => (sbyte*)((nint)_Pnode + 21);

    internal static unsafe std.gr._Node** bgo(std.gr._Node* _Pnode) => (std.gr._Node**)_Pnode;

    internal static unsafe std.gr._Node** bgp(std.gr._Node* _Pnode) => (std.gr._Node**)((nint)_Pnode + 4);

    internal static unsafe std.gr._Node** bgq(std.gr._Node* _Pnode) => (std.gr._Node**)((nint)_Pnode + 8);

    /// <summary>
    /// The count argument is ignored, so there is one delete per call whatever its value.
    /// </summary>
    internal static unsafe void bgr(std.gt* p, std.gr._Node* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    internal static unsafe sbyte* bgt(std.gr._Node* _Pnode) => (sbyte*)((nint)_Pnode + 20);

    /// <summary>
    /// Copies two 32-bit words from _Src into a new slot. When _Pdest is null, nothing is copied
    /// and no error is raised. If an exception leaves the try block before flag is set, the finally
    /// block passes the slot to the two-argument delete.
    /// </summary>
    internal static unsafe void bhd(std.gq* _Alval, std.go* _Pdest, std.gu* _Src)
    {
        std.go* dest = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                *(int*)((nint)_Pdest + 4) = *(int*)((nint)_Src + 4);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
                delete((void*)dest, (void*)_Pdest);
        }
    }
    
    /// <summary>
    /// Returns 1 only when cit is false for both fields, at offset 8 and at offset 4. The offset-8
    /// test runs first and short-circuits the second.
    /// </summary>
    internal static unsafe int bhn(CAreaData* p)
    {
        int num;
        if (!cit((ATL.q*)((nint)p + 8)) && !cit((ATL.q*)((nint)p + 4)))
            num = 1;
        else
            num = 0;
        return num;
    }

    /// <summary>
    /// Ignores every argument and returns 0, so every device and condition gets the same result.
    /// </summary>
    internal static unsafe int bhq(CRssFilterJudgement* p, CDeviceData* kddDeviceData, CRssFilterCondition* krfcFilterCond) => 0;

    /// <summary>
    /// Ignores every argument and returns 0.
    /// </summary>
    internal static unsafe int bhw(CRssFilterJudgeDevice* p, CRssFilterParam* krfpFilterParam, CRssFilterCondition* krfcFilterCond) => 0;

    /// <summary>
    /// Reads from the device data at offset 12, not from p. bib reads the same device data at
    /// offset 24.
    /// </summary>
    internal static unsafe char* bhx(CRssFilterJudgeDevice* p, CDeviceData* kddDeviceData) => cjg((ATL.q*)((nint)kddDeviceData + 12));

    internal static unsafe char* bib(CRssFilterJudgeCatType* p, CDeviceData* kddDeviceData) => cjg((ATL.q*)((nint)kddDeviceData + 24));

    /// <summary>
    /// Offset 32 of the parameter block is offset 8 of the area data that biu places at offset 24.
    /// bik's offset 28 is that area's offset 4, the two fields bhn checks.
    /// </summary>
    internal static unsafe char* big(CRssFilterJudgeResidence* p, CRssFilterParam* krfpFilterParam) => cjg((ATL.q*)((nint)krfpFilterParam + 32));

    internal static unsafe char* bik(CRssFilterJudgeArea* p, CRssFilterParam* krfpFilterParam) => cjg((ATL.q*)((nint)krfpFilterParam + 28));

    /// <summary>
    /// Writes the first 8 bytes of the parameter block. bmc reads this same field back as the start
    /// date.
    /// </summary>
    internal static unsafe void bis(CRssFilterParam* p, long tsBaseTime) => *(long*)p = tsBaseTime;

    /// <summary>
    /// Passes the area data to clh with the slot at offset 24 of the parameter block.
    /// </summary>
    internal static unsafe void biu(CRssFilterParam* p, CAreaData* kadAreaData) => clh((CAreaData*)((nint)p + 24), kadAreaData);

    internal static unsafe void biv(std.cq* p) => bja(p);

    /// <summary>
    /// Appends a copy of *_Val to the array whose 32-bit words at offsets 0, 4 and 8 are read here
    /// as first, last and end, with 32-byte elements. _Val counts as inside when first &lt;= _Val
    /// &lt; last, using unsigned comparisons. In that case its position is kept as an index and the
    /// source is re-derived from offset 0 after biz may run. Example: first 0x1000, _Val 0x1040
    /// gives index 2, so the source is first + 64 in whatever buffer offset 0 then points to.
    /// </summary>
    internal static unsafe void biw(std.cq* p, CDeviceData* _Val)
    {
        uint last = (uint)(*(int*)((nint)p + 4));
        bool inside = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)p) > (nuint)(nint)_Val);
        if (inside)
        {
            nint index = (nint)_Val - *(int*)p >> 5;
            // biz is asked for one more slot only when last has reached end, so the copy below
            // always has room at last.
            if ((int)last == *(int*)((nint)p + 8))
                biz(p, 1U);
            CDeviceData* source = (CDeviceData*)(index * 32 + *(int*)p);
            CDeviceData* dest = (CDeviceData*)*(int*)((nint)p + 4);
            bool flag = false;
            // If cjv throws, the finally block runs the two-argument delete on the slot and the
            // increment of last is skipped, so the count does not grow.
            try
            {
                if (dest != null)
                    cjv(dest, source);
                flag = true;
            }
            finally
            {
                if (!flag)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)p + 4) += 32;
        }
        else
        {
            if ((int)last == *(int*)((nint)p + 8))
                biz(p, 1U);
            // The outside case needs no index, because _Val does not point into this array's
            // storage and can be copied from directly.
            CDeviceData* dest = (CDeviceData*)*(int*)((nint)p + 4);
            bool flag = false;
            try
            {
                if (dest != null)
                    cjv(dest, _Val);
                flag = true;
            }
            finally
            {
                if (!flag)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)p + 4) += 32;
        }
    }

    /// <summary>
    /// The count argument is ignored.
    /// </summary>
    internal static unsafe void bjb(std.gz* p, CDeviceData* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    /// <summary>
    /// Forwards to bjg with the allocator-like member at offset 12 of the container, a literal 0
    /// and a default tag value.
    /// </summary>
    internal static unsafe CDeviceData* bjd(std.cq* p, CDeviceData* _First, CDeviceData* _Last, CDeviceData* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return bjg(_First, _Last, _Ptr, (std.gz*)((nint)p + 12), 0, tag);
    }

    /// <summary>
    /// Same guarded copy as bhd, but the element is built by cjv. A throw sends the slot to the
    /// two-argument delete.
    /// </summary>
    internal static unsafe void bjh(std.gz* _Alval, CDeviceData* _Pdest, CDeviceData* _Src)
    {
        CDeviceData* dest = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
                cjv(_Pdest, _Src);
            flag = true;
        }
        finally
        {
            if (!flag)
                delete((void*)dest, (void*)_Pdest);
        }
    }
    
    internal static unsafe void bjk(std.hh* p) => bjy((std.hs*)p);

    /// <summary>
    /// Both civ calls run before either field is tested, so the cache and temp folder fields are
    /// written even when the result is 0. The result is 1 only when cit is false for both fields.
    /// </summary>
    internal static unsafe int bjm(CRssInfoMgr* p, char* pkcCacheFolder, char* pkcTempFolder)
    {
        CRssInfoMgr* cacheFolder = (CRssInfoMgr*)((nint)p + 4);
        civ((ATL.r*)cacheFolder, pkcCacheFolder);
        CRssInfoMgr* tempFolder = (CRssInfoMgr*)((nint)p + 8);
        civ((ATL.r*)tempFolder, pkcTempFolder);
        if (!cit((ATL.q*)cacheFolder) && !cit((ATL.q*)tempFolder))
            return 1;
        return 0;
    }

    internal static unsafe std.il._Node** bkc(std.hs* p) => (std.il._Node**)(*(int*)((nint)p + 4) + 4);

    internal static unsafe void bke(std.im* p) => delete((void*)*(int*)((nint)p + 4));

    /// <summary>
    /// The node type behind these accessors keeps its one-byte fields at offsets 44 and 45, its
    /// links at 0, 4 and 8, and its value at 12.
    /// </summary>
    internal static unsafe sbyte* bkf(std.il._Node* _Pnode) => (sbyte*)((nint)_Pnode + 44);

    internal static unsafe sbyte* bkg(std.il._Node* _Pnode) => (sbyte*)((nint)_Pnode + 45);

    internal static unsafe std.il._Node** bkh(std.il._Node* _Pnode) => (std.il._Node**)_Pnode;

    internal static unsafe std.il._Node** bki(std.il._Node* _Pnode) => (std.il._Node**)((nint)_Pnode + 4);

    internal static unsafe std.il._Node** bkj(std.il._Node* _Pnode) => (std.il._Node**)((nint)_Pnode + 8);

    internal static unsafe std.hy* bkk(std.il._Node* _Pnode) => (std.hy*)((nint)_Pnode + 12);

    internal static unsafe void bkn(std.io* p, std.il._Node* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    internal static unsafe std.ie._Node** bkp(std.ie._Node* _Pnode) => (std.ie._Node**)_Pnode;

    internal static unsafe std.hx* bkq(std.ie._Node* _Pnode) => (std.hx*)((nint)_Pnode + 12);

    internal static unsafe std.ig._Node** bks(std.ig._Node* _Pnode) => (std.ig._Node**)_Pnode;

    internal static unsafe std.ib* bkt(std.ig._Node* _Pnode) => (std.ib*)((nint)_Pnode + 12);

    internal static unsafe std.ii._Node** bku(std.ii._Node* _Pnode) => (std.ii._Node**)_Pnode;

    internal static unsafe std.hv* bkv(std.ii._Node* _Pnode) => (std.hv*)((nint)_Pnode + 12);

    internal static unsafe std.ij._Node** bkw(std.ij._Node* _Pnode) => (std.ij._Node**)_Pnode;

    /// <summary>
    /// This node type holds its value at offset 16, not 12, and keeps its one-byte fields at
    /// offsets 120 and 121.
    /// </summary>
    internal static unsafe std.id* bkx(std.ij._Node* _Pnode) => (std.id*)((nint)_Pnode + 16);

    internal static unsafe sbyte* ble(std.ie._Node* _Pnode) => (sbyte*)((nint)_Pnode + 29);

    internal static unsafe std.ie._Node** blf(std.ie._Node* _Pnode) => (std.ie._Node**)((nint)_Pnode + 4);

    internal static unsafe std.ie._Node** blg(std.ie._Node* _Pnode) => (std.ie._Node**)((nint)_Pnode + 8);

    internal static unsafe std.ig._Node** bli(std.hm* p) => (std.ig._Node**)(*(int*)((nint)p + 4) + 4);

    internal static unsafe sbyte* blj(std.ig._Node* _Pnode) => (sbyte*)((nint)_Pnode + 25);

    internal static unsafe std.ig._Node** blk(std.ig._Node* _Pnode) => (std.ig._Node**)((nint)_Pnode + 4);

    internal static unsafe std.ig._Node** bll(std.ig._Node* _Pnode) => (std.ig._Node**)((nint)_Pnode + 8);

    internal static unsafe sbyte* bln(std.ii._Node* _Pnode) => (sbyte*)((nint)_Pnode + 37);

    internal static unsafe std.ii._Node** blo(std.ii._Node* _Pnode) => (std.ii._Node**)((nint)_Pnode + 4);

    internal static unsafe std.ii._Node** blp(std.ii._Node* _Pnode) => (std.ii._Node**)((nint)_Pnode + 8);

    internal static unsafe sbyte* blr(std.ij._Node* _Pnode) => (sbyte*)((nint)_Pnode + 121);

    internal static unsafe std.ij._Node** bls(std.ij._Node* _Pnode) => (std.ij._Node**)((nint)_Pnode + 4);

    internal static unsafe std.ij._Node** blt(std.ij._Node* _Pnode) => (std.ij._Node**)((nint)_Pnode + 8);

    /// <summary>
    /// Returns its argument unchanged. boz, bqm, btb and btd do the same for their types.
    /// </summary>
    internal static unsafe std.hy* blv(std.hy* _Val) => _Val;

    /// <summary>
    /// An item passes unless one of two tests rejects it. A nonzero date at offset 40 that is
    /// strictly earlier than a nonzero start date rejects it. Example: item 100 and start 200
    /// return 0, equal dates pass, and a zero on either side skips the date test. A nonzero int at
    /// offset 52 turns on the bmt check of the target info at offset 48.
    /// </summary>
    internal static unsafe int bmc(CRssItemInfo* p, CRssFilterParam* krfpFilterParam)
    {
        long num = *(long*)((nint)p + 40);
        if (num != 0L)
        {
            long dtDateStart = *(long*)krfpFilterParam;
            if (dtDateStart != 0L && num < dtDateStart)
                return 0;
        }
        if (*(int*)((nint)p + 52) != 0 && bmt((CRssItemTargetInfo*)((nint)p + 48), krfpFilterParam) == 0)
            return 0;
        return 1;
    }

    /// <summary>
    /// Resets the item field by field. The two 64-bit values at offsets 32 and 40 are zeroed, so
    /// bme returns 0 afterwards and bmc skips its date test. Offsets 0 and 4 are left untouched.
    /// </summary>
    internal static unsafe void bmd(CRssItemInfo* p)
    {
        ciw((ATL.q*)((nint)p + 8));
        ciw((ATL.q*)((nint)p + 12));
        ciw((ATL.q*)((nint)p + 16));
        ciw((ATL.q*)((nint)p + 20));
        ciw((ATL.q*)((nint)p + 24));
        ciw((ATL.q*)((nint)p + 28));
        *(long*)((nint)p + 32) = 0L;
        *(long*)((nint)p + 40) = 0L;
        bms((CRssItemTargetInfo*)((nint)p + 48));
        ciw((ATL.q*)((nint)p + 72));
        bmk((CRssItemLinkOptionInfo*)((nint)p + 76));
        ciw((ATL.q*)((nint)p + 92));
    }
    
    /// <summary>
    /// The 64-bit value at offset 32 must be strictly positive: zero or negative gives 0 even when
    /// cit is false for the field at offset 16.
    /// </summary>
    internal static unsafe int bme(CRssItemInfo* p)
    {
        int num;
        if (!cit((ATL.q*)((nint)p + 16)) && *(long*)((nint)p + 32) > 0L)
            num = 1;
        else
            num = 0;
        return num;
    }

    /// <summary>
    /// The first word is zeroed before the check, so it is already 0 when _com_issue_error is
    /// called with its fixed code for a nonzero argument.
    /// </summary>
    internal static unsafe o* bmf(o* p, int @null)
    {
        *(int*) p = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);
        return p;
    }

    /// <summary>
    /// Zeroes the word at offset 4 and passes the fields at 8 and 12 to ciw. Offset 0 is not
    /// touched.
    /// </summary>
    internal static unsafe void bmk(CRssItemLinkOptionInfo* p)
    {
        *(int*)((nint)p + 4) = 0;
        ciw((ATL.q*)((nint)p + 8));
        ciw((ATL.q*)((nint)p + 12));
    }

    /// <summary>
    /// Same append-with-alias logic as biw, for 16-byte elements. Here the index is the byte
    /// difference shifted by 4, growth goes through bmz, and the copy goes through bft.
    /// </summary>
    internal static unsafe void bmv(std.iw* p, CRssFilter* _Val)
    {
        uint last = (uint)(*(int*)((nint)p + 4));
        bool inside = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)p) > (nuint)(nint)_Val);
        if (inside)
        {
            nint index = (nint)_Val - *(int*)p >> 4;
            if ((int)last == *(int*)((nint)p + 8))
                bmz(p, 1U);
            CRssFilter* source = (CRssFilter*)(index * 16 + *(int*)p);
            CRssFilter* dest = (CRssFilter*)*(int*)((nint)p + 4);
            bool flag = false;
            try
            {
                if (dest != null)
                    bft(dest, source);
                flag = true;
            }
            finally
            {
                if (!flag)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)p + 4) += 16;
        }
        else
        {
            if ((int)last == *(int*)((nint)p + 8))
                bmz(p, 1U);
            CRssFilter* dest = (CRssFilter*)*(int*)((nint)p + 4);
            bool flag = false;
            try
            {
                if (dest != null)
                    bft(dest, _Val);
                flag = true;
            }
            finally
            {
                if (!flag)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)p + 4) += 16;
        }
    }

    /// <summary>
    /// Compares only the first 32-bit word of each operand and returns true when they differ. The
    /// MarshalAs attribute makes the result cross as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bmw(std.iv* p, std.iv* _Right) => (*(int*)p == *(int*) _Right ? 1 : 0) == 0;

    /// <summary>
    /// Runs bfv on each 16-byte element from first up to last, then deletes the buffer. cjl is
    /// called before that loop. All three words are zeroed afterwards, even when the buffer was
    /// already null, so the array reads as empty.
    /// </summary>
    internal static unsafe void bna(std.iw* p)
    {
        if (*(int*)p != 0)
        {
            cjl((std._Container_base0*)p);
            for (CRssFilter* crssFilterPtr = (CRssFilter*)*(int*)p; (nint) crssFilterPtr != (nint) *(int*)((nint)p + 4); crssFilterPtr = (CRssFilter*)((nint)crssFilterPtr + 16))
                bfv(crssFilterPtr);
            delete((void*)*(int*)p);
        }
        *(int*)p = 0;
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
    }

    /// <summary>
    /// The count argument is ignored.
    /// </summary>
    internal static unsafe void bnb(std.ix* p, CRssFilter* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    /// <summary>
    /// Takes the bounds as iterator values rather than raw pointers and passes them to bnh. Unlike
    /// bnf, it passes no literal 0.
    /// </summary>
    internal static unsafe CRssFilter* bnd(std.iw* p, std.iv _First, std.iv _Last, CRssFilter* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return bnh(_First, _Last, _Ptr, (std.ix*)((nint)p + 12), tag);
    }

    /// <summary>
    /// location and dest both hold _Pdest. On a throw from bft, the finally block passes them to
    /// the two-argument delete.
    /// </summary>
    internal static unsafe void bne(std.ix* _Alval, CRssFilter* _Pdest, CRssFilter* _Src)
    {
        void* location = (void*)_Pdest;
        CRssFilter* dest = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
                bft(_Pdest, _Src);
            flag = true;
        }
        finally
        {
            if (!flag)
                delete((void*)dest, location);
        }
    }

    /// <summary>
    /// Forwards raw pointers to bni with the member at offset 12, a literal 0 and a default tag.
    /// </summary>
    internal static unsafe CRssFilter* bnf(std.iw* p, CRssFilter* _First, CRssFilter* _Last, CRssFilter* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return bni(_First, _Last, _Ptr, (std.ix*)((nint)p + 12), 0, tag);
    }

    /// <summary>
    /// Same guarded copy as bne, with the copy done by bft.
    /// </summary>
    internal static unsafe void bnj(std.ix* _Alval, CRssFilter* _Pdest, CRssFilter* _Src)
    {
        CRssFilter* crssFilterPtr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
                bft(_Pdest, _Src);
            flag = true;
        }
        finally
        {
            if (!flag)
                delete((void*)crssFilterPtr, (void*)_Pdest);
        }
    }
    
    /// <summary>
    /// Same append-with-alias logic for 8-byte elements. The index is the byte difference shifted
    /// by 3, growth goes through bns, and the copy goes through boa.
    /// </summary>
    internal static unsafe void bnq(std.ja* p, CRssListSiteInfo* _Val)
    {
        uint last = (uint)(*(int*)((nint)p + 4));
        bool inside = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)p) > (nuint)(nint)_Val);
        if (inside)
        {
            nint index = (nint)_Val - *(int*)p >> 3;
            if ((int)last == *(int*)((nint)p + 8))
                bns(p, 1U);
            CRssListSiteInfo* source = (CRssListSiteInfo*)(index * 8 + *(int*)p);
            CRssListSiteInfo* dest = (CRssListSiteInfo*)*(int*)((nint)p + 4);
            bool flag = false;
            try
            {
                if (dest != null)
                    boa(dest, source);
                flag = true;
            }
            finally
            {
                if (!flag)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)p + 4) += 8;
        }
        else
        {
            if ((int)last == *(int*)((nint)p + 8))
                bns(p, 1U);
            CRssListSiteInfo* dest = (CRssListSiteInfo*)*(int*)((nint)p + 4);
            bool flag = false;
            try
            {
                if (dest != null)
                    boa(dest, _Val);
                flag = true;
            }
            finally
            {
                if (!flag)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)p + 4) += 8;
        }
    }
    
    /// <summary>
    /// Same teardown as bna, with a stride of 8 and bob run on each element before the buffer is
    /// deleted.
    /// </summary>
    internal static unsafe void bnt(std.ja* p)
    {
        if (*(int*)p != 0)
        {
            cjl((std._Container_base0*)p);
            for (CRssListSiteInfo* crssListSiteInfoPtr = (CRssListSiteInfo*)*(int*)p; (nint) crssListSiteInfoPtr != (nint) *(int*)((nint)p + 4); crssListSiteInfoPtr = (CRssListSiteInfo*)((nint)crssListSiteInfoPtr + 8))
                bob(crssListSiteInfoPtr);
            delete((void*)*(int*)p);
        }
        *(int*)p = 0;
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
    }

    /// <summary>
    /// The count argument is ignored.
    /// </summary>
    internal static unsafe void bnu(std.jb* p, CRssListSiteInfo* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    /// <summary>
    /// Forwards to bny with the member at offset 12 and a literal 0.
    /// </summary>
    internal static unsafe CRssListSiteInfo* bnw(std.ja* p, CRssListSiteInfo* _First, CRssListSiteInfo* _Last, CRssListSiteInfo* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return bny(_First, _Last, _Ptr, (std.jb*)((nint)p + 12), 0, tag);
    }

    /// <summary>
    /// Same guarded copy pattern, with the copy done by boa.
    /// </summary>
    internal static unsafe void bnz(std.jb* _Alval, CRssListSiteInfo* _Pdest, CRssListSiteInfo* _Src)
    {
        CRssListSiteInfo* dest = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
                boa(_Pdest, _Src);
            flag = true;
        }
        finally
        {
            if (!flag)
                delete((void*)dest, (void*)_Pdest);
        }
    }
    
    /// <summary>
    /// The self-assignment guard skips both civ calls. Otherwise the text fields at offsets 0 and 4
    /// are copied across.
    /// </summary>
    internal static unsafe CRssListSiteInfo* boe(CRssListSiteInfo* p, CRssListSiteInfo* krlsiSiteInfo)
    {
        if ((nint)p == (nint) krlsiSiteInfo)
            return p;
        civ((ATL.r*)p, (ATL.r*)krlsiSiteInfo);
        civ((ATL.r*)((nint)p + 4), (ATL.r*)((nint)krlsiSiteInfo + 4));
        return p;
    }

    /// <summary>
    /// Returns the address 4 bytes into the node that the container's offset-4 word points to.
    /// </summary>
    internal static unsafe std.ij._Node** boq(std.hq* p) => (std.ij._Node**)(*(int*)((nint)p + 4) + 4);

    internal static unsafe void bos(std.ir* p) => delete((void*)*(int*)((nint)p + 4));

    internal static unsafe sbyte* bot(std.ij._Node* _Pnode) => (sbyte*)((nint)_Pnode + 120);

    internal static unsafe void bov(std.jg* p, std.ij._Node* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    internal static unsafe std.id* boz(std.id* _Val) => _Val;

    /// <summary>
    /// Opens a subkey named by the text at offset 0, using the fixed access mask 983103U. If bpk
    /// returns null, the result is 0 and bps is never called. Once opened, the key is closed after
    /// bps returns, and bps's result is passed through.
    /// </summary>
    internal static unsafe int bpm(CRssProviderSettings* p, HKEY__* hRegKey, int bSavePubDate)
    {
        HKEY__* hkey = bpk(hRegKey, cjg((ATL.q*)p), 0U, 983103U);
        if (hkey == null)
            return 0;
        int num = bps(p, hkey, bSavePubDate);
        RegCloseKey(hkey);
        return num;
    }

    /// <summary>
    /// Copies the name at offset 0 with civ and the site container at offset 4 with bpu.
    /// Self-assignment returns at once.
    /// </summary>
    internal static unsafe CRssProviderSettings* bpn(CRssProviderSettings* p, CRssProviderSettings* krpsSettings)
    {
        if ((nint) p == (nint) krpsSettings)
            return p;
        civ((ATL.r*)p, (ATL.r*)krpsSettings);
        bpu((std.he*)((nint)p + 4), (std.he*)((nint)krpsSettings + 4));
        return p;
    }

    /// <summary>
    /// Both lookups search the site container at offset 4 by ID: bpq through cow, and cot through
    /// buw. bsb uses bpq.
    /// </summary>
    internal static unsafe CRssSiteSettings* bpq(CRssProviderSettings* p, char* pkcSiteID) => cow(pkcSiteID, (std.he*)((nint)p + 4));

    internal static unsafe CRssSiteSettings* cot(CRssProviderSettings* p, char* pkcSiteID) => buw(pkcSiteID, (std.he*)((nint)p + 4));

    internal static unsafe std.ie._Node** bpy(std.hk* p) => (std.ie._Node**)(*(int*)((nint)p + 4) + 4);

    internal static unsafe void bqa(std.iq* p) => delete((void*)*(int*)((nint)p + 4));

    internal static unsafe void bqe(std.jm* p, std.ie._Node* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    internal static unsafe sbyte* bqg(std.ie._Node* _Pnode) => (sbyte*)((nint)_Pnode + 28);

    internal static unsafe std.ii._Node** bqi(std.ho* p) => (std.ii._Node**)(*(int*)((nint)p + 4) + 4);

    internal static unsafe std.hx* bqm(std.hx* _Val) => _Val;

    /// <summary>
    /// The forwarders here only reinterpret the pointer for bsc, bsf or bfb. brd applies bfb at
    /// offset 4 of its argument.
    /// </summary>
    internal static unsafe void bqx(std.hf* p) => bsc((std.hm*)p);

    internal static unsafe void bqy(std.hi* p) => bsf((std.ho*)p);

    internal static unsafe void brd(std.jp* p) => bfb((CRssDeviceSettings*)((nint)p + 4));

    internal static long bro() => 86400L;

    /// <summary>
    /// The setters below write offsets 4, 24, 28 and 32 of the settings. The provider container
    /// lives at offset 36.
    /// </summary>
    internal static unsafe void brr(CRssSettings* p, int bIconDisp) => *(int*)((nint)p + 4) = bIconDisp;

    internal static unsafe void brs(CRssSettings* p, char* pkcResidence) => civ((ATL.r*)((nint)p + 24), pkcResidence);

    internal static unsafe void brt(CRssSettings* p, char* pkcArea) => civ((ATL.r*)((nint)p + 28), pkcArea);

    internal static unsafe void bru(CRssSettings* p, char* pkcLangCode) => civ((ATL.r*)((nint)p + 32), pkcLangCode);

    /// <summary>
    /// Runs a two-step lookup: first the provider by type in the container at offset 36, then the
    /// site within it. When cou finds no provider, null is returned and bpq is never reached.
    /// </summary>
    internal static unsafe CRssSiteSettings* bsb(CRssSettings* p, char* pkcProviderType, char* pkcSiteID)
    {
        CRssProviderSettings* providerSettings = cou(pkcProviderType, (std.hi*)((nint)p + 36));
        if (providerSettings != null)
            return bpq(providerSettings, pkcSiteID);
        return null;
    }

    /// <summary>
    /// Same teardown walk as bgh, but it stops at a nonzero byte at offset 25. Before each node is
    /// deleted, bfb runs on the device settings at node + 12 + 4. That order matters, because the
    /// settings live inside the node being freed.
    /// </summary>
    internal static unsafe void bsg(std.hm* p, std.ig._Node* _Rootnode)
    {
        std.ig._Node* node = _Rootnode;
        while (*(sbyte*)((nint)node + 25) == 0)
        {
            bsg(p, (std.ig._Node*)*(int*)((nint)node + 8));
            node = (std.ig._Node*)*(int*)node;
            std.ib* nodeValue = (std.ib*)((nint)_Rootnode + 12);
            bfb((CRssDeviceSettings*)((nint)nodeValue + 4));
            delete((void*)_Rootnode);
            _Rootnode = node;
        }
    }

    internal static unsafe void bsh(std.ih* p) => delete((void*)*(int*)((nint)p + 4));

    internal static unsafe void bsj(std.ip* p) => delete((void*)*(int*)((nint)p + 4));

    internal static unsafe void bsm(std.ju* p, std.ig._Node* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    internal static unsafe void bsq(std.jv* p, std.ii._Node* _Ptr, uint __unnamed001) => delete((void*)_Ptr);

    internal static unsafe sbyte* bsr(std.ig._Node* _Pnode) => (sbyte*)((nint)_Pnode + 24);

    internal static unsafe sbyte* bst(std.ii._Node* _Pnode) => (sbyte*)((nint)_Pnode + 36);

    internal static unsafe std.ib* btb(std.ib* _Val) => _Val;

    /// <summary>
    /// Runs the same bfb cleanup that bsg does inline, at offset 4 of the value.
    /// </summary>
    internal static unsafe void btc(std.js* _Alval, std.ib* _Pdest) => bfb((CRssDeviceSettings*)((nint)_Pdest + 4));

    internal static unsafe std.hv* btd(std.hv* _Val) => _Val;

    /// <summary>
    /// Builds a value in place: the 32-bit word at offset 0 is copied directly and the device
    /// settings at offset 4 go through bfa. If bfa throws, the finally block passes the slot to the
    /// two-argument delete.
    /// </summary>
    internal static unsafe void btr(std.js* _Alval, std.ib* _Pdest, std.jp* _Src)
    {
        std.ib* dest = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                bfa((CRssDeviceSettings*)((nint)_Pdest + 4), (CRssDeviceSettings*)((nint)_Src + 4));
            }
            flag = true;
        }
        finally
        {
            if (!flag)
                delete((void*)dest, (void*)_Pdest);
        }
    }
    
    /// <summary>
    /// Writes the path to offset 12 first and then tests it with cit. The path is therefore stored
    /// even when the result is 0.
    /// </summary>
    internal static unsafe int buf(CRssSiteInfo* p, char* pkcFilePath)
    {
        int num = 1;
        CRssSiteInfo* crssSiteInfoPtr = (CRssSiteInfo*)((nint)p + 12L);
        civ((ATL.r*) crssSiteInfoPtr, pkcFilePath);
        if (cit((ATL.q*) crssSiteInfoPtr))
            num = 0;
        return num;
    }

    internal static unsafe long bug(CRssSiteInfo* p, ATL.r* pstrPubDate) => bdt((CRssChannelInfo*)((nint)p + 32), pstrPubDate);

    /// <summary>
    /// Copies the word at offset 8, the four text fields at offsets 12 through 24 and the channel
    /// info at offset 32. Offsets 0 and 4 are not copied.
    /// </summary>
    internal static unsafe CRssSiteInfo* buh(CRssSiteInfo* p, CRssSiteInfo* krsiRssSiteInfo)
    {
        if ((nint)p == (nint) krsiRssSiteInfo)
            return p;
        *(int*) ((nint) p + 8) = *(int*)((nint)krsiRssSiteInfo + 8);
        civ((ATL.r*)((nint)p + 12), (ATL.r*)((nint)krsiRssSiteInfo + 12));
        civ((ATL.r*)((nint)p + 16), (ATL.r*)((nint)krsiRssSiteInfo + 16));
        civ((ATL.r*)((nint)p + 20), (ATL.r*)((nint)krsiRssSiteInfo + 20));
        civ((ATL.r*)((nint)p + 24), (ATL.r*)((nint)krsiRssSiteInfo + 24));
        bds((CRssChannelInfo*)((nint)p + 32), (CRssChannelInfo*)((nint)krsiRssSiteInfo + 32));
        return p;
    }

    /// <summary>
    /// The int at offset 88 must be positive, or the result is 0. A previous date of 0 always gives
    /// 1. Otherwise the channel date from bdt must be positive and strictly later. Example:
    /// previous 500 and channel 600 give 1, while channel 500 gives 0.
    /// </summary>
    internal static unsafe int bui(CRssSiteInfo* p, long tsPrevPubDate)
    {
        if (*(int*)((nint)p + 88) > 0)
        {
            if (tsPrevPubDate == 0L)
                return 1;
            long num = bdt((CRssChannelInfo*)((nint)p + 32), null);
            if (num > 0L && tsPrevPubDate < num)
                return 1;
        }
        return 0;
    }

    /// <summary>
    /// Treats the first 32-bit word as an interface pointer. A zero value goes to _com_issue_error
    /// instead of being returned.
    /// </summary>
    internal static unsafe MSXML2.IXMLDOMSchemaCollection* buk(v* p)
    {
        uint num = (uint)(*(int*)p);
        if (num == 0U)
            _com_issue_error(-2147467261);
        return (MSXML2.IXMLDOMSchemaCollection*)num;
    }

    /// <summary>
    /// Opens the subkey named by the text at offset 0. When bSavePubDate is zero, the result is 1
    /// and nothing is written. Otherwise the text at offset 4, which bus sets, goes to buu, and a
    /// zero return from buu makes the result 0. The key is closed on both paths once it has been
    /// opened.
    /// </summary>
    internal static unsafe int buq(CRssSiteSettings* p, HKEY__* hRegKey, int bSavePubDate)
    {
        HKEY__* hkey = buo(hRegKey, cjg((ATL.q*)p), 0U, 983103U);
        if (hkey == null)
            return 0;
        int num = 1;
        if (bSavePubDate != 0 && buu(hkey, cjg((ATL.q*)((nint)p + 4))) == 0)
            num = 0;
        RegCloseKey(hkey);
        return num;
    }

    /// <summary>
    /// Copies the three text fields at offsets 0, 4 and 8, after the same self-assignment guard.
    /// </summary>
    internal static unsafe CRssSiteSettings* bur(CRssSiteSettings* p, CRssSiteSettings* krssSettings)
    {
        if ((nint) p == (nint) krssSettings)
            return p;
        civ((ATL.r*)p, (ATL.r*)krssSettings);
        civ((ATL.r*)((nint)p + 4), (ATL.r*)((nint)krssSettings + 4));
        civ((ATL.r*)((nint)p + 8), (ATL.r*)((nint)krssSettings + 8));
        return p;
    }

    internal static unsafe void bus(CRssSiteSettings* p, char* pkcPubDate) => civ((ATL.r*)((nint)p + 4), pkcPubDate);

    /// <summary>
    /// When cit is true for the text at offset 4, *tsPubDate is set to 0 and 0 is returned without
    /// calling clf. Otherwise clf gets the text and the output pointer, and its result is returned.
    /// </summary>
    internal static unsafe int but(CRssSiteSettings* p, long* tsPubDate)
    {
        CRssSiteSettings* crssSiteSettingsPtr = (CRssSiteSettings*)((nint)p + 4L);
        if (cit((ATL.q*) crssSiteSettingsPtr))
        {
            *tsPubDate = 0L;
            return 0;
        }
        return clf(cjg((ATL.q*) crssSiteSettingsPtr), tsPubDate);
    }

    /// <summary>
    /// Writes the URL to offset 8, the third field that bur copies.
    /// </summary>
    internal static unsafe void buv(CRssSiteSettings* p, char* pkcURL) => civ((ATL.r*)((nint)p + 8), pkcURL);
}
