/*
 * Static helpers that work on native objects through raw pointers at fixed byte offsets. They set
 * and read fields, copy one object into another, and return 1 or 0 from validity and match checks.
 * Construction routines build a value at a destination only when it is non-null, and call delete
 * on that destination if the build throws. Erase routines walk node chains and free each node
 * after releasing its payload. Aggregate checks run several sub-checks and fold their 1/0 results
 * into one result. Many helpers share the same offset layout, so a layout change must be applied
 * to every helper that reads it.
 */
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Hands back the pointer it was given, with no copy or check.
    /// </summary>
    internal static unsafe std.dd* atq(std.dd* _Val)
    {
        return _Val;
    }

    internal static unsafe ATL.r* ats(ATL.r* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// _Alval is never read; only _Pdest is handed to ciz.
    /// </summary>
    internal static unsafe void att(std.de* _Alval, ATL.r* _Pdest)
    {
        ciz(_Pdest);
    }

    /// <summary>
    /// Builds a value at _Pdest from *_Src via ciy. flag is set on both the null and non-null
    /// paths, so the finally block reaches delete only when ciy throws. reference and _Pdest hold
    /// the same address, so delete gets that address twice. A null _Pdest is skipped with no call.
    /// </summary>
    internal static unsafe void aub(std.de* _Alval, ATL.r* _Pdest, char** _Src)
    {
        ATL.r* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                ciy(_Pdest, *_Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Same guarded-construction pattern as aub, with arh building the device data at _Pdest from
    /// _Src.
    /// </summary>
    internal static unsafe void aue(std.dn* _Alval, CIJUpdateDeviceData* _Pdest, CIJUpdateDeviceData* _Src)
    {
        CIJUpdateDeviceData* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                arh(_Pdest, _Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Resets the type at +8 and runs ciw on the string slots at +12, +16 and +20 before anything
    /// else. A zero dwDeviceType therefore leaves the object reset and returns 0. Otherwise each
    /// string slot gets ciw when its argument is null and civ when it is not. Example: type 3 with
    /// a null pkcCDType runs ciw on +16, and the result then depends on what cit reports for that
    /// slot.
    /// </summary>
    internal static unsafe int aui(CIJUpdateDeviceSettings* p, uint dwDeviceType, char* pkcDeviceID, char* pkcCDType, char* pkcLastConnectDate)
    {
        *(int*)((byte*)p + 8) = 0;
        ciw((ATL.q*)((byte*)p + 12));
        ciw((ATL.q*)((byte*)p + 16));
        ciw((ATL.q*)((byte*)p + 20));
        if (dwDeviceType == 0)
        {
            return 0;
        }
        *(int*)((byte*)p + 8) = (int)dwDeviceType;
        if (pkcDeviceID == null)
        {
            ciw((ATL.q*)((byte*)p + 12));
        }
        else
        {
            civ((ATL.r*)((byte*)p + 12), pkcDeviceID);
        }

        if (pkcCDType == null)
        {
            ciw((ATL.q*)((byte*)p + 16));
        }
        else
        {
            civ((ATL.r*)((byte*)p + 16), pkcCDType);
        }

        if (pkcLastConnectDate == null)
        {
            ciw((ATL.q*)((byte*)p + 20));
        }
        else
        {
            civ((ATL.r*)((byte*)p + 20), pkcLastConnectDate);
        }

        // Same test as aum: type nonzero and cit false for the ID slot (+12) and the CD type slot
        // (+16). The date slot at +20 plays no part in the result.
        return (*(int*)((byte*)p + 8) != 0 && !cit((ATL.q*)((byte*)p + 12)) && !cit((ATL.q*)((byte*)p + 16))) ? 1 : 0;
    }

    /// <summary>
    /// Read-only form of the test that ends aui. If the fields that count toward validity change,
    /// change both.
    /// </summary>
    internal static unsafe int aum(CIJUpdateDeviceSettings* p)
    {
        return (*(int*)((byte*)p + 8) != 0 && !cit((ATL.q*)((byte*)p + 12)) && !cit((ATL.q*)((byte*)p + 16))) ? 1 : 0;
    }

    /// <summary>
    /// Writes only the type field; the three string slots keep their values.
    /// </summary>
    internal static unsafe void aun(CIJUpdateDeviceSettings* p, uint dwDeviceType)
    {
        *(int*)((byte*)p + 8) = (int)dwDeviceType;
    }

    /// <summary>
    /// Assigning an object to itself returns at once. Otherwise bch first copies the int that the
    /// CSaveControl part holds at +4, then the type and the three string slots are copied via civ.
    /// </summary>
    internal static unsafe CIJUpdateDeviceSettings* auo(CIJUpdateDeviceSettings* p, CIJUpdateDeviceSettings* kddDeviceSettings)
    {
        if (p == kddDeviceSettings)
        {
            return p;
        }

        bch((CSaveControl*)p, (CSaveControl*)kddDeviceSettings);
        *(int*)((byte*)p + 8) = *(int*)((byte*)kddDeviceSettings + 8);
        civ((ATL.r*)((byte*)p + 12), (ATL.r*)((byte*)kddDeviceSettings + 12));
        civ((ATL.r*)((byte*)p + 16), (ATL.r*)((byte*)kddDeviceSettings + 16));
        civ((ATL.r*)((byte*)p + 20), (ATL.r*)((byte*)kddDeviceSettings + 20));
        return p;
    }

    /// <summary>
    /// Returns 1 only when the type at +8 equals the int at +4 of the device data and ciu returns 0
    /// when comparing the ID slot at +12 with the string cjg reads from +12 of the device data. The
    /// CD type and date slots are not compared. If the types differ, cjg is not called.
    /// </summary>
    internal static unsafe int aup(CIJUpdateDeviceSettings* p, CDeviceData* kddDeviceData)
    {
        if (*(int*)((byte*)p + 8) == *(int*)((byte*)kddDeviceData + 4))
        {
            char* lpsz = cjg((ATL.q*)((byte*)kddDeviceData + 12));
            if (ciu((ATL.r*)((byte*)p + 12), lpsz) == 0)
            {
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Passes the app list sub-object at offset 36 to aqu and returns its result.
    /// </summary>
    internal static unsafe char* aur(CIJUpdateSettings* p)
    {
        CIJUpdateAppListData* ialAppListData = (CIJUpdateAppListData*)((byte*)p + 36);
        return aqu(ialAppListData);
    }

    /// <summary>
    /// Returns 1 if any of the four ints at +32, +36, +40 and +44 is nonzero. Example: only +44
    /// holds 5, so the result is 1; all four zero gives 0.
    /// </summary>
    internal static unsafe int aus(CIJUpdateDeviceData* p)
    {
        return (*(int*)((byte*)p + 32) != 0 || *(int*)((byte*)p + 36) != 0 || *(int*)((byte*)p + 40) != 0 || *(int*)((byte*)p + 44) != 0) ? 1 : 0;
    }

    /// <summary>
    /// Returns the result of cjg for the string slot at +48.
    /// </summary>
    internal static unsafe char* aut(CIJUpdateDeviceData* p)
    {
        ATL.q* pString = (ATL.q*)((byte*)p + 48);
        return cjg(pString);
    }

    /// <summary>
    /// With both flags zero, returns 1 and calls nothing. Otherwise num and result start at 1, so a
    /// step that is skipped counts as success. Each step runs only when its flag is set and both of
    /// its checks (cko and ckn, or ckl and ckk) return nonzero. When a step runs, its return value
    /// replaces the default.
    /// </summary>
    internal static unsafe int auz(CIJUpdateManager* p, int bPrepDll, int bMainDll)
    {
        int result;
        if (bPrepDll == 0 && bMainDll == 0)
        {
            result = 1;
        }
        else
        {
            int num = 1;
            result = 1;
            if (bPrepDll != 0 && cko((CTimWrapper*)p) != 0 && ckn() != 0)
            {
                num = ckm((CTimWrapper*)p, 0);
            }

            if (bMainDll != 0 && ckl((CTimWrapper*)p) != 0 && ckk() != 0)
            {
                result = ckj((CTimWrapper*)p, 0);
            }

            // Any negative step result turns into the fixed negative code. If neither is negative,
            // the result is 1 when both are nonzero and 0 otherwise. Example: the prep step is
            // skipped (num stays 1) and ckj returns -5, so the fixed negative code is returned.
            result = ((num < 0 || result < 0) ? (-2147467259) : ((num != 0 && result != 0) ? 1 : 0));
        }

        return result;
    }

    /// <summary>
    /// Hands the object to cka as a CPtrArray; avh does the same for its own type.
    /// </summary>
    internal static unsafe void avc(dw* p)
    {
        cka((CPtrArray*)p);
    }

    internal static unsafe void avf(std.bi* p)
    {
        avq((std.bk*)p);
    }

    internal static unsafe void avh(dx* p)
    {
        cka((CPtrArray*)p);
    }

    internal static unsafe void avo(std.cr* p)
    {
        avs(p);
    }

    /// <summary>
    /// Reads the int at +8 before the insert, passes it to cjx as the position and returns it.
    /// Example: a value of 4 places newElement at position 4, and 4 is returned.
    /// </summary>
    internal static unsafe int avr(dx* p, _APLI_MANAGE_INFO_* newElement)
    {
        int result = *(int*)((byte*)p + 8);
        cjx((CPtrArray*)p, result, (void*)newElement);
        return result;
    }

    /// <summary>
    /// Deletes the block whose pointer is stored at +4 of p.
    /// </summary>
    internal static unsafe void avt(std.bo* p)
    {
        delete(*(void**)((byte*)p + 4));
    }

    /// <summary>
    /// The node accessors here return addresses inside a node. There are pointer slots at 0, +4 and
    /// +8, the payload at +12, and flag bytes at +40 and +41. axo relies on the same offsets, so
    /// they must agree.
    /// </summary>
    internal static unsafe std.eb._Node** avu(std.eb._Node* _Pnode)
    {
        return (std.eb._Node**)_Pnode;
    }

    internal static unsafe std.ea* avv(std.eb._Node* _Pnode)
    {
        return (std.ea*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// axo stops when the byte at +41 is nonzero, and this returns that byte's address.
    /// </summary>
    internal static unsafe sbyte* avz(std.eb._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 41);
    }

    internal static unsafe std.eb._Node** awa(std.eb._Node* _Pnode)
    {
        return (std.eb._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.eb._Node** awb(std.eb._Node* _Pnode)
    {
        return (std.eb._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Same as aub: ciy builds at _Pdest from *_Src, and delete runs only if that throws.
    /// </summary>
    internal static unsafe void awi(std.de* _Alval, ATL.r* _Pdest, char** _Src)
    {
        ATL.r* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                ciy(_Pdest, *_Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// The body is empty, so neither p nor dc is touched.
    /// </summary>
    internal static unsafe void awj(CObject* p, CDumpContext* dc)
    {
    }

    internal static unsafe void awk(CObject* p)
    {
    }

    internal static unsafe void awl(CObject* p, CArchive* ar)
    {
    }

    /// <summary>
    /// Forwards to axn, viewing p as the type axn expects.
    /// </summary>
    internal static unsafe void awo(std.dv* p)
    {
        axn((std.cw*)p);
    }

    /// <summary>
    /// Passes the settings part at +4 to auh; the int at offset 0 is left alone.
    /// </summary>
    internal static unsafe void awt(std.el* p)
    {
        CIJUpdateDeviceSettings* psApplyDeviceSettings = (CIJUpdateDeviceSettings*)((byte*)p + 4);
        auh(psApplyDeviceSettings);
    }

    /// <summary>
    /// Stores bIconDisp as given at +12; any nonzero value is kept unchanged.
    /// </summary>
    internal static unsafe void axl(CIJUpdateSettings* p, int bIconDisp)
    {
        *(int*)((byte*)p + 12) = bIconDisp;
    }

    /// <summary>
    /// Frees a node tree. At each node it recurses into the pointer at +8, steps to the pointer at
    /// offset 0, runs auh on the settings at payload +4, then deletes the node. It stops at the
    /// first node whose +41 byte is nonzero, and a root with that byte set frees nothing. The
    /// offset-0 chain is walked in a loop; the recursion depth follows the +8 links.
    /// </summary>
    internal static unsafe void axo(std.cw* p, std.eb._Node* _Rootnode)
    {
        std.eb._Node* ptr = _Rootnode;
        if (*((sbyte*)_Rootnode + 41) == 0)
        {
            do
            {
                axo(p, *(std.eb._Node**)((byte*)ptr + 8));
                // The next pointer is read before delete, because the node's memory cannot be read
                // once it is freed.
                ptr = *(std.eb._Node**)ptr;
                std.ea* psSettingsData = (std.ea*)((byte*)_Rootnode + 12);
                auh((CIJUpdateDeviceSettings*)((byte*)psSettingsData + 4));
                delete((void*)_Rootnode);
                _Rootnode = ptr;
            }
            while (*((sbyte*)ptr + 41) == 0);
        }
    }

    /// <summary>
    /// Reads the pointer at +4 of p and returns the address of the pointer slot at +4 inside the
    /// node it points to.
    /// </summary>
    internal static unsafe std.eb._Node** axp(std.cw* p)
    {
        return (std.eb._Node**)(*(byte**)((byte*)p + 4) + 4);
    }

    internal static unsafe void axq(std.ec* p)
    {
        delete(*(void**)((byte*)p + 4));
    }

    internal static unsafe void axu(std.eo* p, std.eb._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Address of the flag byte at +40, the byte just before the stop flag at +41.
    /// </summary>
    internal static unsafe sbyte* axv(std.eb._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 40);
    }

    internal static unsafe std.ea* aya(std.ea* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Releases only the settings part at +4 through auh; the leading int needs no release.
    /// </summary>
    internal static unsafe void ayb(std.en* _Alval, std.ea* _Pdest)
    {
        auh((CIJUpdateDeviceSettings*)((byte*)_Pdest + 4));
    }

    /// <summary>
    /// Copies the leading int, then auf builds the settings at +4 from the source's +4. delete runs
    /// only if auf throws, and a null _Pdest is skipped.
    /// </summary>
    internal static unsafe void ayh(std.en* _Alval, std.ea* _Pdest, std.el* _Src)
    {
        std.ea* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Pdest = *(int*)_Src;
                auf((CIJUpdateDeviceSettings*)((byte*)_Pdest + 4), (CIJUpdateDeviceSettings*)((byte*)_Src + 4));
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Zeroes five fields: the ints at 0, 4, 16 and 20 and the 8-byte value at 8. Returns p so the
    /// call can be chained.
    /// </summary>
    internal static unsafe CIJUpdateThreadParam* ayi(CIJUpdateThreadParam* p)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(long*)((byte*)p + 8) = 0L;
        *(int*)((byte*)p + 16) = 0;
        *(int*)((byte*)p + 20) = 0;
        CIJUpdateThreadParam* result = p;
        return result;
    }

    /// <summary>
    /// When a manager pointer is stored at +20, auv runs on it before delete frees it; with a null
    /// pointer nothing happens.
    /// </summary>
    internal static unsafe void ayj(CIJUpdateThreadParam* p)
    {
        CIJUpdateManager* pManager = *(CIJUpdateManager**)((byte*)p + 20);
        if (pManager != null)
        {
            auv(pManager);
            delete((void*)pManager);
        }
    }

    /// <summary>
    /// Returns 1 only when all five fields that ayi zeroes are nonzero, so a freshly reset
    /// parameter block gives 0.
    /// </summary>
    internal static unsafe int ayl(CIJUpdateThreadParam* p)
    {
        return (*(int*)p != 0 && *(int*)((byte*)p + 4) != 0 && *(long*)((byte*)p + 8) != 0L && *(int*)((byte*)p + 16) != 0 && *(int*)((byte*)p + 20) != 0) ? 1 : 0;
    }

    /// <summary>
    /// Runs ciz on the string slot at +4.
    /// </summary>
    internal static unsafe void azp(std.ey* p)
    {
        ciz((ATL.r*)((byte*)p + 4));
    }

    /// <summary>
    /// If aom returns 0, returns 1 and calls nothing else. Otherwise a null pkluiLastUpdateInfo, a
    /// failed bbp, a nonzero *pbDownloadDisabled or a zero from aov each set the result to 0 and
    /// call aoy. A null pbDownloadDisabled counts as not disabled.
    /// </summary>
    internal static unsafe int bab(CLastUpdateInfo* pkluiLastUpdateInfo, int* pbDownloadDisabled, CIJUpdateAppData* iadIJUpdateAppData)
    {
        int result;
        if (aom(iadIJUpdateAppData) == 0)
        {
            result = 1;
        }
        else
        {
            int result2 = 1;
            if (pkluiLastUpdateInfo != null && bbp(pkluiLastUpdateInfo) != 0)
            {
                if (pbDownloadDisabled == null || *pbDownloadDisabled == 0)
                {
                    if (aov(iadIJUpdateAppData) != 0)
                    {
                        // Each of the three pairs is checked on its own. When the app data check
                        // is nonzero and the matching info check returns 0, that pair fails and
                        // its handler (aoz, apa or apb) runs. All three pairs are checked even
                        // after one fails, so more than one handler can run. Example: only azh
                        // returns 0, so apa runs and the result is 0.
                        int num = 1;
                        int num2 = 1;
                        int num3 = 1;
                        if (aon(iadIJUpdateAppData) != 0 && azb(pkluiLastUpdateInfo) == 0)
                        {
                            num = 0;
                            aoz(iadIJUpdateAppData);
                        }

                        if (aop(iadIJUpdateAppData) != 0 && azh(pkluiLastUpdateInfo) == 0)
                        {
                            num2 = 0;
                            apa(iadIJUpdateAppData);
                        }

                        if (aor(iadIJUpdateAppData) != 0 && azk(pkluiLastUpdateInfo) == 0)
                        {
                            num3 = 0;
                            apb(iadIJUpdateAppData);
                        }

                        if (num == 0 || num2 == 0 || num3 == 0)
                        {
                            result2 = 0;
                        }
                    }
                    else
                    {
                        result2 = 0;
                        aoy(iadIJUpdateAppData);
                    }
                }
                else
                {
                    result2 = 0;
                    aoy(iadIJUpdateAppData);
                }
            }
            else
            {
                result2 = 0;
                aoy(iadIJUpdateAppData);
            }

            result = result2;
        }

        return result;
    }

    /// <summary>
    /// Returns 0 without calling any check when uk is zero. Otherwise num starts at 1, each
    /// requested check that returns 0 sets it to 0, and the checks keep running after a failure.
    /// </summary>
    internal static int bad(int bLastUpedateDateInfo, int bCurrentInfo, int bAppManageInfo, int bAppPackage, int bInfoFiles)
    {
        int result;
        if (uk == 0)
        {
            result = 0;
        }
        else
        {
            int num = 1;
            if (bLastUpedateDateInfo != 0 || bCurrentInfo != 0)
            {
                // num2 runs 0, 1, 2, so num3 takes the values 1, 2 and 4. For each value the check
                // is called with second argument 0 and then 1; the || skips the call with 1 when
                // the call with 0 already returned 0. So at most six azx calls and six azy calls
                // are made.
                int num2 = 0;
                do
                {
                    uint num3 = (uint)(1 << num2);
                    if (bLastUpedateDateInfo != 0 && (azx(num3, 0) == 0 || azx(num3, 1) == 0))
                    {
                        num = 0;
                    }

                    if (bCurrentInfo != 0 && (azy(num3, 0) == 0 || azy(num3, 1) == 0))
                    {
                        num = 0;
                    }

                    num2++;
                }
                while (num2 < 3);
            }

            if (bAppManageInfo != 0 && azw() == 0)
            {
                num = 0;
            }

            if (bAppPackage != 0 && bac() == 0)
            {
                num = 0;
            }

            // All three info-file checks run, even when an earlier one has failed.
            if (bInfoFiles != 0)
            {
                if (azc() == 0)
                {
                    num = 0;
                }

                if (azi() == 0)
                {
                    num = 0;
                }

                if (azl() == 0)
                {
                    num = 0;
                }
            }

            result = num;
        }

        return result;
    }

    /// <summary>
    /// Same tree-freeing walk as axo, with the stop flag at +21 and the payload at +12. Each
    /// payload's string at +4 is passed to ciz before its node is deleted.
    /// </summary>
    internal static unsafe void baf(std.ez* p, std.fe._Node* _Rootnode)
    {
        std.fe._Node* ptr = _Rootnode;
        if (*((sbyte*)_Rootnode + 21) == 0)
        {
            do
            {
                baf(p, *(std.fe._Node**)((byte*)ptr + 8));
                ptr = *(std.fe._Node**)ptr;
                std.fc* psClub = (std.fc*)((byte*)_Rootnode + 12);
                ciz((ATL.r*)((byte*)psClub + 4));
                delete((void*)_Rootnode);
                _Rootnode = ptr;
            }
            while (*((sbyte*)ptr + 21) == 0);
        }
    }

    /// <summary>
    /// Returns the address of the pointer slot at +4 inside the node pointed to from +4 of p, as
    /// axp does for its layout.
    /// </summary>
    internal static unsafe std.fe._Node** bag(std.ez* p)
    {
        return (std.fe._Node**)(*(byte**)((byte*)p + 4) + 4);
    }

    internal static unsafe void bah(std.ff* p)
    {
        delete(*(void**)((byte*)p + 4));
    }

    /// <summary>
    /// This layout's flag bytes sit at +20 and +21, with pointer slots at 0, +4 and +8 and the
    /// payload at +12. baf reads these offsets.
    /// </summary>
    internal static unsafe sbyte* bal(std.fe._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    internal static unsafe std.fe._Node** bam(std.fe._Node* _Pnode)
    {
        return (std.fe._Node**)_Pnode;
    }

    internal static unsafe std.fe._Node** ban(std.fe._Node* _Pnode)
    {
        return (std.fe._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.fe._Node** bao(std.fe._Node* _Pnode)
    {
        return (std.fe._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe std.fc* bap(std.fe._Node* _Pnode)
    {
        return (std.fc*)((byte*)_Pnode + 12);
    }

    internal static unsafe void baq(std.fg* p, std.fe._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe sbyte* bar(std.fe._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    internal static unsafe std.fc* bay(std.fc* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Runs ciz only on the string at +4 of the payload; the int at offset 0 needs no release.
    /// </summary>
    internal static unsafe void baz(std.fd* _Alval, std.fc* _Pdest)
    {
        ciz((ATL.r*)((byte*)_Pdest + 4));
    }

    /// <summary>
    /// Copies the leading int, then ciy builds the string at +4 from the source's +4. delete runs
    /// only if ciy throws.
    /// </summary>
    internal static unsafe void bbf(std.fd* _Alval, std.fc* _Pdest, std.ey* _Src)
    {
        std.fc* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Pdest = *(int*)_Src;
                ciy((ATL.r*)((byte*)_Pdest + 4), (ATL.r*)((byte*)_Src + 4));
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Zeroes the int at +4 and runs ciw on each of the eleven string slots from +8 to +48, in
    /// 4-byte steps.
    /// </summary>
    internal static unsafe void bbo(CLastUpdateInfo* p)
    {
        *(int*)((byte*)p + 4) = 0;
        ciw((ATL.q*)((byte*)p + 8));
        ciw((ATL.q*)((byte*)p + 12));
        ciw((ATL.q*)((byte*)p + 16));
        ciw((ATL.q*)((byte*)p + 20));
        ciw((ATL.q*)((byte*)p + 24));
        ciw((ATL.q*)((byte*)p + 28));
        ciw((ATL.q*)((byte*)p + 32));
        ciw((ATL.q*)((byte*)p + 36));
        ciw((ATL.q*)((byte*)p + 40));
        ciw((ATL.q*)((byte*)p + 44));
        ciw((ATL.q*)((byte*)p + 48));
    }

    /// <summary>
    /// Returns 1 only when cit is false for all ten slots from +12 to +48. The slot at +8 and the
    /// int at +4 are not checked. The &amp;&amp; chain stops at the first slot for which cit is
    /// true.
    /// </summary>
    internal static unsafe int bbp(CLastUpdateInfo* p)
    {
        return (!cit((ATL.q*)((byte*)p + 12)) && !cit((ATL.q*)((byte*)p + 16)) && !cit((ATL.q*)((byte*)p + 20)) && !cit((ATL.q*)((byte*)p + 24)) && !cit((ATL.q*)((byte*)p + 28)) && !cit((ATL.q*)((byte*)p + 32)) && !cit((ATL.q*)((byte*)p + 36)) && !cit((ATL.q*)((byte*)p + 40)) && !cit((ATL.q*)((byte*)p + 44)) && !cit((ATL.q*)((byte*)p + 48))) ? 1 : 0;
    }

    /// <summary>
    /// Assigning an object to itself returns at once. Otherwise the int at +4 and all eleven string
    /// slots are copied via civ, in offset order.
    /// </summary>
    internal static unsafe CLastUpdateInfo* bbq(CLastUpdateInfo* p, CLastUpdateInfo* kluiLastUpdateInfo)
    {
        if (p == kluiLastUpdateInfo)
        {
            return p;
        }

        *(int*)((byte*)p + 4) = *(int*)((byte*)kluiLastUpdateInfo + 4);
        civ((ATL.r*)((byte*)p + 8), (ATL.r*)((byte*)kluiLastUpdateInfo + 8));
        civ((ATL.r*)((byte*)p + 12), (ATL.r*)((byte*)kluiLastUpdateInfo + 12));
        civ((ATL.r*)((byte*)p + 16), (ATL.r*)((byte*)kluiLastUpdateInfo + 16));
        civ((ATL.r*)((byte*)p + 20), (ATL.r*)((byte*)kluiLastUpdateInfo + 20));
        civ((ATL.r*)((byte*)p + 24), (ATL.r*)((byte*)kluiLastUpdateInfo + 24));
        civ((ATL.r*)((byte*)p + 28), (ATL.r*)((byte*)kluiLastUpdateInfo + 28));
        civ((ATL.r*)((byte*)p + 32), (ATL.r*)((byte*)kluiLastUpdateInfo + 32));
        civ((ATL.r*)((byte*)p + 36), (ATL.r*)((byte*)kluiLastUpdateInfo + 36));
        civ((ATL.r*)((byte*)p + 40), (ATL.r*)((byte*)kluiLastUpdateInfo + 40));
        civ((ATL.r*)((byte*)p + 44), (ATL.r*)((byte*)kluiLastUpdateInfo + 44));
        civ((ATL.r*)((byte*)p + 48), (ATL.r*)((byte*)kluiLastUpdateInfo + 48));
        return p;
    }

    /// <summary>
    /// Splits the source into the name pointer at offset 0 and the device data at +4, and bcb
    /// builds the destination from both. delete runs only if bcb throws.
    /// </summary>
    internal static unsafe void bca(std.df* _Alval, std.dd* _Pdest, std.fm* _Src)
    {
        std.dd* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                char** lsName = (char**)_Src;
                CMSetupDeviceData* psDeviceData = (CMSetupDeviceData*)((byte*)_Src + 4);
                bcb((std.dq*)_Pdest, lsName, psDeviceData);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    internal static unsafe void bcf(CSaveControl* p)
    {
        *(int*)((byte*)p + 4) = 0;
    }

    /// <summary>
    /// The body is empty, so p is not touched.
    /// </summary>
    internal static unsafe void bcg(CSaveControl* p)
    {
    }

    /// <summary>
    /// Copies the single int at +4. A self-assignment returns early. auo calls this for its base
    /// part.
    /// </summary>
    internal static unsafe CSaveControl* bch(CSaveControl* p, CSaveControl* kscSaveControl)
    {
        if (p == kscSaveControl)
        {
            return p;
        }

        *(int*)((byte*)p + 4) = *(int*)((byte*)kscSaveControl + 4);
        return p;
    }

    /// <summary>
    /// Only the container at +4 is copied, through bcp; a self-assignment returns early.
    /// </summary>
    internal static unsafe CStopInfo* bcn(CStopInfo* p, CStopInfo* ksiStopInfo)
    {
        if (p == ksiStopInfo)
        {
            return p;
        }

        bcp((std.az*)((byte*)p + 4), (std.az*)((byte*)ksiStopInfo + 4));
        return p;
    }

    /// <summary>
    /// Appends a copy of *_Val using three pointers: begin at 0, end at +4 and capacity end at +8,
    /// with 4-byte elements. The flag is true when begin &lt;= _Val &lt; end, meaning the source
    /// lies inside the container itself.
    /// </summary>
    internal static unsafe void bcq(std.az* p, ATL.r* _Val)
    {
        ATL.r* last = *(ATL.r**)((byte*)p + 4);
        bool flag = _Val < last && !(*(ATL.r**)p > _Val);
        if (flag)
        {
            // The source is kept as an index, not a pointer. That way, whatever bct does to the
            // storage, it is found again from the begin pointer read after the possible bct call.
            // Example: _Val 8 bytes past begin gives index 2, and the copy is taken from begin+8
            // afterwards.
            long num2 = ((byte*)_Val - *(byte**)p) >> 2;
            // bct runs only when end has reached capacity end, so a container with room left
            // appends without it.
            if (last == *(ATL.r**)((byte*)p + 8))
            {
                bct(p, 1u);
            }

            ATL.r* ps_ = (ATL.r*)(*(byte**)p + num2 * 4);
            ATL.r* kps_ = *(ATL.r**)((byte*)p + 4);
            ATL.r* reference = kps_;
            bool flag2 = false;
            try
            {
                if (kps_ == null)
                {
                    flag2 = true;
                }
                else
                {
                    ciy(kps_, ps_);
                    flag2 = true;
                }
            }
            finally
            {
                if (!flag2)
                {
                    delete((void*)reference, (void*)kps_);
                }
            }

            *(int*)((byte*)p + 4) = *(int*)((byte*)p + 4) + 4;
        }
        else
        {
            if (last == *(ATL.r**)((byte*)p + 8))
            {
                bct(p, 1u);
            }

            // If the source is outside the container, its address stays valid, so ciy builds
            // straight from _Val at the current end.
            void* num3 = *(void**)((byte*)p + 4);
            ATL.r* ps_2 = (ATL.r*)num3;
            bool flag3 = false;
            try
            {
                if (num3 == null)
                {
                    flag3 = true;
                }
                else
                {
                    ciy((ATL.r*)num3, _Val);
                    flag3 = true;
                }
            }
            finally
            {
                if (!flag3)
                {
                    delete((void*)ps_2, num3);
                }
            }

            *(int*)((byte*)p + 4) = *(int*)((byte*)p + 4) + 4;
        }
    }

    /// <summary>
    /// With a non-null begin, calls cjl, passes each 4-byte slot from begin up to end to ciz, then
    /// deletes the storage. All three pointers are zeroed either way, so a container that is
    /// already empty only gets the zeroing.
    /// </summary>
    internal static unsafe void bcu(std.az* p)
    {
        if (*(int*)p != 0)
        {
            cjl((std._Container_base0*)p);
            ATL.r* ps_ = *(ATL.r**)((byte*)p + 4);
            ATL.r* reference = *(ATL.r**)p;
            if (reference != ps_)
            {
                do
                {
                    ciz(reference);
                    reference = (ATL.r*)((byte*)reference + 4);
                }
                while (reference != ps_);
            }

            delete(*(void**)p);
        }

        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = 0;
    }

    internal static unsafe void bcv(std.de* p, ATL.r* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Forwards the range and destination to bde along with the sub-object at +12 of p. The tag
    /// locals carry no data and only select the overload.
    /// </summary>
    internal static unsafe ATL.r* bcx(std.az* p, std.be _First, std.be _Last, ATL.r* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag __formal = default(std._Nonscalar_ptr_iterator_tag);
        std.be __unnamed = _Last;
        std.be first = _First;
        std._Nonscalar_ptr_iterator_tag __formal2 = __formal;
        return bde(first, __unnamed, _Ptr, (std.de*)((byte*)p + 12), __formal2);
    }

    /// <summary>
    /// Assigns each element of [_First, _Last) into _Dest via civ, in 4-byte steps, and returns the
    /// address one past the last one written. Example: three elements give _Dest plus 12 bytes; an
    /// empty range returns _Dest without any call.
    /// </summary>
    internal static unsafe ATL.r* bcy(ATL.r* _First, ATL.r* _Last, ATL.r* _Dest)
    {
        ATL.r* ps_ = _Dest;
        ATL.r* kps_ = _First;
        if (_First != _Last)
        {
            do
            {
                civ(ps_, kps_);
                ps_ = (ATL.r*)((byte*)ps_ + 4);
                kps_ = (ATL.r*)((byte*)kps_ + 4);
            }
            while (kps_ != _Last);
        }

        return ps_;
    }

    /// <summary>
    /// Passes the range, destination and the +12 sub-object to bdf; bdc does the same with bdg and
    /// an extra 0.
    /// </summary>
    internal static unsafe ATL.r* bcz(std.az* p, ATL.r* _First, ATL.r* _Last, ATL.r* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag __formal = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag __formal2 = default(std._Nonscalar_ptr_iterator_tag);
        __formal = __formal2;
        return bdf(_First, _Last, _Ptr, (std.de*)((byte*)p + 12), __formal);
    }

    internal static unsafe void bda(std.de* _Alval, ATL.r* _Pdest, ATL.r* _Src)
    {
        ATL.r* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                ciy(_Pdest, _Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Same guarded ciy construction as bda; p and reference2 hold the same address, so delete gets
    /// it twice.
    /// </summary>
    internal static unsafe void bdb(std.de* _Alval, ATL.r* _Pdest, ATL.r* _Src)
    {
        void* p = (void*)_Pdest;
        ATL.r* reference2 = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                ciy(_Pdest, _Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference2, p);
            }
        }
    }

    internal static unsafe ATL.r* bdc(std.az* p, ATL.r* _First, ATL.r* _Last, ATL.r* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag __formal = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag __formal2 = default(std._Nonscalar_ptr_iterator_tag);
        __formal = __formal2;
        return bdg(_First, _Last, _Ptr, (std.de*)((byte*)p + 12), 0, __formal);
    }

    internal static unsafe void bdh(std.de* _Alval, ATL.r* _Pdest, ATL.r* _Src)
    {
        ATL.r* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                ciy(_Pdest, _Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Passes the pointer stored at offset 0 of p to cja.
    /// </summary>
    internal static unsafe void bdk(msclr.interop.details.fr* p)
    {
        cja(*(void**)p);
    }

    /// <summary>
    /// Runs blz on the item info at +8; the 8 bytes before it need no release.
    /// </summary>
    internal static unsafe void bdq(std.fv* p)
    {
        blz((CRssItemInfo*)((byte*)p + 8));
    }

    /// <summary>
    /// Assigning an object to itself returns at once. Otherwise five string slots from +8 to +24
    /// are copied via civ, then the 8-byte value at +32, the string at +40 and the int at +44.
    /// Finally bdu copies the sub-object at +48.
    /// </summary>
    internal static unsafe CRssChannelInfo* bds(CRssChannelInfo* p, CRssChannelInfo* krciRssChannelInfo)
    {
        if (p == krciRssChannelInfo)
        {
            return p;
        }

        civ((ATL.r*)((byte*)p + 8), (ATL.r*)((byte*)krciRssChannelInfo + 8));
        civ((ATL.r*)((byte*)p + 12), (ATL.r*)((byte*)krciRssChannelInfo + 12));
        civ((ATL.r*)((byte*)p + 16), (ATL.r*)((byte*)krciRssChannelInfo + 16));
        civ((ATL.r*)((byte*)p + 20), (ATL.r*)((byte*)krciRssChannelInfo + 20));
        civ((ATL.r*)((byte*)p + 24), (ATL.r*)((byte*)krciRssChannelInfo + 24));
        *(long*)((byte*)p + 32) = *(long*)((byte*)krciRssChannelInfo + 32);
        civ((ATL.r*)((byte*)p + 40), (ATL.r*)((byte*)krciRssChannelInfo + 40));
        *(int*)((byte*)p + 44) = *(int*)((byte*)krciRssChannelInfo + 44);
        std.fu* pm = (std.fu*)((byte*)p + 48);
        std.fu* pm2 = (std.fu*)((byte*)krciRssChannelInfo + 48);
        bdu(pm, pm2);
        return p;
    }

    /// <summary>
    /// Same tree-freeing walk as axo, with the stop flag at +121 and the payload at +16. blz
    /// releases the item info at payload +8 before each node is deleted.
    /// </summary>
    internal static unsafe void bdx(std.fw* p, std.ga._Node* _Rootnode)
    {
        std.ga._Node* ptr = _Rootnode;
        if (*((sbyte*)_Rootnode + 121) == 0)
        {
            do
            {
                bdx(p, *(std.ga._Node**)((byte*)ptr + 8));
                ptr = *(std.ga._Node**)ptr;
                std.fy* psClub = (std.fy*)((byte*)_Rootnode + 16);
                blz((CRssItemInfo*)((byte*)psClub + 8));
                delete((void*)_Rootnode);
                _Rootnode = ptr;
            }
            while (*((sbyte*)ptr + 121) == 0);
        }
    }

    /// <summary>
    /// Returns the address of the pointer slot at +4 inside the node pointed to from +4 of p.
    /// </summary>
    internal static unsafe std.ga._Node** bdy(std.fw* p)
    {
        return (std.ga._Node**)(*(byte**)((byte*)p + 4) + 4);
    }

    internal static unsafe void bea(std.gb* p)
    {
        delete(*(void**)((byte*)p + 4));
    }

    /// <summary>
    /// This layout's flag bytes are at +120 and +121, after a payload that starts at +16; bdx stops
    /// on the one at +121.
    /// </summary>
    internal static unsafe sbyte* bee(std.ga._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 121);
    }

    internal static unsafe std.ga._Node** bef(std.ga._Node* _Pnode)
    {
        return (std.ga._Node**)_Pnode;
    }

    internal static unsafe std.ga._Node** beg(std.ga._Node* _Pnode)
    {
        return (std.ga._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.ga._Node** beh(std.ga._Node* _Pnode)
    {
        return (std.ga._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe std.fy* bei(std.ga._Node* _Pnode)
    {
        return (std.fy*)((byte*)_Pnode + 16);
    }

    internal static unsafe void bej(std.gd* p, std.ga._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe sbyte* bek(std.ga._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 120);
    }

    internal static unsafe std.fy* ber(std.fy* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Releases only the item info at +8; the leading 8 bytes need no release.
    /// </summary>
    internal static unsafe void bes(std.fz* _Alval, std.fy* _Pdest)
    {
        blz((CRssItemInfo*)((byte*)_Pdest + 8));
    }

    /// <summary>
    /// Copies the leading 8 bytes as one value, then blx builds the item info at +8 from the
    /// source's +8. delete runs only if blx throws.
    /// </summary>
    internal static unsafe void bev(std.fz* _Alval, std.fy* _Pdest, std.fy* _Src)
    {
        std.fy* reference = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                *(long*)_Pdest = *(long*)_Src;
                blx((CRssItemInfo*)((byte*)_Pdest + 8), (CRssItemInfo*)((byte*)_Src + 8));
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)reference, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Like bev, but the source is a std.fv. It is read with the same offsets: an 8-byte value at 0
    /// and item info at +8, the same offset bdq uses.
    /// </summary>
    internal static unsafe void bez(std.fz* _Alval, std.fy* _Pdest, std.fv* _Src)
    {
        std.fy* ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                *(long*)_Pdest = *(long*)_Src;
                blx((CRssItemInfo*)((byte*)_Pdest + 8), (CRssItemInfo*)((byte*)_Src + 8));
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Sets the type at offset 0 to 0 and calls ciy with only the destination to build the ID slot
    /// at +4. Returns p.
    /// </summary>
    internal static unsafe CRssDeviceSettings* bfa(CRssDeviceSettings* p)
    {
        *(int*)p = 0;
        ATL.r* pDest = (ATL.r*)((byte*)p + 4);
        ciy(pDest);
        CRssDeviceSettings* result = p;
        return result;
    }

    /// <summary>
    /// Copies the type and builds the ID slot at +4 from the source's slot via ciy. Returns p.
    /// </summary>
    [SpecialName]
    internal static unsafe CRssDeviceSettings* bfa(CRssDeviceSettings* p, CRssDeviceSettings* krdsDeviceSettings)
    {
        *(int*)p = *(int*)krdsDeviceSettings;
        ciy((ATL.r*)((byte*)p + 4), (ATL.r*)((byte*)krdsDeviceSettings + 4));
        CRssDeviceSettings* result = p;
        return result;
    }

    internal static unsafe void bfb(CRssDeviceSettings* p)
    {
        ciz((ATL.r*)((byte*)p + 4));
    }

    /// <summary>
    /// Returns 1 when the type at offset 0 is nonzero and cit is false for the ID slot at +4. This
    /// is the same rule as aum, applied to this layout.
    /// </summary>
    internal static unsafe int bff(CRssDeviceSettings* p)
    {
        return (*(int*)p != 0 && !cit((ATL.q*)((byte*)p + 4))) ? 1 : 0;
    }

    internal static unsafe void bfg(CRssDeviceSettings* p, uint dwDeviceType)
    {
        *(int*)p = (int)dwDeviceType;
    }

    /// <summary>
    /// A null ID sends the slot to ciw and returns; any other value goes through civ.
    /// </summary>
    internal static unsafe void bfh(CRssDeviceSettings* p, char* pkcDeviceID)
    {
        if (pkcDeviceID == null)
        {
            ciw((ATL.q*)((byte*)p + 4));
            return;
        }

        civ((ATL.r*)((byte*)p + 4), pkcDeviceID);
    }

    internal static unsafe void bfi(CRssDeviceSettings* p)
    {
        ATL.q* pDestString = (ATL.q*)((byte*)p + 4);
        ciw(pDestString);
    }

    /// <summary>
    /// Same match rule as aup, reading the type at offset 0 and the ID at +4 instead of +8 and +12.
    /// Returns 1 only when the types are equal and ciu returns 0.
    /// </summary>
    internal static unsafe int bfj(CRssDeviceSettings* p, CDeviceData* kddDeviceData)
    {
        if (*(int*)p == *(int*)((byte*)kddDeviceData + 4))
        {
            char* lpsz = cjg((ATL.q*)((byte*)kddDeviceData + 12));
            if (ciu((ATL.r*)((byte*)p + 4), lpsz) == 0)
            {
                return 1;
            }
        }

        return 0;
    }
}
