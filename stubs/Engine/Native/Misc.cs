// Stand-in declaration of the native engine's types: compiler-generated native namespaces, opaque, for the Module1 helpers.

namespace CallbackList
{
    internal unsafe partial struct Node { }
}
namespace af
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace ag
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace ai
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace ak
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace am
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace an
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace ao
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace ar
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace bb
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace bd
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace bq
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace bt
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace bu
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace ck
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace cn
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace cq
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace cr
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace dc
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace de
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace dl
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace dn
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace dp
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace ep
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace es
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace ff
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace fh
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace fk
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace fq
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace fr
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace fv
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace fy
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace gf
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace gg
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace gh
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace gk
{
    internal unsafe partial struct __clr_placement_new_t { }
}
namespace k
{
    internal unsafe partial struct aak { }
    internal unsafe partial struct fwe { }
    internal unsafe partial struct mm { }
    internal unsafe partial struct mq { }
    internal unsafe partial struct nf { }
    internal unsafe partial struct pi { }
    internal unsafe partial struct pn { }
    internal unsafe partial struct pp { }
    internal unsafe partial struct ps { }
    internal unsafe partial struct qg { }
    internal unsafe partial struct wf { }
}
namespace msclr
{
    namespace interop
    {
        namespace details
        {
            internal unsafe partial struct eww { }
        }
    }
}
