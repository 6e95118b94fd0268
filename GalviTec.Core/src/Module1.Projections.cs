/*
 * Helper routines that read and write 32-bit object layouts directly, with pointers stored as
 * 4-byte ints at fixed offsets. They cover three-word vectors of Node pointers (first, last, end)
 * with move, copy, allocate and release steps. They also cover a hash table keyed by
 * ProjectionEventType: it keeps a circular doubly linked list of 80-byte nodes and a bucket array
 * of first/last pairs. For that table, a byte-wise hash masked in ajko picks the bucket, ajhu and
 * ajkn weigh the load against the maximum factor, ajkj and the hfz holder supply nodes, and ajhw
 * links a node in and updates its bucket. The rest are two-word shared handles, flag accessors for
 * projection types and default initialisers for input bindings.
 */
using System;

internal partial class Module1
{

  /// <summary>
  /// Reads the first 32-bit word of the hel object and returns it as a ProjectionResult pointer;
  /// ajeh is an identical read, and ajes tests the same word for null.
  /// </summary>
  internal static unsafe viz.ProjectionResult* ajeg (std.hel* self)
  {
    return (viz.ProjectionResult*)*(int*)&*self;
  }
   

  internal static unsafe viz.ProjectionResult* ajeh (std.hel* self)
  {
    return (viz.ProjectionResult*)*(int*)&*self;
  }
   

  /// <summary>
  /// Takes the pointer held in the first word of the hdy object and moves 8 bytes past it, so the
  /// promise sits at offset 8 of the pointed-to block; ajek tests that same word for null.
  /// </summary>
  internal static unsafe viz.ProjectionTask.ProjectionTaskPromise* ajei (std.hdy* self)
  {
    return (viz.ProjectionTask.ProjectionTaskPromise*)(*(int*)&*self + 8);
  }
   

  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajek (std.hdy* self)
  {
    int result;
    
    if (*(int*)&*self == 0) {
      result = 0;
      
    } else {
      result = 1;
      
    }
    return (byte) result != 0;
  }
   

  /// <summary>
  /// True when the words at offsets 0 and 4 are equal, for example both 0x2000.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajel (std.hdt* self)
  {
    return (byte) (*(int*)&*self == *(int*)((nint) self + 4) ? 1 : 0) != 0;
  }
   

  /// <summary>
  /// Moves a three-word Node-pointer vector (first, last, end) from _Right into self and leaves
  /// _Right all zero, so the buffer ends up with a single holder.
  /// </summary>
  internal static unsafe std.ra* alut (std.ra* self, std.ra* _Right)
  {
    viz.Node** first, last;
    // Each word of _Right is read before it is zeroed, and self is written only at the end, so a
    // call with self equal to _Right keeps the values.
    viz.Node** end = (viz.Node**)*(int*)((nint) _Right + 8);
    
    *(int*)((nint) _Right + 8) = 0;
    last = (viz.Node**)*(int*)((nint) _Right + 4);
    
    *(int*)((nint) _Right + 4) = 0;
    first = (viz.Node**)*(int*)&*_Right;
    
    *(int*)&*_Right = 0;
    *(int*)&*self = (int)first;
    
    *(int*)((nint) self + 4) = (int)last;
    
    *(int*)((nint) self + 8) = (int)end;
    return self;
  }
   

  /// <summary>
  /// Copy-constructs: self is zeroed first so it starts empty, then ajeq receives the source
  /// element count and the addresses of _Right's first and last words.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe std.ra* adaj (std.ra* self, std.ra* _Right)
  {
    *(int*)&*self = 0;
    
    *(int*)((nint) self + 4) = 0;
    
    *(int*)((nint) self + 8) = 0;
    
    // The count is the byte distance divided by 4; for first 0x1000 and last 0x100C it passes 3.
    ajeq(self, (uint) (*(int*)((nint) _Right + 4) - *(int*)&*_Right >> 2), (viz.Node***) _Right, (viz.Node***) ((nint) _Right + 4));
    return self;
  }
   

  /// <summary>
  /// Returns its argument unchanged, as do the other one-line pass-through helpers here such as
  /// ajet, ajeu, ajfd and ajgb.
  /// </summary>
  internal static unsafe std.gbh* ajem (std.gbh* _Arg)
  {
    return _Arg;
  }
   

  /// <summary>
  /// Exchange: stores the new pointer in the slot and returns the value it replaced.
  /// </summary>
  internal static unsafe viz.Node** ajen (viz.Node*** _Val, void** _New_val)
  {
    int previous = *(int*)&*_Val;
    
    *(int*)&*_Val = *(int*)&*_New_val;
    return (viz.Node**)previous;
  }
   

  /// <summary>
  /// Builds the three-word layout straight from the given first, last and end; the tag and
  /// allocator arguments are not read.
  /// </summary>
  internal static unsafe std.gbg* ajeo (std.gbg* self, std._One_then_variadic_args_t tag, std.gbh* _Val1, viz.Node*** first, viz.Node*** last, viz.Node*** end)
  {
    *(int*)&*self = *(int*)&*first;
    
    *(int*)((nint) self + 4) = *(int*)&*last;
    
    *(int*)((nint) self + 8) = *(int*)&*end;
    return self;
  }
   

  /// <summary>
  /// Same layout with all three words zero, the empty state.
  /// </summary>
  internal static unsafe std.gbg* ajep (std.gbg* self, std._One_then_variadic_args_t tag, std.gbh* _Val1)
  {
    *(int*)&*self = 0;
    
    *(int*)((nint) self + 4) = 0;
    
    *(int*)((nint) self + 8) = 0;
    return self;
  }
   

