/*
 * Supports node-editing command objects and the small containers they use, working on fixed 32-bit
 * memory layouts through raw byte offsets. Every pointer is stored and read as a 32-bit int, so
 * each layout here holds only where pointers are four bytes. Two-word handles get zeroing
 * constructors and moves that copy both words and then zero the source. The command wrappers take
 * a Core pointer out of a Core** and forward to the akf* routines. A growable array of 28-byte
 * records grows at its end word, and a tree built from 32-byte nodes has its head made by urz and
 * is torn down by umv.
 */
using std;
using System;
using System.Runtime.InteropServices;
using viz;

internal partial class Module1
{
  /// <summary>
  /// Sets both words of the handle to zero, the empty state, and returns the same pointer so it can
  /// be used inside a construction expression.
  /// </summary>
  internal static unsafe cyb* ugy(cyb* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  /// <summary>
  /// Same two-word zeroing as ugy, applied to a cyz; the functions down to uhl repeat it for their
  /// own handle types.
  /// </summary>
  internal static unsafe cyz* ugz(cyz* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe cye* uha(cye* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe cza* uhb(cza* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe cyf* uhc(cyf* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe czb* uhd(czb* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe cyg* uhe(cyg* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  /// <summary>
  /// Both words are zero afterwards, which the move routines below also leave behind in a source
  /// they have emptied.
  /// </summary>
  internal static unsafe czc* uhf(czc* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe cyh* uhg(cyh* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe czd* uhh(czd* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe cyi* uhi(cyi* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe cze* uhj(cze* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe cyj* uhk(cyj* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe czf* uhl(czf* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  /// <summary>
  /// Identity pass-through: returns its argument unchanged. Many one-line functions below have the
  /// same shape.
  /// </summary>
  internal static unsafe cre* uhm(cre* _Arg) => _Arg;

  internal static unsafe DeleteEntityCommand* uho(DeleteEntityCommand* _Val) => _Val;

  /// <summary>
  /// Moves a cyy into an ajo: both words are copied across, then the source is zeroed so only self
  /// refers to what it held. Self's earlier words are overwritten.
  /// </summary>
  internal static unsafe void uhq(ajo* self, cyy* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe Core** uhr(Core** _Arg) => _Arg;

  internal static unsafe cji* uhs(cji* _Arg) => _Arg;

  internal static unsafe SetNodeVisibilityCommand* uhu(SetNodeVisibilityCommand* _Val) => _Val;

  internal static unsafe abl* uhx(abl* _Arg) => _Arg;

  /// <summary>
  /// Appends a record built from node and oid to the cyc array, whose end word is at +4 and
  /// capacity word at +8, and returns the new record.
  /// </summary>
  internal static unsafe cyd* uhy(cyc* self, viz.Node** node, abl* oid)
  {
    // When end differs from capacity there is room, so uly builds the record in place. For an
    // empty array with both words 0, or a full one, the call goes to ulz with the current end as
    // the position.
    if (*(int*) ((IntPtr) self + 4) != *(int*) ((IntPtr) self + 8))
      return Module1.uly(self, node, oid);
    int num = *(int*) ((IntPtr) self + 4);
    return Module1.ulz(self, num, node, oid);
  }

  internal static unsafe Entity** uhz(Entity** _Arg) => _Arg;

  internal static unsafe cyc* uia(cyc* _Arg) => _Arg;

  internal static unsafe SetNodeNamesCommand* uic(SetNodeNamesCommand* _Val) => _Val;

  internal static unsafe aar* uif(aar* _Arg) => _Arg;

  internal static unsafe SetNodeCustomColorCommand* uih(SetNodeCustomColorCommand* _Val) => _Val;

  internal static unsafe aar* uik(aar* _Arg) => _Arg;

  internal static unsafe SetNodeCustomAlphaCommand* uin(SetNodeCustomAlphaCommand* _Val) => _Val;

  internal static unsafe SetNodeCustomColorAlphaCommand* uir(SetNodeCustomColorAlphaCommand* _Val) => _Val;

  internal static unsafe acg* uiv(acg* _Arg) => _Arg;

  internal static unsafe TransformNodeCommand* uix(TransformNodeCommand* _Val) => _Val;

  internal static unsafe TransformNodeInteractivelyCommand* ujb(
    TransformNodeInteractivelyCommand* _Val)
  {
    return _Val;
  }

  internal static unsafe acg* uje(acg* _Arg) => _Arg;

  /// <summary>
  /// Returns the pointer to the smaller float, comparing as double. On a tie, or when either value
  /// is NaN, the comparison is false and _Left is returned. Example: *_Left 2, *_Right 1 gives
  /// _Right.
  /// </summary>
  internal static unsafe float* ujg(float* _Left, float* _Right)
  {
    return (double) *_Right < (double) *_Left ? _Right : _Left;
  }

  /// <summary>
  /// Returns the pointer to the larger float. On a tie or with NaN it returns _Left. Example:
  /// *_Left 1, *_Right 3 gives _Right.
  /// </summary>
  internal static unsafe float* ujh(float* _Left, float* _Right)
  {
    return (double) *_Left < (double) *_Right ? _Right : _Left;
  }

  /// <summary>
  /// Zeroes three words, which serve as begin, end and capacity; the tag only picks this overload.
  /// </summary>
  internal static unsafe czy* ujj(czy* self, _Zero_then_variadic_args_t tag)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  internal static unsafe cji* ujm(cji* _Arg) => _Arg;

  /// <summary>
  /// Same three-word zeroing; _Val1 is not read.
  /// </summary>
  internal static unsafe ctr* ujn(
    ctr* self,
    _One_then_variadic_args_t tag,
    csu* _Val1)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// Same append pattern as uhy, for a uint element in a cli. unl is used while end (+4) differs
  /// from capacity (+8), and unm otherwise.
  /// </summary>
  internal static unsafe uint* ujq(cli* self, uint* value)
  {
    if (*(int*) ((IntPtr) self + 4) != *(int*) ((IntPtr) self + 8))
      return Module1.unl(self, value);
    int num = *(int*) ((IntPtr) self + 4);
    return Module1.unm(self, num, value);
  }

  internal static unsafe dab* ujr(dab* _Arg) => _Arg;

  /// <summary>
  /// Exchange: stores the new pointer in *_Val and returns the old one.
  /// </summary>
  internal static unsafe uint* ujs(uint** _Val, void** _New_val)
  {
    int num = (int) *_Val;
    *_Val = (uint*) *_New_val;
    return (uint*) num;
  }

  /// <summary>
  /// Stores the three pointers as begin, end and capacity words; tag and _Val1 are not read.
  /// </summary>
  internal static unsafe dac* ujt(
    dac* self,
    _One_then_variadic_args_t tag,
    dab* _Val1,
    uint** first,
    uint** last,
    uint** end)
  {
    *(int*) self = (int) *first;
    *(int*) ((IntPtr) self + 4) = (int) *last;
    *(int*) ((IntPtr) self + 8) = (int) *end;
    return self;
  }

  /// <summary>
  /// Records a data pointer and an element count, not a byte size, as two words.
  /// </summary>
  internal static unsafe dad* uks(dad* self, uint* _Data, uint _Size)
  {
    *(int*) self = (int) _Data;
    *(int*) ((IntPtr) self + 4) = (int) _Size;
    return self;
  }

  /// <summary>
  /// Reads the first word of a czf as a command pointer. Ownership stays with the czf.
  /// </summary>
  internal static unsafe TransformNodeInteractivelyCommand* uku(czf* self)
  {
    return (TransformNodeInteractivelyCommand*) *(int*) self;
  }

  /// <summary>
  /// Move assignment: clears self's second word, copies both words from _Right, then zeroes _Right.
  /// If self and _Right are the same object, the trace ends with both words zero.
  /// </summary>
  internal static unsafe cyj* uhk(cyj* self, cyj* _Right)
  {
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
    return self;
  }

  /// <summary>
  /// Same move assignment as uhk, for cyi.
  /// </summary>
  internal static unsafe cyi* uhi(cyi* self, cyi* _Right)
  {
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
    return self;
  }

  internal static unsafe cyh* uhg(cyh* self, cyh* _Right)
  {
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
    return self;
  }

  internal static unsafe cyg* uhe(cyg* self, cyg* _Right)
  {
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
    return self;
  }

  internal static unsafe cyf* uhc(cyf* self, cyf* _Right)
  {
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
    return self;
  }

  internal static unsafe cye* uha(cye* self, cye* _Right)
  {
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
    return self;
  }

  /// <summary>
  /// Same move assignment, for cyb; ugw below repeats it for cya.
  /// </summary>
  internal static unsafe cyb* ugy(cyb* self, cyb* _Right)
  {
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
    return self;
  }

  internal static unsafe cya* ugw(cya* self, cya* _Right)
  {
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
    return self;
  }

  /// <summary>
  /// Reinterprets the cyp in place with no offset; uld below does the same for the czx view that
  /// urz and upg use.
  /// </summary>
  internal static unsafe czw* ulc(cyp* self) => (czw*) self;

  internal static unsafe czx* uld(cyp* self) => (czx*) self;

  /// <summary>
  /// Builds a tree by taking over _Right. A fresh head from urz goes into self, and upj then swaps
  /// heads and counts. Self ends up with _Right's tree, and _Right keeps the new empty head with
  /// count 0, so it stays usable.
  /// </summary>
  internal static unsafe cyp* ule(cyp* self, cyp* _Right)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = (int) Module1.urz(((czx*) self));
    Module1.upj(self, _Right);
    return self;
  }

  /// <summary>
  /// Builds an empty tree: count 0 and a fresh head from urz. _Parg is not read.
  /// </summary>
  internal static unsafe cyp* ule(cyp* self, daf* _Parg)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) self = (int) Module1.urz(((czx*) self));
    return self;
  }

  internal static unsafe czz* ulf(cyc* self) => (czz*) self;

  /// <summary>
  /// Entry count: (end - begin) &gt;&gt; 2, one per 4-byte pointer. Example: begin 0x1000 and end
  /// 0x100C give 3.
  /// </summary>
  internal static unsafe uint ulh(cxw* self)
  {
    return (uint) (*(int*) ((IntPtr) self + 4) - *(int*) self >> 2);
  }

  /// <summary>
  /// uli returns the end word at +4, and ulj below returns the begin word at +0.
  /// </summary>
  internal static unsafe Entity** uli(cxw* self) => (Entity**) *(int*) ((IntPtr) self + 4);

  internal static unsafe Entity** ulj(cxw* self) => (Entity**) *(int*) self;

  /// <summary>
  /// Returns self; other is ignored.
  /// </summary>
  internal static unsafe csu* ugq(csu* self, csu* other) => self;

  /// <summary>
  /// Takes the Core pointer out of corePtr and runs akfr on the existing object with the entity
  /// list. The following void wrappers follow the same pattern with their own akf* routine.
  /// </summary>
  internal static unsafe void uls(DeleteEntityCommand* _Obj, Core** corePtr, std.cre* entities)
  {
    akfr(_Obj, (Core*) *(int*) corePtr, entities);
  }

  internal static unsafe void ulv(
    SetNodeVisibilityCommand* _Obj,
    Core** corePtr,
    cji* nodes,
    bool* visible)
  {
    akfq(_Obj, (Core*) *(int*) corePtr, nodes, *visible);
  }

  /// <summary>
  /// Builds a 28-byte record at the current end: the node pointer goes in the first word, oid is
  /// copied in by lbr at +4, and end moves forward by 28. It returns the old end. Example: end
  /// 0x2000 places the record there and leaves end at 0x201C. The caller must have checked that
  /// there is room, as uhy does.
  /// </summary>
  internal static unsafe cyd* uly(cyc* self, viz.Node** node, abl* oid)
  {
    cyd* cyd = (cyd*) *(int*) ((IntPtr) self + 4);
    *(int*) cyd = (int) *node;
    lbr(((abl*) ((IntPtr) cyd + 4)), oid);
    int num = *(int*) ((IntPtr) self + 4);
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) self + 4) + 28;
    return (cyd*) num;
  }

  /// <summary>
  /// The entity argument is passed by value as its 32-bit word, not as the pointer to it.
  /// </summary>
  internal static unsafe void uma(SetNodeNamesCommand* _Obj, Core** corePtr, Entity** entityPtr, cyc* names)
  {
    akfp(_Obj, (Core*) *(int*) corePtr, *(int*) entityPtr, names);
  }

  internal static unsafe void umd(
    SetNodeCustomColorCommand* _Obj,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    aar* color)
  {
    akfo(_Obj, (Core*) *(int*) corePtr, nodes, *option, color);
  }

  /// <summary>
  /// Identical in body to umd.
  /// </summary>
  internal static unsafe void umg(
    SetNodeCustomColorCommand* _Obj,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    aar* color)
  {
    akfo(_Obj, (Core*) *(int*) corePtr, nodes, *option, color);
  }

  /// <summary>
  /// The alpha is read into a local before the call, so akfn receives a copy of the value.
  /// </summary>
  internal static unsafe void umh(
    SetNodeCustomAlphaCommand* _Obj,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    float* alpha)
  {
    float num = *alpha;
    akfn(_Obj, (Core*) *(int*) corePtr, nodes, *option, num);
  }

  internal static unsafe void umk(
    SetNodeCustomColorAlphaCommand* _Obj,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    rc* colorAlpha)
  {
    akfm(_Obj, (Core*) *(int*) corePtr, nodes, *option, colorAlpha);
  }

  /// <summary>
  /// Identical in body to umk.
  /// </summary>
  internal static unsafe void umn(
    SetNodeCustomColorAlphaCommand* _Obj,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    rc* colorAlpha)
  {
    akfm(_Obj, (Core*) *(int*) corePtr, nodes, *option, colorAlpha);
  }

  internal static unsafe void umo(
    TransformNodeCommand* _Obj,
    Core** corePtr,
    cji* nodes,
    acg* transform,
    bool* option)
  {
    akfl(_Obj, (Core*) *(int*) corePtr, nodes, transform, *option);
  }

  internal static unsafe void umr(
    TransformNodeInteractivelyCommand* _Obj,
    Core** corePtr,
    cji* nodes)
  {
    akfk(_Obj, (Core*) *(int*) corePtr, nodes);
  }

  /// <summary>
  /// Identical in body to umo.
  /// </summary>
  internal static unsafe void umu(
    TransformNodeCommand* _Obj,
    Core** corePtr,
    cji* nodes,
    acg* transform,
    bool* option)
  {
    akfl(_Obj, (Core*) *(int*) corePtr, nodes, transform, *option);
  }

  /// <summary>
  /// Frees the subtree rooted at _Rootnode. It recurses into the child linked at +8, then walks
  /// down the child linked at +0 in a loop, so recursion only deepens along one side. Each node's
  /// value at +16 is destroyed by uun before its 32-byte block is released.
  /// </summary>
  internal static unsafe void umv(czw* self, czx* _Al, dak* _Rootnode)
  {
    // A nonzero byte at +13 marks the head/sentinel node that urz creates, so reaching it ends the
    // walk without freeing it.
    if (*(sbyte*) ((IntPtr) _Rootnode + 13) != (sbyte) 0)
      return;
    do
    {
      Module1.umv(self, _Al, (dak*) *(int*) ((IntPtr) _Rootnode + 8));
      dak* dak = _Rootnode;
      // The next node is read before the current one is freed, because the block holding the link
      // is released in the following lines.
      _Rootnode = (dak*) *(int*) _Rootnode;
      uun(((dbg*) ((IntPtr) dak + 16)), 0U);
      kzo((void*) dak, 32U);
    }
    while (*(sbyte*) ((IntPtr) _Rootnode + 13) == (sbyte) 0);
  }

  /// <summary>
  /// Releases a node's 32 bytes without destroying its value. Callers that need the value destroyed
  /// use urc instead.
  /// </summary>
  internal static unsafe void umw(czx* _Al, dak* _Ptr) => kzo((void*) _Ptr, 32U);

  /// <summary>
  /// True when the bound is a real node (its +13 byte is zero) and the key, compared unsigned, is
  /// at least the bound's key at +16. Example: key 5 against bound key 5 gives true; against the
  /// sentinel it gives false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool umy(cyp* self, dak* _Bound, Entity** _Keyval)
  {
    return *(sbyte*) ((IntPtr) _Bound + 13) == (sbyte) 0 && (uint) *(int*) _Keyval >= (uint) *(int*) ((IntPtr) _Bound + 16);
  }

  internal static unsafe Entity** umz(Entity** _Arg) => _Arg;

  /// <summary>
  /// Stores the entity pointer as the single word of a dan.
  /// </summary>
  internal static unsafe dan* una(dan* self, Entity** entity)
  {
    *(int*) self = (int) entity;
    return self;
  }

  /// <summary>
  /// Pairs a node pointer at +0 with a bool byte at +4; und below is identical.
  /// </summary>
  internal static unsafe daa* unc(daa* self, dak** _Val1, bool* _Val2)
  {
    *(int*) self = (int) *_Val1;
    *((sbyte*) ((IntPtr) self + 4)) = *((sbyte*) _Val2);
    return self;
  }

  internal static unsafe daa* und(daa* self, dak** _Val1, bool* _Val2)
  {
    *(int*) self = (int) *_Val1;
    *((sbyte*) ((IntPtr) self + 4)) = *((sbyte*) _Val2);
    return self;
  }

  internal static unsafe csu* une(csu* _Arg) => _Arg;

  internal static unsafe Entity*** ung(Entity*** _Arg) => _Arg;

  internal static unsafe Entity** unh(Entity*** _It) => (Entity**) *(int*) _It;

  internal static unsafe Entity** uni(Entity*** _Se) => (Entity**) *(int*) _Se;

  /// <summary>
  /// Copies [_First, _Last) to _Dest through urp and returns the position just past the copied
  /// entries; _Al is not read. Example: three entries give _Dest + 3, which is 12 bytes on.
  /// </summary>
  internal static unsafe Entity** unj(Entity** _First, Entity** _Last, Entity** _Dest, csu* _Al)
  {
    Entity** entityArray = _First;
    urp(entityArray, _Last, _Dest);
    return _Dest + (_Last - entityArray);
  }

  internal static unsafe Entity** unk(Entity*** _Val) => (Entity**) *(int*) _Val;

  internal static unsafe dab* unn(dab* _Arg) => _Arg;

  internal static unsafe uint** uno(uint** _Arg) => _Arg;

  internal static unsafe cyj* unx(cyj* _Arg) => _Arg;

  /// <summary>
  /// Move for czf: copies both words, then zeroes the source. Unlike uhk it does not clear self
  /// first and returns nothing. The same body repeats down to uol.
  /// </summary>
  internal static unsafe void uny(czf* self, czf* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe cyi* unz(cyi* _Arg) => _Arg;

  internal static unsafe void uoa(cze* self, cze* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe cyh* uob(cyh* _Arg) => _Arg;

  internal static unsafe void uoc(czd* self, czd* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe cyg* uod(cyg* _Arg) => _Arg;

  internal static unsafe void uoe(czc* self, czc* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe cyf* uof(cyf* _Arg) => _Arg;

  internal static unsafe void uog(czb* self, czb* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe cye* uoh(cye* _Arg) => _Arg;

  internal static unsafe void uoi(cza* self, cza* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe cyb* uoj(cyb* _Arg) => _Arg;

  internal static unsafe void uok(cyz* self, cyz* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe void uol(cyy* self, cyy* _Right)
  {
    *(int*) self = *(int*) _Right;
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) _Right = 0;
    *(int*) ((IntPtr) _Right + 4) = 0;
  }

  internal static unsafe czw* uom(czw* _Val) => _Val;

  internal static unsafe czx* uon(czx* _Arg) => _Arg;

  /// <summary>
  /// Zeroes both words; none of the other arguments are read. uop below does the same.
  /// </summary>
  internal static unsafe dav* uoo(
    dav* self,
    _One_then_variadic_args_t tag,
    daf* _Val1,
    _One_then_variadic_args_t* tagPtr,
    czx* allocator)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe dav* uop(
    dav* self,
    _One_then_variadic_args_t tag,
    daf* _Val1,
    _Zero_then_variadic_args_t* tagPtr)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  /// <summary>
  /// When the buffer word at +4 is nonzero, frees it with a size of the count at +8 times 4 bytes.
  /// A zero buffer means there is nothing to free.
  /// </summary>
  internal static unsafe void uou(daw* self)
  {
    if (*(int*) ((IntPtr) self + 4) == 0)
      return;
    kzo((void*) *(int*) ((IntPtr) self + 4), (uint) (*(int*) ((IntPtr) self + 8) << 2));
  }

  /// <summary>
  /// Hands over the node pointer at +4 and zeroes the slot, so the holder no longer refers to it.
  /// </summary>
  internal static unsafe dak* uov(dax* self)
  {
    int num = *(int*) ((IntPtr) self + 4);
    *(int*) ((IntPtr) self + 4) = 0;
    return (dak*) num;
  }

  internal static unsafe czx* upe(daz* self) => (czx*) self;

  /// <summary>
  /// Puts a fresh empty head from urz into the first word, overwriting whatever was there.
  /// </summary>
  internal static unsafe void upg(cyp* self)
  {
    *(int*) self = (int) Module1.urz(((czx*) self));
  }

  /// <summary>
  /// Calls tzs when the count at +4 equals 134217727, and does nothing otherwise.
  /// </summary>
  internal static unsafe void uph(cyp* self)
  {
    if (134217727 != *(int*) ((IntPtr) self + 4))
      return;
    tzs();
  }

  internal static unsafe daf* upi(cyp* self, daf* value) => value;

  /// <summary>
  /// Swaps the head pointers and the counts of two trees, leaving each tree whole.
  /// </summary>
  internal static unsafe void upj(cyp* self, cyp* _Right)
  {
    dak* dak = (dak*) *(int*) self;
    *(int*) self = *(int*) _Right;
    *(int*) _Right = (int) dak;
    uint num = (uint) *(int*) ((IntPtr) self + 4);
    *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
    *(int*) ((IntPtr) _Right + 4) = (int) num;
  }

  internal static unsafe czz* upk(czy* self) => (czz*) self;

  /// <summary>
  /// Zeroes three words; upo below does the same for csb.
  /// </summary>
  internal static unsafe dba* upl(dba* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// Frees a block of _Count records at 28 bytes each, the record size that uly steps by.
  /// </summary>
  internal static unsafe void upm(czz* self, cyd* _Ptr, uint _Count)
  {
    kzo((void*) _Ptr, _Count * 28U);
  }

  internal static unsafe czz* upn(czz* self) => self;

  internal static unsafe csb* upo(csb* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// If the holder points at an array whose begin is nonzero, frees capacity minus begin bytes,
  /// rounded down to a multiple of 4, then zeroes all three words. Example: begin 0x1000 and
  /// capacity 0x1010 free 16 bytes.
  /// </summary>
  internal static unsafe void upp(dbb* self)
  {
    if (*(int*) self == 0)
      return;
    csb* csb = (csb*) *(int*) self;
    if (*(int*) csb == 0)
      return;
    kzo((void*) *(int*) csb, (uint) (*(int*) ((IntPtr) csb + 8) - *(int*) csb >> 2 << 2));
    *(int*) csb = 0;
    *(int*) ((IntPtr) csb + 4) = 0;
    *(int*) ((IntPtr) csb + 8) = 0;
  }

  /// <summary>
  /// Requests above 1073741823 entries go to usu first. Otherwise uuz allocates the buffer, begin
  /// and end both point at it, and capacity is buffer + newcap*4. Example: newcap 4 with buffer
  /// 0x3000 gives an empty array with capacity 0x3010.
  /// </summary>
  internal static unsafe void upq(cre* self, uint _Newcapacity)
  {
    if (_Newcapacity > 1073741823U)
      usu();
    Entity** num = Module1.uuz(((csu*) self), _Newcapacity);
    *(int*) self = (int) num;
    *(int*) ((IntPtr) self + 4) = (int) num;
    *(int*) ((IntPtr) self + 8) = (int) (_Newcapacity * 4U + (uint) (int) num);
  }

  /// <summary>
  /// Stores the three pointers as begin, end and capacity.
  /// </summary>
  internal static unsafe coc* upr(coc* self, uint* _First, uint* _Last, uint* _End)
  {
    *(int*) self = (int) _First;
    *(int*) ((IntPtr) self + 4) = (int) _Last;
    *(int*) ((IntPtr) self + 8) = (int) _End;
    return self;
  }

  /// <summary>
  /// Frees the 32-byte block at +4 only when that word is nonzero.
  /// </summary>
  internal static unsafe void ups(dbc* self)
  {
    if (*(int*) ((IntPtr) self + 4) == 0)
      return;
    kzo((void*) *(int*) ((IntPtr) self + 4), 32U);
  }

  /// <summary>
  /// Zeroes both words; uqc below does the same.
  /// </summary>
  internal static unsafe daz* uqb(
    daz* self,
    _One_then_variadic_args_t tag,
    czx* _Val1)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  internal static unsafe daz* uqc(daz* self, _Zero_then_variadic_args_t tag)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    return self;
  }

  /// <summary>
  /// Builds the command at _Location through akfr and returns akfr's result. The wrappers below do
  /// the same with their own akf* routine, while the void forms above discard the result.
  /// </summary>
  internal static unsafe DeleteEntityCommand* uqd(
    DeleteEntityCommand* _Location,
    Core** corePtr,
    cre* entities)
  {
    Core* core = (Core*) *(int*) corePtr;
    return akfr(_Location, core, entities);
  }

  internal static unsafe SetNodeVisibilityCommand* uqf(
    SetNodeVisibilityCommand* _Location,
    Core** corePtr,
    cji* nodes,
    bool* visible)
  {
    // Values behind pointers are read into locals first, and the locals are then passed on.
    bool flag = *visible;
    Core* core = (Core*) *(int*) corePtr;
    return akfq(_Location, core, nodes, flag);
  }

  internal static unsafe cyd* uqh(cyd* _Ptr) => _Ptr;

  /// <summary>
  /// Builds one record at _Ptr exactly as uly does, but leaves the array's end pointer unchanged.
  /// </summary>
  internal static unsafe void uqi(czz* allocator, cyd* _Ptr, viz.Node** node, abl* oid)
  {
    *(int*) _Ptr = (int) *node;
    lbr(((abl*) ((IntPtr) _Ptr + 4)), oid);
  }

  /// <summary>
  /// Allocates room for _Count 28-byte records through uuj.
  /// </summary>
  internal static unsafe cyd* uqj(czz* _Al, uint* _Count) => Module1.uuj(_Al, (uint) *(int*) _Count);

  internal static unsafe cyd* uqk(cyd** _It) => (cyd*) *(int*) _It;

  internal static unsafe SetNodeNamesCommand* uqm(
    SetNodeNamesCommand* _Location,
    Core** corePtr,
    Entity** entityPtr,
    cyc* names)
  {
    // The entity is passed on as its word value, matching uma.
    int entity = *(int*) entityPtr;
    Core* core = (Core*) *(int*) corePtr;
    return akfp(_Location, core, entity, names);
  }

  internal static unsafe SetNodeCustomColorCommand* uqo(
    SetNodeCustomColorCommand* _Location,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    aar* color)
  {
    bool flag = *option;
    Core* core = (Core*) *(int*) corePtr;
    return akfo(_Location, core, nodes, flag, color);
  }

  internal static unsafe SetNodeCustomColorCommand* uqq(
    SetNodeCustomColorCommand* _Location,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    aar* color)
  {
    bool flag = *option;
    Core* core = (Core*) *(int*) corePtr;
    return akfo(_Location, core, nodes, flag, color);
  }

  internal static unsafe SetNodeCustomAlphaCommand* uqr(
    SetNodeCustomAlphaCommand* _Location,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    float* alpha)
  {
    float num1 = *alpha;
    bool flag = *option;
    Core* core = (Core*) *(int*) corePtr;
    return akfn(_Location, core, nodes, flag, num1);
  }

  internal static unsafe SetNodeCustomColorAlphaCommand* uqt(
    SetNodeCustomColorAlphaCommand* _Location,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    rc* colorAlpha)
  {
    bool flag = *option;
    Core* core = (Core*) *(int*) corePtr;
    return akfm(_Location, core, nodes, flag, colorAlpha);
  }

  internal static unsafe SetNodeCustomColorAlphaCommand* uqv(
    SetNodeCustomColorAlphaCommand* _Location,
    Core** corePtr,
    std.ahp* nodes,
    bool* option,
    rc* colorAlpha)
  {
    bool flag = *option;
    Core* core = (Core*) *(int*) corePtr;
    return akfm(_Location, core, nodes, flag, colorAlpha);
  }

  internal static unsafe TransformNodeCommand* uqw(
    TransformNodeCommand* _Location,
    Core** corePtr,
    cji* nodes,
    acg* transform,
    bool* option)
  {
    bool flag = *option;
    Core* core = (Core*) *(int*) corePtr;
    return akfl(_Location, core, nodes, transform, flag);
  }

  internal static unsafe TransformNodeInteractivelyCommand* uqy(
    TransformNodeInteractivelyCommand* _Location,
    Core** corePtr,
    cji* nodes)
  {
    Core* core = (Core*) *(int*) corePtr;
    return akfk(_Location, core, nodes);
  }

  internal static unsafe TransformNodeCommand* ura(
    TransformNodeCommand* _Location,
    Core** corePtr,
    cji* nodes,
    acg* transform,
    bool* option)
  {
    bool flag = *option;
    Core* core = (Core*) *(int*) corePtr;
    return akfl(_Location, core, nodes, transform, flag);
  }

  /// <summary>
  /// Exchange: writes the new node pointer into *_Val and returns the previous one; urw below does
  /// the same from a void**.
  /// </summary>
  internal static unsafe dak* urb(dak** _Val, dak** _New_val)
  {
    dak* dak = (dak*) *_Val;
    *_Val = (dak*) *_New_val;
    return dak;
  }

  /// <summary>
  /// Destroys the node's value at +16 with uun, then frees its 32 bytes. This is umw with the value
  /// cleanup added.
  /// </summary>
  internal static unsafe void urc(czx* _Al, dak* _Ptr)
  {
    uun(((dbg*) ((IntPtr) _Ptr + 16)), 0U);
    kzo((void*) _Ptr, 32U);
  }

  /// <summary>
  /// Does nothing with the pointer it is given.
  /// </summary>
  internal static unsafe void urd(dak** _Obj)
  {
  }

  internal static unsafe Entity** ure(dbg* _Val) => (Entity**) _Val;

  internal static unsafe dan* urf(dan* self, Entity** _This_arg)
  {
    *(int*) self = (int) _This_arg;
    return self;
  }

  internal static unsafe dbg* urg(dbg* _Val) => _Val;

  internal static unsafe dan* urh(dan* _Arg) => _Arg;

  /// <summary>
  /// Copies one word from source to _Obj; urr below does the same for uint.
  /// </summary>
  internal static unsafe void urj(dak** _Obj, dak** source)
  {
    *(int*) _Obj = *(int*) source;
  }

  internal static unsafe dak** urk(dak** _Arg) => _Arg;

  internal static unsafe dak** url(dak** _Arg) => _Arg;

  internal static unsafe Entity*** urm(Entity*** _Arg) => _Arg;

  internal static unsafe Entity** urn(Entity** _Val) => _Val;

  internal static unsafe Entity** uro(Entity** _Ptr) => _Ptr;

  internal static unsafe void urr(uint* _Obj, uint* source)
  {
    *(int*) _Obj = *(int*) source;
  }

  internal static unsafe daf* urs(daf* _Arg) => _Arg;

  internal static unsafe czx* urt(czx* _Arg) => _Arg;

  internal static unsafe daf* uru(daf* _Arg) => _Arg;

  internal static unsafe dak* urw(dak** _Val, void** _New_val)
  {
    int num = (int) *_Val;
    *_Val = (dak*) *_New_val;
    return (dak*) num;
  }

  /// <summary>
  /// Destroys the value in place and frees no memory.
  /// </summary>
  internal static unsafe void urx(czx* allocator, dbg* _Ptr)
  {
    uun(_Ptr, 0U);
  }

  /// <summary>
  /// Allocates a 32-byte node and points all three link words at the node itself. Bytes 12 and 13
  /// are set to 1, and umv and umy read byte 13 as the mark of the head/sentinel, so the result is
  /// the head of an empty tree.
  /// </summary>
  internal static unsafe dak* urz(czx* _Al)
  {
    void* num = (void*) @new(32U);
    *(int*) num = (int) num;
    *(int*) ((IntPtr) num + 4) = (int) num;
    *(int*) ((IntPtr) num + 8) = (int) num;
    *(sbyte*) ((IntPtr) num + 12) = (sbyte) 1;
    *(sbyte*) ((IntPtr) num + 13) = (sbyte) 1;
    return (dak*) num;
  }

  /// <summary>
  /// Swaps two node pointers through a temporary.
  /// </summary>
  internal static unsafe void usa(dak** _Left, dak** _Right)
  {
    dak* dak = (dak*) *_Left;
    *_Left = (dak*) *_Right;
    *_Right = dak;
  }
}
