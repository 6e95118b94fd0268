internal partial class Module1
{

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void akgu(global::viz.GridLine* p0);

	/// <summary>
	/// Commits the Entity pointer range: the start is set equal to the current end, and that end is
	/// returned.
	/// </summary>
	internal unsafe static global::viz.Entity** usb(global::std.dbi* a)
	{
		*(int*)a = *((int*)a + 1);
		return (global::viz.Entity**)(*((int*)a + 1));
	}

	internal unsafe static void usc(global::std.dbi* a)
	{
	}

	internal unsafe static global::std.dbi* usd(global::std.dbi* a, global::viz.Entity** _Dest, global::std.csu* _Al_)
	{
		*(int*)a = (int)_Dest;
		*((int*)a + 1) = (int)_Dest;
		*((int*)a + 2) = (int)_Al_;
		return a;
	}

	/// <summary>
	/// Frees the 32-byte block only if uub stored one.
	/// </summary>
	internal unsafe static void use(global::std.dax* a)
	{
		if (*((int*)a + 1) != 0)
		{
			kzo((void*)(*((int*)a + 1)), 0x20u);
		}
	}

	internal unsafe static void usi(global::std.czx* _Al, global::std.dak* _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count * 32u);
	}

	internal unsafe static global::std.czw* alov(global::std.cyp* a)
	{
		return (global::std.czw*)a;
	}

	internal unsafe static global::std.daf* usj(global::std.cyp* a)
	{
		return (global::std.daf*)a;
	}

	internal unsafe static uint usk(global::std.cyp* a)
	{
		return 134217727u;
	}

	internal unsafe static void usm(global::std.cyc* a, global::std.cyd* A_0, global::std.cyd* A_1)
	{
	}

	/// <summary>
	/// Same 1.5x growth rule for the 28-byte element array. Its capacity is the byte span divided
	/// by 28, and growth is capped at 153391689 elements.
	/// </summary>
	internal unsafe static uint usp(global::std.cyc* a, uint _Newsize)
	{
		uint num = (uint)((*((int*)a + 2) - *(int*)a) / 28);
		if (num > 153391689u - (num >> 1))
		{
			return 153391689u;
		}
		uint val = (num >> 1) + num;
		uint num2;
		if (val >= _Newsize)
		{
			num2 = val;
		}
		else
		{
			num2 = _Newsize;
		}
		return num2;
	}

	/// <summary>
	/// Capacity of the 28-byte element array, measured from first to end.
	/// </summary>
	internal unsafe static uint usq(global::std.cyc* a)
	{
		return (uint)((*((int*)a + 2) - *(int*)a) / 28);
	}

	internal unsafe static uint usr(global::std.cyc* a)
	{
		return 153391689u;
	}

	internal unsafe static global::std.czz* alox(global::std.cyc* a)
	{
		return (global::std.czz*)a;
	}

	internal unsafe static global::std.czz* aloz(global::std.czy* a)
	{
		return (global::std.czz*)a;
	}

	internal unsafe static uint uss(global::std.czz* A_0)
	{
		return 153391689u;
	}

	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ust(global::std.daf* a, global::viz.Entity** _Left, global::viz.Entity** _Right)
	{
		return (byte)(((uint)(*(int*)_Left) < (uint)(*(int*)_Right)) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Sets up an empty Entity pointer array with room for _Newcapacity entries. first and last
	/// both point at the block, and end = block + capacity*4.
	/// </summary>
	internal unsafe static void usv(global::std.cre* a, uint _Newcapacity)
	{
		global::viz.Entity** array = uuz((global::std.csu*)a, _Newcapacity);
		*(int*)a = (int)array;
		*((int*)a + 1) = (int)array;
		*((int*)a + 2) = (int)((int)_Newcapacity * 4 + (nint)array);
	}

	internal unsafe static uint usw(global::std.cre* a)
	{
		return 1073741823u;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal unsafe static global::std.czx* usx(global::std.czx* a, global::std.czx* A_0)
	{
		return a;
	}

	internal unsafe static global::std.cyd* utg(global::std.cyd* _Location, global::viz.Node** a, global::std.abl* b)
	{
		*(int*)_Location = *(int*)a;
		lbr((global::std.abl*)((int*)_Location + 1), b);
		return _Location;
	}

	internal unsafe static global::std.cyd* uth(global::std.cyd* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Builds one 28-byte element at the fill position: the first word is copied and the rest goes
	/// through alkd. The position then advances by 28 bytes, so a partial fill still covers only
	/// complete elements.
	/// </summary>
	internal unsafe static void uti(global::std.dbs* a, global::std.cyd* b)
	{
		global::std.cyd* cyd = (global::std.cyd*)(*((int*)a + 1));
		*(int*)cyd = *(int*)b;
		alkd((global::std.abl*)((int*)cyd + 1), (global::std.abl*)((int*)b + 1));
		*((int*)a + 1) = *((int*)a + 1) + 28;
	}

	internal unsafe static global::std.dan* utj(global::std.dan* a, global::std._Exact_args_t __unnamed000, global::viz.Entity** _This_arg)
	{
		*(int*)a = (int)_This_arg;
		return a;
	}

	internal unsafe static global::std.dak** utl(global::std.dak** _Val)
	{
		return _Val;
	}

	internal unsafe static global::std.dak** utm(global::std.dak** _Arg)
	{
		return _Arg;
	}

	internal unsafe static global::std.dak** utn(global::std.dak** _Location, global::std.dak** a)
	{
		*(int*)_Location = *(int*)a;
		return _Location;
	}

	internal unsafe static void utp(global::std.csu* __unnamed000, global::viz.Entity** _Ptr, global::viz.Entity** a)
	{
		*(int*)_Ptr = *(int*)a;
	}

	internal unsafe static void uts(global::std.dbg* _Location)
	{
		uun(_Location, 0u);
	}

	internal unsafe static void utt(global::std.dbg* a)
	{
		global::std.aig* ptr = (global::std.aig*)((int*)a + 1);
		if (*(int*)ptr != 0)
		{
			kzo((void*)(*(int*)ptr), (uint)((*((int*)ptr + 2) - *(int*)ptr) >> 2 << 2));
			*(int*)ptr = 0;
			*((int*)ptr + 1) = 0;
			*((int*)ptr + 2) = 0;
		}
	}

	internal unsafe static void utu(global::std.dak** _Obj, global::std.dak** a)
	{
		*(int*)_Obj = *(int*)a;
	}

	internal unsafe static global::std.dak** utv(global::std.dak** _Arg)
	{
		return _Arg;
	}

	internal unsafe static global::std.czw* utw(global::std.czw* _Val)
	{
		return _Val;
	}

	internal unsafe static global::viz.Entity** utx(global::std.csu* _Al, uint* _Count)
	{
		return uuz(_Al, (uint)(*(int*)_Count));
	}

	/// <summary>
	/// Commits the range of 28-byte elements the same way as usb.
	/// </summary>
	internal unsafe static global::std.cyd* uty(global::std.dbs* a)
	{
		*(int*)a = *((int*)a + 1);
		return (global::std.cyd*)(*((int*)a + 1));
	}

	internal unsafe static global::std.dbs* uua(global::std.dbs* a, global::std.cyd* _Dest, global::std.czz* _Al_)
	{
		*(int*)a = (int)_Dest;
		*((int*)a + 1) = (int)_Dest;
		*((int*)a + 2) = (int)_Al_;
		return a;
	}

	/// <summary>
	/// The field is zeroed before the 32-byte allocation. If that allocation does not return, use
	/// sees zero and frees nothing.
	/// </summary>
	internal unsafe static void uub(global::std.dax* a)
	{
		*((int*)a + 1) = 0;
		void* ptr = @new(32u);
		*((int*)a + 1) = (int)ptr;
	}

	internal unsafe static global::std.dax* uuc(global::std.dax* a, global::std.czx* _Al_)
	{
		*(int*)a = (int)_Al_;
		*((int*)a + 1) = 0;
		return a;
	}

	internal unsafe static global::std.daf* uue(global::std.dav* a)
	{
		return (global::std.daf*)a;
	}

	internal unsafe static global::std.czw* uuf(global::std.czw* a)
	{
		*(int*)a = 0;
		*((int*)a + 1) = 0;
		return a;
	}

	internal unsafe static uint uug(global::std.czx* A_0)
	{
		return 134217727u;
	}

	/// <summary>
	/// Same allocation pattern for 32-byte elements. 134217727*32 = 4294967264, so the multiply
	/// cannot wrap.
	/// </summary>
	internal unsafe static global::std.dak* uuh(global::std.czx* a, uint _Count)
	{
		if (_Count > 134217727)
		{
			kwe();
		}
		uint num = _Count * 32;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (global::std.dak*)ptr;
	}

	internal unsafe static void uui(global::std.czx* a, global::std.dak* _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count * 32);
	}

	internal unsafe static global::std.czx* usx(global::std.czx* a)
	{
		return a;
	}

	internal unsafe static global::std.czx* alow(global::std.cyp* a)
	{
		return (global::std.czx*)a;
	}

	/// <summary>
	/// Same allocation pattern for 28-byte elements. 153391689*28 = 4294967292, the largest
	/// multiple of 28 that fits in 32 bits.
	/// </summary>
	internal unsafe static global::std.cyd* uuj(global::std.czz* a, uint _Count)
	{
		if (_Count > 153391689)
		{
			kwe();
		}
		uint num = _Count * 28;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (global::std.cyd*)ptr;
	}

	internal unsafe static uint uuk(global::std.csu* A_0)
	{
		return 1073741823u;
	}

	internal unsafe static global::std.csu* aloj(global::std.cre* a)
	{
		return (global::std.csu*)a;
	}

	/// <summary>
	/// Frees the array at offset 4 in the same way as utt. Bit 0 of A_0 also frees the 16-byte
	/// object itself.
	/// </summary>
	internal unsafe static void* uun(global::std.dbg* a, uint A_0)
	{
		global::std.aig* ptr = (global::std.aig*)((int*)a + 1);
		if (*(int*)ptr != 0)
		{
			kzo((void*)(*(int*)ptr), (uint)((*((int*)ptr + 2) - *(int*)ptr) >> 2 << 2));
			*(int*)ptr = 0;
			*((int*)ptr + 1) = 0;
			*((int*)ptr + 2) = 0;
		}
		if ((A_0 & 1) != 0)
		{
			delete(a, 16u);
		}
		return a;
	}

	internal unsafe static global::std.cyd* uuo(global::std.cyd* a, global::viz.Node** _Val1, global::std.abl* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		lbr((global::std.abl*)((int*)a + 1), _Val2);
		return a;
	}

	internal unsafe static global::std.cyd* uuq(global::std.cyd* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void uur(global::std.czz* __unnamed000, global::std.cyd* _Ptr, global::std.cyd* a)
	{
		global::std.cyd* cyd = _Ptr;
		*(int*)cyd = *(int*)a;
		alkd((global::std.abl*)((int*)_Ptr + 1), (global::std.abl*)((int*)a + 1));
	}

	internal unsafe static global::std.dch* uus(global::std.dch* a, global::viz.Entity** _Arg)
	{
		*(int*)a = (int)_Arg;
		return a;
	}

	internal unsafe static void uut(global::viz.Entity*** _Val, int* _Off)
	{
	}

	internal unsafe static global::viz.Entity*** uuu(global::viz.Entity*** _Arg)
	{
		return _Arg;
	}

	internal unsafe static global::viz.Entity** uuw(global::viz.Entity*** _Val)
	{
		return (global::viz.Entity**)(*(int*)_Val);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, global::bq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static global::viz.Entity** uux(global::viz.Entity** _Location, global::viz.Entity** a)
	{
		*(int*)_Location = *(int*)a;
		return _Location;
	}

	internal unsafe static global::std.dak** uuy(global::std.dak** _Location, global::std.dak** a)
	{
		*(int*)_Location = *(int*)a;
		return _Location;
	}

	internal unsafe static global::std.czx* aloy(global::std.daz* a)
	{
		return (global::std.czx*)a;
	}

	internal unsafe static global::std.csu* alok(global::std.ctr* a)
	{
		return (global::std.csu*)a;
	}

	/// <summary>
	/// Allocates storage for Entity pointers, 4 bytes each. The limit and the null-for-zero rule
	/// match uzp.
	/// </summary>
	internal unsafe static global::viz.Entity** uuz(global::std.csu* a, uint _Count)
	{
		if (_Count > 1073741823)
		{
			kwe();
		}
		uint num = _Count << 2;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (global::viz.Entity**)ptr;
	}

	internal unsafe static global::viz.Entity** uvb(global::std.dan* _Tuple)
	{
		return (global::viz.Entity**)(*(int*)_Tuple);
	}

	internal unsafe static global::std.cyd* uvc(global::std.cyd* _Location, global::std.cyd* a)
	{
		*(int*)_Location = *(int*)a;
		alkd((global::std.abl*)((int*)_Location + 1), (global::std.abl*)((int*)a + 1));
		return _Location;
	}

	internal unsafe static global::viz.Entity** uvd(global::viz.Entity** _Val)
	{
		return _Val;
	}

	internal unsafe static global::std.cyd* uve(global::std.cyd* a, global::std.cyd* A_0)
	{
		*(int*)a = *(int*)A_0;
		alkd((global::std.abl*)((int*)a + 1), (global::std.abl*)((int*)A_0 + 1));
		return a;
	}

	internal unsafe static global::std.dan* uvf(global::std.dan* _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint* uvg(uint* _Val)
	{
		return _Val;
	}

	internal unsafe static void uvh(uint* _Left, uint* _Right)
	{
		uint num = (uint)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)num;
	}

	/// <summary>
	/// Cleanup for an unfinished uint reallocation. It frees the recorded block using word 2 as its
	/// element count and has nothing to destroy.
	/// </summary>
	internal unsafe static void uvi(global::std.cli._Reallocation_guard2* a)
	{
		if (*((int*)a + 1) != 0)
		{
			kzo((void*)(*((int*)a + 1)), (uint)(*((int*)a + 2) << 2));
		}
	}

	/// <summary>
	/// Same 1.5x growth rule for the uint array, capped at 1073741823 elements.
	/// </summary>
	internal unsafe static uint uvj(global::std.cli* a, uint _Newsize)
	{
		uint num = (uint)((*((int*)a + 2) - *(int*)a) >> 2);
		if (num > 1073741823 - (num >> 1))
		{
			return 1073741823u;
		}
		uint num2 = (num >> 1) + num;
		uint num3;
		if (num2 >= _Newsize)
		{
			num3 = num2;
		}
		else
		{
			num3 = _Newsize;
		}
		return num3;
	}

	internal unsafe static void uvk(global::std.cli* a, uint* A_0, uint* A_1)
	{
	}

	/// <summary>
	/// Installs a new uint buffer. The old block is freed using its full capacity, and then last =
	/// newvec + newsize*4 and end = newvec + newcapacity*4.
	/// </summary>
	internal unsafe static void uvl(global::std.cli* a, uint* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		int* last = (int*)a + 1;
		if (*(int*)a != 0)
		{
			kzo((void*)(*(int*)a), (uint)((*((int*)a + 2) - *(int*)a) >> 2 << 2));
		}
		*(int*)a = (int)_Newvec;
		*last = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*((int*)a + 2) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	internal unsafe static uint* uvm(uint** _It)
	{
		return (uint*)(*(int*)_It);
	}

	internal unsafe static void uvn(uint** _Val, int* _Off)
	{
	}

	internal unsafe static uint* uvo(uint** _Val)
	{
		return (uint*)(*(int*)_Val);
	}

	internal unsafe static uint** uvq(uint** _Arg)
	{
		return _Arg;
	}

	internal unsafe static global::std.dds* uvt(global::std.dds* a, uint* _Dest, global::std.dab* _Al_)
	{
		*(int*)a = (int)_Dest;
		*((int*)a + 1) = (int)_Dest;
		*((int*)a + 2) = (int)_Al_;
		return a;
	}

	internal unsafe static void uvu(global::std.dds* a)
	{
	}

	internal unsafe static uint* uvv(uint* _Location, uint* a)
	{
		*(int*)_Location = *(int*)a;
		return _Location;
	}

	internal unsafe static void uvw(global::std.dab* __unnamed000, uint* _Ptr, uint* a)
	{
		*(int*)_Ptr = *(int*)a;
	}

	internal unsafe static uint* uvx(uint* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Commits the uint range the same way as usb.
	/// </summary>
	internal unsafe static uint* uvz(global::std.dds* a)
	{
		*(int*)a = *((int*)a + 1);
		return (uint*)(*((int*)a + 1));
	}

	/// <summary>
	/// Copies [_First, _Last) to _Dest and returns the end of the copy. For 5 elements, that is
	/// _Dest + 20 bytes.
	/// </summary>
	internal unsafe static uint* uwa(uint* _First, uint* _Last, uint* _Dest, global::std.dab* _Al)
	{
		uvs(_First, _Last, _Dest);
		return (uint*)(((nint)_Last - (nint)_First >> 2) * 4 + (nint)_Dest);
	}

	internal unsafe static uint* uwb(global::std.dab* a, uint _Count)
	{
		if (_Count > 1073741823)
		{
			kwe();
		}
		uint num = _Count << 2;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (uint*)ptr;
	}

	internal unsafe static uint* uwc(global::std.dab* _Al, uint* _Count)
	{
		return uwb(_Al, (uint)(*(int*)_Count));
	}

	internal unsafe static uint* uwd(uint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint uwf(global::std.dab* A_0)
	{
		return 1073741823u;
	}

	internal unsafe static global::std.dab* uwg(global::std.dac* a)
	{
		return (global::std.dab*)a;
	}

	internal unsafe static global::std.dab* uwh(global::std.cli* a)
	{
		return (global::std.dab*)a;
	}

	internal unsafe static uint uwi(global::std.cli* a)
	{
		return 1073741823u;
	}

	internal unsafe static uint uwj(global::std.cli* a)
	{
		return (uint)((*((int*)a + 2) - *(int*)a) >> 2);
	}

	internal unsafe static uint* uwk(uint* _Val)
	{
		return _Val;
	}

	internal unsafe static global::std.dab* uwl(global::std.dab* a)
	{
		return a;
	}

	internal unsafe static global::std.coc* upr(global::std.coc* a)
	{
		*(int*)a = 0;
		*((int*)a + 1) = 0;
		*((int*)a + 2) = 0;
		return a;
	}

	internal unsafe static global::std.dac* uwm(global::std.dac* a, global::std._Zero_then_variadic_args_t __unnamed001)
	{
		*(int*)a = 0;
		*((int*)a + 1) = 0;
		*((int*)a + 2) = 0;
		return a;
	}

	internal unsafe static global::std.cli* ugv(global::std.cli* a)
	{
		*(int*)a = 0;
		*((int*)a + 1) = 0;
		*((int*)a + 2) = 0;
		return a;
	}

	internal unsafe static global::std.dab* alpa(global::std.dac* a)
	{
		return (global::std.dab*)a;
	}

	internal unsafe static global::std.dab* alpb(global::std.cli* a)
	{
		return (global::std.dab*)a;
	}

	internal unsafe static void uwo(uint* _First, uint* _Last, global::std.dab* _Al)
	{
	}

	internal unsafe static void uwp(global::std.dab* a, uint* _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count << 2);
	}

	/// <summary>
	/// Frees the uint block and zeroes first, last and end. The byte size comes from capacity, (end
	/// - first) rounded down to a multiple of 4.
	/// </summary>
	internal unsafe static void uwq(global::std.cli* a)
	{
		if (*(int*)a != 0)
		{
			kzo((void*)(*(int*)a), (uint)((*((int*)a + 2) - *(int*)a) >> 2 << 2));
			*(int*)a = 0;
			*((int*)a + 1) = 0;
			*((int*)a + 2) = 0;
		}
	}

	internal unsafe static void uwr(global::std.cli* a)
	{
		if (*(int*)a != 0)
		{
			kzo((void*)(*(int*)a), (uint)((*((int*)a + 2) - *(int*)a) >> 2 << 2));
			*(int*)a = 0;
			*((int*)a + 1) = 0;
			*((int*)a + 2) = 0;
		}
	}

	internal unsafe static char* uws(global::std.mw* a)
	{
		return (char*)(*(int*)a);
	}

	internal unsafe static uint uwt(global::std.mw* a)
	{
		return *((uint*)a + 1);
	}

	/// <summary>
	/// Element count, (last - first) / 4, as opposed to uwj, which returns capacity.
	/// </summary>
	internal unsafe static uint uwu(global::std.cli* a)
	{
		return (uint)((*((int*)a + 1) - *(int*)a) >> 2);
	}

	internal unsafe static uint* uwv(uint* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static uint* uww(global::std.cli* a)
	{
		return (uint*)(*(int*)a);
	}

	/// <summary>
	/// The GridAxis stores its axis type in word 1, its GridLine array at word 8, the enabled flag
	/// in the low byte of word 11, the label type in word 12, the thickness as a float in word 13
	/// and the stroke pattern in word 14.
	/// </summary>
	internal unsafe static global::viz.AxisType uwx(global::viz.GridAxis* a)
	{
		return (global::viz.AxisType)(*((int*)a + 1));
	}

	internal unsafe static global::std.op* uwy(global::viz.GridAxis* a)
	{
		return (global::std.op*)((int*)a + 2);
	}

	internal unsafe static global::std.deg* uxa(global::viz.GridAxis* a)
	{
		return (global::std.deg*)((int*)a + 8);
	}

	/// <summary>
	/// Clears the axis's GridLine array, which sits at words 8 to 10. It does the same as uxu.
	/// </summary>
	internal unsafe static void uxb(global::viz.GridAxis* a)
	{
		if (*((int*)a + 8) != *((int*)a + 8 + 1))
		{
			int num = *((int*)a + 8 + 1);
			global::std.are* ptr2 = (global::std.are*)(*((int*)a + 8));
			if ((nint)ptr2 != (nint)(uint)num)
			{
				do
				{
					uzg(ptr2, 0u);
					ptr2 = (global::std.are*)((int*)ptr2 + 1);
				}
				while ((nint)ptr2 != (nint)(uint)num);
			}
			*((int*)a + 8 + 1) = *((int*)a + 8);
		}
	}

	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool uxc(global::viz.GridAxis* a)
	{
		return *(byte*)((int*)a + 11) != 0;
	}

	/// <summary>
	/// Stores exactly 0 or 1, whatever byte value the bool arrived as.
	/// </summary>
	internal unsafe static void uxd(global::viz.GridAxis* a, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool isEnabled)
	{
		*(byte*)((int*)a + 11) = ((!isEnabled) ? ((byte)0) : ((byte)1));
	}

	internal unsafe static global::viz.GridLineLabelType uxe(global::viz.GridAxis* a)
	{
		return (global::viz.GridLineLabelType)(*((int*)a + 12));
	}

	internal unsafe static void uxf(global::viz.GridAxis* a, global::viz.GridLineLabelType type)
	{
		*(int*)((int*)a + 12) = ((int)type);
	}

	internal unsafe static float uxg(global::viz.GridAxis* a)
	{
		return *(float*)((int*)a + 13);
	}

	/// <summary>
	/// The value is stored as given, with no range check.
	/// </summary>
	internal unsafe static void uxh(global::viz.GridAxis* a, float thickness)
	{
		*(float*)((int*)a + 13) = thickness;
	}

	internal unsafe static global::viz.StrokePattern uxi(global::viz.GridAxis* a)
	{
		return (global::viz.StrokePattern)(*((int*)a + 14));
	}

	internal unsafe static void uxj(global::viz.GridAxis* a, global::viz.StrokePattern pattern)
	{
		*(int*)((int*)a + 14) = ((int)pattern);
	}

	internal unsafe static global::viz.rc* uxk(global::viz.GridAxis* a)
	{
		return (global::viz.rc*)((int*)a + 15);
	}

	internal unsafe static global::viz.rc* uxm(global::viz.GridAxis* a)
	{
		return (global::viz.rc*)((int*)a + 19);
	}

	internal unsafe static bool* uxo(global::std.deh* _Tuple)
	{
		return (bool*)((int*)_Tuple + 1);
	}

	internal unsafe static float* uxp(global::std.deh* _Tuple)
	{
		return (float*)_Tuple;
	}

	internal unsafe static global::std.are* uxq(global::std.deg* a, global::std.are* b)
	{
		return uya(a, b);
	}

	internal unsafe static global::std.deg* uxr(global::std.deg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static global::std.are* uxs(global::std.deg* a)
	{
		return (global::std.are*)(*((int*)a + 1));
	}

	internal unsafe static global::std.are* uxt(global::std.deg* a)
	{
		return *(global::std.are**)a;
	}

	/// <summary>
	/// Clears the GridLine array. Each owned line is destroyed, then last is reset to first.
	/// Capacity and the block are kept.
	/// </summary>
	internal unsafe static void uxu(global::std.deg* a)
	{
		if (*(int*)a != *((int*)a + 1))
		{
			int num = *((int*)a + 1);
			global::std.are* ptr2 = (global::std.are*)(*(int*)a);
			if ((nint)ptr2 != (nint)(uint)num)
			{
				do
				{
					uzg(ptr2, 0u);
					ptr2 = (global::std.are*)((int*)ptr2 + 1);
				}
				while ((nint)ptr2 != (nint)(uint)num);
			}
			*((int*)a + 1) = *(int*)a;
		}
	}

	internal unsafe static void uxv(global::std.deg* a)
	{
		uyh(a);
	}

	internal unsafe static global::std.deg* uxw(global::std.deg* a)
	{
		*(int*)a = 0;
		*((int*)a + 1) = 0;
		*((int*)a + 2) = 0;
		return a;
	}

	internal unsafe static global::viz.GridLine* uxx(global::std.are* a)
	{
		return (global::viz.GridLine*)(*(int*)a);
	}

	internal unsafe static void uxy(global::std.are* a)
	{
		if (*(int*)a != 0)
		{
			global::viz.GridLine* gridLine = (global::viz.GridLine*)(*(int*)a);
			if (gridLine != null)
			{
				akgu(gridLine);
				delete(gridLine, 32u);
			}
		}
	}

	internal unsafe static global::std.are* uxz(global::std.are* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Appends by moving b's GridLine in. If last has not reached end, the slot at last is filled
	/// and last advances by 4 bytes. Otherwise uyl receives the current last as the insertion
	/// point. The returned pointer is the slot that was filled.
	/// </summary>
	internal unsafe static global::std.are* uya(global::std.deg* a, global::std.are* b)
	{
		if (*((int*)a + 1) != *((int*)a + 2))
		{
			uys((global::std.are*)(*((int*)a + 1)), b);
			int num = *((int*)a + 1);
			*((int*)a + 1) = *((int*)a + 1) + 4;
			return (global::std.are*)num;
		}
		int num2 = *((int*)a + 1);
		return uyl(a, (global::std.are*)num2, b);
	}

	internal unsafe static global::std.are* uyb(global::std.are* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void uyc(global::std.are* _First, global::std.are* _Last, global::std.del* _Al)
	{
		if (_First != _Last)
		{
			do
			{
				uzg(_First, 0u);
				_First = (global::std.are*)((int*)_First + 1);
			}
			while (_First != _Last);
		}
	}

	internal unsafe static global::std.dem* uyd(global::std.dem* a, global::std._Zero_then_variadic_args_t __unnamed000)
	{
		*(int*)a = 0;
		*((int*)a + 1) = 0;
		*((int*)a + 2) = 0;
		return a;
	}

	internal unsafe static global::std.deo* uyf(global::std.den* a)
	{
		return (global::std.deo*)a;
	}

	internal unsafe static global::std.del* uyg(global::std.deg* a)
	{
		return (global::std.del*)a;
	}

	/// <summary>
	/// Full teardown: destroys each owned GridLine, frees the block using its capacity in bytes,
	/// and zeroes all three words. A second call finds first at zero and does nothing.
	/// </summary>
	internal unsafe static void uyh(global::std.deg* a)
	{
		if (*(int*)a != 0)
		{
			global::std.are* end = (global::std.are*)(*((int*)a + 1));
			global::std.are* ptr2 = (global::std.are*)(*(int*)a);
			if (ptr2 != end)
			{
				do
				{
					uzg(ptr2, 0u);
					ptr2 = (global::std.are*)((int*)ptr2 + 1);
				}
				while (ptr2 != end);
			}
			kzo((void*)(*(int*)a), (uint)((*((int*)a + 2) - *(int*)a) >> 2 << 2));
			*(int*)a = 0;
			*((int*)a + 1) = 0;
			*((int*)a + 2) = 0;
		}
	}

	internal unsafe static void uyi(global::std.deo* a, global::viz.GridLine* _Ptr)
	{
		if (_Ptr != null)
		{
			akgu(_Ptr);
			delete(_Ptr, 32u);
		}
	}

	/// <summary>
	/// akgu always runs. The 32-byte GridLine memory is freed only when bit 0 of A_0 is set.
	/// </summary>
	internal unsafe static void* uyj(global::viz.GridLine* a, uint A_0)
	{
		akgu(a);
		if ((A_0 & 1) != 0)
		{
			delete(a, 32u);
		}
		return a;
	}

	/// <summary>
	/// Unlike uya, this never checks last against end. The caller must already know there is room
	/// for one more slot.
	/// </summary>
	internal unsafe static global::std.are* uyk(global::std.deg* a, global::std.are* b)
	{
		uys((global::std.are*)(*((int*)a + 1)), b);
		int num = *((int*)a + 1);
		*((int*)a + 1) = *((int*)a + 1) + 4;
		return (global::std.are*)num;
	}

	internal unsafe static global::std.are* uym(global::std.are* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Destroys a single slot without freeing the slot's own memory.
	/// </summary>
	internal unsafe static void uyn(global::std.del* __unnamed000, global::std.are* _Ptr)
	{
		uzg(_Ptr, 0u);
	}

	internal unsafe static global::std.del* uyo(global::std.dem* a)
	{
		return (global::std.del*)a;
	}

	internal unsafe static global::std.deq* uyp(global::std.deq* a)
	{
		*(int*)a = 0;
		*((int*)a + 1) = 0;
		*((int*)a + 2) = 0;
		return a;
	}

	internal unsafe static void uyq(global::std.del* a, global::std.are* _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count << 2);
	}

	internal unsafe static global::std.del* uyr(global::std.del* a)
	{
		return a;
	}

	/// <summary>
	/// Transfers ownership by zeroing the source before storing into the target, so exactly one
	/// slot holds the GridLine and destroying the source later frees nothing.
	/// </summary>
	internal unsafe static void uys(global::std.are* _Obj, global::std.are* a)
	{
		global::viz.GridLine* value = (global::viz.GridLine*)(*(int*)a);
		*(int*)a = 0;
		*(int*)_Obj = (int)value;
	}

	internal unsafe static global::std.are* uyt(global::std.del* _Al, uint* _Count)
	{
		return uzp(_Al, (uint)(*(int*)_Count));
	}

	internal unsafe static void uyu(global::std.del* __unnamed000, global::std.are* _Ptr, global::std.are* a)
	{
		global::viz.GridLine* value = (global::viz.GridLine*)(*(int*)a);
		*(int*)a = 0;
		*(int*)_Ptr = (int)value;
	}

	internal unsafe static global::std.are* uyv(global::std.are** _It)
	{
		return (global::std.are*)(*(int*)_It);
	}

	internal unsafe static void uyx(global::std.are* _Location)
	{
		uzg(_Location, 0u);
	}

	/// <summary>
	/// Cleanup for a reallocation that did not complete. If a new block was recorded in word 1, the
	/// slots already filled in [word 3, word 4) are destroyed and the block is freed with word 2 as
	/// its capacity in elements.
	/// </summary>
	internal unsafe static void uyy(global::std.deg._Reallocation_guard2* a)
	{
		if (*((int*)a + 1) != 0)
		{
			global::std.are* end = (global::std.are*)(*((int*)a + 4));
			global::std.are* ptr2 = (global::std.are*)(*((int*)a + 3));
			if (ptr2 != end)
			{
				do
				{
					uzg(ptr2, 0u);
					ptr2 = (global::std.are*)((int*)ptr2 + 1);
				}
				while (ptr2 != end);
			}
			kzo((void*)(*((int*)a + 1)), (uint)(*((int*)a + 2) << 2));
		}
	}

	internal unsafe static void uyz(global::std.deg* a, global::std.are* A_0, global::std.are* A_1)
	{
	}

	/// <summary>
	/// Installs a new buffer. Every GridLine still owned by the old range is destroyed and the old
	/// block freed first, and only then are first, last and end rewritten. With newsize 3 and
	/// newcapacity 6, last is newvec+12 bytes and end is newvec+24.
	/// </summary>
	internal unsafe static void uzb(global::std.deg* a, global::std.are* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)a != 0)
		{
			global::std.are* end = (global::std.are*)(*((int*)a + 1));
			global::std.are* ptr2 = (global::std.are*)(*(int*)a);
			if (ptr2 != end)
			{
				do
				{
					uzg(ptr2, 0u);
					ptr2 = (global::std.are*)((int*)ptr2 + 1);
				}
				while (ptr2 != end);
			}
			kzo((void*)(*(int*)a), (uint)((*((int*)a + 2) - *(int*)a) >> 2 << 2));
		}
		*(int*)a = (int)_Newvec;
		*((int*)a + 1) = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*((int*)a + 2) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	/// <summary>
	/// Computes the next capacity for the GridLine array: 1.5 times the current capacity, or the
	/// requested size if that is larger. For capacity 10, a request for 12 gives 15 and a request
	/// for 20 gives 20. Testing against the maximum before adding keeps num + num/2 from wrapping.
	/// </summary>
	internal unsafe static uint uzc(global::std.deg* a, uint _Newsize)
	{
		uint num = (uint)((*((int*)a + 2) - *(int*)a) >> 2);
		if (num > 1073741823 - (num >> 1))
		{
			return 1073741823u;
		}
		uint num2 = (num >> 1) + num;
		uint num3;
		if (num2 >= _Newsize)
		{
			num3 = num2;
		}
		else
		{
			num3 = _Newsize;
		}
		return num3;
	}

	internal unsafe static uint uzd(global::std.deg* a)
	{
		return (uint)((*((int*)a + 2) - *(int*)a) >> 2);
	}

	internal unsafe static uint uze(global::std.deg* a)
	{
		return 1073741823u;
	}

	internal unsafe static global::std.del* alpc(global::std.deg* a)
	{
		return (global::std.del*)a;
	}

	internal unsafe static global::std.del* alpd(global::std.dem* a)
	{
		return (global::std.del*)a;
	}

	internal unsafe static uint uzf(global::std.del* A_0)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Destroys one owning slot: a non-null GridLine gets akgu and then a 32-byte delete. Bit 0 of
	/// A_0 also frees the 4-byte slot itself. Loops pass 0 because the slots live inside a larger
	/// buffer.
	/// </summary>
	internal unsafe static void* uzg(global::std.are* a, uint A_0)
	{
		if (*(int*)a != 0)
		{
			global::viz.GridLine* gridLine = (global::viz.GridLine*)(*(int*)a);
			if (gridLine != null)
			{
				akgu(gridLine);
				delete(gridLine, 32u);
			}
		}
		if ((A_0 & 1) != 0)
		{
			delete(a, 4u);
		}
		return a;
	}

	internal unsafe static global::std.are* uzh(global::std.are* a, global::std.are* _Right)
	{
		global::viz.GridLine* value = (global::viz.GridLine*)(*(int*)_Right);
		*(int*)_Right = 0;
		*(int*)a = (int)value;
		return a;
	}

	internal unsafe static global::std.are* uzi(global::std.are* _Val)
	{
		return _Val;
	}

	internal unsafe static global::std.are* uzj(global::std.are* _Location, global::std.are* a)
	{
		global::viz.GridLine* value = (global::viz.GridLine*)(*(int*)a);
		*(int*)a = 0;
		*(int*)_Location = (int)value;
		return _Location;
	}

	internal unsafe static global::std.are* uzk(global::std.are* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Commits the filled range by moving the start up to the current end, so a later uzn destroys
	/// nothing. Returns that end.
	/// </summary>
	internal unsafe static global::std.are* uzm(global::std.der* a)
	{
		*(int*)a = *((int*)a + 1);
		return (global::std.are*)(*((int*)a + 1));
	}

	/// <summary>
	/// Destroys the GridLine slots in [word 0, word 1). This range is empty after uzm.
	/// </summary>
	internal unsafe static void uzn(global::std.der* a)
	{
		global::std.are* end = (global::std.are*)(*((int*)a + 1));
		global::std.are* ptr2 = (global::std.are*)(*(int*)a);
		if (ptr2 != end)
		{
			do
			{
				uzg(ptr2, 0u);
				ptr2 = (global::std.are*)((int*)ptr2 + 1);
			}
			while (ptr2 != end);
		}
	}

	/// <summary>
	/// Records the start of a range being filled. Both words begin at _Dest, and the allocator is
	/// kept in word 2. If filling stops early, uzn destroys only the slots between them.
	/// </summary>
	internal unsafe static global::std.der* uzo(global::std.der* a, global::std.are* _Dest, global::std.del* _Al_)
	{
		*(int*)a = (int)_Dest;
		*((int*)a + 1) = (int)_Dest;
		*((int*)a + 2) = (int)_Al_;
		return a;
	}

	/// <summary>
	/// The count limit keeps count*4 within 32 bits: 1073741823*4 = 4294967292. A zero count yields
	/// null. Blocks of 4096 bytes or more go through kvr, and smaller ones through new.
	/// </summary>
	internal unsafe static global::std.are* uzp(global::std.del* a, uint _Count)
	{
		if (_Count > 1073741823)
		{
			kwe();
		}
		uint num = _Count << 2;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (global::std.are*)ptr;
	}

	internal unsafe static global::std.deo* uzq(global::std.deo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static global::std.den* uzr(global::std.den* a, global::std._One_then_variadic_args_t __unnamed000, global::std.deo* _Val1, global::viz.GridLine** b)
	{
		*(int*)a = *(int*)b;
		return a;
	}

	/// <summary>
	/// Releases ownership: the GridLine pointer is returned to the caller and the slot is left
	/// null, so destroying the slot afterwards frees nothing.
	/// </summary>
	internal unsafe static global::viz.GridLine* uzs(global::std.are* a)
	{
		int result = *(int*)a;
		*(int*)a = 0;
		return (global::viz.GridLine*)result;
	}

	internal unsafe static global::std.deo* uzt(global::std.are* a)
	{
		return (global::std.deo*)a;
	}

	internal unsafe static global::viz.GridLine** uzu(global::viz.GridLine** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the new value and returns the old one. The caller becomes responsible for the old
	/// GridLine.
	/// </summary>
	internal unsafe static global::viz.GridLine* uzv(global::viz.GridLine** _Val, void** _New_val)
	{
		int result = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (global::viz.GridLine*)result;
	}

	internal unsafe static int uzw(global::viz.GridLine* a)
	{
		return *(int*)a;
	}
}