  /// <summary>
  /// Returns self without reading _Al; addg does the same with its other argument.
  /// </summary>
  internal static unsafe std.gbh* ajer (std.gbh* self, std.gbh* _Al)
  {
    return self;
  }
   

  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajes (std.hel* self)
  {
    byte flag;
    
    if (*(int*)&*self == 0) {
      flag = 0;
      
    } else {
      flag = 1;
      
    }
    byte result = flag;
    return result != 0;
  }
   

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe std.gbh* addg (std.gbh* self, std.gbh* other)
  {
    return self;
  }
   

  internal static unsafe std.gbh* ajet (std.gbh* _Arg)
  {
    return _Arg;
  }
   

  internal static unsafe viz.Node*** ajeu (viz.Node*** _Arg)
  {
    return _Arg;
  }
   

  internal static unsafe viz.Node*** ajev (viz.Node*** _Arg)
  {
    return _Arg;
  }
   

  /// <summary>
  /// Reads the pointer stored in the slot; ajex is identical.
  /// </summary>
  internal static unsafe viz.Node** ajew (viz.Node*** _It)
  {
    return (viz.Node**)*(int*)&*_It;
  }
   

  internal static unsafe viz.Node** ajex (viz.Node*** _Se)
  {
    return (viz.Node**)*(int*)&*_Se;
  }
   

  /// <summary>
  /// Hands the range to aded with _Dest and returns the position just past the last written
  /// element. With begin 0x100 and end 0x10C the span is 12 bytes, 3 elements, so the result is
  /// _Dest plus 12.
  /// </summary>
  internal static unsafe viz.Node** ajey (viz.Node** _First, viz.Node** _Last, viz.Node** _Dest, std.gbh* _Al)
  {
    viz.Node** end;
    viz.Node** begin = _First;
    
    end = _Last;
    
    aded(begin, end, _Dest);
    return (viz.Node**) ((((nint) end - (nint) begin) >> 2) * 4 + (nint) _Dest);
  }
   

  /// <summary>
  /// Writes the three given pointers in the first, last, end order that the other vector helpers
  /// read.
  /// </summary>
  internal static unsafe std.ts* addc (std.ts* self, viz.Node** _First, viz.Node** _Last, viz.Node** _End)
  {
    *(int*)&*self = (int)_First;
    
    *(int*)((nint) self + 4) = (int)_Last;
    
    *(int*)((nint) self + 8) = (int)_End;
    return self;
  }
   

  /// <summary>
  /// Releases the buffer of the vector that self points at, but only if self's pointer and the
  /// vector's first word are both non-null; afterwards all three words are zero, so a second call
  /// finds nothing to release.
  /// </summary>
  internal static unsafe void ajez (std.hev* self)
  {
    if (*(int*)&*self != 0) {
      std.ts* vector = (std.ts*)*(int*)&*self;
      
      if (*(int*)&*vector != 0) {
        // The size passed is the capacity in bytes, end minus first rounded down to a multiple of
        // 4; first 0x1000 and end 0x1010 give 16.
        kzo((void*)*(int*)&*vector, (uint) (*(int*)((nint) vector + 8) - *(int*)&*vector >> 2 << 2));
        *(int*)&*vector = 0;
        
        *(int*)((nint) vector + 4) = 0;
        
        *(int*)((nint) vector + 8) = 0;
        
      }
    }
  }
   

  /// <summary>
  /// Allocates room for _Newcapacity Node pointers and sets the vector to empty over it: first and
  /// last at the buffer start, end at start plus 4 bytes per slot. The old word values are
  /// overwritten without being released.
  /// </summary>
  internal static unsafe void ajfa (std.ra* self, uint _Newcapacity)
  {
    // 1073741823 is the largest count whose byte size, times 4, still fits in 32 bits
    // (4294967292); larger requests reach adbi before any allocation.
    if (_Newcapacity > 1073741823u) {
      adbi();
    }
    viz.Node** buffer = adft((std.gbh*) self, _Newcapacity);
    
    *(int*)&*self = (int)buffer;
    
    *(int*)((nint) self + 4) = (int)buffer;
    
    *(int*)((nint) self + 8) = (int) ((int) _Newcapacity * 4 + (nint) buffer);
  }
   

  /// <summary>
  /// Same set-up as ajfa, but without the capacity limit check.
  /// </summary>
  internal static unsafe void ajfc (std.ra* self, uint _Newcapacity)
  {
    viz.Node** buffer = adft((std.gbh*) self, _Newcapacity);
    
    *(int*)&*self = (int)buffer;
    
    *(int*)((nint) self + 4) = (int)buffer;
    
    *(int*)((nint) self + 8) = (int) ((int) _Newcapacity * 4 + (nint) buffer);
  }
   

  internal static unsafe viz.Node** ajfd (viz.Node** _Arg)
  {
    return _Arg;
  }
   

  /// <summary>
  /// Stores the pointer value into the slot; the allocator argument is not read. ajff does the same
  /// and returns the slot.
  /// </summary>
  internal static unsafe void ajfe (std.gbh* allocator, viz.Node** _Ptr, viz.Node** value)
  {
    *(int*)&*_Ptr = *(int*)&*value;
  }
   

  internal static unsafe viz.Node** ajff (viz.Node** _Location, viz.Node** value)
  {
    *(int*)&*_Location = *(int*)&*value;
    return _Location;
  }
   

  /// <summary>
  /// Placement form: returns _Where unchanged and ignores size, so construction happens in memory
  /// the caller supplied.
  /// </summary>
  internal static unsafe void* @new (uint size, void* _Where, ff.__clr_placement_new_t tag)
  {
    return _Where;
  }
   

  /// <summary>
  /// The flag byte at offset 64 of an OrthographicProjection, read here and written by ajfh.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajfg (viz.OrthographicProjection* self)
  {
    return *(byte*)((nint) self + 64) != 0;
  }
   

