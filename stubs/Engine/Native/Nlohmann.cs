// Stand-in declaration of the native engine's types: nlohmann json, opaque, for the Module1 helpers.

namespace nlohmann
{
    namespace json_abi_v3_11_3
    {
        public unsafe partial struct InternalIterator { }
        public unsafe partial struct aag { }
        public unsafe partial struct cie { }
        public unsafe partial struct cuh { }
        public unsafe partial struct detail
        {
            public unsafe partial struct aqi { }
            public unsafe partial struct dka { }
            public unsafe partial struct json_default_base { }
            public unsafe partial struct primitive_iterator_t { }
            /// <summary>
            /// Declares no named values, unlike nlohmann json's detail::value_t, which names null,
            /// object, array, string, boolean, number_integer, number_unsigned, number_float,
            /// binary and discarded; only the byte-sized underlying type carries over, so code here
            /// can hold such a value but cannot name any kind.
            /// </summary>
            public enum value_t : byte { }
        }
        namespace gp
        {
            namespace __l2
            {
                public unsafe partial struct yg { }
            }
        }
        namespace gs
        {
            namespace __l2
            {
                public unsafe partial struct cif { }
            }
        }
        namespace gu
        {
            namespace __l2
            {
                public unsafe partial struct bsw { }
            }
        }
        namespace gv
        {
            namespace __l2
            {
                public unsafe partial struct coy { }
            }
        }
        namespace gw
        {
            namespace __l2
            {
                public unsafe partial struct cva { }
            }
        }
        namespace gx
        {
            namespace __l2
            {
                public unsafe partial struct cvc { }
            }
        }
        namespace gy
        {
            namespace __l2
            {
                public unsafe partial struct dfg { }
            }
        }
        namespace gz
        {
            namespace __l2
            {
                public unsafe partial struct cvb { }
            }
        }
        namespace ha
        {
            namespace __l2
            {
                public unsafe partial struct cox { }
            }
        }
        namespace hb
        {
            namespace __l2
            {
                public unsafe partial struct vf { }
            }
        }
        namespace hc
        {
            namespace __l2
            {
                public unsafe partial struct vh { }
            }
        }
        namespace he
        {
            namespace __l2
            {
                public unsafe partial struct dff { }
            }
        }
        namespace hf
        {
            namespace __l2
            {
                public unsafe partial struct zt { }
            }
        }
        namespace hg
        {
            namespace __l2
            {
                public unsafe partial struct yj { }
            }
        }
        namespace hh
        {
            namespace __l2
            {
                public unsafe partial struct zy { }
            }
        }
        namespace hi
        {
            namespace __l2
            {
                public unsafe partial struct dlr { }
            }
        }
        public unsafe partial struct qm
        {
            public unsafe partial struct data { }
            public unsafe partial struct json_value { }
        }
        public unsafe partial struct va { }
        public unsafe partial struct yb { }
        public unsafe partial struct zc { }
        public unsafe partial struct zl { }
    }
}
