/*
 * Supplies low-level helpers that read and write native-layout wide strings, growable arrays,
 * meshes and animation actions through raw pointers at fixed byte offsets. The wide-string helpers
 * size, allocate, release and reset char buffers, sending requests of 4096 bytes or more to
 * AllocateManuallyVectorAligned and smaller ones to OperatorNew. The array-like structures keep
 * pointer slots at offsets 0, 4 and 8 (first element, end of used elements, end of capacity), so
 * the size, count and free helpers divide byte differences by the element size: 2, 24, 28, 32, 84
 * or 96. Push-back helpers compare the used end with the capacity end to choose between in-place
 * emplacement and reallocation, and the move constructors take all three slots and zero the
 * source. Many members only return their argument or have an empty body.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using viz;

internal partial class Module1
{
	/// <summary>
	/// Binds the C runtime roundf, which rounds halfway values away from zero; ColorToRgba relies
	/// on it, so a channel of 0.5 gives 127.5 and then 128.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "roundf", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern float roundf(float value);

	/// <summary>
	/// Writes 0 to the size field at offset 16, 15 to the capacity field at offset 20, and 0 to the
	/// first byte at offset 0, leaving an empty string.
	/// </summary>
	internal unsafe static void StringValConstruct(std.StringVal* value)
	{
		*(int*)((byte*)value + 16) = 0;
		*(int*)((byte*)value + 20) = 15;
		*(sbyte*)value = 0;
	}

	/// <summary>
	/// Returns a fixed element limit of 2147483647 chars, the same bound that WcharAllocate and
	/// GetWcharAllocationSize check before doubling the count into bytes.
	/// </summary>
	internal unsafe static uint WcharAllocatorMaxSize(std.WcharAllocator* allocator)
	{
		return 2147483647u;
	}

	/// <summary>
	/// Returns the pair's own address as the allocator, because the allocator occupies offset 0 of
	/// the pair.
	/// </summary>
	internal unsafe static std.WcharAllocator* WstringPairGetAllocator(std.WstringCompressedPair* pair)
	{
		return (std.WcharAllocator*)pair;
	}

	internal unsafe static std.WcharAllocator* WstringGetAllocator(std.Wstring* str)
	{
		return (std.WcharAllocator*)str;
	}

	/// <summary>
	/// Returns one less than WcharAllocatorMaxSize, which leaves room for the extra slot that
	/// AllocateForCapacity adds to every capacity.
	/// </summary>
	internal unsafe static uint WstringMaxSize(std.Wstring* str)
	{
		return 2147483646u;
	}

	/// <summary>
	/// Converts a char count into a byte count for two-byte chars.
	/// </summary>
	internal static uint GetWcharAllocationSize(uint _Count)
	{
		// Counts above 2147483647 are rejected; at most 2147483647 << 1 is 4294967294, which still
		// fits in a uint, while 2147483648 << 1 would wrap to 0.
		if (_Count > 2147483647u)
		{
			ThrowBadArrayNewLength();
		}
		return _Count << 1;
	}

	/// <summary>
	/// Allocates room for _Count chars, choosing the allocator from the byte size rather than from
	/// the count.
	/// </summary>
	internal unsafe static char* WcharAllocate(std.WcharAllocator* allocator, uint _Count)
	{
		if (_Count > 2147483647u)
		{
			ThrowBadArrayNewLength();
		}
		uint size = _Count << 1;
		void* result;
		// A zero count returns null without allocating, so callers must accept a null buffer for
		// empty requests.
		if (size == 0)
		{
			result = null;
		}
		else if (size >= 4096u)
		{
			result = AllocateManuallyVectorAligned(size);
		}
		else
		{
			result = OperatorNew(size);
		}
		return (char*)result;
	}

	/// <summary>
	/// Allocates exactly the requested count and leaves *_Count unchanged, so the caller's capacity
	/// stays what it asked for.
	/// </summary>
	internal unsafe static char* WcharAllocateAtLeast(std.WcharAllocator* _Al, uint* _Count)
	{
		return WcharAllocate(_Al, *_Count);
	}

	/// <summary>
	/// Allocates one slot beyond the requested capacity, then restores *_Capacity; for a capacity
	/// of 7 it asks for 8 chars, 16 bytes, which matches the capacity*2+2 bytes that
	/// WcharDeallocateForCapacity later frees.
	/// </summary>
	internal unsafe static char* AllocateForCapacity(std.WcharAllocator* _Al, uint* _Capacity)
	{
		*_Capacity = *_Capacity + 1;
		uint count = *_Capacity;
		char* result = WcharAllocate(_Al, count);
		*_Capacity = *_Capacity - 1;
		return result;
	}

	/// <summary>
	/// Copies the pointer value from source into _Location and returns _Location so calls can be
	/// chained.
	/// </summary>
	internal unsafe static char** ConstructCharPointer(char** _Location, char** source)
	{
		*_Location = *source;
		return _Location;
	}

	internal unsafe static char** ForwardCharPointer(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignCharPointer(char** _Obj, char** source)
	{
		*_Obj = *source;
	}

	internal unsafe static char* UnfancyCharPointer(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.WcharAllocator* ForwardWcharAllocator(std.WcharAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.WcharAllocator* MoveWcharAllocator(std.WcharAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.WstringVal* ForwardWstringVal(std.WstringVal* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Has an empty body; calling it copies nothing between the two containers.
	/// </summary>
	internal unsafe static void ContainerBaseCopy(std._Container_base0* container, std._Container_base0* other)
	{
	}

	internal unsafe static void WstringCopyBase(std.Wstring* str, std.Wstring* _Right)
	{
	}

	internal unsafe static char** ConstructConstCharPointer(char** _Location, char** source)
	{
		*_Location = *source;
		return _Location;
	}

	internal unsafe static char** AddressOfCharPointer(char** _Val)
	{
		return _Val;
	}

	internal unsafe static char** ForwardConstCharPointer(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignConstCharPointer(char** _Obj, char** source)
	{
		*_Obj = *source;
	}

	/// <summary>
	/// Marshals the result as a single byte (U1) rather than a four-byte boolean.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WstringLargeStringEngaged(std.WstringVal* value)
	{
		// The capacity field at offset 20 decides where the text lives: a capacity above 7 means
		// the first pointer slot refers to a separately allocated buffer.
		return (uint)(*(int*)((byte*)value + 20)) > 7u;
	}

	/// <summary>
	/// Frees a buffer sized in chars, doubling _Count into bytes to match the size WcharAllocate
	/// requested.
	/// </summary>
	internal unsafe static void WcharDeallocate(std.WcharAllocator* allocator, char* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count << 1);
	}

	/// <summary>
	/// Frees capacity+1 chars, the extra slot that AllocateForCapacity added, so _Capacity must be
	/// the value that AllocateForCapacity was given, not the char count it allocated.
	/// </summary>
	internal unsafe static void WcharDeallocateForCapacity(std.WcharAllocator* _Al, char* _Old_ptr, uint _Capacity)
	{
		Deallocate(_Old_ptr, _Capacity * 2u + 2u);
	}

	internal unsafe static void DestroyCharPointer(char** _Obj)
	{
	}

	internal unsafe static void BxtyDestroy(std.WstringVal._Bxty* buffer)
	{
	}

	/// <summary>
	/// Releases any separately allocated buffer and returns the string to its empty state with
	/// capacity 7.
	/// </summary>
	internal unsafe static void WstringTidyDeallocate(std.Wstring* str)
	{
		// Only a capacity above 7 owns a buffer; a string with capacity 7 or less has nothing to
		// free.
		if ((uint)(*(int*)((byte*)str + 20)) > 7u)
		{
			// Reads the buffer pointer from offset 0 and frees capacity*2+2 bytes; a capacity of
			// 15 frees 32 bytes, pairing with AllocateForCapacity.
			Deallocate((void*)(*(int*)str), (uint)(*(int*)((byte*)str + 20) * 2 + 2));
		}
		*(int*)((byte*)str + 16) = 0;
		*(int*)((byte*)str + 20) = 7;
		*(short*)str = 0;
	}

	internal unsafe static std.WcharAllocator* GetWcharAllocator(std.WcharAllocator* allocator)
	{
		return allocator;
	}

	internal unsafe static void BxtyConstruct(std.WstringVal._Bxty* buffer)
	{
	}

	internal unsafe static void WstringValDestroy(std.WstringVal* value)
	{
	}

	internal unsafe static void WstringPairDestroy(std.WstringCompressedPair* pair)
	{
	}

	internal unsafe static std.WcharAllocator* WstringPairGetAllocatorConst(std.WstringCompressedPair* pair)
	{
		return (std.WcharAllocator*)pair;
	}

	internal unsafe static std.WcharAllocator* WstringGetAllocatorConst(std.Wstring* str)
	{
		return (std.WcharAllocator*)str;
	}

	internal unsafe static void WstringValOrphanAll(std.WstringVal* value)
	{
	}

	internal unsafe static void CharAssign(char* _Left, char* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Sets size 0, capacity 7 and a zero char at offset 0 without freeing anything, so it suits
	/// only storage that holds no allocated buffer yet.
	/// </summary>
	internal unsafe static void WstringTidyInit(std.Wstring* str)
	{
		*(int*)((byte*)str + 16) = 0;
		*(int*)((byte*)str + 20) = 7;
		*(short*)str = 0;
	}

	/// <summary>
	/// Reads the target group pointer stored at offset 32 of the link action.
	/// </summary>
	internal unsafe static AnimationGroup* LinkActionGetTargetGroup(AnimationLinkAction* action)
	{
		return *(AnimationGroup**)((byte*)action + 32);
	}

	/// <summary>
	/// The point's coordinate system is a single byte at offset 32, converted to the enum.
	/// </summary>
	internal unsafe static AnimationCoordinateSystem RotationActionGetPointCoordinateSystem(AnimationRotationAction* action)
	{
		return (AnimationCoordinateSystem)(*((byte*)action + 32));
	}

	/// <summary>
	/// Returns the address of the embedded target point at offset 40; a Point3D spans 24 bytes, so
	/// it ends at 64, where the vector's coordinate system byte begins.
	/// </summary>
	internal unsafe static Point3D* RotationActionGetTargetPoint(AnimationRotationAction* action)
	{
		return (Point3D*)((byte*)action + 40);
	}

	internal unsafe static AnimationCoordinateSystem RotationActionGetVectorCoordinateSystem(AnimationRotationAction* action)
	{
		return (AnimationCoordinateSystem)(*((byte*)action + 64));
	}

	/// <summary>
	/// Returns the embedded rotation vector at offset 72, which ends at 96, where the angle double
	/// is stored.
	/// </summary>
	internal unsafe static Point3D* RotationActionGetTargetVector(AnimationRotationAction* action)
	{
		return (Point3D*)((byte*)action + 72);
	}

	/// <summary>
	/// Reads the target angle as a double at offset 96.
	/// </summary>
	internal unsafe static double RotationActionGetTargetAngle(AnimationRotationAction* action)
	{
		return *(double*)((byte*)action + 96);
	}

	/// <summary>
	/// Widens three floats at offsets 0, 4 and 8 into doubles at offsets 0, 8 and 16 of the target,
	/// which the caller supplies and gets back.
	/// </summary>
	internal unsafe static Point3D* ConvertToPoint3D(Point3F* source, Point3D* target)
	{
		*(double*)target = *(float*)source;
		*(double*)((byte*)target + 8) = *(float*)((byte*)source + 4);
		*(double*)((byte*)target + 16) = *(float*)((byte*)source + 8);
		return target;
	}

	/// <summary>
	/// Writes the three components into the caller's storage and returns the same pointer, so it
	/// can be used inside an expression.
	/// </summary>
	internal unsafe static Point3D* Point3DConstruct(Point3D* point, double dx, double dy, double dz)
	{
		*(double*)point = dx;
		*(double*)((byte*)point + 8) = dy;
		*(double*)((byte*)point + 16) = dz;
		return point;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VisibilityActionGetVisible(AnimationVisibilityAction* action)
	{
		// Any nonzero byte at offset 24 counts as visible.
		return *((byte*)action + 24) != 0;
	}

	internal unsafe static AnimationCoordinateSystem TranslationActionGetCoordinateSystem(AnimationTranslationAction* action)
	{
		return (AnimationCoordinateSystem)(*((byte*)action + 32));
	}

	/// <summary>
	/// Returns the embedded translation vector at offset 40; the linear speed double follows at
	/// offset 64, right after its 24 bytes.
	/// </summary>
	internal unsafe static Point3D* TranslationActionGetTargetVector(AnimationTranslationAction* action)
	{
		return (Point3D*)((byte*)action + 40);
	}

	internal unsafe static double TranslationActionGetLinearSpeed(AnimationTranslationAction* action)
	{
		return *(double*)((byte*)action + 64);
	}

	internal unsafe static AnimationGroup* WireActionGetTargetGroup(AnimationWireAction* action)
	{
		return *(AnimationGroup**)((byte*)action + 32);
	}

	/// <summary>
	/// Returns the address of the line-pair vector embedded at offset 36, not a pointer read from
	/// that offset, so changes through it alter the action itself.
	/// </summary>
	internal unsafe static std.LinePairVector* WireActionGetTargetData(AnimationWireAction* action)
	{
		return (std.LinePairVector*)((byte*)action + 36);
	}

	internal unsafe static Point3F* LinePairGetFirst(std.LinePair* _Pr)
	{
		return (Point3F*)_Pr;
	}

	/// <summary>
	/// A line pair holds two 12-byte Point3F values; the second starts at offset 12, making each
	/// pair 24 bytes.
	/// </summary>
	internal unsafe static Point3F* LinePairGetSecond(std.LinePair* _Pr)
	{
		return (Point3F*)((byte*)_Pr + 12);
	}

	/// <summary>
	/// Counts pairs from the bytes between the first and used-end slots: 72 bytes yield 3 pairs.
	/// </summary>
	internal unsafe static uint LinePairVectorSize(std.LinePairVector* pairs)
	{
		return (uint)((*(int*)((byte*)pairs + 4) - *(int*)pairs) / 24);
	}

	internal unsafe static std.LinePair* LinePairVectorEnd(std.LinePairVector* pairs)
	{
		return *(std.LinePair**)((byte*)pairs + 4);
	}

	internal unsafe static std.LinePair* LinePairVectorBegin(std.LinePairVector* pairs)
	{
		return *(std.LinePair**)pairs;
	}

	internal unsafe static std.LinePair* LinePairUnfancy(std.LinePair* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static ColorMesh* ColorMeshPairGetFirst(std.ColorMeshPair* _Pr)
	{
		return (ColorMesh*)_Pr;
	}

	/// <summary>
	/// Each mesh in the pair takes 24 bytes, so the second mesh starts at offset 24.
	/// </summary>
	internal unsafe static ColorMesh* ColorMeshPairGetSecond(std.ColorMeshPair* _Pr)
	{
		return (ColorMesh*)((byte*)_Pr + 24);
	}

	internal unsafe static TextureMesh* TextureMeshPairGetFirst(std.TextureMeshPair* _Pr)
	{
		return (TextureMesh*)_Pr;
	}

	internal unsafe static TextureMesh* TextureMeshPairGetSecond(std.TextureMeshPair* _Pr)
	{
		return (TextureMesh*)((byte*)_Pr + 24);
	}

	/// <summary>
	/// Appends a vertex to the mesh's vertex vector, which starts at offset 0 of the mesh.
	/// </summary>
	internal unsafe static void ColorMeshAddVertex(ColorMesh* mesh, ColorMeshVertex* vertex)
	{
		// When the used end at offset 4 differs from the capacity end at offset 8 there is spare
		// room and the vertex is placed in it; when they match, the reallocating path receives the
		// current end as the insert position.
		if (*(int*)((byte*)mesh + 4) != *(int*)((byte*)mesh + 8))
		{
			ColorVertexEmplaceUnused((std.ColorVertexVector*)mesh, vertex);
		}
		else
		{
			ColorVertexEmplaceReallocate((std.ColorVertexVector*)mesh, *(int*)((byte*)mesh + 4), vertex);
		}
	}

	internal unsafe static void TextureMeshAddVertex(TextureMesh* mesh, TextureMeshVertex* vertex)
	{
		if (*(int*)((byte*)mesh + 4) != *(int*)((byte*)mesh + 8))
		{
			TextureVertexEmplaceUnused((std.TextureVertexVector*)mesh, vertex);
		}
		else
		{
			TextureVertexEmplaceReallocate((std.TextureVertexVector*)mesh, *(int*)((byte*)mesh + 4), vertex);
		}
	}

	/// <summary>
	/// Transfers ownership: the pointer is taken from _Right, _Right is set to zero so it no longer
	/// refers to the primitive, and the holder receives it.
	/// </summary>
	internal unsafe static std.BoxPrimitiveHolder* BoxPrimitiveHolderMove(std.BoxPrimitiveHolder* holder, std.BoxPrimitivePtr* _Right)
	{
		BoxPrimitive* primitive = *(BoxPrimitive**)_Right;
		*(int*)_Right = 0;
		*(BoxPrimitive**)holder = primitive;
		return holder;
	}

	internal unsafe static TextureMeshVertex* TextureVertexVectorEnd(std.TextureVertexVector* vector)
	{
		return *(TextureMeshVertex**)((byte*)vector + 4);
	}

	internal unsafe static TextureMeshVertex* TextureVertexVectorBegin(std.TextureVertexVector* vector)
	{
		return *(TextureMeshVertex**)vector;
	}

	/// <summary>
	/// Releases the buffer and resets all three slots to zero; a vector whose first slot is already
	/// zero is left alone.
	/// </summary>
	internal unsafe static void TextureVertexVectorTidy(std.TextureVertexVector* vector)
	{
		if (*(int*)vector != 0)
		{
			// Frees the full capacity, not the used size: with the capacity end 256 bytes past the
			// first slot, (256 >> 5) * 32 gives 256 bytes, room for 8 vertices of 32 bytes.
			Deallocate((void*)(*(int*)vector), (uint)((*(int*)((byte*)vector + 8) - *(int*)vector >> 5) * 32));
			*(int*)vector = 0;
			*(int*)((byte*)vector + 4) = 0;
			*(int*)((byte*)vector + 8) = 0;
		}
	}

	/// <summary>
	/// Move-constructs from _Right by taking all three slots and zeroing each in _Right, so a later
	/// tidy of _Right frees nothing and the buffer has exactly one owner.
	/// </summary>
	internal unsafe static std.TextureVertexVector* TextureVertexVectorConstruct(std.TextureVertexVector* vector, std.TextureVertexVector* _Right)
	{
		TextureMeshVertex* first;
		TextureMeshVertex* last;
		TextureMeshVertex* end = *(TextureMeshVertex**)((byte*)_Right + 8);
		*(int*)((byte*)_Right + 8) = 0;
		last = *(TextureMeshVertex**)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = 0;
		first = *(TextureMeshVertex**)_Right;
		*(int*)_Right = 0;
		*(TextureMeshVertex**)vector = first;
		*(TextureMeshVertex**)((byte*)vector + 4) = last;
		*(TextureMeshVertex**)((byte*)vector + 8) = end;
		return vector;
	}

	/// <summary>
	/// Starts an empty vector with all three slots zero, the state the tidy and push-back helpers
	/// treat as holding no buffer.
	/// </summary>
	internal unsafe static std.TextureVertexVector* TextureVertexVectorConstruct(std.TextureVertexVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		return vector;
	}

	internal unsafe static ColorMeshVertex* ColorVertexVectorEnd(std.ColorVertexVector* vector)
	{
		return *(ColorMeshVertex**)((byte*)vector + 4);
	}

	internal unsafe static ColorMeshVertex* ColorVertexVectorBegin(std.ColorVertexVector* vector)
	{
		return *(ColorMeshVertex**)vector;
	}

	internal unsafe static void ColorVertexVectorTidy(std.ColorVertexVector* vector)
	{
		if (*(int*)vector != 0)
		{
			// Vertices here are 28 bytes, so the capacity in bytes is divided and multiplied by
			// 28: 280 bytes of capacity free 280 bytes for 10 vertices.
			Deallocate((void*)(*(int*)vector), (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 28 * 28));
			*(int*)vector = 0;
			*(int*)((byte*)vector + 4) = 0;
			*(int*)((byte*)vector + 8) = 0;
		}
	}

	internal unsafe static std.ColorVertexVector* ColorVertexVectorConstruct(std.ColorVertexVector* vector, std.ColorVertexVector* _Right)
	{
		ColorMeshVertex* first;
		ColorMeshVertex* last;
		ColorMeshVertex* end = *(ColorMeshVertex**)((byte*)_Right + 8);
		*(int*)((byte*)_Right + 8) = 0;
		last = *(ColorMeshVertex**)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = 0;
		first = *(ColorMeshVertex**)_Right;
		*(int*)_Right = 0;
		*(ColorMeshVertex**)vector = first;
		*(ColorMeshVertex**)((byte*)vector + 4) = last;
		*(ColorMeshVertex**)((byte*)vector + 8) = end;
		return vector;
	}

	internal unsafe static std.ColorVertexVector* ColorVertexVectorConstruct(std.ColorVertexVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		return vector;
	}

	internal unsafe static TextureTriangle* TextureTriangleVectorData(std.TextureTriangleVector* _Val)
	{
		return *(TextureTriangle**)_Val;
	}

	internal unsafe static uint TextureTriangleVectorSize(std.TextureTriangleVector* _Val)
	{
		// Triangles here are 96 bytes; 480 bytes between the first and used-end slots give a count
		// of 5.
		return (uint)((*(int*)((byte*)_Val + 4) - *(int*)_Val) / 96);
	}

	internal unsafe static std.IndexVector* TextureMeshGetIndices(TextureMesh* mesh)
	{
		// The index vector sits right after the 12-byte vertex vector, at offset 12 of the mesh.
		return (std.IndexVector*)((byte*)mesh + 12);
	}

	internal unsafe static std.TextureVertexVector* TextureMeshGetVertices(TextureMesh* mesh)
	{
		// The vertex vector is at offset 0, so the mesh address itself serves as the vertex
		// vector.
		return (std.TextureVertexVector*)mesh;
	}

	internal unsafe static ColorTriangle* ColorTriangleVectorData(std.ColorTriangleVector* _Val)
	{
		return *(ColorTriangle**)_Val;
	}

	internal unsafe static uint ColorTriangleVectorSize(std.ColorTriangleVector* _Val)
	{
		// Color triangles are 84 bytes; 168 used bytes give 2 triangles.
		return (uint)((*(int*)((byte*)_Val + 4) - *(int*)_Val) / 84);
	}

	internal unsafe static std.IndexVector* ColorMeshGetIndices(ColorMesh* mesh)
	{
		return (std.IndexVector*)((byte*)mesh + 12);
	}

	internal unsafe static std.ColorVertexVector* ColorMeshGetVertices(ColorMesh* mesh)
	{
		return (std.ColorVertexVector*)mesh;
	}

	internal unsafe static ushort* IndexVectorEnd(std.IndexVector* indices)
	{
		return *(ushort**)((byte*)indices + 4);
	}

	internal unsafe static ushort* IndexVectorBegin(std.IndexVector* indices)
	{
		return *(ushort**)indices;
	}

	internal unsafe static void IndexVectorTidy(std.IndexVector* indices)
	{
		if (*(int*)indices != 0)
		{
			// Indices are two bytes each, so the capacity in bytes is rounded down to an even
			// number before freeing.
			Deallocate((void*)(*(int*)indices), (uint)(*(int*)((byte*)indices + 8) - *(int*)indices >> 1 << 1));
			*(int*)indices = 0;
			*(int*)((byte*)indices + 4) = 0;
			*(int*)((byte*)indices + 8) = 0;
		}
	}

	/// <summary>
	/// Takes all three slots from _Right and zeroes them in it, the same ownership transfer as the
	/// vertex move constructors.
	/// </summary>
	internal unsafe static std.IndexVector* IndexVectorConstruct(std.IndexVector* indices, std.IndexVector* _Right)
	{
		ushort* first;
		ushort* last;
		ushort* end = *(ushort**)((byte*)_Right + 8);
		*(int*)((byte*)_Right + 8) = 0;
		last = *(ushort**)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = 0;
		first = *(ushort**)_Right;
		*(int*)_Right = 0;
		*(ushort**)indices = first;
		*(ushort**)((byte*)indices + 4) = last;
		*(ushort**)((byte*)indices + 8) = end;
		return indices;
	}

	internal unsafe static std.IndexVector* IndexVectorConstruct(std.IndexVector* indices)
	{
		*(int*)indices = 0;
		*(int*)((byte*)indices + 4) = 0;
		*(int*)((byte*)indices + 8) = 0;
		return indices;
	}

	/// <summary>
	/// Converts four float channels at offsets 0, 4, 8 and 12 into four bytes, scaling each by 255
	/// and rounding with roundf.
	/// </summary>
	internal unsafe static Rgba* ColorToRgba(ColorF* color, Rgba* rgba)
	{
		float red = *(float*)color * 255f;
		float roundedRed = roundf(red);
		float green = *(float*)((byte*)color + 4) * 255f;
		float roundedGreen = roundf(green);
		float blue = *(float*)((byte*)color + 8) * 255f;
		float roundedBlue = roundf(blue);
		float alpha = *(float*)((byte*)color + 12) * 255f;
		float roundedAlpha = roundf(alpha);
		*(sbyte*)rgba = (sbyte)((int)(uint)(double)roundedRed & 255);
		*(sbyte*)((byte*)rgba + 1) = (sbyte)((int)(uint)(double)roundedGreen & 255);
		*(sbyte*)((byte*)rgba + 2) = (sbyte)((int)(uint)(double)roundedBlue & 255);
		*(sbyte*)((byte*)rgba + 3) = (sbyte)((int)(uint)(double)roundedAlpha & 255);
		return rgba;
	}

	internal unsafe static Float4* Float4Construct(Float4* value, float x, float y, float z, float w)
	{
		*(float*)value = x;
		*(float*)((byte*)value + 4) = y;
		*(float*)((byte*)value + 8) = z;
		*(float*)((byte*)value + 12) = w;
		return value;
	}

	internal unsafe static TexCoord* TexCoordConstruct(TexCoord* coord, float x, float y)
	{
		*(float*)coord = x;
		*(float*)((byte*)coord + 4) = y;
		return coord;
	}

	internal unsafe static ColorMesh* ForwardColorMesh(ColorMesh* _Arg)
	{
		return _Arg;
	}

	internal unsafe static TextureMesh* ForwardTextureMesh(TextureMesh* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ColorMeshVertex* ForwardColorMeshVertex(ColorMeshVertex* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the pointer that the chosen emplace path gives back, using spare capacity when the
	/// used end differs from the capacity end and reallocating at the current end otherwise.
	/// </summary>
	internal unsafe static ColorMeshVertex* ColorVertexEmplaceBack(std.ColorVertexVector* vector, ColorMeshVertex* _Val)
	{
		ColorMeshVertex* result;
		if (*(int*)((byte*)vector + 4) != *(int*)((byte*)vector + 8))
		{
			result = ColorVertexEmplaceUnused(vector, _Val);
		}
		else
		{
			int where = *(int*)((byte*)vector + 4);
			result = ColorVertexEmplaceReallocate(vector, where, _Val);
		}
		return result;
	}

	internal unsafe static TextureMeshVertex* ForwardTextureMeshVertex(TextureMeshVertex* _Arg)
	{
		return _Arg;
	}

	internal unsafe static TextureMeshVertex* TextureVertexEmplaceBack(std.TextureVertexVector* vector, TextureMeshVertex* _Val)
	{
		TextureMeshVertex* result;
		if (*(int*)((byte*)vector + 4) != *(int*)((byte*)vector + 8))
		{
			result = TextureVertexEmplaceUnused(vector, _Val);
		}
		else
		{
			int where = *(int*)((byte*)vector + 4);
			result = TextureVertexEmplaceReallocate(vector, where, _Val);
		}
		return result;
	}

	internal unsafe static Point3F* ForwardPoint3F(Point3F* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the raw pointer in the first slot and takes no other step.
	/// </summary>
	internal unsafe static std.BoxPrimitivePtr* BoxPrimitivePtrConstruct(std.BoxPrimitivePtr* pointer, BoxPrimitive* _Ptr)
	{
		*(BoxPrimitive**)pointer = _Ptr;
		return pointer;
	}

	internal unsafe static std.BoxPrimitiveDeleter* ForwardBoxPrimitiveDeleter(std.BoxPrimitiveDeleter* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies only the pointer value into the pair; the tag and deleter arguments are not read.
	/// </summary>
	internal unsafe static std.BoxPrimitivePtrPair* BoxPrimitivePtrPairConstruct(std.BoxPrimitivePtrPair* pair, std._One_then_variadic_args_t tag, std.BoxPrimitiveDeleter* _Val1, BoxPrimitive** value)
	{
		*(int*)pair = *(int*)value;
		return pair;
	}

	internal unsafe static TextureMeshVertex* UnfancyTextureMeshVertex(TextureMeshVertex* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.TextureVertexAllocator* ForwardTextureVertexAllocator(std.TextureVertexAllocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the previous pointer and stores the new one as a 32-bit value, so the caller
	/// receives ownership of whatever was there before.
	/// </summary>
	internal unsafe static TextureMeshVertex* ExchangeTextureVertexPointer(TextureMeshVertex** _Val, void** _New_val)
	{
		TextureMeshVertex* previous = *_Val;
		*(int*)_Val = *(int*)_New_val;
		return previous;
	}

	/// <summary>
	/// Copies the three pointer values into the pair's slots at offsets 0, 4 and 8; the allocator
	/// argument is not read.
	/// </summary>
	internal unsafe static std.TextureVertexPair* TextureVertexPairConstruct(std.TextureVertexPair* pair, std._One_then_variadic_args_t tag, std.TextureVertexAllocator* _Val1, TextureMeshVertex** first, TextureMeshVertex** last, TextureMeshVertex** end)
	{
		*(int*)pair = *(int*)first;
		*(int*)((byte*)pair + 4) = *(int*)last;
		*(int*)((byte*)pair + 8) = *(int*)end;
		return pair;
	}

	/// <summary>
	/// The zero-argument form leaves all three slots zero, an empty vector with no buffer.
	/// </summary>
	internal unsafe static std.TextureVertexPair* TextureVertexPairConstruct(std.TextureVertexPair* pair, std._Zero_then_variadic_args_t tag)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 0;
		*(int*)((byte*)pair + 8) = 0;
		return pair;
	}

	internal unsafe static ColorMeshVertex* UnfancyColorMeshVertex(ColorMeshVertex* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.ColorVertexAllocator* ForwardColorVertexAllocator(std.ColorVertexAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ColorMeshVertex* ExchangeColorVertexPointer(ColorMeshVertex** _Val, void** _New_val)
	{
		ColorMeshVertex* previous = *_Val;
		*(int*)_Val = *(int*)_New_val;
		return previous;
	}

	internal unsafe static std.ColorVertexPair* ColorVertexPairConstruct(std.ColorVertexPair* pair, std._One_then_variadic_args_t tag, std.ColorVertexAllocator* _Val1, ColorMeshVertex** first, ColorMeshVertex** last, ColorMeshVertex** end)
	{
		*(int*)pair = *(int*)first;
		*(int*)((byte*)pair + 4) = *(int*)last;
		*(int*)((byte*)pair + 8) = *(int*)end;
		return pair;
	}

	internal unsafe static std.ColorVertexPair* ColorVertexPairConstruct(std.ColorVertexPair* pair, std._Zero_then_variadic_args_t tag)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 0;
		*(int*)((byte*)pair + 8) = 0;
		return pair;
	}

	internal unsafe static std.TextureTriangleVector* TextureTriangleVectorPairGetFirst(std.TextureTriangleVectorPair* _Pr)
	{
		return (std.TextureTriangleVector*)_Pr;
	}

	internal unsafe static std.TextureTriangleVector* TextureTriangleVectorPairGetSecond(std.TextureTriangleVectorPair* _Pr)
	{
		// The second triangle vector starts 12 bytes in, right after the first vector's three
		// slots.
		return (std.TextureTriangleVector*)((byte*)_Pr + 12);
	}

	internal unsafe static TextureTriangle* TextureTriangleIteratorGet(std.TextureTriangleIterator* _It)
	{
		return *(TextureTriangle**)_It;
	}

	/// <summary>
	/// Builds a span of the used elements as a data pointer plus a count, computed as used bytes
	/// over 96.
	/// </summary>
	internal unsafe static std.TextureTriangleSpan* TextureTriangleSpanConstruct(std.TextureTriangleSpan* span, std.TextureTriangleVector* _Range)
	{
		*(int*)span = *(int*)_Range;
		*(int*)((byte*)span + 4) = (*(int*)((byte*)_Range + 4) - *(int*)_Range) / 96;
		return span;
	}

	internal unsafe static TextureMesh* IdentityTextureMesh(TextureMesh* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ColorTriangleVector* ColorTriangleVectorPairGetFirst(std.ColorTriangleVectorPair* _Pr)
	{
		return (std.ColorTriangleVector*)_Pr;
	}

	internal unsafe static std.ColorTriangleVector* ColorTriangleVectorPairGetSecond(std.ColorTriangleVectorPair* _Pr)
	{
		return (std.ColorTriangleVector*)((byte*)_Pr + 12);
	}

	internal unsafe static ColorTriangle* ColorTriangleIteratorGet(std.ColorTriangleIterator* _It)
	{
		return *(ColorTriangle**)_It;
	}

	/// <summary>
	/// Same as the texture form but with 84-byte triangles: 252 used bytes give a span of 3.
	/// </summary>
	internal unsafe static std.ColorTriangleSpan* ColorTriangleSpanConstruct(std.ColorTriangleSpan* span, std.ColorTriangleVector* _Range)
	{
		*(int*)span = *(int*)_Range;
		*(int*)((byte*)span + 4) = (*(int*)((byte*)_Range + 4) - *(int*)_Range) / 84;
		return span;
	}

	internal unsafe static ColorMesh* IdentityColorMesh(ColorMesh* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ushort* UnfancyIndex(ushort* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.IndexAllocator* ForwardIndexAllocator(std.IndexAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ushort* ExchangeIndexPointer(ushort** _Val, void** _New_val)
	{
		ushort* previous = *_Val;
		*(int*)_Val = *(int*)_New_val;
		return previous;
	}

	internal unsafe static std.IndexPair* IndexPairConstruct(std.IndexPair* pair, std._One_then_variadic_args_t tag, std.IndexAllocator* _Val1, ushort** first, ushort** last, ushort** end)
	{
		*(int*)pair = *(int*)first;
		*(int*)((byte*)pair + 4) = *(int*)last;
		*(int*)((byte*)pair + 8) = *(int*)end;
		return pair;
	}

	internal unsafe static std.IndexPair* IndexPairConstruct(std.IndexPair* pair, std._Zero_then_variadic_args_t tag)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 0;
		*(int*)((byte*)pair + 8) = 0;
		return pair;
	}

	internal unsafe static uint ColorTriangleVectorCount(std.ColorTriangleVector* triangles)
	{
		return (uint)((*(int*)((byte*)triangles + 4) - *(int*)triangles) / 84);
	}

	/// <summary>
	/// Writes the used-end slot into the caller's iterator, making it one past the last triangle.
	/// </summary>
	internal unsafe static std.ColorTriangleIterator* ColorTriangleVectorEnd(std.ColorTriangleVector* triangles, std.ColorTriangleIterator* iterator)
	{
		*(int*)iterator = *(int*)((byte*)triangles + 4);
		return iterator;
	}

	/// <summary>
	/// Stores only the element pointer; the container argument is not recorded.
	/// </summary>
	internal unsafe static std.ColorTriangleIterator* ColorTriangleIteratorConstruct(std.ColorTriangleIterator* iterator, ColorTriangle* pointer, std._Container_base0* container)
	{
		*(ColorTriangle**)iterator = pointer;
		return iterator;
	}

	internal unsafe static std.ColorTriangleIterator* ColorTriangleVectorBegin(std.ColorTriangleVector* triangles, std.ColorTriangleIterator* iterator)
	{
		*(int*)iterator = *(int*)triangles;
		return iterator;
	}

	internal unsafe static ColorTriangle* ColorTriangleVectorFirst(std.ColorTriangleVector* triangles)
	{
		return *(ColorTriangle**)triangles;
	}

	/// <summary>
	/// Frees the full capacity in 84-byte units and then zeroes all three slots; an empty vector is
	/// skipped.
	/// </summary>
	internal unsafe static void ColorTriangleVectorTidy(std.ColorTriangleVector* triangles)
	{
		if (*(int*)triangles != 0)
		{
			Deallocate((void*)(*(int*)triangles), (uint)((*(int*)((byte*)triangles + 8) - *(int*)triangles) / 84 * 84));
			*(int*)triangles = 0;
			*(int*)((byte*)triangles + 4) = 0;
			*(int*)((byte*)triangles + 8) = 0;
		}
	}

	internal unsafe static std.ColorTriangleVector* ColorTriangleVectorConstruct(std.ColorTriangleVector* triangles)
	{
		*(int*)triangles = 0;
		*(int*)((byte*)triangles + 4) = 0;
		*(int*)((byte*)triangles + 8) = 0;
		return triangles;
	}

	internal unsafe static uint TextureTriangleVectorCount(std.TextureTriangleVector* triangles)
	{
		return (uint)((*(int*)((byte*)triangles + 4) - *(int*)triangles) / 96);
	}

	internal unsafe static std.TextureTriangleIterator* TextureTriangleVectorEnd(std.TextureTriangleVector* triangles, std.TextureTriangleIterator* iterator)
	{
		*(int*)iterator = *(int*)((byte*)triangles + 4);
		return iterator;
	}

	internal unsafe static std.TextureTriangleIterator* TextureTriangleIteratorConstruct(std.TextureTriangleIterator* iterator, TextureTriangle* pointer, std._Container_base0* container)
	{
		*(TextureTriangle**)iterator = pointer;
		return iterator;
	}

	internal unsafe static std.TextureTriangleIterator* TextureTriangleVectorBegin(std.TextureTriangleVector* triangles, std.TextureTriangleIterator* iterator)
	{
		*(int*)iterator = *(int*)triangles;
		return iterator;
	}

	internal unsafe static TextureTriangle* TextureTriangleVectorFirst(std.TextureTriangleVector* triangles)
	{
		return *(TextureTriangle**)triangles;
	}

	internal unsafe static void TextureTriangleVectorTidy(std.TextureTriangleVector* triangles)
	{
		if (*(int*)triangles != 0)
		{
			// Frees (capacity bytes / 96) * 96 bytes, so a capacity of 960 bytes frees 960 bytes
			// for 10 triangles.
			Deallocate((void*)(*(int*)triangles), (uint)((*(int*)((byte*)triangles + 8) - *(int*)triangles) / 96 * 96));
			*(int*)triangles = 0;
			*(int*)((byte*)triangles + 4) = 0;
			*(int*)((byte*)triangles + 8) = 0;
		}
	}

	internal unsafe static std.TextureTriangleVector* TextureTriangleVectorConstruct(std.TextureTriangleVector* triangles)
	{
		*(int*)triangles = 0;
		*(int*)((byte*)triangles + 4) = 0;
		*(int*)((byte*)triangles + 8) = 0;
		return triangles;
	}

	internal unsafe static std.BoxPrimitiveDeleter* BoxPrimitiveDeleterPairGetDeleter(std.BoxPrimitiveDeleterPair* pair)
	{
		return (std.BoxPrimitiveDeleter*)pair;
	}

	/// <summary>
	/// Hands back the owned pointer and zeroes the stored slot, so the caller becomes responsible
	/// for the primitive.
	/// </summary>
	internal unsafe static BoxPrimitive* BoxPrimitivePtrRelease(std.BoxPrimitivePtr* pointer)
	{
		BoxPrimitive* primitive = *(BoxPrimitive**)pointer;
		*(int*)pointer = 0;
		return primitive;
	}

	internal unsafe static std.BoxPrimitiveDeleter* BoxPrimitivePtrGetDeleter(std.BoxPrimitivePtr* pointer)
	{
		// The deleter and the pointer share offset 0, so the pointer's own address is returned as
		// the deleter.
		return (std.BoxPrimitiveDeleter*)pointer;
	}

	internal unsafe static std.BoxPrimitiveStorage* BoxPrimitivePtrPairGetStorage(std.BoxPrimitivePtrPair* pair)
	{
		return (std.BoxPrimitiveStorage*)pair;
	}

	internal unsafe static std.TextureVertexAllocator* TextureVertexVectorGetAllocator(std.TextureVertexVector* vector)
	{
		return (std.TextureVertexAllocator*)vector;
	}

	/// <summary>
	/// Performs the same release as TextureVertexVectorTidy: free the full capacity in 32-byte
	/// units, then zero all three slots.
	/// </summary>
	internal unsafe static void TextureVertexVectorFree(std.TextureVertexVector* vector)
	{
		if (*(int*)vector != 0)
		{
			Deallocate((void*)(*(int*)vector), (uint)((*(int*)((byte*)vector + 8) - *(int*)vector >> 5) * 32));
			*(int*)vector = 0;
			*(int*)((byte*)vector + 4) = 0;
			*(int*)((byte*)vector + 8) = 0;
		}
	}

	internal unsafe static TextureMeshVertex* TextureVertexVectorAt(std.TextureVertexVector* vector, uint _Pos)
	{
		// Computes first + _Pos * 32 without comparing _Pos to the size, so callers must keep _Pos
		// below the used count.
		return (TextureMeshVertex*)((int)(_Pos * 32u) + *(int*)vector);
	}

	internal unsafe static std.ColorVertexAllocator* ColorVertexVectorGetAllocator(std.ColorVertexVector* vector)
	{
		return (std.ColorVertexAllocator*)vector;
	}

	internal unsafe static void ColorVertexVectorFree(std.ColorVertexVector* vector)
	{
		if (*(int*)vector != 0)
		{
			Deallocate((void*)(*(int*)vector), (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 28 * 28));
			*(int*)vector = 0;
			*(int*)((byte*)vector + 4) = 0;
			*(int*)((byte*)vector + 8) = 0;
		}
	}

	internal unsafe static ColorMeshVertex* ColorVertexVectorAt(std.ColorVertexVector* vector, uint _Pos)
	{
		// Uses 28-byte steps: position 3 lies 84 bytes past the first vertex.
		return (ColorMeshVertex*)((int)(_Pos * 28u) + *(int*)vector);
	}

	internal unsafe static std.IndexAllocator* IndexVectorGetAllocator(std.IndexVector* indices)
	{
		return (std.IndexAllocator*)indices;
	}

	internal unsafe static void IndexVectorFree(std.IndexVector* indices)
	{
		if (*(int*)indices != 0)
		{
			Deallocate((void*)(*(int*)indices), (uint)(*(int*)((byte*)indices + 8) - *(int*)indices >> 1 << 1));
			*(int*)indices = 0;
			*(int*)((byte*)indices + 4) = 0;
			*(int*)((byte*)indices + 8) = 0;
		}
	}

	/// <summary>
	/// Uses 2-byte steps; callers must keep _Pos below IndexVectorSize, since no range check is
	/// made here.
	/// </summary>
	internal unsafe static ushort* IndexVectorAt(std.IndexVector* indices, uint _Pos)
	{
		return (ushort*)((int)(_Pos * 2u) + *(int*)indices);
	}

	internal unsafe static uint IndexVectorSize(std.IndexVector* indices)
	{
		// Shifts the used byte span right by one to count two-byte indices: 20 bytes give 10.
		return (uint)(*(int*)((byte*)indices + 4) - *(int*)indices >> 1);
	}

	/// <summary>
	/// Appends an index, placing it in spare capacity when the used end differs from the capacity
	/// end, and otherwise passing the current end to the reallocating path.
	/// </summary>
	internal unsafe static void IndexVectorPushBack(std.IndexVector* indices, ushort* _Val)
	{
		if (*(int*)((byte*)indices + 4) != *(int*)((byte*)indices + 8))
		{
			IndexEmplaceUnused(indices, _Val);
		}
		else
		{
			IndexEmplaceReallocate(indices, *(int*)((byte*)indices + 4), _Val);
		}
	}

	/// <summary>
	/// Assignment between these allocators copies nothing and simply returns the left operand.
	/// </summary>
	[SpecialName]
	internal unsafe static std.TextureVertexAllocator* TextureVertexAllocatorAssign(std.TextureVertexAllocator* allocator, std.TextureVertexAllocator* other)
	{
		return allocator;
	}

	[SpecialName]
	internal unsafe static std.ColorVertexAllocator* ColorVertexAllocatorAssign(std.ColorVertexAllocator* allocator, std.ColorVertexAllocator* other)
	{
		return allocator;
	}

	[SpecialName]
	internal unsafe static std.IndexAllocator* IndexAllocatorAssign(std.IndexAllocator* allocator, std.IndexAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Returns the storage unchanged; the deleter argument is not read.
	/// </summary>
	internal unsafe static std.BoxPrimitiveStorage* BoxPrimitiveStorageAssign(std.BoxPrimitiveStorage* storage, std.BoxPrimitiveDeleter* deleter)
	{
		return storage;
	}

	internal unsafe static ColorMeshVertex* ColorVertexPushBack(std.ColorVertexVector* vector, ColorMeshVertex* _Val)
	{
		ColorMeshVertex* result;
		if (*(int*)((byte*)vector + 4) != *(int*)((byte*)vector + 8))
		{
			result = ColorVertexEmplaceUnused(vector, _Val);
		}
		else
		{
			int where = *(int*)((byte*)vector + 4);
			result = ColorVertexEmplaceReallocate(vector, where, _Val);
		}
		return result;
	}

	internal unsafe static TextureMeshVertex* TextureVertexPushBack(std.TextureVertexVector* vector, TextureMeshVertex* _Val)
	{
		TextureMeshVertex* result;
		if (*(int*)((byte*)vector + 4) != *(int*)((byte*)vector + 8))
		{
			result = TextureVertexEmplaceUnused(vector, _Val);
		}
		else
		{
			int where = *(int*)((byte*)vector + 4);
			result = TextureVertexEmplaceReallocate(vector, where, _Val);
		}
		return result;
	}

	/// <summary>
	/// Copies the primitive pointer into the pair's first slot; the tag is not read.
	/// </summary>
	internal unsafe static std.BoxPrimitiveDeleterPair* BoxPrimitiveDeleterPairConstruct(std.BoxPrimitiveDeleterPair* pair, std._Zero_then_variadic_args_t tag, BoxPrimitive** value)
	{
		*(int*)pair = *(int*)value;
		return pair;
	}

	internal unsafe static BoxPrimitive** ForwardBoxPrimitivePointer(BoxPrimitive** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.TextureVertexAllocator* IdentityTextureVertexAllocator(std.TextureVertexAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static TextureMeshVertex** ForwardTextureVertexPointer(TextureMeshVertex** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ColorVertexAllocator* IdentityColorVertexAllocator(std.ColorVertexAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ColorMeshVertex** ForwardColorVertexPointer(ColorMeshVertex** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.TextureTriangleVector* ForwardTextureTriangleVector(std.TextureTriangleVector* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Has an empty body, so the range is not checked before use.
	/// </summary>
	internal unsafe static void VerifyTextureTriangleRange(std.TextureTriangleIterator* _First, std.TextureTriangleIterator* _Last)
	{
	}

	/// <summary>
	/// Converts the byte distance between two triangle pointers into a count of 96-byte elements.
	/// </summary>
	internal unsafe static int TextureTriangleDistance(TextureTriangle* _First, TextureTriangle* _Last)
	{
		return (int)(((byte*)_Last - (byte*)_First) / 96);
	}

	internal unsafe static std.ColorTriangleVector* ForwardColorTriangleVector(std.ColorTriangleVector* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void VerifyColorTriangleRange(std.ColorTriangleIterator* _First, std.ColorTriangleIterator* _Last)
	{
	}

	/// <summary>
	/// Divides the byte distance by 84; two pointers 420 bytes apart are 5 triangles apart.
	/// </summary>
	internal unsafe static int ColorTriangleDistance(ColorTriangle* _First, ColorTriangle* _Last)
	{
		return (int)(((byte*)_Last - (byte*)_First) / 84);
	}

	internal unsafe static std.IndexAllocator* IdentityIndexAllocator(std.IndexAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ushort** ForwardIndexPointer(ushort** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ColorTriangle* ForwardColorTriangle(ColorTriangle* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ColorTriangleAllocator* ForwardColorTriangleAllocator(std.ColorTriangleAllocator* _Val)
	{
		return _Val;
	}

	internal unsafe static ColorTriangle* UnfancyColorTriangle(ColorTriangle* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Starts the pair with all three vector slots zero, an empty triangle vector.
	/// </summary>
	internal unsafe static std.ColorTriangleCompressedPair* ColorTriangleCompressedPairConstruct(std.ColorTriangleCompressedPair* pair, std._Zero_then_variadic_args_t tag)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 0;
		*(int*)((byte*)pair + 8) = 0;
		return pair;
	}

	internal unsafe static TextureTriangle* ForwardTextureTriangle(TextureTriangle* _Val)
	{
		return _Val;
	}

	internal unsafe static std.TextureTriangleAllocator* ForwardTextureTriangleAllocator(std.TextureTriangleAllocator* _Val)
	{
		return _Val;
	}

	internal unsafe static TextureTriangle* UnfancyTextureTriangle(TextureTriangle* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.TextureTriangleCompressedPair* TextureTriangleCompressedPairConstruct(std.TextureTriangleCompressedPair* pair, std._Zero_then_variadic_args_t tag)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 0;
		*(int*)((byte*)pair + 8) = 0;
		return pair;
	}

	/// <summary>
	/// Swaps in the new pointer value and returns the old one, which the caller then owns.
	/// </summary>
	internal unsafe static BoxPrimitive* ExchangeBoxPrimitivePointer(BoxPrimitive** _Val, void** _New_val)
	{
		BoxPrimitive* previous = *_Val;
		*(int*)_Val = *(int*)_New_val;
		return previous;
	}

	/// <summary>
	/// Appends a triangle, placing it in spare room when the used end differs from the capacity
	/// end, and otherwise reallocating with the current end as the insert position.
	/// </summary>
	internal unsafe static TextureTriangle* TextureTriangleVectorPushBack(std.TextureTriangleVector* triangles, TextureTriangle* triangle)
	{
		TextureTriangle* result;
		if (*(int*)((byte*)triangles + 4) != *(int*)((byte*)triangles + 8))
		{
			result = TextureTriangleEmplaceUnused(triangles, triangle);
		}
		else
		{
			int where = *(int*)((byte*)triangles + 4);
			result = TextureTriangleEmplaceReallocate(triangles, where, triangle);
		}
		return result;
	}

	/// <summary>
	/// Builds the new triangle from three vertex pointers by passing them to
	/// TextureTriangleEmplaceBack and returns its result.
	/// </summary>
	internal unsafe static TextureTriangle* TextureTriangleVectorAddTriangle(std.TextureTriangleVector* triangles, TextureMeshVertex* first, TextureMeshVertex* second, TextureMeshVertex* third)
	{
		return TextureTriangleEmplaceBack(triangles, first, second, third);
	}
}