  internal static unsafe void ajfh (viz.OrthographicProjection* self, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool isEnabled)
  {
    *(bool*)((nint) self + 64) = isEnabled;
  }
   

  /// <summary>
  /// OutlineProjection keeps its flag at the same offset 64; ajfj writes it.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajfi (viz.OutlineProjection* self)
  {
    return *(byte*)((nint) self + 64) != 0;
  }
   

  internal static unsafe void ajfj (viz.OutlineProjection* self, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool isLargestOutlineOnly)
  {
    *(bool*)((nint) self + 64) = isLargestOutlineOnly;
  }
   

  /// <summary>
  /// Both ajfk and ajfn forward to ajgc, treating hfc as an hfe.
  /// </summary>
  internal static unsafe void ajfk (std.hfc* self)
  {
    ajgc((std.hfe*) self);
  }
   

  internal static unsafe void ajfn (std.hfe* self)
  {
    ajgc(self);
  }
   

  /// <summary>
  /// Element count of a Projection pointer array: the byte span between the words at 0 and 4,
  /// divided by 4. ajfs and ajfr return those two words as begin and end.
  /// </summary>
  internal static unsafe uint ajfq (std.hfh* self)
  {
    return (uint) (*(int*)((nint) self + 4) - *(int*)&*self >> 2);
  }
   

  internal static unsafe viz.Projection** ajfr (std.hfh* self)
  {
    return (viz.Projection**)*(int*)((nint) self + 4);
  }
   

  internal static unsafe viz.Projection** ajfs (std.hfh* self)
  {
    return (viz.Projection**)*(int*)&*self;
  }
   

  /// <summary>
  /// Writes the constant 5 into result regardless of self and returns result.
  /// </summary>
  internal static unsafe viz.hfi* ajft (viz.hfi* self, viz.hfi* result)
  {
    *(int*)&*result = 5;
    return result;
  }
   

  /// <summary>
  /// True when the two stored event types differ.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajfv (viz.hfi* self, viz.hfi* i)
  {
    int result;
    
    if (*(int*)&*self == *(int*)&*i) {
      result = 0;
      
    } else {
      result = 1;
      
    }
    return (byte) result != 0;
  }
   

  /// <summary>
  /// Reads the stored int as an event type.
  /// </summary>
  internal static unsafe viz.ProjectionEventType ajfw (viz.hfi* self)
  {
    return (viz.ProjectionEventType) (*(int*)&*self);
  }
   

  internal static unsafe viz.hfi* ajfy (viz.hfi* self)
  {
    *(int*)&*self = 0;
    return self;
  }
   

  internal static unsafe viz.Projection** ajgb (viz.Projection** _Ptr)
  {
    return _Ptr;
  }
   

  /// <summary>
  /// Clears the pointer at offset 36; ajgs and ajgt set and get that same pointer.
  /// </summary>
  internal static unsafe std.hfe* ajgd (std.hfe* self)
  {
    *(int*)((nint) self + 36) = 0;
    return self;
  }
   

  /// <summary>
  /// Copies the event type in; the other ajfy overload sets it to 0.
  /// </summary>
  internal static unsafe viz.hfi* ajfy (viz.hfi* self, viz.ProjectionEventType* value)
  {
    *(int*)&*self = *(int*)&*value;
    return self;
  }
   

  /// <summary>
  /// Returns the first word as a node pointer; ajgw tests that word for null, and ajgy forwards to
  /// ajhx.
  /// </summary>
  internal static unsafe eventpp.internal_.hfd.Node* ajgj (std.hfn* self)
  {
    return (eventpp.internal_.hfd.Node*)*(int*)&*self;
  }
   

  /// <summary>
  /// Frees the 8-byte object only when _Dealloc is true; otherwise it does nothing.
  /// </summary>
  internal static unsafe void ajgm (std.hfm* self, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc)
  {
    if (_Dealloc) {
      delete((void*) self, 8u);
    }
  }
   

  /// <summary>
  /// The payload starts 4 bytes into the object.
  /// </summary>
  internal static unsafe void* ajgn (std.hfm* self)
  {
    return (void*) ((nint) self + 4);
  }
   

  internal static unsafe void ajgs (std.hfe* self, std.hfq* _Ptr)
  {
    *(int*)((nint) self + 36) = (int)_Ptr;
  }
   

  internal static unsafe std.hfq* ajgt (std.hfe* self)
  {
    return (std.hfq*)*(int*)((nint) self + 36);
  }
   

  /// <summary>
  /// True when the pointer at offset 36 points at the object itself; ajgv instead checks whether it
  /// is null.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajgu (std.hfe* self)
  {
    return (byte) (*(int*)((nint) self + 36) == (nint) self ? 1 : 0) != 0;
  }
   

  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajgv (std.hfe* self)
  {
    return (byte) (*(int*)((nint) self + 36) == 0 ? 1 : 0) != 0;
  }
   

  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajgw (std.hfn* self)
  {
    int result;
    
    if (*(int*)&*self == 0) {
      result = 0;
      
    } else {
      result = 1;
      
    }
    return (byte) result != 0;
  }
   

  internal static unsafe void ajgy (std.hfn* self)
  {
    ajhx((std.hfj*) self);
  }
   

  internal static unsafe std.hfq* ajha (std.hfq* self)
  {
    return self;
  }
   

