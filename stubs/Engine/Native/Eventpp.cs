// Stand-in declaration of the native engine's types: eventpp, opaque, for the Module1 helpers.

namespace eventpp
{
    public unsafe partial struct gva { }
    namespace internal_
    {
        namespace aka
        {
            public unsafe partial struct Node { }
        }
        namespace ala
        {
            public unsafe partial struct Node { }
        }
        namespace alc
        {
            public unsafe partial struct Node { }
        }
        namespace boj
        {
            public unsafe partial struct Node { }
        }
        namespace bxl
        {
            public unsafe partial struct Node { }
        }
        namespace cdd
        {
            public unsafe partial struct Node { }
        }
        namespace cfi
        {
            public unsafe partial struct Node { }
        }
        public unsafe partial struct cqg
        {
            public unsafe partial struct Node { }
        }
        namespace cqi
        {
            public unsafe partial struct Node { }
        }
        namespace doa
        {
            public unsafe partial struct Node { }
        }
        namespace doc
        {
            public unsafe partial struct Node { }
        }
        namespace dxz
        {
            public unsafe partial struct Node { }
        }
        namespace ekk
        {
            public unsafe partial struct Node { }
        }
        namespace eox
        {
            public unsafe partial struct Node { }
        }
        namespace ftk
        {
            public unsafe partial struct Node { }
        }
        namespace gaw
        {
            public unsafe partial struct Node { }
        }
        namespace gay
        {
            public unsafe partial struct Node { }
        }
        namespace gkz
        {
            public unsafe partial struct Node { }
        }
        namespace glb
        {
            public unsafe partial struct Node { }
        }
        namespace gn
        {
            namespace __l2
            {
                public unsafe partial struct cwl { }
            }
        }
        namespace go
        {
            namespace __l2
            {
                public unsafe partial struct cwk { }
            }
        }
        namespace gor
        {
            public unsafe partial struct Node { }
        }
        namespace gpz
        {
            public unsafe partial struct Node { }
        }
        namespace gul
        {
            public unsafe partial struct Handle_ { }
            public unsafe partial struct Node { }
        }
        public unsafe partial struct gut { }
        namespace gyh
        {
            public unsafe partial struct Node { }
        }
        namespace hbm
        {
            public unsafe partial struct Node { }
        }
        namespace hbo
        {
            public unsafe partial struct Node { }
        }
        namespace hfd
        {
            public unsafe partial struct Node { }
        }
    }
}
