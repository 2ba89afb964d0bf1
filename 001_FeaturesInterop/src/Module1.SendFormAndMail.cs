/*
 * Builds, copies, resets and frees native records laid out by hand in raw memory: 32-byte records
 * holding an int and a string, 28-byte strings, 84-byte email records made of three strings,
 * 400-byte form records, and growable arrays of these. Construct helpers first put a target string
 * into its empty state and then fill it through blg. A try/finally guards that step, so the slot
 * goes to delete if filling throws. Range helpers walk records by their fixed stride from a first
 * pointer to a last pointer. Other helpers convert managed strings to native ANSI or wide strings,
 * manage BSTR holders, and keep managed objects behind GCHandle values stored as 32-bit words.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

partial class Module1
{
	/// <summary>
	/// Native release routine imported by ordinal, used to free heap string buffers and whole
	/// records.
	/// </summary>
	[DllImport("*", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "#8757")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void delete(void* p0);

	/// <summary>
	/// Constructs a 32-byte record in place at _Ptr from _Val. It copies the leading int, sets the
	/// string at +4 to the empty state (capacity word 15, length word 0, first byte 0) so blg gets
	/// a valid target, then copies _Val's string. A null _Ptr does nothing. flag is set only after
	/// the copy succeeds, so if blg throws, the finally block hands the slot to delete.
	/// </summary>
	internal unsafe static void buc(std.hn* h, std.hc* _Ptr, std.hc* _Val)
	{
		std.hc* _Ptr_1 = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				*(int*)_Ptr = *(int*)_Val;
				// The string member starts 4 bytes into the record, right after the int.
				std.@string* _Ptr2 = (std.@string*)((long)_Ptr + 4L);
				*(int*)((long)_Ptr2 + 20L) = 15;
				*(int*)((long)_Ptr2 + 16L) = 0;
				*(byte*)_Ptr2 = 0;
				blg(_Ptr2, (std.@string*)((long)_Val + 4L));
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Ptr_1, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Constructs an 84-byte email record at _Ptr by passing the member-wise copy to bow. A null
	/// _Ptr is skipped, and a throw from bow leaves flag false, so the slot goes to delete.
	/// </summary>
	internal unsafe static void bud(std.hs* h, SMailMessage.SEmailData* _Ptr, SMailMessage.SEmailData* _Val)
	{
		SMailMessage.SEmailData* _Ptr_ = _Ptr;
		SMailMessage.SEmailData* _Ptr_2 = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				bow(_Ptr, _Val);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Ptr_, (void*)_Ptr_2);
			}
		}
	}

	/// <summary>
	/// Returns its argument unchanged, like several other one-line pass-through helpers here.
	/// </summary>
	internal unsafe static int* bue(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.@string* buf(std.@string* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Initializes a pair record at h from a separate int and string. The int goes to offset 0; the
	/// string at +4 is reset to empty, then filled from _Val2 with position 0 and count
	/// uint.MaxValue, which selects the source from its start with no length limit.
	/// </summary>
	internal unsafe static std.hd* bug(std.hd* h, int* _Val1, std.@string* _Val2)
	{
		*(int*)h = *_Val1;
		std.@string* ptr = (std.@string*)((long)h + 4L);
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
		blg(ptr, _Val2, 0u, uint.MaxValue);
		return h;
	}

	/// <summary>
	/// Copies [_First,_Last) of int-and-string records to _Dest through buz. The tag carries no
	/// data; its type alone picks the overload.
	/// </summary>
	internal unsafe static std.hc* buh(std.gx _First, std.gx _Last, std.hc* _Dest, std.hn* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag;
		return buz(_First, _Last, _Dest, _Al, _Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Same dispatch for 28-byte strings, through bvb.
	/// </summary>
	internal unsafe static std.@string* bui(std.gy _First, std.gy _Last, std.@string* _Dest, std.hp* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag;
		return bvb(_First, _Last, _Dest, _Al, _Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Same dispatch for 84-byte email records, through bvd.
	/// </summary>
	internal unsafe static SMailMessage.SEmailData* buj(std.gz _First, std.gz _Last, SMailMessage.SEmailData* _Dest, std.hs* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag;
		return bvd(_First, _Last, _Dest, _Al, _Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static SMailMessage.SEmailData* buk(SMailMessage.SEmailData* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same guarded construction as bud: bow copies the record, a null _Ptr is skipped, and a throw
	/// sends the slot to delete.
	/// </summary>
	internal unsafe static void bul(std.hs* h, SMailMessage.SEmailData* _Ptr, SMailMessage.SEmailData* _Val)
	{
		SMailMessage.SEmailData* _Ptr_ = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				bow(_Ptr, _Val);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Ptr_, (void*)_Ptr);
			}
		}
	}

	internal unsafe static SMailMessage.SEmailData* bum(SMailMessage.SEmailData* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Always returns true, whatever the two arguments are.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bun(std.en* h, std.en* p)
	{
		return true;
	}

	/// <summary>
	/// Returns a tag that carries no data; callers use only its type.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag buo(std.hc* h, std.hc* p)
	{
		std._Nonscalar_ptr_iterator_tag result;
		return result;
	}

	/// <summary>
	/// Assigns each 32-byte record in [_First,_Last) onto the record at the matching position from
	/// _Dest: the int is copied and the string at +4 is assigned through blg. Returns the position
	/// just past the last record written. Example: two source records at A and A+32 write to D and
	/// D+32 and return D+64. An empty range returns _Dest unchanged.
	/// </summary>
	internal unsafe static std.hc* bts(std.hc* _First, std.hc* _Last, std.hc* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		bool flag = _First != _Last;
		if (flag)
		{
			do
			{
				*(int*)_Dest = *(int*)_First;
				blg((std.@string*)((long)_Dest + 4L), (std.@string*)((long)_First + 4L));
				_Dest = (std.hc*)((long)_Dest + 32L);
				_First = (std.hc*)((long)_First + 32L);
			}
			while (_First != _Last);
		}
		return _Dest;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag bup(SMailMessage.SEmailData* h, SMailMessage.SEmailData* p)
	{
		std._Nonscalar_ptr_iterator_tag result;
		return result;
	}

	/// <summary>
	/// Same walk for 84-byte email records. Each record holds three 28-byte strings at offsets 0,
	/// 28 and 56, and each is copied whole.
	/// </summary>
	internal unsafe static SMailMessage.SEmailData* btt(SMailMessage.SEmailData* _First, SMailMessage.SEmailData* _Last, SMailMessage.SEmailData* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		bool flag = _First != _Last;
		if (flag)
		{
			do
			{
				blg((std.@string*)_Dest, (std.@string*)_First, 0u, uint.MaxValue);
				// The source offset 56 - 28 is just 28, the second string.
				blg((std.@string*)((long)_Dest + 28L), (std.@string*)((long)_First + 56L - 28L), 0u, uint.MaxValue);
				blg((std.@string*)((long)_Dest + 56L), (std.@string*)((long)_First + 56L), 0u, uint.MaxValue);
				_Dest = (SMailMessage.SEmailData*)((long)_Dest + 84L);
				_First = (SMailMessage.SEmailData*)((long)_First + 84L);
			}
			while (_First != _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Forwards the range, destination and allocator to bvh, with an extra 0 argument and a tag.
	/// </summary>
	internal unsafe static std.hc* buq(std.hc* _First, std.hc* _Last, std.hc* _Dest, std.hn* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag;
		return bvh(_First, _Last, _Dest, _Al, 0, _Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Destroys each 32-byte record in [_First,_Last). For the string at +4, a capacity word of 16
	/// or more means the first word points to a heap buffer, which is freed; the string is then
	/// reset to empty. Example: capacity 31 frees its buffer, while capacity 15 keeps its text
	/// inline and frees nothing.
	/// </summary>
	internal unsafe static void btv(std.hc* _First, std.hc* _Last, std.hn* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		bool flag = _First != _Last;
		if (flag)
		{
			do
			{
				std.@string* ptr = (std.@string*)((long)_First + 4L);
				bool flag2 = (uint)(*(int*)((long)ptr + 20L)) >= 16u;
				if (flag2)
				{
					delete((void*)(*(int*)ptr));
				}
				*(int*)((long)ptr + 20L) = 15;
				*(int*)((long)ptr + 16L) = 0;
				*(byte*)ptr = 0;
				_First = (std.hc*)((long)_First + 32L);
			}
			while (_First != _Last);
		}
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag bur(std.@string* h, std.@string* p)
	{
		std._Nonscalar_ptr_iterator_tag result;
		return result;
	}

	/// <summary>
	/// Same reset for a run of bare 28-byte strings. Offset 20 - 4 is the length word at 16.
	/// </summary>
	internal unsafe static void btx(std.@string* _First, std.@string* _Last, std.hp* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		bool flag = _First != _Last;
		if (flag)
		{
			do
			{
				bool flag2 = (uint)(*(int*)((long)_First + 20L)) >= 16u;
				if (flag2)
				{
					delete((void*)(*(int*)_First));
				}
				*(int*)((long)_First + 20L) = 15;
				*(int*)((long)_First + 20L - 4L) = 0;
				*(byte*)_First = 0;
				_First = (std.@string*)((long)_First + 28L);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Forwards the email-record range to bvl, with an extra 0 argument and a tag.
	/// </summary>
	internal unsafe static SMailMessage.SEmailData* bus(SMailMessage.SEmailData* _First, SMailMessage.SEmailData* _Last, SMailMessage.SEmailData* _Dest, std.hs* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag;
		return bvl(_First, _Last, _Dest, _Al, 0, _Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Destroys each 84-byte email record in [_First,_Last) by calling box on it, stepping 84 bytes
	/// at a time.
	/// </summary>
	internal unsafe static void bua(SMailMessage.SEmailData* _First, SMailMessage.SEmailData* _Last, std.hs* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		bool flag = _First != _Last;
		if (flag)
		{
			do
			{
				box(_First);
				_First = (SMailMessage.SEmailData*)((long)_First + 84L);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Copy-constructs a 32-byte record at h from _Right. The int is copied, the string at +4 is
	/// put into the empty state so blg has a valid target, then it is filled from _Right's string.
	/// Returns h.
	/// </summary>
	internal unsafe static std.hc* but(std.hc* h, std.hc* _Right)
	{
		*(int*)h = *(int*)_Right;
		std.@string* ptr = (std.@string*)((long)h + 4L);
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
		blg(ptr, (std.@string*)((long)_Right + 4L));
		return h;
	}

	/// <summary>
	/// Builds an email record at _Ptr via bow with the same null check and failure cleanup as bud,
	/// but takes no allocator argument.
	/// </summary>
	internal unsafe static void buu(SMailMessage.SEmailData* _Ptr, SMailMessage.SEmailData* _Val)
	{
		SMailMessage.SEmailData* _Ptr_ = _Ptr;
		SMailMessage.SEmailData* _Ptr_2 = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				bow(_Ptr, _Val);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Ptr_2, (void*)_Ptr_);
			}
		}
	}

	/// <summary>
	/// Assigns all three strings of email record p onto the existing record h, in offset order 0,
	/// 28, 56, and returns h.
	/// </summary>
	internal unsafe static SMailMessage.SEmailData* buv(SMailMessage.SEmailData* h, SMailMessage.SEmailData* p)
	{
		blg((std.@string*)h, (std.@string*)p, 0u, uint.MaxValue);
		blg((std.@string*)((long)h + 28L), (std.@string*)((long)p + 28L), 0u, uint.MaxValue);
		blg((std.@string*)((long)h + 56L), (std.@string*)((long)p + 56L), 0u, uint.MaxValue);
		return h;
	}

	/// <summary>
	/// Assigns record _Right onto the existing record h. Unlike but, it does not reset h's string
	/// first; it assigns straight into it.
	/// </summary>
	internal unsafe static std.hc* buw(std.hc* h, std.hc* _Right)
	{
		*(int*)h = *(int*)_Right;
		blg((std.@string*)((long)h + 4L), (std.@string*)((long)_Right + 4L));
		return h;
	}

	/// <summary>
	/// Same as bug, except the string copy uses the two-argument blg overload.
	/// </summary>
	internal unsafe static std.hd* bux(std.hd* h, int* _Val1, std.@string* _Val2)
	{
		*(int*)h = *_Val1;
		std.@string* ptr = (std.@string*)((long)h + 4L);
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
		blg(ptr, _Val2);
		return h;
	}

	/// <summary>
	/// Assigns _Right's text to h and returns whatever blg returns.
	/// </summary>
	internal unsafe static std.@string* cws(std.@string* h, std.@string* _Right)
	{
		return blg(h, _Right);
	}

	/// <summary>
	/// Tag-only helpers for the iterator types; the result carries no data.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag buy(std.gx* h, std.hc** p)
	{
		std._Nonscalar_ptr_iterator_tag result;
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag bva(std.gy* h, std.@string** p)
	{
		std._Nonscalar_ptr_iterator_tag result;
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag bvc(std.gz* h, SMailMessage.SEmailData** p)
	{
		std._Nonscalar_ptr_iterator_tag result;
		return result;
	}

	internal unsafe static std.hc* bve(std.hc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static SMailMessage.SEmailData* bvf(SMailMessage.SEmailData* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns null regardless of h.
	/// </summary>
	internal unsafe static std.hc* bvg(std.hc* h)
	{
		return null;
	}

	/// <summary>
	/// Destroys the string inside the 32-byte record at _Pdest. It frees the heap buffer when
	/// capacity is 16 or more, then resets the string to empty. The allocator argument is not used.
	/// </summary>
	internal unsafe static void bvi(std.hn* _Alval, std.hc* _Pdest)
	{
		std.@string* ptr = (std.@string*)((long)_Pdest + 4L);
		bool flag = (uint)(*(int*)((long)ptr + 20L)) >= 16u;
		if (flag)
		{
			delete((void*)(*(int*)ptr));
		}
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
	}

	/// <summary>
	/// Same destroy for a bare string; the allocator argument is not used.
	/// </summary>
	internal unsafe static void bvj(std.hp* _Alval, std.@string* _Pdest)
	{
		bool flag = (uint)(*(int*)((long)_Pdest + 20L)) >= 16u;
		if (flag)
		{
			delete((void*)(*(int*)_Pdest));
		}
		*(int*)((long)_Pdest + 20L) = 15;
		*(int*)((long)_Pdest + 16L) = 0;
		*(byte*)_Pdest = 0;
	}

	/// <summary>
	/// Returns null regardless of h.
	/// </summary>
	internal unsafe static SMailMessage.SEmailData* bvk(SMailMessage.SEmailData* h)
	{
		return null;
	}

	/// <summary>
	/// Destroys the email record through box; the allocator argument is not used.
	/// </summary>
	internal unsafe static void bvm(std.hs* _Alval, SMailMessage.SEmailData* _Pdest)
	{
		box(_Pdest);
	}

	internal unsafe static int* bvn(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* bvo(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.@string* bvp(std.@string* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same string destroy as bvi, for the record at _Ptr.
	/// </summary>
	internal unsafe static void bvq(std.hn* h, std.hc* _Ptr)
	{
		std.@string* ptr = (std.@string*)((long)_Ptr + 4L);
		bool flag = (uint)(*(int*)((long)ptr + 20L)) >= 16u;
		if (flag)
		{
			delete((void*)(*(int*)ptr));
		}
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
	}

	/// <summary>
	/// Same destroy as bvj, for the bare string at _Ptr.
	/// </summary>
	internal unsafe static void bvr(std.hp* h, std.@string* _Ptr)
	{
		bool flag = (uint)(*(int*)((long)_Ptr + 20L)) >= 16u;
		if (flag)
		{
			delete((void*)(*(int*)_Ptr));
		}
		*(int*)((long)_Ptr + 20L) = 15;
		*(int*)((long)_Ptr + 16L) = 0;
		*(byte*)_Ptr = 0;
	}

	internal unsafe static void bvs(std.hs* h, SMailMessage.SEmailData* _Ptr)
	{
		box(_Ptr);
	}

	/// <summary>
	/// Constructs a 32-byte record at _Pdest from _Src through bwg.
	/// </summary>
	internal unsafe static void bvt(std.hn* _Alval, std.hc* _Pdest, std.hc* _Src)
	{
		bwg(_Pdest, _Src);
	}

	/// <summary>
	/// Constructs a string at _Pdest as a copy of _Src: empty state first, then a whole-string
	/// copy. A null _Pdest skips the work, and a throw hands the slot to delete.
	/// </summary>
	internal unsafe static void bvu(std.hp* _Alval, std.@string* _Pdest, std.@string* _Src)
	{
		std.@string* _Pdest_ = _Pdest;
		std.@string* _Pdest_2 = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				*(int*)((long)_Pdest + 20L) = 15;
				*(int*)((long)_Pdest + 16L) = 0;
				*(byte*)_Pdest = 0;
				blg(_Pdest, _Src, 0u, uint.MaxValue);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Pdest_, (void*)_Pdest_2);
			}
		}
	}

	/// <summary>
	/// Constructs an email record at _Pdest from _Src through bow, with the same null skip and
	/// failure cleanup.
	/// </summary>
	internal unsafe static void bvv(std.hs* _Alval, SMailMessage.SEmailData* _Pdest, SMailMessage.SEmailData* _Src)
	{
		SMailMessage.SEmailData* _Pdest_ = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				bow(_Pdest, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Pdest_, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Destroys the string inside one 32-byte record.
	/// </summary>
	internal unsafe static void bvw(std.hc* _Ptr)
	{
		std.@string* ptr = (std.@string*)((long)_Ptr + 4L);
		bool flag = (uint)(*(int*)((long)ptr + 20L)) >= 16u;
		if (flag)
		{
			delete((void*)(*(int*)ptr));
		}
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
	}

	/// <summary>
	/// Destroys one bare string: frees the heap buffer if capacity is 16 or more, then resets it to
	/// empty.
	/// </summary>
	internal unsafe static void bvx(std.@string* _Ptr)
	{
		bool flag = (uint)(*(int*)((long)_Ptr + 20L)) >= 16u;
		if (flag)
		{
			delete((void*)(*(int*)_Ptr));
		}
		*(int*)((long)_Ptr + 20L) = 15;
		*(int*)((long)_Ptr + 16L) = 0;
		*(byte*)_Ptr = 0;
	}

	internal unsafe static void bvy(SMailMessage.SEmailData* _Ptr)
	{
		box(_Ptr);
	}

	/// <summary>
	/// Destroys the string inside the record at h. When bit 0 of p is set, it also releases the
	/// record's own memory with delete. Returns h either way. Example: p = 1 destroys and frees; p
	/// = 0 only destroys.
	/// </summary>
	internal unsafe static void* bvz(std.hc* h, uint p)
	{
		std.@string* ptr = (std.@string*)((long)h + 4L);
		bool flag = (uint)(*(int*)((long)ptr + 20L)) >= 16u;
		if (flag)
		{
			delete((void*)(*(int*)ptr));
		}
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
		bool flag2 = (p & 1u) != 0u;
		if (flag2)
		{
			delete((void*)h);
		}
		return h;
	}

	/// <summary>
	/// Same two-step destroy for a bare string, with bit 0 of p selecting whether its memory is
	/// also released.
	/// </summary>
	internal unsafe static void* bwa(std.@string* h, uint p)
	{
		bool flag = (uint)(*(int*)((long)h + 20L)) >= 16u;
		if (flag)
		{
			delete((void*)(*(int*)h));
		}
		*(int*)((long)h + 20L) = 15;
		*(int*)((long)h + 16L) = 0;
		*(byte*)h = 0;
		bool flag2 = (p & 1u) != 0u;
		if (flag2)
		{
			delete((void*)h);
		}
		return h;
	}

	/// <summary>
	/// Same for an email record, destroyed through box before the optional delete.
	/// </summary>
	internal unsafe static void* bwb(SMailMessage.SEmailData* h, uint p)
	{
		box(h);
		bool flag = (p & 1u) != 0u;
		if (flag)
		{
			delete((void*)h);
		}
		return h;
	}

	/// <summary>
	/// Constructs at _Ptr from _Val through bwg; h is not used.
	/// </summary>
	internal unsafe static void cwt(std.hn* h, std.hc* _Ptr, std.hc* _Val)
	{
		bwg(_Ptr, _Val);
	}

	/// <summary>
	/// Constructs a string at _Ptr as a whole copy of _Val, with the null skip and the
	/// delete-on-throw cleanup.
	/// </summary>
	internal unsafe static void bwc(std.hp* h, std.@string* _Ptr, std.@string* _Val)
	{
		std.@string* _Ptr_ = _Ptr;
		std.@string* _Ptr_2 = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				*(int*)((long)_Ptr + 20L) = 15;
				*(int*)((long)_Ptr + 16L) = 0;
				*(byte*)_Ptr = 0;
				blg(_Ptr, _Val, 0u, uint.MaxValue);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Ptr_, (void*)_Ptr_2);
			}
		}
	}

	/// <summary>
	/// Constructs an email record at _Ptr through bow, with the same guard.
	/// </summary>
	internal unsafe static void cwu(std.hs* h, SMailMessage.SEmailData* _Ptr, SMailMessage.SEmailData* _Val)
	{
		SMailMessage.SEmailData* _Ptr_ = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				bow(_Ptr, _Val);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Ptr_, (void*)_Ptr_);
			}
		}
	}

	internal unsafe static std.hc* bwd(std.hc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.@string* bwe(std.@string* _Arg)
	{
		return _Arg;
	}

	internal unsafe static SMailMessage.SEmailData* bwf(SMailMessage.SEmailData* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// In-place constructor for a 32-byte record, used by bvt and cwt. A null _Ptr is skipped.
	/// Otherwise it copies the int, then empties and fills the string at +4 with a whole-string
	/// copy. A throw during the copy sends the slot to delete.
	/// </summary>
	internal unsafe static void bwg(std.hc* _Ptr, std.hc* _Val)
	{
		std.hc* _Ptr_ = _Ptr;
		std.hc* _Ptr_2 = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				*(int*)_Ptr = *(int*)_Val;
				std.@string* ptr = (std.@string*)((long)_Ptr + 4L);
				*(int*)((long)ptr + 20L) = 15;
				*(int*)((long)ptr + 16L) = 0;
				*(byte*)ptr = 0;
				blg(ptr, (std.@string*)((long)_Val + 4L), 0u, uint.MaxValue);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Ptr_, (void*)_Ptr_2);
			}
		}
	}

	/// <summary>
	/// String version of bwg: empty state, whole copy of _Val, and delete on throw.
	/// </summary>
	internal unsafe static void bwh(std.@string* _Ptr, std.@string* _Val)
	{
		std.@string* _Ptr_ = _Ptr;
		std.@string* _Ptr_2 = _Ptr;
		bool flag = false;
		try
		{
			bool flag2 = _Ptr == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				*(int*)((long)_Ptr + 20L) = 15;
				*(int*)((long)_Ptr + 16L) = 0;
				*(byte*)_Ptr = 0;
				blg(_Ptr, _Val, 0u, uint.MaxValue);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				delete(_Ptr_, (void*)_Ptr_2);
			}
		}
	}

	/// <summary>
	/// Copies p into h: the int first, then h's string is set to the empty state and filled with
	/// the whole of p's string. Returns h.
	/// </summary>
	[SpecialName]
	internal unsafe static std.hc* bwi(std.hc* h, std.hc* p)
	{
		*(int*)h = *(int*)p;
		std.@string* ptr = (std.@string*)((long)h + 4L);
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
		blg(ptr, (std.@string*)((long)p + 4L), 0u, uint.MaxValue);
		return h;
	}

	/// <summary>
	/// Same copy for the pair record type std.hd, which uses the same int-then-string-at-+4 layout.
	/// </summary>
	[SpecialName]
	internal unsafe static std.hd* bux(std.hd* h, std.hd* _Right)
	{
		*(int*)h = *(int*)_Right;
		std.@string* ptr = (std.@string*)((long)h + 4L);
		*(int*)((long)ptr + 20L) = 15;
		*(int*)((long)ptr + 16L) = 0;
		*(byte*)ptr = 0;
		blg(ptr, (std.@string*)((long)_Right + 4L), 0u, uint.MaxValue);
		return h;
	}

	/// <summary>
	/// Returns _Where without allocating, so the caller constructs into memory it already holds.
	/// </summary>
	internal unsafe static void* @new(uint __unnamed000, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Always returns 3.
	/// </summary>
	internal unsafe static uint bwj()
	{
		return 3u;
	}

	/// <summary>
	/// Clears the first word of h to 0 and returns h.
	/// </summary>
	internal unsafe static ATL._ATL_SAFE_ALLOCA_IMPL.hy* bwk(ATL._ATL_SAFE_ALLOCA_IMPL.hy* h)
	{
		*(int*)h = 0;
		return h;
	}

	/// <summary>
	/// Releases p through free.
	/// </summary>
	internal unsafe static void bwl(void* p)
	{
		free(p);
	}

	/// <summary>
	/// Builds a BSTR holder from an ANSI string. A non-null pSrc is converted with A2WBSTR, where
	/// length -1 means the text runs to its terminator, and the result goes into h's first word. If
	/// conversion returns null, bws is called with an error code. A null pSrc just stores 0.
	/// </summary>
	internal unsafe static ATL.CComBSTR* bwn(ATL.CComBSTR* h, sbyte* pSrc)
	{
		bool flag = pSrc != null;
		if (flag)
		{
			char* ptr = A2WBSTR(pSrc, -1);
			*(int*)h = (int)ptr;
			bool flag2 = ptr == null;
			if (flag2)
			{
				bws(-2147024882);
			}
		}
		else
		{
			*(int*)h = 0;
		}
		return h;
	}

	/// <summary>
	/// Returns the stored BSTR pointer.
	/// </summary>
	internal unsafe static char* bwo(ATL.CComBSTR* h)
	{
		return (char*)(*(int*)h);
	}

	/// <summary>
	/// Frees the stored BSTR with SysFreeString; the word in h is not cleared.
	/// </summary>
	internal unsafe static void bwp(ATL.CComBSTR* h)
	{
		SysFreeString((char*)(*(int*)h));
	}

	/// <summary>
	/// True when no BSTR is stored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bwq(ATL.CComBSTR* h)
	{
		return *(int*)h == 0;
	}

	/// <summary>
	/// Stores the HRESULT in the exception object's first word.
	/// </summary>
	internal unsafe static ATL.CAtlException* bwr(ATL.CAtlException* h, int hr)
	{
		*(int*)h = hr;
		return h;
	}

	/// <summary>
	/// Wide-string variant: copies pSrc with SysAllocString. Null input stores 0, and a null
	/// allocation result calls bws with the same error code.
	/// </summary>
	internal unsafe static ATL.CComBSTR* bwn(ATL.CComBSTR* h, char* pSrc)
	{
		bool flag = pSrc == null;
		if (flag)
		{
			*(int*)h = 0;
		}
		else
		{
			char* ptr = SysAllocString(pSrc);
			*(int*)h = (int)ptr;
			bool flag2 = ptr == null;
			if (flag2)
			{
				bws(-2147024882);
			}
		}
		return h;
	}

	/// <summary>
	/// Registers bwu with _atexit_m.
	/// </summary>
	internal unsafe static void bwt()
	{
		_atexit_m((delegate*<void>)(&bwu));
	}

	/// <summary>
	/// Returns h without reading p.
	/// </summary>
	internal unsafe static QBSendFormInterop* bwv(QBSendFormInterop* h, QBSendFormInterop* p)
	{
		return h;
	}

	/// <summary>
	/// Copies a managed string into a native string as ANSI bytes. The text is marshalled to
	/// unmanaged memory, the loop moves ptr2 to the terminating zero to get the byte count, blg
	/// copies that many bytes into os, and the temporary buffer is freed. Example: "abc" leaves
	/// ptr2 three bytes past ptr, so 3 bytes are copied. An empty string fails the first check and
	/// copies 0 bytes.
	/// </summary>
	internal unsafe static void MarshalString1(string s, std.@string* os)
	{
		IntPtr intPtr = Marshal.StringToHGlobalAnsi(s);
		sbyte* ptr = (sbyte*)intPtr.ToPointer();
		sbyte* ptr2 = ptr;
		bool flag = *ptr != 0;
		if (flag)
		{
			while (true)
			{
				sbyte* ptr3 = ptr2 + 1;
				ptr2 = ptr3;
				bool flag2 = *ptr3 == 0;
				if (flag2)
				{
					break;
				}
			}
		}
		int os2 = (int)(ptr2 - ptr);
		blg(os, ptr, (uint)os2);
		IntPtr intPtr2 = new IntPtr((void*)ptr);
		// The unmanaged copy is freed only after blg has read from it.
		Marshal.FreeHGlobal(intPtr2);
	}

	/// <summary>
	/// Wide variant: marshals to UTF-16, counts 2-byte units up to the terminating zero, and passes
	/// that count to ahi. For "hi" the count is 2 characters (4 bytes).
	/// </summary>
	internal unsafe static void MarshalString1(string s, std.wstring* os)
	{
		IntPtr intPtr = Marshal.StringToHGlobalUni(s);
		char* ptr = (char*)intPtr.ToPointer();
		char* ptr2 = ptr;
		bool flag = *(short*)ptr != 0;
		if (flag)
		{
			while (true)
			{
				char* ptr3 = ptr2 + 1L;
				ptr2 = ptr3;
				bool flag2 = *(short*)ptr3 == 0;
				if (flag2)
				{
					break;
				}
			}
		}
		uint os2 = (uint)(ptr2 - ptr);
		ahi(os, ptr, os2);
		IntPtr intPtr2 = new IntPtr((void*)ptr);
		Marshal.FreeHGlobal(intPtr2);
	}

	/// <summary>
	/// Returns h unchanged.
	/// </summary>
	internal unsafe static QBSendFormInterop* bwy(QBSendFormInterop* h)
	{
		return h;
	}

	/// <summary>
	/// Sets a growable array of email records to empty. The words at 0, 4 and 8 are begin, end and
	/// capacity end, and all become 0.
	/// </summary>
	internal unsafe static std.il* bxm(std.il* h)
	{
		*(int*)h = 0;
		*(int*)((long)h + 4L) = 0;
		*(int*)((long)h + 8L) = 0;
		return h;
	}

	/// <summary>
	/// Tears down the array through byq.
	/// </summary>
	internal unsafe static void bxn(std.il* h)
	{
		byq(h);
	}

	/// <summary>
	/// Writes the begin pointer into iterator p and returns p.
	/// </summary>
	internal unsafe static std.im* bxo(std.il* h, std.im* p)
	{
		*(int*)p = *(int*)h;
		return p;
	}

	/// <summary>
	/// Writes the end pointer into iterator p and returns p.
	/// </summary>
	internal unsafe static std.im* bxp(std.il* h, std.im* p)
	{
		*(int*)p = *(int*)((long)h + 4L);
		return p;
	}

	/// <summary>
	/// Appends a copy of *_Val to the array of 84-byte records at h. If _Val points inside the
	/// array's own storage, its index is saved first, because byp may move the storage when end
	/// equals capacity end; the source address is then rebuilt from the new begin. Example: _Val at
	/// begin+168 gives index 2, so after growth the copy comes from 2*84 + new begin. Either way,
	/// bxe constructs the copy at the end, which then moves forward 84 bytes.
	/// </summary>
	internal unsafe static void bxq(std.il* h, SMailMessage1.SEmailData* _Val)
	{
		uint num = (uint)(*(int*)((long)h + 4L));
		// True when _Val lies in [begin, end).
		bool flag = (long)(nuint)_Val < (long)((ulong)num) && (uint)(*(int*)h) <= (nuint)(nint)_Val;
		bool flag2 = flag;
		if (flag2)
		{
			long num2 = ((long)_Val - (long)(*(int*)h)) / 84L;
			// The array is full, so byp is asked for room for one more.
			bool flag3 = (int)num == *(int*)((long)h + 8L);
			if (flag3)
			{
				byp(h, 1u);
			}
			SMailMessage1.SEmailData* value = (SMailMessage1.SEmailData*)(num2 * 84L + (long)(*(int*)h));
			// End is read again, since byp may have moved the storage.
			SMailMessage1.SEmailData* ptr = (SMailMessage1.SEmailData*)(*(int*)((long)h + 4L));
			SMailMessage1.SEmailData* ptr2 = ptr;
			bool flag4 = false;
			try
			{
				bool flag5 = ptr == null;
				if (flag5)
				{
					flag4 = true;
				}
				else
				{
					bxe(ptr, value);
					flag4 = true;
				}
			}
			finally
			{
				bool flag6 = !flag4;
				if (flag6)
				{
					delete(ptr2, (void*)ptr);
				}
			}
			*(int*)((long)h + 4L) = *(int*)((long)h + 4L) + 84;
		}
		else
		{
			bool flag7 = (int)num == *(int*)((long)h + 8L);
			if (flag7)
			{
				byp(h, 1u);
			}
			void* ptr3 = (void*)(*(int*)((long)h + 4L));
			SMailMessage1.SEmailData* ptr4 = (SMailMessage1.SEmailData*)ptr3;
			bool flag8 = false;
			try
			{
				bool flag9 = ptr3 == null;
				if (flag9)
				{
					flag8 = true;
				}
				else
				{
					bxe((SMailMessage1.SEmailData*)ptr3, _Val);
					flag8 = true;
				}
			}
			finally
			{
				bool flag10 = !flag8;
				if (flag10)
				{
					delete(ptr4, ptr3);
				}
			}
			*(int*)((long)h + 4L) = *(int*)((long)h + 4L) + 84;
		}
	}

	/// <summary>
	/// Sets the array of 400-byte form records to empty by zeroing its begin, end and capacity-end
	/// words.
	/// </summary>
	internal unsafe static std.ik* bxs(std.ik* h)
	{
		*(int*)h = 0;
		*(int*)((long)h + 4L) = 0;
		*(int*)((long)h + 8L) = 0;
		return h;
	}

	/// <summary>
	/// Tears down the form-record array through bza.
	/// </summary>
	internal unsafe static void bxt(std.ik* h)
	{
		bza(h);
	}

	internal unsafe static std.io* bxu(std.ik* h, std.io* p)
	{
		*(int*)p = *(int*)h;
		return p;
	}

	internal unsafe static std.io* bxv(std.ik* h, std.io* p)
	{
		*(int*)p = *(int*)((long)h + 4L);
		return p;
	}

	/// <summary>
	/// True when begin equals end, meaning the array is empty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bxw(std.ik* h)
	{
		return *(int*)h == *(int*)((long)h + 4L);
	}

	/// <summary>
	/// Appends a copy of *_Val to the array of 400-byte form records, with the same self-reference
	/// guard as bxq. The index is computed before byz grows the array, then rebuilt from the new
	/// begin. Example: _Val at begin+800 is index 2 and is read from 2*400 + new begin. bxc builds
	/// the new element, and end moves forward 400 bytes.
	/// </summary>
	internal unsafe static void bxx(std.ik* h, SSendFormData* _Val)
	{
		uint num = (uint)(*(int*)((long)h + 4L));
		bool flag = (long)(nuint)_Val < (long)((ulong)num) && (uint)(*(int*)h) <= (nuint)(nint)_Val;
		bool flag2 = flag;
		if (flag2)
		{
			long num2 = ((long)_Val - (long)(*(int*)h)) / 400L;
			bool flag3 = (int)num == *(int*)((long)h + 8L);
			if (flag3)
			{
				byz(h, 1u);
			}
			SSendFormData* value = (SSendFormData*)(num2 * 400L + (long)(*(int*)h));
			SSendFormData* ptr = (SSendFormData*)(*(int*)((long)h + 4L));
			SSendFormData* ptr2 = ptr;
			bool flag4 = false;
			try
			{
				bool flag5 = ptr == null;
				if (flag5)
				{
					flag4 = true;
				}
				else
				{
					bxc(ptr, value);
					flag4 = true;
				}
			}
			finally
			{
				bool flag6 = !flag4;
				if (flag6)
				{
					delete(ptr2, (void*)ptr);
				}
			}
			*(int*)((long)h + 4L) = *(int*)((long)h + 4L) + 400;
		}
		else
		{
			bool flag7 = (int)num == *(int*)((long)h + 8L);
			if (flag7)
			{
				byz(h, 1u);
			}
			void* ptr3 = (void*)(*(int*)((long)h + 4L));
			SSendFormData* ptr4 = (SSendFormData*)ptr3;
			bool flag8 = false;
			try
			{
				bool flag9 = ptr3 == null;
				if (flag9)
				{
					flag8 = true;
				}
				else
				{
					bxc((SSendFormData*)ptr3, _Val);
					flag8 = true;
				}
			}
			finally
			{
				bool flag10 = !flag8;
				if (flag10)
				{
					delete(ptr4, ptr3);
				}
			}
			*(int*)((long)h + 4L) = *(int*)((long)h + 4L) + 400;
		}
	}

	/// <summary>
	/// Allocates a GCHandle with no target and stores its pointer value in h's first word; byb
	/// later sets the object it refers to.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static ip* bxz(ip* h)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)h = (int)value.ToPointer();
		return h;
	}

	/// <summary>
	/// Frees the handle stored in h and clears the word to 0.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void bya(ip* h)
	{
		IntPtr value = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)h = 0;
	}

	/// <summary>
	/// Points the existing handle at t. The handle must already have been created by bxz.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static ip* byb(ip* h, QBSendFormCmdHandler t)
	{
		IntPtr value = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return h;
	}

	/// <summary>
	/// Returns the handle's target cast to QBSendFormCmdHandler.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static QBSendFormCmdHandler byc(ip* h)
	{
		IntPtr value = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)value;
		return (QBSendFormCmdHandler)gCHandle.Target;
	}

	/// <summary>
	/// Allocates a GCHandle that keeps t reachable and stores it in h. bye frees it and byf reads
	/// it back.
	/// </summary>
	internal unsafe static iq* byd(iq* h, WPFQBSendForms.SendFormDataMgr t)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(t);
		*(int*)h = (int)value.ToPointer();
		return h;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void bye(iq* h)
	{
		IntPtr value = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)h = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFQBSendForms.SendFormDataMgr byf(iq* h)
	{
		IntPtr value = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)value;
		return (WPFQBSendForms.SendFormDataMgr)gCHandle.Target;
	}

	/// <summary>
	/// Reads the element pointer out of a form-record iterator.
	/// </summary>
	internal unsafe static SSendFormData* byg(std.io* h)
	{
		return (SSendFormData*)(*(int*)h);
	}

	internal unsafe static SSendFormData* byh(std.io* h)
	{
		return (SSendFormData*)(*(int*)h);
	}

	/// <summary>
	/// True when the two iterators hold different positions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool byj(std.ij* h, std.ij* _Right)
	{
		return *(int*)h != *(int*)_Right;
	}

	/// <summary>
	/// Reads the element pointer out of an email-record iterator.
	/// </summary>
	internal unsafe static SMailMessage1.SEmailData* byk(std.im* h)
	{
		return (SMailMessage1.SEmailData*)(*(int*)h);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bym(std.ii* h, std.ii* _Right)
	{
		return *(int*)h != *(int*)_Right;
	}
}