  /// <summary>
  /// Hashes the four bytes of the event type one at a time with xor then multiply, the FNV-1a
  /// scheme: start from 2166136261, xor byte 0, multiply by 16777619, and repeat for bytes 1 to 3.
  /// ajji, ajkt and ajle compute the same value, so a key hashes alike through any of them.
  /// </summary>
  internal static unsafe uint ajhc (std.hfr* self, viz.ProjectionEventType* _Keyval)
  {
    return ((((*(byte*)&*_Keyval ^ 2166136261U) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 1)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 2)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 3)) * 16777619U;
  }
   

  internal static unsafe viz.ProjectionEventType* ajhe (viz.ProjectionEventType* _Arg)
  {
    return _Arg;
  }
   

  /// <summary>
  /// Stores the key address as the only word of the tuple; ajif and ajjk do the same.
  /// </summary>
  internal static unsafe std.hft* ajhf (std.hft* self, viz.ProjectionEventType* value)
  {
    *(int*)&*self = (int)value;
    return self;
  }
   

  /// <summary>
  /// Reads a node payload as an event type, with the key at the start of the payload.
  /// </summary>
  internal static unsafe viz.ProjectionEventType* ajhh (std.hfx* _Val)
  {
    return (viz.ProjectionEventType*) _Val;
  }
   

  /// <summary>
  /// Fills a pair made of a node pointer at offset 0 and one bool byte at offset 4; ajhj is
  /// identical.
  /// </summary>
  internal static unsafe std.hfp* ajhi (std.hfp* self, std.hfy** _Val1, bool* _Val2)
  {
    *(int*)&*self = *(int*)&*_Val1;
    
    *(byte*)((nint) self + 4) = *(byte*)&*_Val2;
    return self;
  }
   

  internal static unsafe std.hfp* ajhj (std.hfp* self, std.hfy** _Val1, bool* _Val2)
  {
    *(int*)&*self = *(int*)&*_Val1;
    
    *(byte*)((nint) self + 4) = *(byte*)&*_Val2;
    return self;
  }
   

  internal static unsafe viz.ProjectionEventArgs* ajhl (viz.ProjectionEventArgs* _Arg)
  {
    return _Arg;
  }
   

  /// <summary>
  /// Hands over the node held at offset 4 and clears that slot, so ajix no longer frees it.
  /// </summary>
  internal static unsafe std.hfy* ajhq (std.hfz* self)
  {
    int node = *(int*)((nint) self + 4);
    
    *(int*)((nint) self + 4) = 0;
    return (std.hfy*)node;
  }
   

  internal static unsafe std.hfv* ajhs (std.hga* self)
  {
    return (std.hfv*) self;
  }
   

  /// <summary>
  /// Asks ajje for a bucket layout sized for one more element than the count at offset 8, then
  /// applies that layout with ajjd.
  /// </summary>
  internal static unsafe void ajht (std.hfo* self)
  {
    uint requestedSize = (uint) (*(int*)((nint) self + 8) + 1);
    ajjd(self, ajje(self, requestedSize));
  }
   

  /// <summary>
  /// True when one more element would push the load above the maximum at offset 0. With maximum
  /// 1.0, 8 elements and 8 buckets the test is 1.0 &lt; 9/8, so it returns true.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajhu (std.hfo* self)
  {
    float maxLoadFactor = *(float*)&*self;
    int result;
    
    if (maxLoadFactor < (double) (float) (double) (uint) (*(int*)((nint) self + 8) + 1) / (double) (float) (double) (uint) (*(int*)((nint) self + 28))) {
      result = 1;
      
    } else {
      result = 0;
      
    }
    return (byte) result != 0;
  }
   

  /// <summary>
  /// Links _Newnode into the circular doubly linked list just before _Insert_before, increments the
  /// count at offset 8, then keeps the bucket's first and last entries right. Each node stores next
  /// at offset 0 and prev at offset 4.
  /// </summary>
  internal static unsafe std.hfy* ajhw (std.hfo* self, uint _Hashval, std.hfy* _Insert_before, std.hfy* _Newnode)
  {
    uint bucket;
    std.hfb* buckets;
    // The old prev of _Insert_before must be read before that link is overwritten two steps later.
    std.hfy* previous = (std.hfy*)*(int*)((nint) _Insert_before + 4);
    
    *(int*)((nint) self + 8) = *(int*)((nint) self + 8) + 1;
    
    *(int*)&*_Newnode = (int)_Insert_before;
    
    *(int*)((nint) _Newnode + 4) = (int)previous;
    
    *(int*)&*previous = (int)_Newnode;
    
    *(int*)((nint) _Insert_before + 4) = (int)_Newnode;
    buckets = (std.hfb*)*(int*)((nint) self + 12);
    
    // The bucket index is hash AND mask; with mask 7 a hash of 0x1234 selects bucket 4, whose two
    // words sit at byte 32 of the bucket array.
    uint mask = (uint) (*(int*)((nint) self + 24));
    bucket = _Hashval & mask;
    // A bucket whose first entry is the list head at offset 4 is empty, so the new node becomes
    // both its first and last. Otherwise, a node placed before the bucket's first becomes the new
    // first, and one placed after its last becomes the new last; an insert in the middle leaves
    // both entries as they are.
    if (*(int*)((nint) buckets + 8 * bucket) == *(int*)((nint) self + 4)) {
      *(int*)((nint) buckets + 8 * bucket) = (int)_Newnode;
      
      *(int*)((nint) buckets + 8 * bucket + 4) = (int)_Newnode;
      
    } else if ((nint) (ulong) (uint) (*(int*)((nint) buckets + 8 * bucket)) == (nint) _Insert_before) {
      *(int*)((nint) buckets + 8 * bucket) = (int)_Newnode;
      
    } else if ((nint) (ulong) (uint) (*(int*)((nint) buckets + 8 * bucket + 4)) == (nint) previous) {
      *(int*)((nint) buckets + 8 * bucket + 4) = (int)_Newnode;
      
    }
    return _Newnode;
  }
   

  internal static unsafe eventpp.internal_.hfd.Node* ajhy (std.hfj* self)
  {
    return (eventpp.internal_.hfd.Node*)*(int*)&*self;
  }
   

  /// <summary>
  /// Swaps the node pointer and the reference-count pointer of two shared handles; ajjh does the
  /// same for hfj.
  /// </summary>
  internal static unsafe void ajhz (std.hfn* self, std.hfn* _Other)
  {
    std._Ref_count_base* refCount;
    eventpp.internal_.hfd.Node* node = (eventpp.internal_.hfd.Node*)*(int*)&*self;
    
    *(int*)&*self = *(int*)&*_Other;
    
    *(int*)&*_Other = (int)node;
    refCount = (std._Ref_count_base*)*(int*)((nint) self + 4);
    
    *(int*)((nint) self + 4) = *(int*)((nint) _Other + 4);
    
    *(int*)((nint) _Other + 4) = (int)refCount;
  }
   

  /// <summary>
  /// Sets both words to null, the empty handle; ajia does the same for hfn.
  /// </summary>
  internal static unsafe std.hfj* ajic (std.hfj* self)
  {
    *(int*)&*self = 0;
    
    *(int*)((nint) self + 4) = 0;
    return self;
  }
   

  internal static unsafe std.hfn* ajia (std.hfn* self)
  {
    *(int*)&*self = 0;
    
    *(int*)((nint) self + 4) = 0;
    return self;
  }
   

  /// <summary>
  /// Returns true when the keys differ, the reverse of ajks.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajie (std.hfr* self, viz.ProjectionEventType* _Keyval1, viz.ProjectionEventType* _Keyval2)
  {
    return (byte) ((byte) (*(int*)&*_Keyval1 == *(int*)&*_Keyval2 ? 1 : 0) == 0 ? 1 : 0) != 0;
  }
   

  internal static unsafe std.hft* ajif (std.hft* self, viz.ProjectionEventType* _This_arg)
  {
    *(int*)&*self = (int)_This_arg;
    return self;
  }
   

  internal static unsafe std.hfx* ajig (std.hfx* _Val)
  {
    return _Val;
  }
   

  internal static unsafe std.hft* ajih (std.hft* _Arg)
  {
    return _Arg;
  }
   

  internal static unsafe std.hfy** ajij (std.hfy** _Arg)
  {
    return _Arg;
  }
   

  internal static unsafe std.hfy** ajik (std.hfy** _Arg)
  {
    return _Arg;
  }
   

  internal static unsafe std.hfc* ajim (std.hfc* _Arg)
  {
    return _Arg;
  }
   

  internal static unsafe eventpp.internal_.hfd.Node* ajio (eventpp.internal_.hfd.Node* _Val)
  {
    return _Val;
  }
   

  /// <summary>
  /// Puts the raw node pointer and its control block into the two words of the handle.
  /// </summary>
  internal static unsafe void ajip (std.hfn* self, eventpp.internal_.hfd.Node* _Px, std._Ref_count_base* _Rx)
  {
    *(int*)&*self = (int)_Px;
    
    *(int*)((nint) self + 4) = (int)_Rx;
  }
   

  /// <summary>
  /// Exchange for an hfy slot: stores the new value and returns the old one.
  /// </summary>
  internal static unsafe std.hfy* ajiq (std.hfy** _Val, void** _New_val)
  {
    int previous = *(int*)&*_Val;
    
    *(int*)&*_Val = *(int*)&*_New_val;
    return (std.hfy*)previous;
  }
   

  internal static unsafe void ajis (std.hfy** _Obj, std.hfy** value)
  {
    *(int*)&*_Obj = *(int*)&*value;
  }
   

  /// <summary>
  /// Frees the 80-byte node held at offset 4, if there is one. With ajiz, ajiy and ajhq this forms
  /// a holder: construct it with the allocator, allocate, then either release ownership or let this
  /// free the node.
  /// </summary>
  internal static unsafe void ajix (std.hfz* self)
  {
    if (*(int*)((nint) self + 4) != 0) {
      kzo((void*)*(int*)((nint) self + 4), 80U);
    }
  }
   

  internal static unsafe void ajiy (std.hfz* self)
  {
    *(int*)((nint) self + 4) = 0;
    void* node = @new(80U);
    *(int*)((nint) self + 4) = (int)node;
  }
   

  internal static unsafe std.hfz* ajiz (std.hfz* self, std.hfv* _Al_)
  {
    *(int*)&*self = (int)_Al_;
    
    *(int*)((nint) self + 4) = 0;
    return self;
  }
   

  internal static unsafe std.hfv* ajja (std.hgf* self)
  {
    return (std.hfv*) self;
  }
   

  /// <summary>
  /// Largest node count for 80-byte nodes: 53687091 times 80 is 4294967280, the biggest multiple of
  /// 80 that fits in 32 bits. ajki returns the same value.
  /// </summary>
  internal static unsafe uint ajjb (std.hga* self)
  {
    return 53687091u;
  }
   

  internal static unsafe std.hgh* ajjc (std.hgg* self)
  {
    return (std.hgh*) self;
  }
   

  /// <summary>
  /// The maximum load factor, stored as a float at offset 0; ajjg returns the bucket count at
  /// offset 28.
  /// </summary>
  internal static unsafe float ajjf (std.hfo* self)
  {
    return *(float*)&*self;
  }
   

  internal static unsafe uint ajjg (std.hfo* self)
  {
    return (uint) (*(int*)((nint) self + 28));
  }
   

  internal static unsafe void ajjh (std.hfj* self, std.hfj* _Right)
  {
    std._Ref_count_base* refCount;
    eventpp.internal_.hfd.Node* node = (eventpp.internal_.hfd.Node*)*(int*)&*self;
    
    *(int*)&*self = *(int*)&*_Right;
    
    *(int*)&*_Right = (int)node;
    refCount = (std._Ref_count_base*)*(int*)((nint) self + 4);
    
    *(int*)((nint) self + 4) = *(int*)((nint) _Right + 4);
    
    *(int*)((nint) _Right + 4) = (int)refCount;
  }
   

  /// <summary>
  /// Move-constructs a shared handle: copies both words from _Right, then nulls _Right so only self
  /// holds the reference.
  /// </summary>
  internal static unsafe std.hfn* aluv (std.hfn* self, std.hfn* _Right)
  {
    *(int*)((nint) self + 4) = 0;
    
    *(int*)&*self = *(int*)&*_Right;
    
    *(int*)((nint) self + 4) = *(int*)((nint) _Right + 4);
    
    *(int*)&*_Right = 0;
    
    *(int*)((nint) _Right + 4) = 0;
    return self;
  }
   

  internal static unsafe uint ajji (viz.ProjectionEventType* _Keyval)
  {
    return ((((*(byte*)&*_Keyval ^ 2166136261U) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 1)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 2)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 3)) * 16777619U;
  }
   

  internal static unsafe std.hft* ajjk (std.hft* self, std._Exact_args_t tag, viz.ProjectionEventType* _This_arg)
  {
    *(int*)&*self = (int)_This_arg;
    return self;
  }
   

  internal static unsafe std.hfy** ajjq (std.hfy** _Val)
  {
    return _Val;
  }
   

  internal static unsafe std.hfy** ajjr (std.hfy** _Arg)
  {
    return _Arg;
  }
   

  internal static unsafe std.hfy** ajjs (std.hfy** _Location, std.hfy** value)
  {
    *(int*)&*_Location = *(int*)&*value;
    return _Location;
  }
   

  /// <summary>
  /// Swaps two Node pointers through a temporary.
  /// </summary>
  internal static unsafe void ajjv (eventpp.internal_.hfd.Node** _Left, eventpp.internal_.hfd.Node** _Right)
  {
    eventpp.internal_.hfd.Node* temp = (eventpp.internal_.hfd.Node*)*(int*)&*_Left;
    
    *(int*)&*_Left = *(int*)&*_Right;
    
    *(int*)&*_Right = (int)temp;
  }
   

  internal static unsafe std.hfn* ajjw (std.hfn* _Arg)
  {
    return _Arg;
  }
   

  /// <summary>
  /// Moves both words of the handle from _Right into self and leaves _Right empty.
  /// </summary>
  internal static unsafe void ajjx (std.hfj* self, std.hfj* _Right)
  {
    *(int*)&*self = *(int*)&*_Right;
    
    *(int*)((nint) self + 4) = *(int*)((nint) _Right + 4);
    
    *(int*)&*_Right = 0;
    
    *(int*)((nint) _Right + 4) = 0;
  }
   

  /// <summary>
  /// Calls ajln with the stored value only when it is non-null.
  /// </summary>
  internal static unsafe void ajjy (std.hgj* self)
  {
    if (*(int*)&*self != 0) {
      ajln(*(int*)&*self);
    }
  }
   

  internal static unsafe uint ajka (std.hgk* self)
  {
    return 1073741823u;
  }
   

  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajkb (std.hgl* self, std.hgl* _Right)
  {
    return (byte) (*(int*)&*self == *(int*)&*_Right ? 1 : 0) != 0;
  }
   

  /// <summary>
  /// The element stored in a list node starts 8 bytes in, after the next and prev links; ajkg reads
  /// it the same way from a bucket iterator.
  /// </summary>
  internal static unsafe std.hfx* ajke (std.hgl* self)
  {
    return (std.hfx*)(*(int*)&*self + 8);
  }
   

  internal static unsafe std.hfx* ajkg (std.hfb* self)
  {
    return (std.hfx*)(*(int*)&*self + 8);
  }
   

  /// <summary>
  /// Splices the run of nodes from _First up to, but not including, _Last so that it sits just
  /// before _Before. It rewrites six links and returns _Last. Each prev link is read before a later
  /// assignment can change it.
  /// </summary>
  internal static unsafe std.hfy* ajkh (std.hfy* _Before, std.hfy* _First, std.hfy* _Last)
  {
    std.hfy* beforePrev, lastPrev;
    std.hfy* firstPrev = (std.hfy*)*(int*)((nint) _First + 4);
    
    *(int*)&*firstPrev = (int)_Last;
    lastPrev = (std.hfy*)*(int*)((nint) _Last + 4);
    
    *(int*)&*lastPrev = (int)_Before;
    beforePrev = (std.hfy*)*(int*)((nint) _Before + 4);
    
    *(int*)&*beforePrev = (int)_First;
    
    *(int*)((nint) _Before + 4) = (int)lastPrev;
    
    *(int*)((nint) _Last + 4) = (int)firstPrev;
    
    *(int*)((nint) _First + 4) = (int)beforePrev;
    return _Last;
  }
   

  internal static unsafe uint ajki (std.hfv* allocator)
  {
    return 53687091u;
  }
   

  internal static unsafe std.hfy* ajkj (std.hfv* self, uint _Count)
  {
    // Counts above 53687091 go to kwe first, because the multiply by 80 would wrap past 32 bits.
    if (_Count > 53687091u) {
      kwe();
    }
    uint byteCount = _Count * 80u;
    void* memory;
    if (byteCount == 0u) {
      memory = (void*) 0;
      
    } else if (byteCount >= 4096) {
      memory = kvr(byteCount);
      
    } else {
      memory = @new(byteCount);
      
    }
    return (std.hfy*) memory;
  }
   

  /// <summary>
  /// Releases the same byte size, count times 80, that was allocated; ajmu does the same, and ajms
  /// does it for one node.
  /// </summary>
  internal static unsafe void ajkk (std.hfv* self, std.hfy* _Ptr, uint _Count)
  {
    kzo((void*) _Ptr, _Count * 80u);
  }
   

  internal static unsafe std.hfv* aluu (std.hga* self)
  {
    return (std.hfv*) self;
  }
   

  internal static unsafe std.hgo* ajkl (std.hgn* self)
  {
    return (std.hgo*) self;
  }
   

  internal static unsafe float* ajkm (std.hfo* self)
  {
    return (float*) self;
  }
   

  /// <summary>
  /// Buckets needed for _For_size elements: the size divided by the maximum load factor, rounded
  /// up. For 10 elements and 0.75 this is ceil(13.33) = 14.
  /// </summary>
  internal static unsafe uint ajkn (std.hfo* self, uint _For_size)
  {
    float maxLoadFactor = *(float*)&*self;
    return (uint) (double) (float) System.Math.Ceiling((double) (float) ((double) (float) (double) _For_size / (double) maxLoadFactor));
  }
   

  /// <summary>
  /// Bucket index for a key: the four-byte hash masked with the value at offset 24.
  /// </summary>
  internal static unsafe uint ajko (std.hfo* self, viz.ProjectionEventType* _Keyval)
  {
    uint hash = ((((*(byte*)&*_Keyval ^ 2166136261U) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 1)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 2)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 3)) * 16777619U;
    return (uint) (*(int*)((nint) self + 24)) & hash;
  }
   

  /// <summary>
  /// Returns the list head pointer stored at offset 4, wrapped as an iterator.
  /// </summary>
  internal static unsafe std.hfb* ajkp (std.hfo* self, std.hfb* result)
  {
    *(int*)&*result = *(int*)((nint) self + 4);
    return result;
  }
   

  [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ajks (std.hgo* self, viz.ProjectionEventType* _Left, viz.ProjectionEventType* _Right)
  {
    return (byte) (*(int*)&*_Left == *(int*)&*_Right ? 1 : 0) != 0;
  }
   

  internal static unsafe uint ajkt (viz.ProjectionEventType* _Keyval)
  {
    return ((((*(byte*)&*_Keyval ^ 2166136261U) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 1)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 2)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 3)) * 16777619U;
  }
   

  internal static unsafe std.hgp* ajkx (std.hgp* self, viz.ProjectionEventType* _Arg)
  {
    *(int*)&*self = (int)_Arg;
    return self;
  }
   

  internal static unsafe eventpp.internal_.hfd.Node** ajkz (eventpp.internal_.hfd.Node** _Arg)
  {
    return _Arg;
  }
   

  /// <summary>
  /// Does nothing; ajlt, ajlu, ajly, ajmm and ajmt also have empty bodies.
  /// </summary>
  internal static unsafe void ajla (std.hfb* _First, std.hfb* _Last)
  {
  }
   

  internal static unsafe std.hfb* ajlb (std.hfb** _It)
  {
    return (std.hfb*)*(int*)&*_It;
  }
   

  internal static unsafe uint ajle (viz.ProjectionEventType* _Keyval)
  {
    return ((((*(byte*)&*_Keyval ^ 2166136261U) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 1)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 2)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 3)) * 16777619U;
  }
   

  /// <summary>
  /// Reinterprets self as the allocator type at the same address; alux is identical.
  /// </summary>
  internal static unsafe std.hgs* ajlf (std.hgr* self)
  {
    return (std.hgs*) self;
  }
   

  internal static unsafe std.hgs* alux (std.hgr* self)
  {
    return (std.hgs*) self;
  }
   

  internal static unsafe uint ajlg (std.hgs* allocator)
  {
    return 1073741823u;
  }
   

  /// <summary>
  /// Capacity in elements: (end - first) / 4, from the words at offsets 8 and 0; ajli gives the
  /// size from the words at 4 and 0.
  /// </summary>
  internal static unsafe uint ajlh (std.hgk* self)
  {
    return (uint) (*(int*)((nint) self + 8) - *(int*)&*self >> 2);
  }
   

  internal static unsafe uint ajli (std.hgk* self)
  {
    return (uint) (*(int*)((nint) self + 4) - *(int*)&*self >> 2);
  }
   

  /// <summary>
  /// Same allocation pattern as ajkj, but for 4-byte slots, limited to 1073741823 so that the shift
  /// by 2 cannot wrap.
  /// </summary>
  internal static unsafe std.hfb* ajlj (std.hgs* self, uint _Count)
  {
    if (_Count > 1073741823u) {
      kwe();
    }
    uint byteCount = _Count << 2;
    void* memory;
    if (byteCount == 0u) {
      memory = (void*) 0;
      
    } else if (byteCount >= 4096) {
      memory = kvr(byteCount);
      
    } else {
      memory = @new(byteCount);
      
    }
    return (std.hfb*) memory;
  }
   

  /// <summary>
  /// Frees _Count 4-byte slots, the same size that ajlj allocated.
  /// </summary>
  internal static unsafe void ajlk (std.hgs* self, std.hfb* _Ptr, uint _Count)
  {
    kzo((void*) _Ptr, _Count << 2);
  }
   

  internal static unsafe std.hfv* aluw (std.hgf* self)
  {
    return (std.hfv*) self;
  }
   

  /// <summary>
  /// Copies the first word of self into result.
  /// </summary>
  internal static unsafe std.hfb* ajll (std.hga* self, std.hfb* result)
  {
    *(int*)&*result = *(int*)&*self;
    return result;
  }
   

  internal static unsafe float* ajlo (std.hfr* self)
  {
    return (float*) self;
  }
   

  /// <summary>
  /// Stores the node pointer; the list argument is not kept. ajma does likewise.
  /// </summary>
  internal static unsafe std.hfb* ajlr (std.hfb* self, std.hfy* node, std.hgm* list)
  {
    *(int*)&*self = (int)node;
    return self;
  }
   

  /// <summary>
  /// The tuple's first word is the pointer to the event type.
  /// </summary>
  internal static unsafe viz.ProjectionEventType* ajls (std.hft* _Tuple)
  {
    return (viz.ProjectionEventType*)*(int*)&*_Tuple;
  }
   

  internal static unsafe void ajlt (std.hfb* _Obj)
  {
  }
   

  internal static unsafe void ajlu (std.hfb** _First, std.hfb** _Last)
  {
  }
   

  /// <summary>
  /// Continues the byte-wise hash from the running value _Val instead of the fixed starting value,
  /// so a caller can fold the key into an existing hash.
  /// </summary>
  internal static unsafe uint ajlw (uint _Val, viz.ProjectionEventType* _Keyval)
  {
    return ((((*(byte*)&*_Keyval ^ _Val) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 1)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 2)) * 16777619U ^ (uint) *(byte*)((nint) _Keyval + 3)) * 16777619U;
  }
   

  /// <summary>
  /// Makes the word at offset 0 equal to the word at offset 4 and returns that position.
  /// </summary>
  internal static unsafe std.hfb* ajlx (std.hgu* self)
  {
    *(int*)&*self = *(int*)((nint) self + 4);
    return (std.hfb*)*(int*)((nint) self + 4);
  }
   

  internal static unsafe void ajly (std.hgu* self)
  {
  }
   

  /// <summary>
  /// Starts both positions at _Dest.
  /// </summary>
  internal static unsafe std.hgu* ajlz (std.hgu* self, std.hfb* _Dest)
  {
    *(int*)&*self = (int)_Dest;
    
    *(int*)((nint) self + 4) = (int)_Dest;
    return self;
  }
   

  internal static unsafe std.hgl* ajma (std.hgl* self, std.hfy* _Pnode, std.hgm* _Plist)
  {
    *(int*)&*self = (int)_Pnode;
    return self;
  }
   

  internal static unsafe std.hft* ajmf (std.hft* _Arg)
  {
    return _Arg;
  }
   

  internal static unsafe std.hfb* ajmg (std.hfb* _Arg)
  {
    return _Arg;
  }
   

  /// <summary>
  /// Records the list, the node before _First (its prev link) and _First itself.
  /// </summary>
  internal static unsafe std.hfo._Range_eraser* ajml (std.hfo._Range_eraser* self, std.hga* _List_, std.hfy* _First_)
  {
    *(int*)&*self = (int)_List_;
    
    *(int*)((nint) self + 4) = *(int*)((nint) _First_ + 4);
    
    *(int*)((nint) self + 8) = (int)_First_;
    return self;
  }
   

  internal static unsafe void ajmm (std.hgm* self)
  {
  }
   

  internal static unsafe std.hfb* ajmp (std.hfb* _Val)
  {
    return _Val;
  }
   

  internal static unsafe void ajms (std.hfv* _Al, std.hfy* _Ptr)
  {
    kzo((void*) _Ptr, 80U);
  }
   

  internal static unsafe void ajmt (std.hfy** _Obj)
  {
  }
   

  internal static unsafe void ajmu (std.hfv* _Al, std.hfy* _Ptr, uint _Count)
  {
    kzo((void*) _Ptr, _Count * 80U);
  }
   

  internal static unsafe void* @new (uint size, void* _Where, cq.__clr_placement_new_t tag)
  {
    return _Where;
  }
   

  /// <summary>
  /// InputBindingProfile holds three parts: one at offset 0 (ajmv, aluy), one at offset 12 (ajmw,
  /// aluz) and one at offset 24 (ajmx).
  /// </summary>
  internal static unsafe std.hgy* ajmv (viz.InputBindingProfile* self)
  {
    return (std.hgy*) self;
  }
   

  internal static unsafe std.hgy* aluy (viz.InputBindingProfile* self)
  {
    return (std.hgy*) self;
  }
   

  internal static unsafe std.hgz* ajmw (viz.InputBindingProfile* self)
  {
    return (std.hgz*) ((nint) self + 12);
  }
   

  internal static unsafe std.hgz* aluz (viz.InputBindingProfile* self)
  {
    return (std.hgz*) ((nint) self + 12);
  }
   

  internal static unsafe std.hha* ajmx (viz.InputBindingProfile* self)
  {
    return (std.hha*) ((nint) self + 24);
  }
   

  /// <summary>
  /// Default MouseTrigger: first byte 1, next four bytes 0.
  /// </summary>
  internal static unsafe viz.MouseTrigger* ajmy (viz.MouseTrigger* self)
  {
    *(sbyte*)&*self = 1;
    *(sbyte*)((nint) self + 1) = 0;
    *(sbyte*)((nint) self + 2) = 0;
    *(sbyte*)((nint) self + 3) = 0;
    *(sbyte*)((nint) self + 4) = 0;
    return self;
  }
   

  /// <summary>
  /// Default MouseBinding: first byte 1, bytes 1 to 7 zero, and the double at offset 8 set to 1.0.
  /// </summary>
  internal static unsafe viz.MouseBinding* ajmz (viz.MouseBinding* self)
  {
    *(sbyte*)&*self = 1;
    *(sbyte*)((nint) self + 1) = 0;
    *(sbyte*)((nint) self + 2) = 0;
    *(sbyte*)((nint) self + 3) = 0;
    *(sbyte*)((nint) self + 4) = 0;
    *(sbyte*)((nint) self + 5) = 0;
    *(sbyte*)((nint) self + 6) = 0;
    *(sbyte*)((nint) self + 7) = 0;
    *(double*)((nint) self + 8) = 1;
    return self;
  }
   

  /// <summary>
  /// Default KeyBinding: the int at offset 0 and the bytes at 4 and 5 are all zero.
  /// </summary>
  internal static unsafe viz.KeyBinding* ajna (viz.KeyBinding* self)
  {
    *(int*)&*self = 0;
    *(sbyte*)((nint) self + 4) = 0;
    *(sbyte*)((nint) self + 5) = 0;
    return self;
  }
   
}
