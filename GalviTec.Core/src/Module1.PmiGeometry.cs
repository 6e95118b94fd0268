/*
 * Memory helpers for PMI geometry and PMI element data kept in unmanaged memory. Most of this data
 * sits in three-pointer buffers: first element at offset 0, one past the last used element at 4,
 * and end of capacity at 8. These buffers hold texts (76 bytes each), meshes (28), polylines (20),
 * mesh vertices (24) and element pointers (4). Allocators check the count against a limit so the
 * byte size fits in 32 bits, then pick an allocation path by size. Release routines destroy used
 * elements, free the full capacity and null all three pointers, so a released buffer reads as
 * empty. The file also builds pointer-and-count ranges over a Pmi's element and view arrays,
 * reaches the sub-objects of PmiElementCustomStyle, and moves pointer pairs from one holder to
 * another.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using std;
using viz;

internal partial class Module1
{


	internal static unsafe void yuv(PmiMesh* _Location)
	{
		// Destroys the mesh in place through yuw without freeing the mesh's own 28 bytes; yvp is
		// the variant that can also free them.
		yuw(_Location);
	}

	internal static unsafe PmiPolyline* yux(PmiPolyline* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void yuy(ehz* _Al, PmiPolyline* _Ptr, PmiPolyline* a)
	{
		// The allocator argument is not used; the element at _Ptr is built from a by ywu.
		ywu(_Ptr, a);
	}

	internal static unsafe void yuz(PmiPolyline* _Location)
	{
		// Flag 0 means only the polyline's vertex buffer is released, not the 20-byte polyline
		// block itself.
		yvq(_Location, 0u);
	}

	internal static unsafe void yva(PmiPolyline* a)
	{
		// The polyline's vertex buffer is a three-pointer buffer starting 8 bytes into the
		// polyline, with 12-byte vertices.
		aiw* _Vertices = (aiw*)((nint)a + 8);
		// A null first pointer means the buffer never allocated, so nothing is freed and the
		// pointers are left as they are.
		if (*(void**)_Vertices != null)
		{
			// Frees whole capacity, not just the used part: (end - first) bytes rounded down to a
			// multiple of 12, for example 36 bytes for room for 3 vertices.
			kzo(*(void**)_Vertices, (uint)((int)((byte*)*(void**)((nint)_Vertices + 8) - (byte*)*(void**)_Vertices) / 12 * 12));
			*(void**)_Vertices = null;
			*(void**)((nint)_Vertices + 4) = null;
			*(void**)((nint)_Vertices + 8) = null;
		}
	}

	internal static unsafe PmiMeshVertex** yvb(PmiMeshVertex** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void yvc(PmiMeshVertex* _First, PmiMeshVertex* _Last, eim* _Al)
	{
	}

	internal static uint yvd(uint _Count)
	{
		// 63161283 is the largest count whose byte size, times 68, still fits in a uint (63161283
		// * 68 = 4294967244); larger counts go to kwe before the multiply can wrap.
		if (_Count > 63161283u)
		{
			kwe();
		}
		return _Count * 68u;
	}

	internal static unsafe PmiText* yve(ehx* _Al, uint* _Count)
	{
		return ywh(_Al, *_Count);
	}

	internal static unsafe PmiMesh* yvf(ehy* _Al, uint* _Count)
	{
		return ywj(_Al, *_Count);
	}

	internal static unsafe PmiPolyline* yvg(ehz* _Al, uint* _Count)
	{
		return ywl(_Al, *_Count);
	}

	/// <summary>
	/// Copy-builds buffer a from _Right: a starts empty, then yvy receives _Right's element count
	/// and its [first, last) range.
	/// </summary>
	[SpecialName]
	internal static unsafe ehg* yvi(ehg* a, ehg* _Right)
	{
		*(PmiText**)a = null;
		*(PmiText**)((nint)a + 4) = null;
		*(PmiText**)((nint)a + 8) = null;
		// The count is the used byte span divided by 76; for example 228 bytes gives 3 texts.
		yvy(a, (uint)((int)((byte*)*(PmiText**)((nint)_Right + 4) - (byte*)*(PmiText**)_Right) / 76), (PmiText**)_Right, (PmiText**)((nint)_Right + 4));
		return a;
	}

	internal static unsafe void yvj(ehh* a)
	{
		// An empty, never-allocated buffer has a null first pointer and is skipped, so calling
		// this twice is harmless.
		if (*(PmiMesh**)a != null)
		{
			PmiMesh* _Last = *(PmiMesh**)((nint)a + 4);
			PmiMesh* _Temp = *(PmiMesh**)a;
			if (_Temp != _Last)
			{
				// Walks the used meshes only ([first, last) with a 28-byte stride) and destroys
				// each through yuw before the storage goes away.
				do
				{
					yuw(_Temp);
					_Temp = (PmiMesh*)((nint)_Temp + 28);
				}
				while (_Temp != _Last);
			}
			// The freed size is the capacity span, (end - first) rounded down to 28-byte steps.
			kzo(*(PmiMesh**)a, (uint)((int)((byte*)*(PmiMesh**)((nint)a + 8) - (byte*)*(PmiMesh**)a) / 28 * 28));
			*(PmiMesh**)a = null;
			*(PmiMesh**)((nint)a + 4) = null;
			*(PmiMesh**)((nint)a + 8) = null;
		}
	}

	/// <summary>
	/// The destination is set empty first so ywa starts from a known state; the count is (last -
	/// first) / 28.
	/// </summary>
	[SpecialName]
	internal static unsafe ehh* yvk(ehh* a, ehh* _Right)
	{
		*(PmiMesh**)a = null;
		*(PmiMesh**)((nint)a + 4) = null;
		*(PmiMesh**)((nint)a + 8) = null;
		ywa(a, (uint)((int)((byte*)*(PmiMesh**)((nint)_Right + 4) - (byte*)*(PmiMesh**)_Right) / 28), (PmiMesh**)_Right, (PmiMesh**)((nint)_Right + 4));
		return a;
	}

	internal static unsafe void yvl(ehi* a)
	{
		if (*(PmiPolyline**)a != null)
		{
			PmiPolyline* _Last = *(PmiPolyline**)((nint)a + 4);
			PmiPolyline* _Temp = *(PmiPolyline**)a;
			if (_Temp != _Last)
			{
				// Each polyline gets yvq with flag 0: its own vertex buffer is released, while the
				// 20-byte slot stays part of the block freed below.
				do
				{
					yvq(_Temp, 0u);
					_Temp = (PmiPolyline*)((nint)_Temp + 20);
				}
				while (_Temp != _Last);
			}
			// Releases the capacity span in 20-byte steps; for example, room for 4 polylines frees
			// 80 bytes.
			kzo(*(PmiPolyline**)a, (uint)((int)((byte*)*(PmiPolyline**)((nint)a + 8) - (byte*)*(PmiPolyline**)a) / 20 * 20));
			*(PmiPolyline**)a = null;
			*(PmiPolyline**)((nint)a + 4) = null;
			*(PmiPolyline**)((nint)a + 8) = null;
		}
	}

	[SpecialName]
	internal static unsafe ehi* yvm(ehi* a, ehi* _Right)
	{
		*(PmiPolyline**)a = null;
		*(PmiPolyline**)((nint)a + 4) = null;
		*(PmiPolyline**)((nint)a + 8) = null;
		// Element count for ywc is the source's used span over 20; a 60-byte span gives 3.
		ywc(a, (uint)((int)((byte*)*(PmiPolyline**)((nint)_Right + 4) - (byte*)*(PmiPolyline**)_Right) / 20), (PmiPolyline**)_Right, (PmiPolyline**)((nint)_Right + 4));
		return a;
	}

	internal static unsafe eim* yvn(eip* a)
	{
		return (eim*)a;
	}

	internal static unsafe eim* alqo(eip* a)
	{
		return (eim*)a;
	}

	internal static unsafe void* yvp(PmiMesh* a, uint _Flags)
	{
		yuw(a);
		// Bit 0 of _Flags decides whether the mesh's own 28 bytes are handed to delete after yuw
		// has torn it down.
		if ((_Flags & 1u) != 0u)
		{
			delete(a, 28u);
		}
		return a;
	}

	/// <summary>
	/// Destroys a polyline by releasing its vertex buffer, then optionally frees the polyline
	/// itself. The pointer is returned either way, even after a free.
	/// </summary>
	internal static unsafe void* yvq(PmiPolyline* a, uint _Flags)
	{
		aiw* _Vertices = (aiw*)((nint)a + 8);
		if (*(void**)_Vertices != null)
		{
			kzo(*(void**)_Vertices, (uint)((int)((byte*)*(void**)((nint)_Vertices + 8) - (byte*)*(void**)_Vertices) / 12 * 12));
			*(void**)_Vertices = null;
			*(void**)((nint)_Vertices + 4) = null;
			*(void**)((nint)_Vertices + 8) = null;
		}
		// Only bit 0 is tested; other flag bits have no effect.
		if ((_Flags & 1u) != 0u)
		{
			delete(a, 20u);
		}
		return a;
	}

	internal static unsafe PmiText* yvr(PmiText* _Location, PmiText* a)
	{
		return yws(_Location, a);
	}

	internal static unsafe PmiMesh* yvs(PmiMesh* _Location, PmiMesh* a)
	{
		return ywt(_Location, a);
	}

	internal static unsafe PmiPolyline* yvt(PmiPolyline* _Location, PmiPolyline* a)
	{
		return ywu(_Location, a);
	}

	internal static unsafe PmiMeshVertex* yvu(PmiMeshVertex* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe PmiMeshVertex* yvw(PmiMeshVertex** _Val)
	{
		return *_Val;
	}

	/// <summary>
	/// Sets up an empty text buffer. The tag and allocator arguments are not read.
	/// </summary>
	internal static unsafe eib* yvx(eib* a, _One_then_variadic_args_t _Tag, ehx* _Val1)
	{
		*(PmiText**)a = null;
		*(PmiText**)((nint)a + 4) = null;
		*(PmiText**)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe eic* yvz(eic* a, _One_then_variadic_args_t _Tag, ehy* _Val1)
	{
		*(PmiMesh**)a = null;
		*(PmiMesh**)((nint)a + 4) = null;
		*(PmiMesh**)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe eid* ywb(eid* a, _One_then_variadic_args_t _Tag, ehz* _Val1)
	{
		*(PmiPolyline**)a = null;
		*(PmiPolyline**)((nint)a + 4) = null;
		*(PmiPolyline**)((nint)a + 8) = null;
		return a;
	}

	/// <summary>
	/// Copies the second pointer into the first and returns it. ywf sets both pointers to the same
	/// destination and stores the allocator at offset 8.
	/// </summary>
	internal static unsafe PmiMeshVertex* ywd(eiq* a)
	{
		*(PmiMeshVertex**)a = *(PmiMeshVertex**)((nint)a + 4);
		return *(PmiMeshVertex**)((nint)a + 4);
	}

	internal static unsafe void ywe(eiq* a)
	{
	}

	internal static unsafe eiq* ywf(eiq* a, PmiMeshVertex* _Dest, eim* _Al_)
	{
		*(PmiMeshVertex**)a = _Dest;
		*(PmiMeshVertex**)((nint)a + 4) = _Dest;
		*(eim**)((nint)a + 8) = _Al_;
		return a;
	}

	internal static unsafe ehx* ywg(ehx* a, ehx* _Al)
	{
		return a;
	}

	/// <summary>
	/// Allocates raw storage for _Count texts of 76 bytes. 56512727 * 76 = 4294967252 is the last
	/// product that fits in a uint, so larger counts call kwe first.
	/// </summary>
	internal static unsafe PmiText* ywh(ehx* a, uint _Count)
	{
		if (_Count > 56512727u)
		{
			kwe();
		}
		uint _Bytes = _Count * 76u;
		// Zero bytes gives null without allocating. Requests of 4096 bytes or more go through kvr,
		// smaller ones through @new; a release of either needs the matching byte size.
		return (PmiText*)(_Bytes switch
		{
			0u => null, 
			>= 4096u => kvr(_Bytes), 
			_ => @new(_Bytes), 
		});
	}

	internal static unsafe ehy* ywi(ehy* a, ehy* _Al)
	{
		return a;
	}

	internal static unsafe PmiMesh* ywj(ehy* a, uint _Count)
	{
		// 153391689 * 28 = 4294967292, the largest 28-byte total below the uint limit.
		if (_Count > 153391689u)
		{
			kwe();
		}
		uint _Bytes = _Count * 28u;
		return (PmiMesh*)(_Bytes switch
		{
			0u => null, 
			>= 4096u => kvr(_Bytes), 
			_ => @new(_Bytes), 
		});
	}

	internal static unsafe ehz* ywk(ehz* a, ehz* _Al)
	{
		return a;
	}

	internal static unsafe PmiPolyline* ywl(ehz* a, uint _Count)
	{
		// 214748364 * 20 = 4294967280; one more element would overflow.
		if (_Count > 214748364u)
		{
			kwe();
		}
		uint _Bytes = _Count * 20u;
		return (PmiPolyline*)(_Bytes switch
		{
			0u => null, 
			>= 4096u => kvr(_Bytes), 
			_ => @new(_Bytes), 
		});
	}

	/// <summary>
	/// Gives a vertex buffer fresh storage for _Newcapacity vertices and sets it to empty: first
	/// and last both point at the new block, end lies capacity * 24 bytes further on.
	/// </summary>
	internal static unsafe void ywn(eie* a, uint _Newcapacity)
	{
		// Any storage the buffer held before is overwritten without being freed, so callers must
		// release it first.
		PmiMeshVertex* ptr = yyn((eim*)a, _Newcapacity);
		*(PmiMeshVertex**)a = ptr;
		*(PmiMeshVertex**)((nint)a + 4) = ptr;
		*(PmiMeshVertex**)((nint)a + 8) = (PmiMeshVertex*)((nint)((int)_Newcapacity * 24) + (nint)ptr);
	}

	internal static unsafe uint ywo(eie* a)
	{
		// Maximum vertex count: 178956970 * 24 = 4294967280, the largest 24-byte total that fits
		// in a uint. It matches the limit in yyn.
		return 178956970u;
	}

	internal static unsafe uint ywp(eim* _Al)
	{
		return 178956970u;
	}

	internal static unsafe void ywq(eie* a)
	{
		if (*(PmiMeshVertex**)a != null)
		{
			// Frees the full capacity in 24-byte units and then nulls all three pointers.
			kzo(*(PmiMeshVertex**)a, (uint)((int)((byte*)*(PmiMeshVertex**)((nint)a + 8) - (byte*)*(PmiMeshVertex**)a) / 24 * 24));
			*(PmiMeshVertex**)a = null;
			*(PmiMeshVertex**)((nint)a + 4) = null;
			*(PmiMeshVertex**)((nint)a + 8) = null;
		}
	}

	internal static unsafe void ywr(eim* a, PmiMeshVertex* _Ptr, uint _Count)
	{
		// The byte size passed to kzo is _Count * 24, so _Count must be the capacity originally
		// allocated, not the used count.
		kzo(_Ptr, _Count * 24u);
	}

	[SpecialName]
	internal static unsafe ehx* ywv(ehx* a, ehx* _Other)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe ehy* yww(ehy* a, ehy* _Other)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe ehz* ywx(ehz* a, ehz* _Other)
	{
		return a;
	}

	internal static unsafe PmiMeshVertex* ywy(PmiMeshVertex* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void yxa(PmiMeshVertex** _Val, int* _Off)
	{
	}

	internal static unsafe PmiMeshVertex* yxb(PmiMeshVertex* _Val)
	{
		return _Val;
	}

	internal static unsafe ehx* yxc(ehx* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PmiText** yxe(PmiText** _Arg)
	{
		return _Arg;
	}

	internal static unsafe PmiText* yxf(PmiText** _It)
	{
		return *_It;
	}

	internal static unsafe PmiText* yxg(PmiText** _Se)
	{
		return *_Se;
	}

	internal static unsafe ehy* yxi(ehy* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PmiMesh** yxk(PmiMesh** _Arg)
	{
		return _Arg;
	}

	internal static unsafe PmiMesh* yxl(PmiMesh** _It)
	{
		return *_It;
	}

	internal static unsafe PmiMesh* yxm(PmiMesh** _Se)
	{
		return *_Se;
	}

	internal static unsafe ehz* yxo(ehz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PmiPolyline** yxq(PmiPolyline** _Arg)
	{
		return _Arg;
	}

	internal static unsafe PmiPolyline* yxr(PmiPolyline** _It)
	{
		return *_It;
	}

	internal static unsafe PmiPolyline* yxs(PmiPolyline** _Se)
	{
		return *_Se;
	}

	/// <summary>
	/// Same 76-byte size check as ywh, without allocating; yvd and yxv do the same for 68- and
	/// 20-byte elements.
	/// </summary>
	internal static uint yxu(uint _Count)
	{
		if (_Count > 56512727u)
		{
			kwe();
		}
		return _Count * 76u;
	}

	internal static uint yxv(uint _Count)
	{
		if (_Count > 214748364u)
		{
			kwe();
		}
		return _Count * 20u;
	}

	internal static unsafe PmiMeshVertex* yxw(eim* _Al, uint* _Count)
	{
		return yyn(_Al, *_Count);
	}

	internal static unsafe eis* yxx(eis* a)
	{
		*(void**)a = null;
		*(void**)((nint)a + 4) = null;
		*(void**)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe void yxy(eit* a)
	{
		// Acts only when the held buffer pointer is non-null, then hands that buffer to yvh.
		if (*(ehg**)a != null)
		{
			yvh(*(ehg**)a);
		}
	}

	internal static unsafe void yxz(ehg* a, uint _Newcapacity)
	{
		// This capacity is checked here against ytu's path before ywh checks it again; past that
		// point the size is known to fit.
		if (_Newcapacity > 56512727u)
		{
			ytu();
		}
		// Storage is laid out as empty-with-capacity: first = last = start, end = start + capacity
		// * 76.
		PmiText* ptr = ywh((ehx*)a, _Newcapacity);
		*(PmiText**)a = ptr;
		*(PmiText**)((nint)a + 4) = ptr;
		*(PmiText**)((nint)a + 8) = (PmiText*)((nint)((int)_Newcapacity * 76) + (nint)ptr);
	}

	internal static unsafe eiu* yya(eiu* a)
	{
		*(PmiMesh**)a = null;
		*(PmiMesh**)((nint)a + 4) = null;
		*(PmiMesh**)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe void yyb(eiv* a)
	{
		if (*(ehh**)a != null)
		{
			yvj(*(ehh**)a);
		}
	}

	internal static unsafe void yyc(ehh* a, uint _Newcapacity)
	{
		// Over 153391689 meshes goes to yua instead of allocating.
		if (_Newcapacity > 153391689u)
		{
			yua();
		}
		PmiMesh* ptr = ywj((ehy*)a, _Newcapacity);
		*(PmiMesh**)a = ptr;
		*(PmiMesh**)((nint)a + 4) = ptr;
		*(PmiMesh**)((nint)a + 8) = (PmiMesh*)((nint)((int)_Newcapacity * 28) + (nint)ptr);
	}

	internal static unsafe eiw* yyd(eiw* a)
	{
		*(PmiPolyline**)a = null;
		*(PmiPolyline**)((nint)a + 4) = null;
		*(PmiPolyline**)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe void yye(eix* a)
	{
		if (*(ehi**)a != null)
		{
			yvl(*(ehi**)a);
		}
	}

	internal static unsafe void yyf(ehi* a, uint _Newcapacity)
	{
		// Over 214748364 polylines goes to yug instead of allocating.
		if (_Newcapacity > 214748364u)
		{
			yug();
		}
		PmiPolyline* ptr = ywl((ehz*)a, _Newcapacity);
		*(PmiPolyline**)a = ptr;
		*(PmiPolyline**)((nint)a + 4) = ptr;
		*(PmiPolyline**)((nint)a + 8) = (PmiPolyline*)((nint)((int)_Newcapacity * 20) + (nint)ptr);
	}

	internal static unsafe void yyg(eie* a)
	{
		if (*(PmiMeshVertex**)a != null)
		{
			kzo(*(PmiMeshVertex**)a, (uint)((int)((byte*)*(PmiMeshVertex**)((nint)a + 8) - (byte*)*(PmiMeshVertex**)a) / 24 * 24));
			*(PmiMeshVertex**)a = null;
			*(PmiMeshVertex**)((nint)a + 4) = null;
			*(PmiMeshVertex**)((nint)a + 8) = null;
		}
	}

	/// <summary>
	/// Copy-builds a vertex buffer: a is emptied first, then yyl receives the source span over 24
	/// as the count.
	/// </summary>
	[SpecialName]
	internal static unsafe eie* yyh(eie* a, eie* _Right)
	{
		*(PmiMeshVertex**)a = null;
		*(PmiMeshVertex**)((nint)a + 4) = null;
		*(PmiMeshVertex**)((nint)a + 8) = null;
		yyl(a, (uint)((int)((byte*)*(PmiMeshVertex**)((nint)_Right + 4) - (byte*)*(PmiMeshVertex**)_Right) / 24), (PmiMeshVertex**)_Right, (PmiMeshVertex**)((nint)_Right + 4));
		return a;
	}

	internal static unsafe eip* yyk(eip* a, _One_then_variadic_args_t _Tag, eim* _Val1)
	{
		*(PmiMeshVertex**)a = null;
		*(PmiMeshVertex**)((nint)a + 4) = null;
		*(PmiMeshVertex**)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe eim* yym(eim* a, eim* _Al)
	{
		return a;
	}

	internal static unsafe PmiMeshVertex* yyn(eim* a, uint _Count)
	{
		if (_Count > 178956970u)
		{
			kwe();
		}
		uint _Bytes = _Count * 24u;
		return (PmiMeshVertex*)(_Bytes switch
		{
			0u => null, 
			>= 4096u => kvr(_Bytes), 
			_ => @new(_Bytes), 
		});
	}

	[SpecialName]
	internal static unsafe eim* yyo(eim* a, eim* _Other)
	{
		return a;
	}

	internal static unsafe eim* yyp(eim* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PmiMeshVertex** yyr(PmiMeshVertex** _Arg)
	{
		return _Arg;
	}

	internal static unsafe PmiMeshVertex* yys(PmiMeshVertex** _It)
	{
		return *_It;
	}

	internal static unsafe PmiMeshVertex* yyt(PmiMeshVertex** _Se)
	{
		return *_Se;
	}

	/// <summary>
	/// Copies the vertices [_First, _Last) to _Dest through yyy and returns one past the last
	/// copied slot; the allocator is not used.
	/// </summary>
	internal static unsafe PmiMeshVertex* yyu(PmiMeshVertex* _First, PmiMeshVertex* _Last, PmiMeshVertex* _Dest, eim* _Al)
	{
		PmiMeshVertex* _Lastptr;
		PmiMeshVertex* _Firstptr = _First;
		_Lastptr = _Last;
		yyy(_Firstptr, _Lastptr, _Dest);
		// The returned end is _Dest plus the whole-vertex byte span; for example, a 72-byte source
		// (3 vertices) returns _Dest + 72.
		return (PmiMeshVertex*)(((nint)_Lastptr - (nint)_Firstptr) / 24 * 24 + (nint)_Dest);
	}

	internal static unsafe eiy* yyv(eiy* a)
	{
		*(PmiMeshVertex**)a = null;
		*(PmiMeshVertex**)((nint)a + 4) = null;
		*(PmiMeshVertex**)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe void yyw(eiz* a)
	{
		if (*(eiy**)a != null)
		{
			eiy* ptr = *(eiy**)a;
			// Frees only if the held buffer was allocated, then nulls it so it reads as empty.
			if (*(PmiMeshVertex**)ptr != null)
			{
				kzo(*(PmiMeshVertex**)ptr, (uint)((int)((byte*)*(PmiMeshVertex**)((nint)ptr + 8) - (byte*)*(PmiMeshVertex**)ptr) / 24 * 24));
				*(PmiMeshVertex**)ptr = null;
				*(PmiMeshVertex**)((nint)ptr + 4) = null;
				*(PmiMeshVertex**)((nint)ptr + 8) = null;
			}
		}
	}

	internal static unsafe void yyx(eie* a, uint _Newcapacity)
	{
		if (_Newcapacity > 178956970u)
		{
			// Over 178956970 vertices goes to ywm before any allocation.
			ywm();
		}
		PmiMeshVertex* ptr = yyn((eim*)a, _Newcapacity);
		*(PmiMeshVertex**)a = ptr;
		*(PmiMeshVertex**)((nint)a + 4) = ptr;
		*(PmiMeshVertex**)((nint)a + 8) = (PmiMeshVertex*)((nint)((int)_Newcapacity * 24) + (nint)ptr);
	}

	/// <summary>
	/// Placement form: no memory is obtained and the given address is returned as is.
	/// </summary>
	internal static unsafe void* @new(uint _Size, void* _Where, ak.__clr_placement_new_t _Tag)
	{
		return _Where;
	}

	internal static unsafe rv* yza(PmiElementCustomStyle* a)
	{
		return (rv*)a;
	}

	/// <summary>
	/// Line colour lives at the start of the style; setters pass the target sub-object and the
	/// colour to vmd.
	/// </summary>
	internal static unsafe void yzb(PmiElementCustomStyle* a, rc* lineColor)
	{
		vmd((sj*)a, lineColor);
	}

	/// <summary>
	/// Sub-objects of the style sit at fixed byte offsets: 0, 20, 28, 48, 68 and 72.
	/// </summary>
	internal static unsafe dip* yzc(PmiElementCustomStyle* a)
	{
		return (dip*)((nint)a + 20);
	}

	internal static unsafe rv* yze(PmiElementCustomStyle* a)
	{
		return (rv*)((nint)a + 28);
	}

	internal static unsafe void yzf(PmiElementCustomStyle* a, rc* meshColor)
	{
		vmd((sj*)((nint)a + 28), meshColor);
	}

	internal static unsafe rv* yzg(PmiElementCustomStyle* a)
	{
		return (rv*)((nint)a + 48);
	}

	internal static unsafe void yzh(PmiElementCustomStyle* a, rc* textColor)
	{
		vmd((sj*)((nint)a + 48), textColor);
	}

	internal static unsafe ahr* yzi(PmiElementCustomStyle* a)
	{
		return (ahr*)((nint)a + 68);
	}

	internal static unsafe rv* yzk(PmiElementCustomStyle* a)
	{
		return (rv*)((nint)a + 72);
	}

	internal static unsafe void yzl(PmiElementCustomStyle* a, rc* textBackgroundColor)
	{
		vmd((sj*)((nint)a + 72), textBackgroundColor);
	}

	/// <summary>
	/// Moves a pointer and its control block: a takes both from _Right, then _Right is nulled, so
	/// the reference count is neither raised nor lowered.
	/// </summary>
	internal static unsafe ebs* alpy(ebs* a, ebs* _Right)
	{
		*(_Ref_count_base**)((nint)a + 4) = null;
		*(PmiElementCustomStyle**)a = *(PmiElementCustomStyle**)_Right;
		*(_Ref_count_base**)((nint)a + 4) = *(_Ref_count_base**)((nint)_Right + 4);
		*(PmiElementCustomStyle**)_Right = null;
		*(_Ref_count_base**)((nint)_Right + 4) = null;
		return a;
	}

	internal static unsafe ebs* ykb(ebs* a)
	{
		*(PmiElementCustomStyle**)a = null;
		*(_Ref_count_base**)((nint)a + 4) = null;
		return a;
	}

	internal static unsafe PmiElementCustomStyle* yzo(PmiElementCustomStyle* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Stores the raw pointer and control block as given, without touching any count.
	/// </summary>
	internal static unsafe void yzp(ebs* a, PmiElementCustomStyle* _Px, _Ref_count_base* _Rx)
	{
		*(PmiElementCustomStyle**)a = _Px;
		*(_Ref_count_base**)((nint)a + 4) = _Rx;
	}

	internal static unsafe ebs* yzq(ebs* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves two words from _Right into a and nulls the source. Any value a held before is
	/// overwritten without release.
	/// </summary>
	internal static unsafe void yzr(efc* a, efc* _Right)
	{
		*(void**)a = *(void**)_Right;
		*(void**)((nint)a + 4) = *(void**)((nint)_Right + 4);
		*(void**)_Right = null;
		*(void**)((nint)_Right + 4) = null;
	}

	internal static unsafe void yzt(ejv* a)
	{
	}

	internal static unsafe void yzx(PmiElementCustomStyle* _Obj)
	{
	}

	/// <summary>
	/// Clears one byte after each style sub-object (at 16, 24, 44, 64, 69 and 88). The sub-objects
	/// themselves are not set up here.
	/// </summary>
	internal static unsafe PmiElementCustomStyle* yzy(PmiElementCustomStyle* a)
	{
		*(sbyte*)((nint)a + 16) = 0;
		*(sbyte*)((nint)a + 24) = 0;
		*(sbyte*)((nint)a + 44) = 0;
		*(sbyte*)((nint)a + 64) = 0;
		*(sbyte*)((nint)a + 69) = 0;
		*(sbyte*)((nint)a + 88) = 0;
		return a;
	}

	internal static unsafe void* @new(uint _Size, void* _Where, gf.__clr_placement_new_t _Tag)
	{
		return _Where;
	}

	/// <summary>
	/// Builds a pointer-and-count range over the Pmi's element array, whose buffer starts at offset
	/// 32. The count is the used byte span shifted right by 7, because each element is 128 bytes;
	/// for example, 384 bytes gives 3.
	/// </summary>
	internal static unsafe edu* zaa(Pmi* a, edu* _Range)
	{
		*(PmiElement**)_Range = *(PmiElement**)((nint)a + 32);
		*(int*)((nint)_Range + 4) = (int)((byte*)*(PmiElement**)((nint)a + 32 + 4) - (byte*)*(PmiElement**)((nint)a + 32)) >> 7;
		return _Range;
	}

	internal static unsafe PmiElement* zab(edc* _Val)
	{
		return *(PmiElement**)_Val;
	}

	internal static unsafe uint zac(edc* _Val)
	{
		return (uint)((int)((byte*)*(PmiElement**)((nint)_Val + 4) - (byte*)*(PmiElement**)_Val) >> 7);
	}

	/// <summary>
	/// Same for the view array at offset 44, with 172-byte views; a 516-byte span gives 3 views.
	/// </summary>
	internal static unsafe edw* zad(Pmi* a, edw* _Range)
	{
		*(PmiView**)_Range = *(PmiView**)((nint)a + 44);
		*(int*)((nint)_Range + 4) = (int)((byte*)*(PmiView**)((nint)a + 44 + 4) - (byte*)*(PmiView**)((nint)a + 44)) / 172;
		return _Range;
	}

	internal static unsafe PmiView* zae(edd* _Val)
	{
		return *(PmiView**)_Val;
	}

	internal static unsafe uint zaf(edd* _Val)
	{
		return (uint)((int)((byte*)*(PmiView**)((nint)_Val + 4) - (byte*)*(PmiView**)_Val) / 172);
	}

	internal static unsafe edu* zag(edu* a, edc* _Range)
	{
		*(PmiElement**)a = *(PmiElement**)_Range;
		*(int*)((nint)a + 4) = (int)((byte*)*(PmiElement**)((nint)_Range + 4) - (byte*)*(PmiElement**)_Range) >> 7;
		return a;
	}

	internal static unsafe edw* zah(edw* a, edd* _Range)
	{
		*(PmiView**)a = *(PmiView**)_Range;
		*(int*)((nint)a + 4) = (int)((byte*)*(PmiView**)((nint)_Range + 4) - (byte*)*(PmiView**)_Range) / 172;
		return a;
	}

	internal static unsafe eia* zai(eia* _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zak(eia* a)
	{
		// Empty means first == last, whatever the capacity.
		return *(PmiElement***)a == *(PmiElement***)((nint)a + 4);
	}

	/// <summary>
	/// Appends a pointer. When last has not reached end there is room and zbj writes in place;
	/// otherwise zbk inserts at last, the path that must find more space.
	/// </summary>
	internal static unsafe void zal(eia* a, PmiElement** _Val)
	{
		if (*(PmiElement***)((nint)a + 4) != *(PmiElement***)((nint)a + 8))
		{
			zbj(a, _Val);
		}
		else
		{
			zbk(a, *(PmiElement***)((nint)a + 4), _Val);
		}
	}

	internal static unsafe void zam(eia* a)
	{
		if (*(PmiElement***)a != null)
		{
			// Frees the capacity in 4-byte pointer units: (end - first) >> 2 << 2 rounds down to a
			// multiple of 4.
			kzo(*(PmiElement***)a, (uint)((int)((byte*)*(PmiElement***)((nint)a + 8) - (byte*)*(PmiElement***)a) >> 2 << 2));
			*(PmiElement***)a = null;
			*(PmiElement***)((nint)a + 4) = null;
			*(PmiElement***)((nint)a + 8) = null;
		}
	}

	internal static unsafe eia* zan(eia* a)
	{
		*(PmiElement***)a = null;
		*(PmiElement***)((nint)a + 4) = null;
		*(PmiElement***)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe uint zao(edd* a)
	{
		return (uint)((int)((byte*)*(PmiView**)((nint)a + 4) - (byte*)*(PmiView**)a) / 172);
	}

	internal static unsafe PmiView* zap(edd* a)
	{
		return *(PmiView**)a;
	}

	internal static unsafe uint zaq(edc* a)
	{
		return (uint)((int)((byte*)*(PmiElement**)((nint)a + 4) - (byte*)*(PmiElement**)a) >> 7);
	}

	internal static unsafe PmiElement* zar(edc* a)
	{
		return *(PmiElement**)a;
	}

	internal static unsafe PmiView* zas(edw* a)
	{
		// One past the last view: data + count * 172.
		return (PmiView*)(*(int*)((nint)a + 4) * 172 + (nint)(*(PmiView**)a));
	}

	internal static unsafe PmiView* zat(edw* a)
	{
		return *(PmiView**)a;
	}

	internal static unsafe PmiElement* zau(edu* a)
	{
		// One past the last element: data + count * 128.
		return (PmiElement*)(*(int*)((nint)a + 4) * 128 + (nint)(*(PmiElement**)a));
	}

	internal static unsafe PmiElement* zav(edu* a)
	{
		return *(PmiElement**)a;
	}

	internal static unsafe eia* zaw(eia* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same choice as zal, but returns the pointer that zbj or zbk gives back.
	/// </summary>
	internal static unsafe PmiElement** zay(eia* a, PmiElement** _Val)
	{
		if (*(PmiElement***)((nint)a + 4) != *(PmiElement***)((nint)a + 8))
		{
			return zbj(a, _Val);
		}
		PmiElement** _Where = *(PmiElement***)((nint)a + 4);
		return zbk(a, _Where, _Val);
	}

	internal static unsafe eio* zaz(eio* a, _Zero_then_variadic_args_t _Tag)
	{
		*(PmiElement***)a = null;
		*(PmiElement***)((nint)a + 4) = null;
		*(PmiElement***)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe PmiView* zbb(PmiView* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe PmiElement* zbc(PmiElement* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe eil* zbd(eia* a)
	{
		return (eil*)a;
	}

	internal static unsafe void zbe(eia* a)
	{
		if (*(PmiElement***)a != null)
		{
			kzo(*(PmiElement***)a, (uint)((int)((byte*)*(PmiElement***)((nint)a + 8) - (byte*)*(PmiElement***)a) >> 2 << 2));
			*(PmiElement***)a = null;
			*(PmiElement***)((nint)a + 4) = null;
			*(PmiElement***)((nint)a + 8) = null;
		}
	}

	internal static unsafe egj* zbf(egj* a, PmiView* _Data, uint _Size)
	{
		*(PmiView**)a = _Data;
		*(int*)((nint)a + 4) = (int)_Size;
		return a;
	}

	internal static unsafe egl* zbg(egl* a, PmiElement* _Data, uint _Size)
	{
		*(PmiElement**)a = _Data;
		*(int*)((nint)a + 4) = (int)_Size;
		return a;
	}

	/// <summary>
	/// Builds a SetPmiElementVisibilityCommand at _Obj through akji, reading the bool as a byte
	/// where non-zero means true.
	/// </summary>
	internal static unsafe void zbh(SetPmiElementVisibilityCommand* _Obj, PmiManager** a, eia* b, bool* c)
	{
		akji(_Obj, *a, b, *(byte*)c != 0);
	}

	internal static unsafe PmiElement** zbi(PmiElement** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void zbl(PmiElement** _First, PmiElement** _Last, eil* _Al)
	{
	}

	internal static unsafe eil* zbm(eio* a)
	{
		return (eil*)a;
	}

	internal static unsafe eja* zbn(eja* a)
	{
		*(PmiElement***)a = null;
		*(PmiElement***)((nint)a + 4) = null;
		*(PmiElement***)((nint)a + 8) = null;
		return a;
	}

	internal static unsafe void zbo(eil* a, PmiElement** _Ptr, uint _Count)
	{
		// _Count is in pointers; the byte size is _Count * 4.
		kzo(_Ptr, _Count << 2);
	}

	internal static unsafe eil* zbp(eil* a)
	{
		return a;
	}

	internal static unsafe SetPmiElementVisibilityCommand* zbq(SetPmiElementVisibilityCommand* _Location, PmiManager** a, eia* b, bool* c)
	{
		byte _Args_1 = *(byte*)c;
		return akji(_Location, *a, b, _Args_1 != 0);
	}

	internal static unsafe void zbr(PmiElement** _Obj, PmiElement** a)
	{
		*_Obj = *a;
	}

	internal static unsafe PmiElement** zbs(eil* _Al, uint* _Count)
	{
		return zcn(_Al, *_Count);
	}

	internal static unsafe PmiElement** zbt(PmiElement** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void zbu(eil* _Al, PmiElement** _Ptr, PmiElement** a)
	{
		*_Ptr = *a;
	}

	internal static unsafe PmiElement** zbv(PmiElement*** _It)
	{
		return *_It;
	}

	internal static unsafe PmiElement** zbw(PmiElement** _First, PmiElement** _Last, PmiElement** _Dest, eil* _Al)
	{
		zci(_First, _Last, _Dest);
		// Returns _Dest advanced by the copied pointer count; copying 3 pointers (12 bytes)
		// returns _Dest + 12.
		return (PmiElement**)((((nint)_Last - (nint)_First) >> 2) * 4 + (nint)_Dest);
	}

	internal static unsafe void zbx(eia._Reallocation_guard2* a)
	{
		// Frees the guarded block only when its pointer at offset 4 is set, using the capacity at
		// offset 8 times 4 bytes.
		if (*(PmiElement***)((nint)a + 4) != null)
		{
			kzo(*(PmiElement***)((nint)a + 4), (uint)(*(int*)((nint)a + 8) << 2));
		}
	}

	internal static unsafe void zby(eia* a, PmiElement** _First, PmiElement** _Last)
	{
	}

	/// <summary>
	/// Installs new storage: the old block, if any, is freed at its full capacity, then first, last
	/// and end are set from _Newvec. _Newvec must not be the old block, because that block is freed
	/// before the new pointers are written.
	/// </summary>
	internal static unsafe void zca(eia* a, PmiElement** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		nint _Mylast = (nint)a + 4;
		if (*(PmiElement***)a != null)
		{
			// Old elements are not moved here, so callers copy them into _Newvec before calling.
			kzo(*(PmiElement***)a, (uint)((int)((byte*)*(PmiElement***)((nint)a + 8) - (byte*)*(PmiElement***)a) >> 2 << 2));
		}
		*(PmiElement***)a = _Newvec;
		*(PmiElement***)_Mylast = (PmiElement**)((nint)((int)_Newsize * 4) + (nint)_Newvec);
		*(PmiElement***)((nint)a + 8) = (PmiElement**)((nint)((int)_Newcapacity * 4) + (nint)_Newvec);
	}
}
