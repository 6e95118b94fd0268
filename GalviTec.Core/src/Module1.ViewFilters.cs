/*
 * Collects static helpers that work on raw pointers into native view, filter-command, container
 * and hash-table memory. The four extern declarations build filter commands in storage the caller
 * supplies; the ConstructAt and ConstructInPlace overloads first dereference their core, view and
 * filter arguments and then call them. The other members read or write fixed fields and byte
 * offsets of a view, turn the Windows Forms modifier-key state into viz.ModifierKeyFlag bits, and
 * manage containers held as first/last/end pointers, first/last pairs, single-pointer holders and
 * hash tables. Container helpers expect Construct to run first, so the pointers start null.
 * Destroy and Tidy release the block and null the pointers.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{

	/// <summary>
	/// The four extern methods have no managed body: MethodImplOptions.Unmanaged marks them as
	/// implemented in native code, and PreserveSig passes the native return value through
	/// unchanged. SuppressUnmanagedCodeSecurity skips the runtime's permission stack walk on each
	/// call. Each takes the storage to build into as its first argument, plus the core and the
	/// view. This one also takes the section container by pointer; the node variant takes std.ra by
	/// pointer, while the measure and note variants take their filter by value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal extern static unsafe viz.ViewSectionFilterCommand* CreateViewSectionFilterCommand(viz.ViewSectionFilterCommand* command, viz.Core* core, viz.View* view, std.rb* sections);

	[SuppressUnmanagedCodeSecurity]
	[MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal extern static unsafe viz.ViewNodeFilterCommand* CreateViewNodeFilterCommand(viz.ViewNodeFilterCommand* command, viz.Core* core, viz.View* view, std.ra* nodes);

	[SuppressUnmanagedCodeSecurity]
	[MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal extern static unsafe viz.ViewMeasureFilterCommand* CreateViewMeasureFilterCommand(viz.ViewMeasureFilterCommand* command, viz.Core* core, viz.View* view, viz.MeasureFilter filter);

	[SuppressUnmanagedCodeSecurity]
	[MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal extern static unsafe viz.ViewNoteFilterCommand* CreateViewNoteFilterCommand(viz.ViewNoteFilterCommand* command, viz.Core* core, viz.View* view, viz.NoteFilter filter);

	/// <summary>
	/// Treats the single byte at offset 360 inside the view as a flag: any nonzero value reads as
	/// true. SetOnMouseMoveAction writes the same byte as a C# bool, so only 0 or 1 is stored
	/// there.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsOnMouseMoveAction(viz.View* view)
	{
		return *(byte*)((byte*)view + 360) != 0;
	}

	internal static unsafe void SetOnMouseMoveAction(viz.View* view, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
	{
		*(bool*)((byte*)view + 360) = isEnabled;
	}

	/// <summary>
	/// Same pattern as the move-action flag, one byte further on at offset 361. Getter and setter
	/// must keep using the same offset, or the two will disagree.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsMouseMiddleButtonDown(viz.View* view)
	{
		return *(byte*)((byte*)view + 361) != 0;
	}

	internal static unsafe void SetMouseMiddleButtonDown(viz.View* view, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
	{
		*(bool*)((byte*)view + 361) = isEnabled;
	}

	/// <summary>
	/// The storeys container counts as non-empty when its first and last pointers differ. A
	/// container that was never allocated has both pointers null and so reports false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasStoreys(viz.View* view)
	{
		return view->P22C_storeys.P_Myfirst != view->P22C_storeys.P_Mylast;
	}

	internal static unsafe viz.NoteFilter GetNoteFilter(viz.View* view)
	{
		return view->P23C_noteFilter;
	}

	internal static unsafe viz.MeasureFilter GetMeasureFilter(viz.View* view)
	{
		return view->P240_measureFilter;
	}

	/// <summary>
	/// Returns the address of the options field inside the view rather than a copy, so writes
	/// through it change the view directly. The pointer is valid only as long as the view is.
	/// </summary>
	internal static unsafe std.op* GetOptions(viz.View* view)
	{
		return (std.op*)&view->P260_options;
	}

	/// <summary>
	/// Reads the live keyboard state from Control.ModifierKeys and builds the flag one bit at a
	/// time. Control sets the starting value, then Shift and Alt are OR-ed in. For example, holding
	/// Ctrl+Alt gives Control | Alt with Shift clear, and holding no modifiers returns 0.
	/// </summary>
	internal static viz.ModifierKeyFlag GetModifierKeys()
	{
		viz.ModifierKeyFlag result = 0;
		System.Windows.Forms.Keys modifierKeys = System.Windows.Forms.Control.ModifierKeys;
		result = (modifierKeys & System.Windows.Forms.Keys.Control) != 0 ? viz.ModifierKeyFlag.Control : 0;
		
		if ((modifierKeys & System.Windows.Forms.Keys.Shift) != 0)
		{
			result |= viz.ModifierKeyFlag.Shift;
		}

		if ((modifierKeys & System.Windows.Forms.Keys.Alt) != 0)
		{
			result |= viz.ModifierKeyFlag.Alt;
		}

		return result;
	}

	internal static unsafe viz.BackgroundColorItem* GetData(std.gye* _Val)
	{
	    return (viz.BackgroundColorItem*)_Val->P_Myfirst;
	}

	/// <summary>
	/// The element count comes from the byte distance divided by 20, the size of one
	/// BackgroundColorItem here. A span of 60 bytes gives 3 items; an empty or null container gives
	/// 0.
	/// </summary>
	internal static unsafe uint GetSize(std.gye* _Val)
	{
		return (uint)(((byte*)_Val->P_Mylast - (byte*)_Val->P_Myfirst) / 20);
	}

	/// <summary>
	/// These Destroy overloads only reinterpret the pointer as the type the helper expects (gyf as
	/// gyq, sr as ua, gyg as gyr) and forward it. They rely on both types sharing one layout.
	/// </summary>
	internal static unsafe void Destroy(std.gyf* self)
	{
		aidj((std.gyq*)self);
	}

	internal static unsafe void Destroy(std.sr* self)
	{
		aidf((std.ua*)self);
	}

	internal static unsafe void Destroy(std.gyg* self)
	{
		aidm((std.gyr*)self);
	}

	/// <summary>
	/// Move, Forward, AddressOf and Unfancy overloads all return their argument unchanged. Nothing
	/// is copied or emptied, so the source still owns whatever it held.
	/// </summary>
	internal static unsafe std.rb* Move(std.rb* _Arg)
	{
		return (std.rb*)(_Arg);
	}

	/// <summary>
	/// Combines the flags through their byte values and writes the result back through lhs, which
	/// is then returned for chaining. Any bits above the low byte are lost by the casts.
	/// </summary>
	internal static unsafe viz.ModifierKeyFlag* OrAssign(viz.ModifierKeyFlag* lhs, viz.ModifierKeyFlag rhs)
	{
		*lhs = (viz.ModifierKeyFlag)((byte)*lhs | (byte)rhs);
		return (viz.ModifierKeyFlag*)(lhs);
	}

	/// <summary>
	/// Builds a pointer-and-count view over the container's existing elements without copying them.
	/// For example, a 100-byte span gives P_Mysize 5. The view becomes stale if the container later
	/// reallocates or is destroyed.
	/// </summary>
	internal static unsafe std.gyc* Construct(std.gyc* self, std.gye* _Range)
	{
	    self->P_Myptr = _Range->P_Myfirst;
		self->P_Mysize = (uint)(((byte*)_Range->P_Mylast - (byte*)_Range->P_Myfirst) / 20);
		return (std.gyc*)(self);
	}

	internal static unsafe std.ra* Move(std.ra* _Arg)
	{
		return (std.ra*)(_Arg);
	}

	internal static unsafe void Destroy(std.gyl* self)
	{
		aida((std.gyy*)self);
	}

	internal static unsafe void Destroy(std.gyk* self)
	{
		aidb((std.gyx*)self);
	}

	internal static unsafe void Destroy(std.gyj* self)
	{
		aidd((std.gyw*)self);
	}

	internal static unsafe void Destroy(std.gyi* self)
	{
		aide((std.gyv*)self);
	}

	internal static unsafe void Destroy(std.ua* self)
	{
		aidf(self);
	}

	internal static unsafe void Destroy(std.gyq* self)
	{
        aidj(self);
	}

	/// <summary>
	/// Returns the held pointer cast to a camera; a null holder yields null.
	/// </summary>
	internal static unsafe viz.Camera* GetCamera(std.sq* self)
	{
		return (viz.Camera*)(self->P_Ptr);
	}

	internal static unsafe void Destroy(std.gyr* self)
	{
		aidm(self);
	}

	/// <summary>
	/// When last differs from end there is spare capacity, and the value goes to aiet. Otherwise
	/// aieu receives the current last position as the insertion point. EmplaceBack follows the same
	/// branch but also returns the helper's result.
	/// </summary>
	internal static unsafe void PushBack(std.rb* self, viz.Section** _Val)
	{
		if (self->P_Mylast != self->P_Myend)
		{
			aiet(self, (viz.Section**)_Val);
		}
		else
		{
			aieu(self, self->P_Mylast, (viz.Section**)_Val);
		}
	}

	/// <summary>
	/// Does nothing on a null block, so calling it twice is harmless. The byte count passed to kzo
	/// is the full capacity (end minus first), not just the used part. The shift pair rounds that
	/// count down to a multiple of the 4-byte element size. All three pointers are reset
	/// afterwards, so later Size and PushBack calls see an empty container.
	/// </summary>
	internal static unsafe void Tidy(std.rb* self)
	{
		if (self->P_Myfirst != default)
		{
			kzo(self->P_Myfirst, (uint)(((byte*)self->P_Myend - (byte*)self->P_Myfirst) >> 2 << 2));
			self->P_Myfirst = default;
			self->P_Mylast = default;
			self->P_Myend = default;
		}
	}

	/// <summary>
	/// Every three-pointer container must start with all pointers null. The PushBack, Tidy and
	/// Destroy helpers treat null first as "nothing allocated".
	/// </summary>
	internal static unsafe std.rb* Construct(std.rb* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		self->P_Myend = default;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Empty(std.ra* self)
	{
		return self->P_Myfirst == self->P_Mylast;
	}

	/// <summary>
	/// Reads sr through the ua layout and reports whether its stored pointer is set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasTarget(std.sr* self)
	{
		return ((std.ua*)self)->P_Ptr != default;
	}

	/// <summary>
	/// Shifting the byte distance right by 3 divides by the 8-byte PickTarget size, so 24 bytes
	/// gives 3 targets.
	/// </summary>
	internal static unsafe uint Size(std.gyu* self)
	{
		return (uint)(((byte*)self->P_Mylast - (byte*)self->P_Myfirst) >> 3);
	}

	internal static unsafe viz.PickTarget* End(std.gyu* self)
	{
		return self->P_Mylast;
	}

	internal static unsafe viz.PickTarget* Begin(std.gyu* self)
	{
		return (viz.PickTarget*)self->P_Myfirst;
	}

	/// <summary>
	/// Same release-and-reset as the section container, with capacity rounded to 8-byte elements.
	/// </summary>
	internal static unsafe void Tidy(std.gyu* self)
	{
		if (self->P_Myfirst != default)
		{
			kzo(self->P_Myfirst, (uint)(((byte*)self->P_Myend - (byte*)self->P_Myfirst) >> 3 << 3));
			self->P_Myfirst = default;
			self->P_Mylast = default;
			self->P_Myend = default;
		}
	}

	internal static unsafe uint Size(std.gye* self)
	{
		return (uint)(((byte*)self->P_Mylast - (byte*)self->P_Myfirst) / 20);
	}

	internal static unsafe viz.BackgroundColorItem* Data(std.gye* self)
	{
		return (viz.BackgroundColorItem*)self->P_Myfirst;
	}

	internal static unsafe void PushBack(std.gye* self, viz.BackgroundColorItem* _Val)
	{
		if (self->P_Mylast != self->P_Myend)
		{
			aiew(self, _Val);
		}
		else
		{
			aiex(self, self->P_Mylast, _Val);
		}
	}

	/// <summary>
	/// The capacity in bytes is divided and then multiplied by 20, which drops any partial element
	/// before the block and size go to kzo.
	/// </summary>
	internal static unsafe void Tidy(std.gye* self)
	{
		if (self->P_Myfirst != default)
		{
			kzo(self->P_Myfirst, (uint)(((byte*)self->P_Myend - (byte*)self->P_Myfirst) / 20 * 20));
			self->P_Myfirst = default;
			self->P_Mylast = default;
			self->P_Myend = default;
		}
	}

	internal static unsafe std.gye* Construct(std.gye* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		self->P_Myend = default;
		return self;
	}

	/// <summary>
	/// The two-pointer containers (gyi through gyy) have no end pointer; they start with both
	/// pointers null.
	/// </summary>
	internal static unsafe std.gyi* Construct(std.gyi* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyv* Construct(std.gyv* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyj* Construct(std.gyj* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyw* Construct(std.gyw* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyk* Construct(std.gyk* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyx* Construct(std.gyx* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyl* Construct(std.gyl* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyy* Construct(std.gyy* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		return self;
	}

	internal static unsafe viz.rq* Forward(viz.rq* _Arg)
	{
		return (viz.rq*)(_Arg);
	}

	internal static unsafe viz.NoteFilter* Forward(viz.NoteFilter* _Arg)
	{
		return (viz.NoteFilter*)(_Arg);
	}

	internal static unsafe viz.ViewNoteFilterCommand* AddressOf(viz.ViewNoteFilterCommand* _Val)
	{
		return (viz.ViewNoteFilterCommand*)(_Val);
	}

	internal static unsafe viz.MeasureFilter* Forward(viz.MeasureFilter* _Arg)
	{
		return (viz.MeasureFilter*)(_Arg);
	}

	internal static unsafe viz.ViewMeasureFilterCommand* AddressOf(viz.ViewMeasureFilterCommand* _Val)
	{
		return (viz.ViewMeasureFilterCommand*)(_Val);
	}

	/// <summary>
	/// Byte-wise OR without modifying either operand; Or(Control, Shift) gives both bits set.
	/// </summary>
	internal static viz.ModifierKeyFlag Or(viz.ModifierKeyFlag lhs, viz.ModifierKeyFlag rhs)
	{
		return (viz.ModifierKeyFlag)((byte)lhs | (byte)rhs);
	}

	internal static unsafe std.ra* Forward(std.ra* _Arg)
	{
		return (std.ra*)(_Arg);
	}

	internal static unsafe viz.ViewNodeFilterCommand* AddressOf(viz.ViewNodeFilterCommand* _Val)
	{
		return (viz.ViewNodeFilterCommand*)(_Val);
	}

	internal static unsafe std.rb* Forward(std.rb* _Arg)
	{
		return (std.rb*)(_Arg);
	}

	internal static unsafe viz.ViewSectionFilterCommand* AddressOf(viz.ViewSectionFilterCommand* _Val)
	{
		return (viz.ViewSectionFilterCommand*)(_Val);
	}

	internal static unsafe viz.BackgroundColorItem* AddressOf(viz.BackgroundColorItem* _Val)
	{
		return (viz.BackgroundColorItem*)(_Val);
	}

	internal static unsafe viz.Section** AddressOf(viz.Section** _Val)
	{
		return (viz.Section**)(_Val);
	}

	internal static unsafe void DestroyRange(viz.Section** _First, viz.Section** _Last, std.tr* _Al)
	{
	}

	internal static unsafe viz.Section** Forward(viz.Section** _Arg)
	{
		return (viz.Section**)(_Arg);
	}

	internal static unsafe viz.Section** EmplaceBack(std.rb* self, viz.Section** value)
	{
		if (self->P_Mylast != self->P_Myend)
		{
			return (viz.Section**)aiet(self, (viz.Section**)value);
		}
		else
		{
			return (viz.Section**)aieu(self, self->P_Mylast, (viz.Section**)value);
		}
	}

	/// <summary>
	/// The tag argument is ignored; the three pointers are simply nulled as in the untagged
	/// Construct overloads.
	/// </summary>
	internal static unsafe std.uf* Construct(std.uf* self, std._Zero_then_variadic_args_t tag)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		self->P_Myend = default;
		return (std.uf*)(self);
	}

	internal static unsafe std.sr* Forward(std.sr* _Arg)
	{
		return (std.sr*)(_Arg);
	}

	internal static unsafe std.gyf* Forward(std.gyf* _Arg)
	{
		return (std.gyf*)(_Arg);
	}

	internal static unsafe viz.PickTarget* Unfancy(viz.PickTarget* _Ptr)
	{
		return (viz.PickTarget*)(_Ptr);
	}

	internal static unsafe viz.BackgroundColorItem* Unfancy(viz.BackgroundColorItem* _Ptr)
	{
		return (viz.BackgroundColorItem*)(_Ptr);
	}

	internal static unsafe viz.BackgroundColorItem* Forward(viz.BackgroundColorItem* _Arg)
	{
		return (viz.BackgroundColorItem*)(_Arg);
	}

	internal static unsafe viz.BackgroundColorItem* EmplaceBack(std.gye* self, viz.BackgroundColorItem* value)
	{
		if (self->P_Mylast != self->P_Myend)
		{
			return (viz.BackgroundColorItem*)(aiew(self, (viz.BackgroundColorItem*)(value)));
		}
		else
		{
			return (viz.BackgroundColorItem*)(aiex(self, self->P_Mylast, (viz.BackgroundColorItem*)(value)));
		}
	}

	internal static unsafe std.gzi* Construct(std.gzi* self, std._Zero_then_variadic_args_t tag)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		self->P_Myend = default;
		return (std.gzi*)(self);
	}

	/// <summary>
	/// Takes over the right-hand container's pointers and nulls them on the right. After this, only
	/// self refers to the block, and destroying the emptied source releases nothing. The gyk, gyj
	/// and gyi overloads and the MoveFrom methods follow the same pattern.
	/// </summary>
	internal static unsafe std.gyl* Construct(std.gyl* self, std.gyl* _Right)
	{
		self->P_Mylast = default;
		self->P_Myfirst = _Right->P_Myfirst;
		self->P_Mylast = _Right->P_Mylast;
		_Right->P_Myfirst = default;
		_Right->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyk* Construct(std.gyk* self, std.gyk* _Right)
	{
		self->P_Mylast = default;
		self->P_Myfirst = _Right->P_Myfirst;
		self->P_Mylast = _Right->P_Mylast;
		_Right->P_Myfirst = default;
		_Right->P_Mylast = default;
		return self;
	}

	/// <summary>
	/// Stores the pointer and count as given. The uint count is cast to int, so counts above
	/// int.MaxValue would turn negative.
	/// </summary>
	internal static unsafe std.gzk* Construct(std.gzk* self, viz.BackgroundColorItem* _Data, uint _Size)
	{
		self->P_Data = _Data;
		self->P_Size = (int)(_Size);
		return self;
	}

	internal static unsafe std.gyj* Construct(std.gyj* self, std.gyj* _Right)
	{
		self->P_Mylast = default;
		self->P_Myfirst = _Right->P_Myfirst;
		self->P_Mylast = _Right->P_Mylast;
		_Right->P_Myfirst = default;
		_Right->P_Mylast = default;
		return self;
	}

	internal static unsafe std.gyi* Construct(std.gyi* self, std.gyi* _Right)
	{
		self->P_Mylast = default;
		self->P_Myfirst = _Right->P_Myfirst;
		self->P_Mylast = _Right->P_Mylast;
		_Right->P_Myfirst = default;
		_Right->P_Mylast = default;
		return self;
	}

	/// <summary>
	/// A holder with a null pointer counts as empty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(std.ua* self)
	{
		return self->P_Ptr == default;
	}

	internal static unsafe std.ua* Construct(std.ua* self)
	{
		self->P_Ptr = default;
		return self;
	}

	internal static unsafe std.gyq* Construct(std.gyq* self)
	{
		self->P_Ptr = default;
		return self;
	}

	internal static unsafe std.gyr* Construct(std.gyr* self)
	{
		self->P_Ptr = default;
		return self;
	}

	/// <summary>
	/// These GetAllocator overloads return the container's own address reinterpreted as the
	/// allocator type; no separate allocator object is stored.
	/// </summary>
	internal static unsafe std.tr* GetAllocator(std.rb* self)
	{
		return (std.tr*)(self);
	}

	/// <summary>
	/// Same release as Tidy, so running Destroy after Tidy, or twice, finds a null first pointer
	/// and does nothing.
	/// </summary>
	internal static unsafe void Destroy(std.rb* self)
	{
		if (self->P_Myfirst != default)
		{
			kzo(self->P_Myfirst, (uint)(((byte*)self->P_Myend - (byte*)self->P_Myfirst) >> 2 << 2));
			self->P_Myfirst = default;
			self->P_Mylast = default;
			self->P_Myend = default;
		}
	}

	/// <summary>
	/// Releases a PickTarget block rounded to 8-byte elements, then nulls all three pointers.
	/// </summary>
	internal static unsafe void Destroy(std.gyu* self)
	{
		if (self->P_Myfirst != default)
		{
			kzo(self->P_Myfirst, (uint)(((byte*)self->P_Myend - (byte*)self->P_Myfirst) >> 3 << 3));
			self->P_Myfirst = default;
			self->P_Mylast = default;
			self->P_Myend = default;
		}
	}

	internal static unsafe std.gzj* GetAllocator(std.gye* self)
	{
		return (std.gzj*)(self);
	}

	/// <summary>
	/// Releases a BackgroundColorItem block whose size is rounded to whole 20-byte items.
	/// </summary>
	internal static unsafe void Destroy(std.gye* self)
	{
		if (self->P_Myfirst != default)
		{
			kzo(self->P_Myfirst, (uint)(((byte*)self->P_Myend - (byte*)self->P_Myfirst) / 20 * 20));
			self->P_Myfirst = default;
			self->P_Mylast = default;
			self->P_Myend = default;
		}
	}

	/// <summary>
	/// Dereferences the caller's pointers to core, view and filter and builds the command in _Obj.
	/// The pointer returned by the native call is discarded here; ConstructAt returns it instead.
	/// </summary>
	internal static unsafe void ConstructInPlace(viz.ViewNoteFilterCommand* _Obj, viz.Core** core, viz.View** view, viz.NoteFilter* filter)
	{
		CreateViewNoteFilterCommand(_Obj, *core, *view, (viz.NoteFilter)(*filter));
	}

	internal static unsafe void ConstructInPlace(viz.ViewMeasureFilterCommand* _Obj, viz.Core** core, viz.View** view, viz.MeasureFilter* filter)
	{
		CreateViewMeasureFilterCommand(_Obj, *core, *view, (viz.MeasureFilter)(*filter));
	}

	/// <summary>
	/// The node and section variants pass their container pointer straight through instead of a
	/// copied value.
	/// </summary>
	internal static unsafe void ConstructInPlace(viz.ViewNodeFilterCommand* _Obj, viz.Core** core, viz.View** view, std.ra* nodes)
	{
		CreateViewNodeFilterCommand(_Obj, *core, *view, (std.ra*)(nodes));
	}

	internal static unsafe void ConstructInPlace(viz.ViewSectionFilterCommand* _Obj, viz.Core** core, viz.View** view, std.rb* sections)
	{
		CreateViewSectionFilterCommand(_Obj, *core, *view, (std.rb*)(sections));
	}

	internal static unsafe viz.Section** Move(viz.Section** _Arg)
	{
		return (viz.Section**)(_Arg);
	}

	internal static unsafe viz.BackgroundColorItem* Move(viz.BackgroundColorItem* _Arg)
	{
		return (viz.BackgroundColorItem*)(_Arg);
	}

	internal static unsafe std.gyl* Forward(std.gyl* _Arg)
	{
		return (std.gyl*)(_Arg);
	}

	internal static unsafe void MoveFrom(std.gyy* self, std.gyy* _Right)
	{
		self->P_Myfirst = _Right->P_Myfirst;
		self->P_Mylast = _Right->P_Mylast;
		_Right->P_Myfirst = default;
		_Right->P_Mylast = default;
	}

	internal static unsafe std.gyk* Forward(std.gyk* _Arg)
	{
		return (std.gyk*)(_Arg);
	}

	internal static unsafe void MoveFrom(std.gyx* self, std.gyx* _Right)
	{
		self->P_Myfirst = _Right->P_Myfirst;
		self->P_Mylast = _Right->P_Mylast;
		_Right->P_Myfirst = default;
		_Right->P_Mylast = default;
	}

	internal static unsafe std.gyj* Forward(std.gyj* _Arg)
	{
		return (std.gyj*)(_Arg);
	}

	internal static unsafe void MoveFrom(std.gyw* self, std.gyw* _Right)
	{
		self->P_Myfirst = _Right->P_Myfirst;
		self->P_Mylast = _Right->P_Mylast;
		_Right->P_Myfirst = default;
		_Right->P_Mylast = default;
	}

	internal static unsafe std.gyi* Forward(std.gyi* _Arg)
	{
		return (std.gyi*)(_Arg);
	}

	internal static unsafe void MoveFrom(std.gyv* self, std.gyv* _Right)
	{
		self->P_Myfirst = _Right->P_Myfirst;
		self->P_Mylast = _Right->P_Mylast;
		_Right->P_Myfirst = default;
		_Right->P_Mylast = default;
	}

	internal static unsafe eventpp.internal_.gyh.Node* GetHead(std.gzu* self)
	{
		return self->P_Myhead;
	}

	internal static unsafe void DestroyRange(viz.PickTarget* _First, viz.PickTarget* _Last, std.gzx* _Al)
	{
	}

	internal static unsafe void DestroyRange(viz.BackgroundColorItem* _First, viz.BackgroundColorItem* _Last, std.gzj* _Al)
	{
	}

	/// <summary>
	/// Releases the object only when _Dealloc is true, passing a fixed size of 8 to delete. With
	/// false, nothing happens at all.
	/// </summary>
	internal static unsafe void DeleteThis(std.gzt* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(self, 8);
		}
	}

	/// <summary>
	/// Returns the address of P_Mydata inside the object, not the value stored there.
	/// </summary>
	internal static unsafe void* GetTarget(std.gzt* self)
	{
		return &(self->P_Mydata);
	}

	internal static unsafe void DeleteThis(std.gzs* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(self, 8);
		}
	}

	internal static unsafe void* GetTarget(std.gzs* self)
	{
		return &(self->P_Mydata);
	}

	internal static unsafe void DeleteThis(std.gzr* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(self, (uint)(8));
		}
	}

	internal static unsafe void* GetTarget(std.gzr* self)
	{
		return &(self->P_Mydata);
	}

	internal static unsafe std.tr* GetAllocator(std.uf* self)
	{
		return (std.tr*)(self);
	}

	internal static unsafe std.tq* Construct(std.tq* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		self->P_Myend = default;
		return self;
	}

	/// <summary>
	/// Stores the pointer without checking it or releasing a previous one.
	/// </summary>
	internal static unsafe void SetImpl(std.ua* self, std.aca* _Ptr)
	{
		self->P_Ptr = _Ptr;
	}

	internal static unsafe std.aca* GetImpl(std.ua* self)
	{
		return self->P_Ptr;
	}

	/// <summary>
	/// True when the stored pointer points back at the holder object itself rather than at separate
	/// memory.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLocal(std.ua* self)
	{
		return self->P_Ptr == self;
	}

	internal static unsafe void SetImpl(std.gyq* self, std.gzz* _Ptr)
	{
		self->P_Ptr = _Ptr;
	}

	internal static unsafe std.gzz* GetImpl(std.gyq* self)
	{
		return self->P_Ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLocal(std.gyq* self)
	{
		return self->P_Ptr == self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(std.gyq* self)
	{
		return self->P_Ptr == default;
	}

	internal static unsafe void SetImpl(std.gyr* self, std.gzy* _Ptr)
	{
		self->P_Ptr = _Ptr;
	}

	internal static unsafe std.gzy* GetImpl(std.gyr* self)
	{
		return self->P_Ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLocal(std.gyr* self)
	{
		return self->P_Ptr == self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(std.gyr* self)
	{
		return self->P_Ptr == default;
	}

	/// <summary>
	/// A null head pointer means no head node is present.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasHead(std.gzu* self)
	{
		return (self->P_Myhead != default);
	}

	internal static unsafe void Destroy(std.gzu* self)
	{
		aijt((std.gzm*)self);
	}

	/// <summary>
	/// Byte size is the count shifted left by 2 (4-byte entries), so 5 entries gives 20 bytes.
	/// </summary>
	internal static unsafe void Deallocate(std.tr* self, viz.Section** _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count << 2);
	}

	internal static unsafe std.tr* GetAllocator(std.tr* self)
	{
		return self;
	}

	internal static unsafe std.gzx* GetAllocator(std.gyu* self)
	{
		return (std.gzx*)(self);
	}

	/// <summary>
	/// Each PickTarget is 8 bytes here, so a count of 3 becomes 24 bytes.
	/// </summary>
	internal static unsafe void Deallocate(std.gzx* self, viz.PickTarget* _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count << 3);
	}

	internal static unsafe std.gzj* GetAllocator(std.gzi* self)
	{
		return (std.gzj*)(self);
	}

	internal static unsafe std.gzh* Construct(std.gzh* self)
	{
		self->P_Myfirst = default;
		self->P_Mylast = default;
		self->P_Myend = default;
		return self;
	}

	/// <summary>
	/// The count times 20 bytes per item is computed in uint, so very large counts wrap around.
	/// </summary>
	internal static unsafe void Deallocate(std.gzj* self, viz.BackgroundColorItem* _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count * 20);
	}

	internal static unsafe std.gzj* GetAllocator(std.gzj* self)
	{
		return self;
	}

	internal static unsafe std.gzz* GetCallable(std.gzz* self)
	{
		return self;
	}

	internal static unsafe std.aca* GetCallable(std.aca* self)
	{
		return self;
	}

	internal static unsafe std.gzy* GetCallable(std.gzy* self)
	{
		return self;
	}

	/// <summary>
	/// Copies the filter, view and core out of the caller's pointers before the call. The native
	/// function returns a pointer, which is handed back to the caller.
	/// </summary>
	internal static unsafe viz.ViewNoteFilterCommand* ConstructAt(viz.ViewNoteFilterCommand* _Location, viz.Core** core, viz.View** view, viz.NoteFilter* filter)
	{
		viz.NoteFilter filterValue = *filter;
		viz.View* viewValue = *view;
		viz.Core* coreValue = *core;
		return CreateViewNoteFilterCommand(_Location, coreValue, viewValue, filterValue);
	}

	internal static unsafe viz.ViewMeasureFilterCommand* ConstructAt(viz.ViewMeasureFilterCommand* _Location, viz.Core** core, viz.View** view, viz.MeasureFilter* filter)
	{
		viz.MeasureFilter filterValue = *filter;
		viz.View* viewValue = *view;
		viz.Core* coreValue = *core;
		return CreateViewMeasureFilterCommand(_Location, coreValue, viewValue, filterValue);
	}

	/// <summary>
	/// The node container is passed by pointer, not copied, so it must stay valid for the duration
	/// of the call.
	/// </summary>
	internal static unsafe viz.ViewNodeFilterCommand* ConstructAt(viz.ViewNodeFilterCommand* _Location, viz.Core** core, viz.View** view, std.ra* nodes)
	{
		viz.View* viewValue = *view;
		viz.Core* coreValue = *core;
		return CreateViewNodeFilterCommand(_Location, coreValue, viewValue, (std.ra*)(nodes));
	}

	internal static unsafe viz.ViewSectionFilterCommand* ConstructAt(viz.ViewSectionFilterCommand* _Location, viz.Core** core, viz.View** view, std.rb* sections)
	{
		viz.View* viewValue = *view;
		viz.Core* coreValue = *core;
		return CreateViewSectionFilterCommand(_Location, coreValue, viewValue, (std.rb*)(sections));
	}

	/// <summary>
	/// Stores one Section pointer into the slot; the pointed-to Section itself is not copied.
	/// </summary>
	internal static unsafe void ConstructInPlace(viz.Section** _Obj, viz.Section** value)
	{
		*_Obj = *value;
	}

	/// <summary>
	/// Reads the count through its pointer and passes the value to aimo.
	/// </summary>
	internal static unsafe viz.Section** Allocate(std.tr* _Al, uint* _Count)
	{
		return aimo(_Al, *_Count);
	}

	internal static unsafe viz.Section** Unfancy(viz.Section** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void AllocatorConstruct(std.tr* allocator, viz.Section** _Ptr, viz.Section** value)
	{
		*_Ptr = *value;
	}

	internal static unsafe viz.Section** GetUnwrapped(viz.Section*** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Hands the range to aikv, then returns the position just past the last destination entry.
	/// That position is dest advanced by the source span rounded to 4-byte entries: a 12-byte
	/// source span gives dest plus 12 bytes.
	/// </summary>
	internal static unsafe viz.Section** UninitializedMove(viz.Section** _First, viz.Section** _Last, viz.Section** _Dest, std.tr* _Al)
	{
		aikv(_First, _Last, _Dest);
		return (viz.Section**)((byte*)_Dest + (((byte*)_Last - (byte*)_First) >> 2) * 4);
	}

	internal static unsafe viz.BackgroundColorItem* Allocate(std.gzj* _Al, uint* _Count)
	{
		return aimp(_Al, *_Count);
	}

	internal static unsafe viz.BackgroundColorItem* ToAddress(viz.BackgroundColorItem* _Ptr)
	{
		return (viz.BackgroundColorItem*)(_Ptr);
	}

	internal static unsafe viz.BackgroundColorItem* GetUnwrapped(viz.BackgroundColorItem** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Same as the Section version, but the span is rounded to 20-byte items: a 60-byte source
	/// gives dest plus 60 bytes.
	/// </summary>
	internal static unsafe viz.BackgroundColorItem* UninitializedMove(viz.BackgroundColorItem* _First, viz.BackgroundColorItem* _Last, viz.BackgroundColorItem* _Dest, std.gzj* _Al)
	{
		aikz(_First, _Last, _Dest);
		return (viz.BackgroundColorItem*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 20 * 20);
	}

	/// <summary>
	/// Hashes the key's first four bytes in order, from byte 0 to byte 3. Starting from 0x811C9DC5,
	/// each step XORs in one byte and multiplies by 16777619, with uint arithmetic wrapping past
	/// 2^32. The self parameter is unused, so equal key bytes always give equal hashes.
	/// </summary>
	internal static unsafe uint Hash(std.hac* self, viz.ViewContextMenuEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 0x811C9DC5u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
	}

	internal static unsafe viz.ViewContextMenuEventType* Forward(viz.ViewContextMenuEventType* _Arg)
	{
		return (viz.ViewContextMenuEventType*)(_Arg);
	}

	/// <summary>
	/// Sets only P_Myval2 to the key pointer; other fields keep whatever was in memory.
	/// </summary>
	internal static unsafe std.hae* Construct(std.hae* self, viz.ViewContextMenuEventType* key)
	{
		self->P_Myval2 = key;
		return self;
	}

	/// <summary>
	/// Treats the value's own address as the key, which assumes the key sits at offset 0 of hai.
	/// </summary>
	internal static unsafe viz.ViewContextMenuEventType* ExtractKey(std.hai* _Val)
	{
		return (viz.ViewContextMenuEventType*)(_Val);
	}

	/// <summary>
	/// Construct and ConstructFrom write the same two fields in opposite order; the resulting pair
	/// is identical.
	/// </summary>
	internal static unsafe std.gzw* Construct(std.gzw* self, std.haj** _Val1, bool* _Val2)
	{
		self->First = *_Val1;
		self->Second = *_Val2;
		return (std.gzw*)(self);
	}

	internal static unsafe std.gzw* ConstructFrom(std.gzw* self, std.haj** _Val1, bool* _Val2)
	{
		self->Second = *_Val2;
		self->First = *_Val1;
		return (std.gzw*)(self);
	}

	internal static unsafe viz.ViewContextMenuEventArgs* Forward(viz.ViewContextMenuEventArgs* _Arg)
	{
		return (viz.ViewContextMenuEventArgs*)(_Arg);
	}

	internal static unsafe viz.CameraUpdatedEventArgs* Forward(viz.CameraUpdatedEventArgs* _Arg)
	{
		return (viz.CameraUpdatedEventArgs*)(_Arg);
	}

	internal static unsafe viz.ExternalRenderingEventArgs* Forward(viz.ExternalRenderingEventArgs* _Arg)
	{
		return (viz.ExternalRenderingEventArgs*)(_Arg);
	}

	/// <summary>
	/// Hands the stored pointer to the caller and nulls the field, so this object no longer refers
	/// to it. A second call returns null.
	/// </summary>
	internal static unsafe std.haj* Release(std.hak* self)
	{
		std.haj* result = self->P_Mydata;
		self->P_Mydata = default;
		return result;
	}

	internal static unsafe std.gzx* GetAllocator(std.hal* self)
	{
		return (std.gzx*)(self);
	}

	/// <summary>
	/// The guard passes its pointer and size, shifted by 2 for 4-byte entries, to kzo only when the
	/// pointer is set. A null guard does nothing.
	/// </summary>
	internal static unsafe void Destroy(std.rb._Reallocation_guard2* self)
	{
		if (self->P_Myptr != default)
		{
			kzo(self->P_Myptr, (uint)((self->P_Mysize << 2)));
		}
	}

	internal static unsafe std.hag* GetTraits(std.ham* self)
	{
		return (std.hag*)(self);
	}

	/// <summary>
	/// The count passed on is P_Mylast plus one, the value it will have after one more insertion.
	/// aimj receives that count, and its result goes to aimi.
	/// </summary>
	internal static unsafe void RehashForInsert(std.gzv* self)
	{
		uint _Noelements = (uint)(self->P_Mylast + 1);
		aimi(self, aimj(self, _Noelements));
	}

	/// <summary>
	/// True when the load after one more element exceeds the maximum. For example, with P_Mymaxload
	/// 1.0, P_Mylast 8 and P_Myelems 8, the load is 9/8 = 1.125, so a rehash is required. If
	/// P_Myelems is 0, the float division gives positive infinity, which exceeds any finite
	/// maximum.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CheckRehashRequired(std.gzv* self)
	{
		return self->P_Mymaxload < (float)(uint)(self->P_Mylast + 1) / (float)(uint)(self->P_Myelems);
	}
}
