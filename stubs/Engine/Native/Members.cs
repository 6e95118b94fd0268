// Stand-in declaration of the native engine's types: the fields of the native containers that the Module1 helpers read.

namespace std
{
    public unsafe partial struct fuq
    {
        /// <summary>
        /// In the MSVC standard library's vector, _Myfirst, _Mylast and _Myend are pointers (first
        /// element, one past the last element, end of storage). This stub declares them as int, and
        /// the same-named int members further down differ in the same way; the nint and void* ones
        /// keep pointer width.
        /// </summary>
        public int _Myend;
        public int _Myfirst;
        public int _Mylast;
    }
    public unsafe partial struct cre
    {
        public int _Myend;
        public int _Mylast;
    }
    public unsafe partial struct fsm
    {
        public global::std.fwl* _Ptr;
    }
    public unsafe partial struct fvj
    {
        public void* _Ptr;
    }
    public unsafe partial struct fuc
    {
        public void* _Myheader;
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public int _Myval2;
        }
    }
    public unsafe partial struct fut
    {
        public int _Mydispose;
        public int _Myval2;
    }
    public unsafe partial struct fug
    {
        public global::std.fwn* _Mynode;
    }
    public unsafe partial struct fuj
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public N_Myval2 _Myval2;
            public unsafe partial struct N_Myval2
            {
                public int _Myend;
                public int _Myfirst;
                public int _Mylast;
            }
        }
    }
    public unsafe partial struct fvo
    {
        public int _Myend;
        public int _Myfirst;
        public int _Mylast;
    }
    public unsafe partial struct ful
    {
        public int _Myend;
        public int _Myfirst;
        public int _Mylast;
    }
    public unsafe partial struct fup
    {
        public int _Myend;
        public int _Myfirst;
        public int _Mylast;
    }
    public unsafe partial struct bcd
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public global::viz.NodeFragment* _Myval2;
        }
    }
    public unsafe partial struct fuu
    {
        /// <summary>
        /// The MSVC standard library's tree node keeps _Isnil as a one-byte char; this stub
        /// declares it as a four-byte int.
        /// </summary>
        public int _Isnil;
    }
    public unsafe partial struct fwd
    {
        public int _Myfirstchild;
        public int _Mylist;
    }
    public unsafe partial struct fwf
    {
        public global::eventpp.internal_.ftk.Node* _Ptr;
    }
    public unsafe partial struct op
    {
        /// <summary>
        /// In the MSVC standard library's string, _Myres and _Mysize are size_t, which is 64 bits
        /// in a 64-bit process; this stub declares them as 32-bit uint.
        /// </summary>
        public uint _Myres;
        public uint _Mysize;
    }
    public unsafe partial struct fwr
    {
        public int _End;
        public int _First;
        public int _Last;
    }
    public unsafe partial struct fwq
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public int _Myval2;
        }
        public int _Nextnode;
    }
    public unsafe partial struct bce
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public N_Myval2 _Myval2;
            public unsafe partial struct N_Myval2
            {
                public nint _Myend;
                public nint _Myfirst;
                public nint _Mylast;
            }
        }
    }
    public unsafe partial struct bci
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public global::viz.NodeFragment* _Myval2;
        }
    }
    public unsafe partial struct bck
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public N_Myval2 _Myval2;
            public unsafe partial struct N_Myval2
            {
                public nint _Myend;
                public nint _Myfirst;
                public nint _Mylast;
            }
        }
    }
    public unsafe partial struct bcl
    {
        public nint _Myend;
        public nint _Myfirst;
        public nint _Mylast;
    }
    public unsafe partial struct bcr
    {
        public nint _Al_ptr;
        public global::viz.NodeFragmentAttribute* _Near_base;
        public global::viz.NodeFragmentAttribute* _Ptr;
    }
    public unsafe partial struct adh
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public global::viz.PrimitiveBase* _Myval2;
        }
    }
    public unsafe partial struct bcu
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public global::viz.PyramidPrimitive* _Myval2;
        }
    }
    public unsafe partial struct bcw
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public global::viz.PyramidPrimitive* _Myval2;
        }
    }
    public unsafe partial struct bda
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public global::viz.RectangularTorusPrimitive* _Myval2;
        }
    }
    public unsafe partial struct bdc
    {
        public N_Mypair _Mypair;
        public unsafe partial struct N_Mypair
        {
            public global::viz.RectangularTorusPrimitive* _Myval2;
        }
    }
    public unsafe partial struct gye
    {
        public void* P_Myend;
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gyc
    {
        public void* P_Myptr;
        public uint P_Mysize;
    }
    public unsafe partial struct sq
    {
        public void* P_Ptr;
    }
    public unsafe partial struct rb
    {
        public void* P_Myend;
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct ra
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct ua
    {
        public global::std.aca* P_Ptr;
    }
    public unsafe partial struct gyu
    {
        public void* P_Myend;
        public void* P_Myfirst;
        public global::viz.PickTarget* P_Mylast;
    }
    public unsafe partial struct gyi
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gyv
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gyj
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gyw
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gyk
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gyx
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gyl
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gyy
    {
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct uf
    {
        public void* P_Myend;
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gzi
    {
        public void* P_Myend;
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gzk
    {
        public global::viz.BackgroundColorItem* P_Data;
        public int P_Size;
    }
    public unsafe partial struct gyq
    {
        public global::std.gzz* P_Ptr;
    }
    public unsafe partial struct gyr
    {
        public global::std.gzy* P_Ptr;
    }
    public unsafe partial struct gzu
    {
        public global::eventpp.internal_.gyh.Node* P_Myhead;
    }
    public unsafe partial struct gzt
    {
        public void* P_Mydata;
    }
    public unsafe partial struct gzs
    {
        public void* P_Mydata;
    }
    public unsafe partial struct gzr
    {
        public void* P_Mydata;
    }
    public unsafe partial struct tq
    {
        public void* P_Myend;
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct gzh
    {
        public void* P_Myend;
        public void* P_Myfirst;
        public void* P_Mylast;
    }
    public unsafe partial struct hae
    {
        public global::viz.ViewContextMenuEventType* P_Myval2;
    }
    public unsafe partial struct gzw
    {
        public global::std.haj* First;
        public bool Second;
    }
    public unsafe partial struct hak
    {
        public global::std.haj* P_Mydata;
    }
    public unsafe partial struct gzv
    {
        public uint P_Myelems;
        public int P_Mylast;
        public float P_Mymaxload;
    }
}
namespace std
{
    public unsafe partial struct rb
    {
    public unsafe partial struct _Reallocation_guard2
    {
        public void* P_Myptr;
        public int P_Mysize;
    }
    }
}
