// Stand-in declaration of the native engine's types: ATL, opaque, for the Module1 helpers.

namespace ATL
{
    namespace ATLImplementationDetails
    {
        public unsafe partial struct CAtlStringMgrStaticInitializer { }
    }
    public unsafe partial struct CAtlBaseModule { }
    public unsafe partial struct CAtlReleaseManagedClassFactories { }
    public unsafe partial struct CAtlStringMgr { }
    public unsafe partial struct CAtlTransactionManager { }
    public unsafe partial struct CComBSTR { }
    public unsafe partial struct CComCriticalSection { }
    public unsafe partial struct CComVariant { }
    public unsafe partial struct CFileTimeSpan { }
    public unsafe partial struct CHandle { }
    public unsafe partial struct CNilStringData { }
    public unsafe partial struct CRegKey { }
    public unsafe partial struct CWin32Heap { }
    public unsafe partial struct IAtlStringMgr { }
    public unsafe partial struct _ATL_WIN_MODULE70 { }
    public unsafe partial struct cxq { }
    public unsafe partial struct ewm { }
}
