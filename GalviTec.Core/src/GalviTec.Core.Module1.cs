/*
 * Helpers that work directly on the raw memory of growable arrays, lists, spans and mesh vertex
 * records by reading and writing 32-bit words through pointer casts. Each array header is read as
 * three ints: the buffer start, the end of the used elements and the end of capacity. Element
 * strides are 96 bytes for acy, 84 for adb, 32 for TextureMeshVertex, 28 for ColorMeshVertex, 2
 * for ushort and 4 for the aec and aeh arrays. Append helpers choose between two routines
 * depending on whether spare capacity remains, growth helpers compute a new capacity and install a
 * new buffer, and release helpers pass buffers to kzo and zero the header. Pointers are stored as
 * int, so every address must fit in 4 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{

    /// <summary>
    /// Passes all arguments to loa unchanged; lkc, lkd and lke below do the same for lob, loc and
    /// lod.
    /// </summary>
    internal static unsafe viz.acy* lkb(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        return loa(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.acy* lkc(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        return lob(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.acy* lkd(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        return loc(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.acy* lke(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        return lod(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe std.acz* lkf(std.acz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void lkh(viz.TextureMeshVertex* _First, viz.TextureMeshVertex* _Last, std.adi* _Al)
    {
    }

    internal static unsafe viz.adb* lki(std.adc* vector, viz.adb* value)
    {
        // Word 1 is the end of the used elements and word 2 the end of capacity.
        int* fields = (int*)vector;
        viz.adb* result;
        // When those two words differ there is room for one more element, so lsv gets only the
        // value; when they are equal, lsw also receives the current end pointer.
        if (fields[1] != fields[2])
        {
            result = lsv(vector, value);
        }
        else
        {
            result = lsw(vector, (viz.adb*)fields[1], value);
        }
        return result;
    }

    /// <summary>
    /// Passes all arguments to loi unchanged; lkk, lkl, lkm and lkn do the same for loj, lok, lol
    /// and lom.
    /// </summary>
    internal static unsafe viz.adb* lkj(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        return loi(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* lkk(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        return loj(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* lkl(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        return lok(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* lkm(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        return lol(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* lkn(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        return lom(vector, vertex0, vertex1, vertex2);
    }

    internal static unsafe std.adc* lko(std.adc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void lkq(viz.ColorMeshVertex* _First, viz.ColorMeshVertex* _Last, std.adk* _Al)
    {
    }

    internal static unsafe void lkr(ushort* _First, ushort* _Last, std.adm* _Al)
    {
    }

    internal static unsafe ushort* lks(std.ada* vector, ushort* value)
    {
        int* fields = (int*)vector;
        // Uses the same room check as lki for a ushort array: loo when spare capacity remains,
        // otherwise lop with the current end pointer.
        if (fields[1] != fields[2])
        {
            return loo(vector, value);
        }
        return lop(vector, (ushort*)fields[1], value);
    }

    internal static unsafe void lkt(std.aec* vector)
    {
        // Passes the array straight to lpd, which releases its buffer and zeroes the header.
        lpd(vector);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lku(std.aed* iterator, std.aed* _Right)
    {
        // Two iterators are equal when their first 32-bit words, the stored positions, match; no
        // other part of either iterator is compared.
        return *(int*)iterator == *(int*)_Right;
    }

    internal static unsafe std.aef* lkv(std.aee* iterator)
    {
        // Returns the address 8 bytes past the pointer held in the iterator, so the payload is
        // read from offset 8 of the record it points at.
        return (std.aef*)(*(int*)iterator + 8);
    }

    internal static unsafe void lkw(std.aeg* list)
    {
        lpf(list);
    }

    internal static unsafe std.aee* lky(std.adv* container, std.aee* result)
    {
        *(int*)result = ((int*)container)[1];
        return result;
    }

    internal static unsafe void llb(std.aeh* vector)
    {
        lpl(vector);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool llc(std.aei* iterator, std.aei* _Right)
    {
        return *(int*)iterator == *(int*)_Right;
    }

    internal static unsafe std.aek* lld(std.aej* iterator)
    {
        // Same offset-8 rule as lkv, for the aej iterator type.
        return (std.aek*)(*(int*)iterator + 8);
    }

    internal static unsafe void lle(std.ael* list)
    {
        lpn(list);
    }

    internal static unsafe std.aej* llg(std.adt* container, std.aej* result)
    {
        *(int*)result = ((int*)container)[1];
        return result;
    }

    internal static unsafe std.aem* llj(std.aem* span, viz.adb* _Data, uint _Size)
    {
        int* fields = (int*)span;
        // A span here is two words: the data pointer, then the element count, not a byte count.
        fields[0] = (int)_Data;
        fields[1] = (int)_Size;
        return span;
    }

    internal static unsafe std.acp* llk(std.acp* iterator, viz.adb* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }

    internal static unsafe viz.adb* lll(std.aco* iterator)
    {
        return (viz.adb*)*(int*)iterator;
    }

    internal static unsafe std.aco* llm(std.adc* vector, std.aco* result, uint _Offset)
    {
        *(int*)result = (int)_Offset * 84 + *(int*)vector;
        return result;
    }

    internal static unsafe std.ady* lln(std.adc* vector)
    {
        return (std.ady*)vector;
    }

    internal static unsafe void llo(std.adc* vector)
    {
        int* fields = (int*)vector;
        // A zero buffer start means nothing is held, so the call is skipped and the header is left
        // as it is.
        if (fields[0] != 0)
        {
            // The byte size is the capacity span rounded down to whole 84-byte elements.
            kzo((void*)fields[0], (uint)((fields[2] - fields[0]) / 84 * 84));
            // Afterwards all three words are zeroed, so later size and capacity reads give 0.
            fields[0] = 0;
            fields[1] = 0;
            fields[2] = 0;
        }
    }

    internal static unsafe std.aen* llp(std.aen* span, viz.acy* _Data, uint _Size)
    {
        // Same two-word span layout as llj, for acy data.
        int* fields = (int*)span;
        fields[0] = (int)_Data;
        fields[1] = (int)_Size;
        return span;
    }

    internal static unsafe std.acm* llq(std.acm* iterator, viz.acy* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }

    internal static unsafe viz.acy* llr(std.acl* iterator)
    {
        return (viz.acy*)*(int*)iterator;
    }

    internal static unsafe std.acl* lls(std.acz* vector, std.acl* result, uint _Offset)
    {
        *(int*)result = (int)_Offset * 96 + *(int*)vector;
        return result;
    }

    internal static unsafe std.aeb* llt(std.acz* vector)
    {
        return (std.aeb*)vector;
    }

    internal static unsafe void llu(std.acz* vector)
    {
        int* fields = (int*)vector;
        // Same release as llo for the 96-byte acy array: the byte size is rounded down to whole
        // elements, and the header is zeroed after the call.
        if (fields[0] != 0)
        {
            kzo((void*)fields[0], (uint)((fields[2] - fields[0]) / 96 * 96));
            fields[0] = 0;
            fields[1] = 0;
            fields[2] = 0;
        }
    }

    internal static unsafe std.adi* llv(std.adj* allocator)
    {
        return (std.adi*)allocator;
    }

    internal static unsafe std.aeo* llw(std.aeo* storage, viz.TextureMeshVertex* _First, viz.TextureMeshVertex* _Last, viz.TextureMeshVertex* _End)
    {
        int* fields = (int*)storage;
        // Fills the three header words as start, used end and capacity end, in that order.
        fields[0] = (int)_First;
        fields[1] = (int)_Last;
        fields[2] = (int)_End;
        return storage;
    }

    internal static unsafe std.aeo* llw(std.aeo* storage)
    {
        int* fields = (int*)storage;
        // The no-argument overload leaves all three words zero, the empty state that the release
        // helpers also produce.
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return storage;
    }

    internal static unsafe viz.acy* llx(std.acn* span)
    {
        int* fields = (int*)span;
        // Returns one past the last element, data + count * 96; for example, 4 elements at 2000
        // give 2384.
        return (viz.acy*)(fields[1] * 96 + fields[0]);
    }

    internal static unsafe viz.acy* lly(std.acn* span)
    {
        // Returns the span's first word, the data pointer.
        return (viz.acy*)*(int*)span;
    }

    internal static unsafe viz.TextureMeshVertex* lma(viz.TextureMeshVertex* vertex)
    {
        // Zeroes eight floats, which is the full 32-byte stride used by lmb and lmf.
        float* components = (float*)vertex;
        components[0] = 0f;
        components[1] = 0f;
        components[2] = 0f;
        components[3] = 0f;
        components[4] = 0f;
        components[5] = 0f;
        components[6] = 0f;
        components[7] = 0f;
        return vertex;
    }

    internal static unsafe viz.qn* laa(viz.qn* point)
    {
        // Sets the three floats at the given address to zero.
        float* components = (float*)point;
        components[0] = 0f;
        components[1] = 0f;
        components[2] = 0f;
        return point;
    }

    internal static unsafe viz.abe* lfj(viz.abe* point)
    {
        // Sets the two floats at the given address to zero.
        float* components = (float*)point;
        components[0] = 0f;
        components[1] = 0f;
        return point;
    }

    internal static unsafe viz.TextureMeshVertex* lmb(viz.acy* triangle, int i)
    {
        // Returns vertex i of a 96-byte acy record, which is exactly three 32-byte vertices.
        // Values of i from 0 to 2 stay inside the record.
        return (viz.TextureMeshVertex*)((byte*)triangle + i * 32);
    }

    internal static unsafe uint lmc(std.acw* vector)
    {
        int* fields = (int*)vector;
        // The subtraction binds before the shift, so this is the byte span divided by 32; for
        // example, 96 bytes give 3 elements.
        return (uint)(fields[1] - fields[0] >> 5);
    }

    internal static unsafe void lmd(std.acw* vector)
    {
        int* fields = (int*)vector;
        // Clears the array by moving the used end back to the start. The buffer and its capacity
        // are kept, and no element is written.
        if (fields[0] != fields[1])
        {
            fields[1] = fields[0];
        }
    }

    internal static unsafe void lme(std.acw* vector, viz.TextureMeshVertex* _Val)
    {
        int* fields = (int*)vector;
        // Same room check as lki: lub when spare capacity remains, otherwise luc with the current
        // end pointer.
        if (fields[1] != fields[2])
        {
            lub(vector, _Val);
        }
        else
        {
            luc(vector, (viz.TextureMeshVertex*)fields[1], _Val);
        }
    }

    internal static unsafe void lmf(std.adi* allocator, viz.TextureMeshVertex* _Ptr, uint _Count)
    {
        // The byte count is _Count * 32 in unsigned arithmetic; the allocator argument is not
        // read.
        kzo((void*)_Ptr, _Count * 32u);
    }

    internal static unsafe std.adi* lio(std.adi* allocator)
    {
        return allocator;
    }

    internal static unsafe std.adk* lmg(std.adl* allocator)
    {
        return (std.adk*)allocator;
    }

    internal static unsafe std.aep* lmh(std.aep* storage, viz.ColorMeshVertex* _First, viz.ColorMeshVertex* _Last, viz.ColorMeshVertex* _End)
    {
        // Same three-word header fill as llw, for ColorMeshVertex buffers.
        int* fields = (int*)storage;
        fields[0] = (int)_First;
        fields[1] = (int)_Last;
        fields[2] = (int)_End;
        return storage;
    }

    internal static unsafe std.aep* lmh(std.aep* storage)
    {
        // The no-argument overload zeroes all three words.
        int* fields = (int*)storage;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return storage;
    }

    internal static unsafe viz.adb* lmi(std.acq* span)
    {
        int* fields = (int*)span;
        // Returns one past the last element, data + count * 84; for example, 2 elements at 1000
        // give 1168.
        return (viz.adb*)(fields[1] * 84 + fields[0]);
    }

    internal static unsafe viz.adb* lmj(std.acq* span)
    {
        return (viz.adb*)*(int*)span;
    }

    internal static unsafe viz.ColorMeshVertex* lml(viz.ColorMeshVertex* vertex)
    {
        // Zeroes the first six floats, which cover 24 bytes.
        float* components = (float*)vertex;
        components[0] = 0f;
        components[1] = 0f;
        components[2] = 0f;
        components[3] = 0f;
        components[4] = 0f;
        components[5] = 0f;
        // The four signed bytes at offset 24 are each set to 1, which completes the 28-byte stride
        // used by lmn and lmo.
        sbyte* color = (sbyte*)vertex + 24;
        color[0] = 1;
        color[1] = 1;
        color[2] = 1;
        color[3] = 1;
        return vertex;
    }

    internal static unsafe viz.acb* lmm(viz.acb* color)
    {
        sbyte* channels = (sbyte*)color;
        // Sets the four signed bytes to 1, the same values that lml writes at offset 24 of a
        // vertex.
        channels[0] = 1;
        channels[1] = 1;
        channels[2] = 1;
        channels[3] = 1;
        return color;
    }

    internal static unsafe viz.ColorMeshVertex* lmn(viz.adb* triangle, int i)
    {
        // Returns vertex i of an 84-byte adb record, which is exactly three 28-byte vertices.
        // Values of i from 0 to 2 stay inside the record.
        return (viz.ColorMeshVertex*)((byte*)triangle + i * 28);
    }

    internal static unsafe uint lmo(std.acx* vector)
    {
        int* fields = (int*)vector;
        // Uses division because 28 is not a power of two; for example, 84 bytes give 3 elements.
        return (uint)((fields[1] - fields[0]) / 28);
    }

    internal static unsafe void lmp(std.acx* vector)
    {
        int* fields = (int*)vector;
        // Same clear as lmd: only the used end moves back to the start, and capacity is kept.
        if (fields[0] != fields[1])
        {
            fields[1] = fields[0];
        }
    }

    internal static unsafe void lmq(std.acx* vector, viz.ColorMeshVertex* _Val)
    {
        int* fields = (int*)vector;
        // Same room check: lud when spare capacity remains, otherwise lue with the current end
        // pointer.
        if (fields[1] != fields[2])
        {
            lud(vector, _Val);
        }
        else
        {
            lue(vector, (viz.ColorMeshVertex*)fields[1], _Val);
        }
    }

    internal static unsafe void lmr(std.adk* allocator, viz.ColorMeshVertex* _Ptr, uint _Count)
    {
        // The byte count is _Count * 28; the allocator argument is not read.
        kzo((void*)_Ptr, _Count * 28u);
    }

    internal static unsafe std.adk* lip(std.adk* allocator)
    {
        return allocator;
    }

    internal static unsafe std.adm* lms(std.adn* allocator)
    {
        return (std.adm*)allocator;
    }

    internal static unsafe std.aeq* lmt(std.aeq* storage, ushort* _First, ushort* _Last, ushort* _End)
    {
        // Same three-word header fill, for ushort buffers.
        int* fields = (int*)storage;
        fields[0] = (int)_First;
        fields[1] = (int)_Last;
        fields[2] = (int)_End;
        return storage;
    }

    internal static unsafe std.aeq* lmt(std.aeq* storage)
    {
        // The no-argument overload zeroes all three words.
        int* fields = (int*)storage;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return storage;
    }

    internal static unsafe void lmu(std.ada* vector)
    {
        int* fields = (int*)vector;
        // Clears the ushort array by moving the used end back to the start, keeping its capacity.
        if (fields[0] != fields[1])
        {
            fields[1] = fields[0];
        }
    }

    internal static unsafe void lmv(std.adm* allocator, ushort* _Ptr, uint _Count)
    {
        // _Count << 1 is the byte size of _Count two-byte ushort values.
        kzo((void*)_Ptr, _Count << 1);
    }

    internal static unsafe std.adm* liq(std.adm* allocator)
    {
        return allocator;
    }

    internal static unsafe float* lmw(std.aer* array, uint _Pos)
    {
        // Returns the address of float _Pos: base + _Pos * 4. The caller keeps _Pos in range.
        return (float*)((byte*)array + (int)(_Pos * 4u));
    }

    internal static unsafe float lmx(viz.ach* plane, viz.qn* point)
    {
        float* coefficients = (float*)plane;
        float* coordinates = (float*)point;
        // Computes a*x + b*y + c*z + d from the plane's four coefficients, in double before
        // rounding back to float. For plane (0, 0, 1, -5) and point (1, 2, 7) the result is 2. A
        // result of 0 means the point lies on the plane, and the sign tells which side it is on.
        return (float)((double)coordinates[1] * (double)coefficients[1]
                     + (double)coordinates[0] * (double)coefficients[0]
                     + (double)coordinates[2] * (double)coefficients[2]
                     + coefficients[3]);
    }

    internal static unsafe viz.BoxPrimitive** lnc(viz.BoxPrimitive** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.acy* lnd(std.aeb* _Al, uint* _Count)
    {
        // Reads the count through its pointer and passes the value on to lwv.
        return lwv(_Al, *_Count);
    }

    internal static unsafe viz.acy** lne(viz.acy** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.acy* lnf(viz.acy** _It)
    {
        return *_It;
    }

    internal static unsafe viz.acy* lnh(viz.acy** _It)
    {
        return *_It;
    }

    internal static unsafe viz.acy* lni(viz.acy* _First, viz.acy* _Last, viz.acy* _Dest, std.aeb* _Al)
    {
        // lrv copies the range into _Dest.
        lrv(_First, _Last, _Dest);
        // The result is _Dest advanced by the same whole-element byte span, one past the last
        // copied element; for example, 3 elements move it by 288 bytes.
        return (viz.acy*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 96 * 96);
    }

    internal static unsafe viz.acy* lnj(viz.acy* _First, viz.acy* _Last, viz.acy* _Dest)
    {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        // Copies the range so that it ends at _Dest, starting byteCount bytes before it, and
        // returns that start. memmove copes with overlap, which matters when elements are shifted
        // within one buffer.
        return (viz.acy*)memmove((byte*)_Dest - (int)byteCount, _First, byteCount);
    }

    internal static unsafe void lnk(viz.acy* _First, viz.acy* _Last, std.aeb* _Al)
    {
    }

    internal static unsafe viz.acy* lnl(viz.acy* _First, viz.acy* _Last, viz.acy* _Dest)
    {
        // Passes the copy on to lrz unchanged.
        return lrz(_First, _Last, _Dest);
    }

    internal static unsafe viz.adb* lnm(std.ady* _Al, uint* _Count)
    {
        // Reads the count through its pointer and passes the value on to lwu.
        return lwu(_Al, *_Count);
    }

    internal static unsafe viz.adb** lnn(viz.adb** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.adb* lno(viz.adb** _It)
    {
        return *_It;
    }

    internal static unsafe viz.adb* lnq(viz.adb** _It)
    {
        return *_It;
    }

    internal static unsafe viz.adb* lnr(viz.adb* _First, viz.adb* _Last, viz.adb* _Dest, std.ady* _Al)
    {
        // Same as lni with an 84-byte stride: lse copies the range, and the result is one past the
        // last copied element.
        lse(_First, _Last, _Dest);
        return (viz.adb*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 84 * 84);
    }

    internal static unsafe viz.adb* lns(viz.adb* _First, viz.adb* _Last, viz.adb* _Dest)
    {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        // Same backward placement as lnj: the range is copied so it ends at _Dest, and the new
        // start is returned.
        return (viz.adb*)memmove((byte*)_Dest - (int)byteCount, _First, byteCount);
    }

    internal static unsafe void lnt(viz.adb* _First, viz.adb* _Last, std.ady* _Al)
    {
    }

    internal static unsafe viz.adb* lnu(viz.adb* _First, viz.adb* _Last, viz.adb* _Dest)
    {
        // Passes the copy on to lsi unchanged.
        return lsi(_First, _Last, _Dest);
    }

    internal static unsafe viz.acy* lnv(viz.acy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.acy* lnw(std.acz* vector, viz.acy* value)
    {
        int* fields = (int*)vector;
        // Same room check: lsj when spare capacity remains, otherwise lsk with the current end
        // pointer.
        if (fields[1] != fields[2])
        {
            return lsj(vector, value);
        }
        return lsk(vector, (viz.acy*)fields[1], value);
    }

    internal static unsafe viz.TextureMeshVertex* lnx(viz.TextureMeshVertex* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.TextureMeshVertex* lny(viz.TextureMeshVertex* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.acy* lnz(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        // The three vertices go to lsl when spare capacity remains; when the used end equals the
        // capacity end, lsm also receives that end pointer.
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return lsl(vector, vertex0, vertex1, vertex2);
        }
        return lsm(vector, (viz.acy*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.acy* loa(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        // Same split as lnz, using lsn and lso; lob, loc and lod below follow it with their own
        // pairs.
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return lsn(vector, vertex0, vertex1, vertex2);
        }
        return lso(vector, (viz.acy*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.acy* lob(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return lsp(vector, vertex0, vertex1, vertex2);
        }
        return lsq(vector, (viz.acy*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.acy* loc(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return lsr(vector, vertex0, vertex1, vertex2);
        }
        return lss(vector, (viz.acy*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.acy* lod(std.acz* vector, viz.TextureMeshVertex* vertex0, viz.TextureMeshVertex* vertex1, viz.TextureMeshVertex* vertex2)
    {
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return lst(vector, vertex0, vertex1, vertex2);
        }
        return lsu(vector, (viz.acy*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* loe(viz.adb* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.adb* lof(std.adc* vector, viz.adb* value)
    {
        // Same room check as lki, using the same two routines, lsv and lsw.
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return lsv(vector, value);
        }
        return lsw(vector, (viz.adb*)fields[1], value);
    }

    internal static unsafe viz.ColorMeshVertex* log(viz.ColorMeshVertex* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.ColorMeshVertex* loh(viz.ColorMeshVertex* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.adb* loi(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        // Same split for ColorMeshVertex triangles, using lsx and lsy; loj through lom below
        // follow it with their own pairs.
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return lsx(vector, vertex0, vertex1, vertex2);
        }
        return lsy(vector, (viz.adb*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* loj(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return lsz(vector, vertex0, vertex1, vertex2);
        }
        return lta(vector, (viz.adb*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* lok(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return ltb(vector, vertex0, vertex1, vertex2);
        }
        return ltc(vector, (viz.adb*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* lol(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return ltd(vector, vertex0, vertex1, vertex2);
        }
        return lte(vector, (viz.adb*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe viz.adb* lom(std.adc* vector, viz.ColorMeshVertex* vertex0, viz.ColorMeshVertex* vertex1, viz.ColorMeshVertex* vertex2)
    {
        int* fields = (int*)vector;
        if (fields[1] != fields[2])
        {
            return ltf(vector, vertex0, vertex1, vertex2);
        }
        return ltg(vector, (viz.adb*)fields[1], vertex0, vertex1, vertex2);
    }

    internal static unsafe ushort* lon(ushort* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint loq(std.aes* hasher, viz.ColorMeshVertex** _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        // This is FNV-1a over the four bytes of the pointer value stored at _Keyval. It starts
        // from the 32-bit offset basis, then for each byte XORs it in and multiplies by the FNV
        // prime, wrapping in uint. Only the pointer's own bytes are hashed, never the vertex
        // contents.
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static unsafe viz.ColorMeshVertex** los(viz.ColorMeshVertex** _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint lou(std.aev* hasher, viz.TextureMeshVertex** _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        // Same FNV-1a hash as loq, for TextureMeshVertex pointers.
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static unsafe viz.TextureMeshVertex** low(viz.TextureMeshVertex** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.TextureMeshVertex* loy(std.acw* vector, viz.TextureMeshVertex* value)
    {
        int* fields = (int*)vector;
        // Same room check for 32-byte vertices: lub when spare capacity remains, otherwise luc
        // with the current end pointer.
        if (fields[1] != fields[2])
        {
            return lub(vector, value);
        }
        return luc(vector, (viz.TextureMeshVertex*)fields[1], value);
    }

    internal static unsafe viz.ColorMeshVertex* loz(std.acx* vector, viz.ColorMeshVertex* value)
    {
        int* fields = (int*)vector;
        // Same room check for 28-byte vertices: lud when spare capacity remains, otherwise lue
        // with the current end pointer.
        if (fields[1] != fields[2])
        {
            return lud(vector, value);
        }
        return lue(vector, (viz.ColorMeshVertex*)fields[1], value);
    }

    internal static unsafe float lpa(viz.qn* point, viz.ach* plane)
    {
        float* coefficients = (float*)plane;
        float* coordinates = (float*)point;
        // Same plane evaluation as lmx, with the arguments in the opposite order.
        return (float)((double)coordinates[1] * (double)coefficients[1]
                     + (double)coordinates[0] * (double)coefficients[0]
                     + (double)coordinates[2] * (double)coefficients[2]
                     + coefficients[3]);
    }

    internal static unsafe std.aek* lpb(std.aek* _Val)
    {
        return _Val;
    }

    internal static unsafe std.aef* lpc(std.aef* _Val)
    {
        return _Val;
    }

    internal static unsafe void lpd(std.aec* vector)
    {
        int* fields = (int*)vector;
        // A zero buffer start means nothing is held, so the call is skipped.
        if (fields[0] != 0)
        {
            // The capacity bytes are rounded down to a multiple of 4 (shift right, then left, by
            // 2), that is, whole 4-byte elements. The header is then zeroed.
            kzo((void*)fields[0], (uint)(fields[2] - fields[0] >> 2 << 2));
            fields[0] = 0;
            fields[1] = 0;
            fields[2] = 0;
        }
    }

    internal static unsafe std.aef* lpe(std.aee* iterator)
    {
        // Same offset-8 payload address as lkv.
        return (std.aef*)(*(int*)iterator + 8);
    }

    internal static unsafe std.aee* lpg(std.aeg* list, std.aee* result, std.aet* _Where)
    {
        *(int*)result = (int)_Where;
        return result;
    }

    internal static unsafe std.aee* lph(std.aeg* list, std.aee* result)
    {
        *(int*)result = *(int*)list;
        return result;
    }

    internal static unsafe std.aes* lpj(std.aes* hasher)
    {
        *(float*)hasher = 0f;
        return hasher;
    }

    internal static unsafe std.afa* lpk(std.afa* value)
    {
        return value;
    }

    internal static unsafe void lpl(std.aeh* vector)
    {
        int* fields = (int*)vector;
        // Same release as lpd, for the aeh array: whole 4-byte elements are passed on, then all
        // three words are zeroed.
        if (fields[0] != 0)
        {
            kzo((void*)fields[0], (uint)(fields[2] - fields[0] >> 2 << 2));
            fields[0] = 0;
            fields[1] = 0;
            fields[2] = 0;
        }
    }

    internal static unsafe std.aek* lpm(std.aej* iterator)
    {
        // Same offset-8 payload address, for the aej iterator type.
        return (std.aek*)(*(int*)iterator + 8);
    }

    internal static unsafe std.aej* lpo(std.ael* list, std.aej* result, std.aew* _Where)
    {
        *(int*)result = (int)_Where;
        return result;
    }

    internal static unsafe std.aej* lpp(std.ael* list, std.aej* result)
    {
        *(int*)result = *(int*)list;
        return result;
    }

    internal static unsafe std.aev* lpr(std.aev* hasher)
    {
        *(float*)hasher = 0f;
        return hasher;
    }

    internal static unsafe std.afb* lps(std.afb* value)
    {
        return value;
    }

    internal static unsafe std.ady* lpt(std.adx* allocator)
    {
        return (std.ady*)allocator;
    }

    internal static unsafe void lpv(std.adc._Reallocation_guard2* guard)
    {
        int* fields = (int*)guard;
        // Word 1 of the guard holds a buffer pointer and word 2 an element count.
        if (fields[1] != 0)
        {
            // When the pointer is set, it is passed to kzo with count * 84 bytes; a null pointer
            // is skipped.
            kzo((void*)fields[1], (uint)(fields[2] * 84));
        }
    }

    internal static unsafe std.adw* lpw(std.adw* storage)
    {
        int* fields = (int*)storage;
        // Zeroes all three words, giving the empty header state.
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return storage;
    }

    internal static unsafe void lpx(std.adc* vector, viz.adb* first, viz.adb* last)
    {
    }

    internal static unsafe void lpz(std.adc* vector, viz.adb* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        int* fields = (int*)vector;
        // Any current buffer is passed to kzo with its capacity in whole 84-byte elements before
        // being replaced.
        if (fields[0] != 0)
        {
            kzo((void*)fields[0], (uint)((fields[2] - fields[0]) / 84 * 84));
        }
        fields[0] = (int)_Newvec;
        // The new used end is _Newvec + _Newsize * 84 and the new capacity end is _Newvec +
        // _Newcapacity * 84. For example, size 3 and capacity 5 put them at +252 and +420.
        fields[1] = (int)_Newsize * 84 + (int)_Newvec;
        fields[2] = (int)_Newcapacity * 84 + (int)_Newvec;
    }

    internal static unsafe uint lqa(std.adc* vector, uint _Newsize)
    {
        int* fields = (int*)vector;
        // The current capacity in elements is taken from the start and capacity-end words.
        uint capacity = (uint)((fields[2] - fields[0]) / 84);
        // Capacity + capacity / 2 would pass the fixed cap, so the cap is returned instead;
        // checking it this way avoids overflowing the sum.
        if (capacity > 51130563u - (capacity >> 1))
        {
            return 51130563u;
        }
        // Growth is by one half: a capacity of 10 gives 15.
        uint geometric = (capacity >> 1) + capacity;
        uint result;
        // The larger of the 1.5x figure and _Newsize wins. With capacity 10, a request for 11
        // gives 15, a request for 20 gives 20, and capacity 0 with a request for 1 gives 1.
        if (geometric >= _Newsize)
        {
            result = geometric;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    internal static unsafe uint lqb(std.adc* vector)
    {
        int* fields = (int*)vector;
        // Capacity in elements: the capacity-end word minus the start word, divided by 84.
        return (uint)((fields[2] - fields[0]) / 84);
    }

    internal static unsafe uint lqc(std.adc* vector)
    {
        // Returns the same fixed cap that lqa uses as its upper bound, whatever the array holds.
        return 51130563u;
    }

    internal static unsafe std.ady* alkk(std.adc* vector)
    {
        return (std.ady*)vector;
    }

    internal static unsafe std.ady* alkp(std.adx* allocator)
    {
        return (std.ady*)allocator;
    }

    internal static unsafe uint lqd(std.ady* allocator)
    {
        // Same fixed cap as lqc, returned for the allocator without reading it.
        return 51130563u;
    }

    internal static unsafe std.adc* lhi(std.adc* vector, std.adc* _Right)
    {
        // Moves the three header words from _Right into vector and leaves _Right empty, so only
        // one header owns the buffer.
        int* source = (int*)_Right;
        int* target = (int*)vector;
        // Each word is read before the source is zeroed, so moving an array onto itself keeps its
        // values.
        int end = source[2];
        source[2] = 0;
        int last = source[1];
        source[1] = 0;
        int first = source[0];
        source[0] = 0;
        target[0] = first;
        target[1] = last;
        target[2] = end;
        return vector;
    }

    internal static unsafe void lqe(std.ady* allocator, viz.adb* _Ptr, uint _Count)
    {
        // The byte count is _Count * 84; the allocator argument is not read.
        kzo((void*)_Ptr, _Count * 84u);
    }

    internal static unsafe std.ady* lqf(std.ady* allocator)
    {
        return allocator;
    }

    internal static unsafe std.aeb* lqg(std.aea* allocator)
    {
        return (std.aeb*)allocator;
    }

    internal static unsafe void lqi(std.acz._Reallocation_guard2* guard)
    {
        // Same guard layout as lpv with a 96-byte stride: the pointer and count * 96 bytes go to
        // kzo only when the pointer is set.
        int* fields = (int*)guard;
        if (fields[1] != 0)
        {
            kzo((void*)fields[1], (uint)(fields[2] * 96));
        }
    }

    internal static unsafe std.adz* lqj(std.adz* storage)
    {
        // Zeroes all three words, giving the empty header state.
        int* fields = (int*)storage;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        return storage;
    }

    internal static unsafe void lqk(std.acz* vector, viz.acy* first, viz.acy* last)
    {
    }

    internal static unsafe void lqm(std.acz* vector, viz.acy* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        int* fields = (int*)vector;
        // Any current buffer is passed to kzo with its capacity in whole 96-byte elements before
        // being replaced.
        if (fields[0] != 0)
        {
            kzo((void*)fields[0], (uint)((fields[2] - fields[0]) / 96 * 96));
        }
        fields[0] = (int)_Newvec;
        // The new used end and capacity end are _Newvec plus the size and capacity times 96. For
        // example, size 2 and capacity 4 give +192 and +384.
        fields[1] = (int)_Newsize * 96 + (int)_Newvec;
        fields[2] = (int)_Newcapacity * 96 + (int)_Newvec;
    }

    internal static unsafe uint lqn(std.acz* vector, uint _Newsize)
    {
        int* fields = (int*)vector;
        uint capacity = (uint)((fields[2] - fields[0]) / 96);
        // Same growth rule as lqa with its own fixed cap for 96-byte elements: this check avoids
        // overflowing capacity + capacity / 2.
        if (capacity > 44739242u - (capacity >> 1))
        {
            return 44739242u;
        }
        // With capacity 8 the 1.5x figure is 12, which is returned unless _Newsize is larger.
        uint geometric = (capacity >> 1) + capacity;
        uint result;
        if (geometric >= _Newsize)
        {
            result = geometric;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    internal static unsafe uint lqo(std.acz* vector)
    {
        int* fields = (int*)vector;
        // Capacity in elements: the capacity-end word minus the start word, divided by 96.
        return (uint)((fields[2] - fields[0]) / 96);
    }

    internal static unsafe uint lqp(std.acz* vector)
    {
        // Returns the same fixed cap that lqn uses as its upper bound.
        return 44739242u;
    }

    internal static unsafe std.aeb* alkl(std.acz* vector)
    {
        return (std.aeb*)vector;
    }

    internal static unsafe std.aeb* alkq(std.aea* allocator)
    {
        return (std.aeb*)allocator;
    }

    internal static unsafe uint lqq(std.aeb* allocator)
    {
        // Same fixed cap as lqp, returned for the allocator without reading it.
        return 44739242u;
    }

    internal static unsafe std.acz* lhp(std.acz* vector, std.acz* _Right)
    {
        // Same move as lhi, for the 96-byte array: the source header is read and zeroed word by
        // word, then written into vector.
        int* source = (int*)_Right;
        int* target = (int*)vector;
        int end = source[2];
        source[2] = 0;
        int last = source[1];
        source[1] = 0;
        int first = source[0];
        source[0] = 0;
        target[0] = first;
        target[1] = last;
        target[2] = end;
        return vector;
    }
}
