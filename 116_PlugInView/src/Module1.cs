/*
 * Declares the native entry points this managed code calls, as static externs on one partial
 * class: Win32 and C runtime functions, MFC and ATL string, window, document and archive helpers,
 * ribbon and property-grid controls, and the application's own project, entity, XML and property
 * objects. Native instance methods use ThisCall with the object pointer as the first self
 * argument, so a native object is driven by running its Construct on memory the caller supplies,
 * then its other methods on that same pointer, then its Destruct. Getters that return class values
 * write into a caller-supplied result and return that address. The pinned statics at the top give
 * native code addresses that do not move.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using ATL;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType makes the runtime keep this static at one address for the life of the
	/// app domain instead of letting the garbage collector relocate it, so a native pointer taken
	/// to it stays valid; every static field in this class carries the attribute for the same
	/// reason.
	/// </summary>
	[FixedAddressValueType]
	internal static a.db moduleState;

	/// <summary>
	/// The four b.Progress statics, suffixed A to D, are separate fields pinned one by one, so
	/// writing one of them leaves the other three unchanged.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress progressStateA;

	/// <summary>
	/// Starts at zero, as every static int does, until code assigns it; as a plain int, an
	/// increment past 2147483647 wraps to -2147483648 unless it runs in a checked context.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainCounterA;

	[FixedAddressValueType]
	internal static b.Progress progressStateB;

	/// <summary>
	/// Independent of domainCounterA; the two share no storage, so a change to one is not seen
	/// through the other.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainCounterB;

	[FixedAddressValueType]
	internal static b.Progress progressStateC;

	/// <summary>
	/// False until assigned, since static bool fields start zeroed.
	/// </summary>
	[FixedAddressValueType]
	internal static bool domainFlag;

	[FixedAddressValueType]
	internal static b.Progress progressStateD;

	/// <summary>
	/// Points at a slot holding a parameterless unmanaged function pointer.
	/// __onexitbegin_app_domain has the same type, and subtracting one from the other in C# yields
	/// a count of slots rather than bytes: a gap of 24 bytes is three slots in a 64-bit process and
	/// six in a 32-bit one.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// An untyped pointer, so its declaration says nothing about what it refers to; code reading it
	/// has to cast it back to the type that was stored there.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* atExitLock;

	/// <summary>
	/// A signed counter declared next to atExitLock; like the other static ints it starts at zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int atExitLockCount;

	/// <summary>
	/// Unsigned, so subtracting one from zero in an unchecked context wraps to 4294967295 rather
	/// than going negative; comparisons against this field have to allow for that.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Dereferencing this yields one parameterless function pointer, which has to be non-null
	/// before it is invoked, since calling through a null delegate* faults instead of doing
	/// nothing.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Reverses EncodePointer inside the same process: a pointer stored in encoded form must go
	/// through here before it is dereferenced or called, and decoding a value that was never
	/// encoded gives an unrelated address. The reliability contract marks the call as one that
	/// succeeds without corrupting state, so it may be used inside constrained execution regions.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// The returned value is only meaningful to DecodePointer in this process; storing it and later
	/// calling it without decoding would jump to an unrelated address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// ThisCall passes self as the native this pointer. This overload takes a C# char*, that is
	/// 16-bit code units, while the overload taking sbyte* reads 8-bit text; C# picks between them
	/// by argument type, so a byte buffer cast to char* would make the callee read each pair of
	/// bytes as one character.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* CStringAssign(ap* self, char* text);

	/// <summary>
	/// Its result is the manager argument SimpleStringConstruct expects; no arguments are needed
	/// because the manager is looked up by the native side.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IAtlStringMgr* AfxGetStringManager();

	/// <summary>
	/// Initialises a cd object in the memory self points to, using the given manager; the other
	/// SimpleString calls are valid only between this and SimpleStringDestruct on the same pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cd* SimpleStringConstruct(cd* self, IAtlStringMgr* manager);

	/// <summary>
	/// large is an int used as a flag, so it takes 0 or 1; a C# bool does not convert to int
	/// implicitly, so callers pass a literal or a conditional expression.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonButtonSetImageIndex(CBCGPRibbonButton* self, int index, int large);

	/// <summary>
	/// Takes the base element type, so a button, check box, combo box or edit pointer is cast to
	/// CBCGPBaseRibbonElement* first, as with RibbonElementGetId, RibbonElementSetId and
	/// RibbonElementGetText. A C# pointer cast keeps the address unchanged, unlike a C++ base
	/// conversion, so it matches only where the base part sits at the start of the object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonCategory* RibbonElementGetParentCategory(CBCGPBaseRibbonElement* self);

	/// <summary>
	/// Returns the element's id as a uint, the same form RibbonElementSetId takes, so a value read
	/// here can be written back unchanged.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RibbonElementGetId(CBCGPBaseRibbonElement* self);

	/// <summary>
	/// Without DllImport, Unmanaged together with PreserveSig binds this to native code inside the
	/// same image and keeps the signature exactly as declared. size must equal the byte count the
	/// block was allocated with.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ObjectDelete(void* pointer, uint size);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* _P);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* _P, uint size);

	/// <summary>
	/// The @ prefix lets the C# keyword serve as the method name. The memory comes back raw and
	/// uninitialised, so an object's Construct has to run on it before any of that object's other
	/// methods are called.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint size);

	/// <summary>
	/// Writes the id that RibbonElementGetId reads; the uint matches that getter's return type, so
	/// no conversion is needed between them.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonElementSetId(CBCGPBaseRibbonElement* self, uint id);

	/// <summary>
	/// Call once per RibbonButtonConstruct, on the same pointer; running it a second time would
	/// tear down the same object twice.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonButtonDestruct(CBCGPRibbonButton* self);

	/// <summary>
	/// Ends the life of an object started by SimpleStringConstruct; none of the other SimpleString
	/// calls may be made on the pointer afterwards.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SimpleStringDestruct(cd* self);

	/// <summary>
	/// Also applies to ap objects a callee constructed into caller storage, such as the results of
	/// RibbonEditGetEditText, StringValueGet and OfmNodeGetName's callers that copy it, since the
	/// caller owns that storage.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CStringDestruct(ap* self);

	/// <summary>
	/// Initialises a button in caller memory: text is a zero-terminated narrow string, the two
	/// image indexes choose small and large images, and alwaysShowDescription is an int flag taking
	/// 0 or 1. The returned pointer is the object the later ribbon calls act on.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonButton* RibbonButtonConstruct(CBCGPRibbonButton* self, uint id, sbyte* text, int smallImageIndex, int largeImageIndex, int alwaysShowDescription);

	/// <summary>
	/// The result is a raw pointer with no length; it is read up to its terminating zero byte and
	/// copied if the text has to outlive the element.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* RibbonElementGetText(CBCGPBaseRibbonElement* self);

	/// <summary>
	/// Takes narrow text, so the argument must point at a zero-terminated byte string, for example
	/// a byte array ending in 0 that is pinned with fixed for the duration of the call.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonButtonSetText(CBCGPRibbonButton* self, sbyte* text);

	/// <summary>
	/// Returns a pointer to the current text; a later call that changes the same object, such as
	/// SimpleStringGetBuffer, may move its buffer, so the text is read or copied before such calls.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* SimpleStringGetString(cd* self);

	/// <summary>
	/// Counterpart of RibbonCheckBoxConstruct; run once on the same pointer before its memory is
	/// released.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonCheckBoxDestruct(CBCGPRibbonCheckBox* self);

	/// <summary>
	/// Like the button constructor but with only an id and narrow text; no image indexes are taken.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonCheckBox* RibbonCheckBoxConstruct(CBCGPRibbonCheckBox* self, uint id, sbyte* text);

	/// <summary>
	/// Reading the selected entry takes two calls: RibbonComboBoxGetCurSel for the position, then
	/// this method with that position.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* RibbonComboBoxGetItem(CBCGPRibbonComboBox* self, int index);

	/// <summary>
	/// One of three CStringConstruct overloads: this one copies narrow text, the one taking only
	/// self builds an empty object, and the one taking another ap* copies an existing object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* CStringConstruct(ap* self, sbyte* text);

	/// <summary>
	/// Returns the current selection position as int, the same type RibbonComboBoxGetItem and
	/// RibbonComboBoxSelectItem take, so the value passes straight between them.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonComboBoxGetCurSel(CBCGPRibbonComboBox* self);

	/// <summary>
	/// Takes an ap* rather than raw text, so the text is first placed in an ap object with
	/// CStringConstruct, passed here, and that object is torn down with CStringDestruct afterwards.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonEditSetEditText(CBCGPRibbonEdit* self, ap* text);

	/// <summary>
	/// The text comes back through result: the caller passes storage large enough for an ap object
	/// without constructing it, the callee constructs the value there and returns the same address,
	/// and the caller runs CStringDestruct on it when done.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* RibbonEditGetEditText(CBCGPRibbonEdit* self, ap* result);

	/// <summary>
	/// Selects by position; the int result reports success as a nonzero value and failure as zero,
	/// so it is tested against zero.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonComboBoxSelectItem(CBCGPRibbonComboBox* self, int index);

	/// <summary>
	/// Selects by matching narrow text instead of position; the text must be zero-terminated.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonComboBoxSelectItemByText(CBCGPRibbonComboBox* self, sbyte* text);

	/// <summary>
	/// Empties the list, after which earlier positions no longer refer to entries, so any stored
	/// selection index is stale.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonComboBoxRemoveAllItems(CBCGPRibbonComboBox* self);

	/// <summary>
	/// Counterpart of RibbonComboBoxConstruct; run once on the constructed pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonComboBoxDestruct(CBCGPRibbonComboBox* self);

	/// <summary>
	/// hasEditBox is an int flag, width and imageIndex are plain ints, label is narrow text, and
	/// sortOrder comes from the enum nested in CBCGPRibbonComboBox, so the value must be one of
	/// that enum's members.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonComboBox* RibbonComboBoxConstruct(CBCGPRibbonComboBox* self, uint id, int hasEditBox, int width, sbyte* label, int imageIndex, CBCGPRibbonComboBox.BCGP_RIBBON_COMBO_SORT_ORDER sortOrder);

	/// <summary>
	/// Follows the usual compare convention, returning a negative, zero or positive value as self
	/// sorts before, equal to or after text; callers test against zero rather than against -1 or 1.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CStringCompare(ap* self, sbyte* text);

	/// <summary>
	/// Counterpart of RibbonEditConstruct; run once on the same pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonEditDestruct(CBCGPRibbonEdit* self);

	/// <summary>
	/// width and imageIndex are ints and label is zero-terminated narrow text; the edit text itself
	/// is set afterwards with RibbonEditSetEditText.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonEdit* RibbonEditConstruct(CBCGPRibbonEdit* self, uint id, int width, sbyte* label, int imageIndex);

	/// <summary>
	/// bitmap is a GDI bitmap handle and setMask an int flag. Comparing ToolBarImagesGetCount
	/// before and after the call shows whether an image was added, for example 7 before and 8
	/// after.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ToolBarImagesAddImage(CBCGPToolBarImages* self, HBITMAP__* bitmap, int setMask);

	/// <summary>
	/// Returns how many images the collection holds, which bounds the image positions that can be
	/// handed to the ribbon image setters.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ToolBarImagesGetCount(CBCGPToolBarImages* self);

	/// <summary>
	/// Cdecl free function taking the bitmap handle and an int size; it is called before the bitmap
	/// is handed to ToolBarImagesAddImage in the image-adding path.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PrepareBitmap(HBITMAP__* bitmap, int size);

	/// <summary>
	/// Returns the category's small image collection, a separate object from the one
	/// RibbonCategoryGetLargeImages returns, so adding to one leaves the other's count unchanged.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPToolBarImages* RibbonCategoryGetSmallImages(CBCGPRibbonCategory* self);

	/// <summary>
	/// Counterpart of RibbonCategoryGetSmallImages for the large images of the same category.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPToolBarImages* RibbonCategoryGetLargeImages(CBCGPRibbonCategory* self);

	/// <summary>
	/// Performs a C++ dynamic_cast at run time: sourceType and targetType are type descriptors,
	/// offset adjusts the pointer to the part of the object holding its virtual table, and with
	/// isReference zero a failed cast returns null instead of throwing, so the result is checked
	/// for null before use.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __RTDynamicCast(void* pointer, int offset, void* sourceType, void* targetType, int isReference);

	/// <summary>
	/// Returns how many elements the panel holds; positions below this count are the valid ones.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonPanelGetCount(CBCGPRibbonPanel* self);

	/// <summary>
	/// Counterpart of RibbonPanelConstruct; run once on the constructed pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonPanelDestruct(CBCGPRibbonPanel* self);

	/// <summary>
	/// name is zero-terminated narrow text, icon an icon handle, and menuOnly an int flag taking 0
	/// or 1.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonPanel* RibbonPanelConstruct(CBCGPRibbonPanel* self, sbyte* name, HICON__* icon, int menuOnly);

	/// <summary>
	/// Adds a constructed panel to a category at the given int position.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonCategoryAddPanel(CBCGPRibbonCategory* self, CBCGPRibbonPanel* panel, int index);

	/// <summary>
	/// Counterpart of RibbonCategoryConstruct; run once on the constructed pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonCategoryDestruct(CBCGPRibbonCategory* self);

	/// <summary>
	/// CSize arguments are passed by value, so the two sizes are copied onto the call stack;
	/// smallImagesId and largeImagesId are uint ids passed through unchanged.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonCategory* RibbonCategoryConstruct(CBCGPRibbonCategory* self, CBCGPRibbonBar* ribbonBar, sbyte* name, uint smallImagesId, uint largeImagesId, CSize smallImageSize, CSize largeImageSize);

	/// <summary>
	/// Queues the message and returns without waiting for it to be handled; a nonzero result means
	/// it was queued. Any pointer carried in wParam or lParam must still be valid when the window
	/// later processes the message.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PostMessageA(HWND__* window, uint message, uint wParam, int lParam);

	/// <summary>
	/// StdCall free function returning the MFC state of the current module; it takes no arguments,
	/// so which module it reports depends on the native context it is called from.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetModuleState();

	/// <summary>
	/// Pair with CmdTargetEndWaitCursor on the same object; without the matching end call the wait
	/// cursor stays up.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CmdTargetBeginWaitCursor(CCmdTarget* self);

	/// <summary>
	/// These C++ runtime helpers implement catch handlers: __CxxQueryExceptionSize gives the byte
	/// count of storage the caller supplies, __CxxRegisterExceptionObject and this function bracket
	/// the handler using that storage, __CxxDetectRethrow reports a rethrow, and
	/// __CxxExceptionFilter decides whether an exception matches a catch type.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* storage, int rethrow);

	/// <summary>
	/// The size returned here is how much storage __CxxRegisterExceptionObject needs through its
	/// storage argument.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Returns nonzero when the exception described by exceptionPointers is a rethrow of one
	/// already being handled.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* exceptionPointers);

	/// <summary>
	/// Must be balanced by __CxxUnregisterExceptionObject on the same storage once the handler
	/// finishes.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

	/// <summary>
	/// flags and copyFunction come from the catch clause; the int result tells the exception
	/// dispatcher whether this handler takes the exception.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* exceptionPointers, void* type, int flags, void* copyFunction);

	/// <summary>
	/// Builds an empty ap object in caller storage; CStringDestruct must run on it before that
	/// storage is reused.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* CStringConstruct(ap* self);

	/// <summary>
	/// type holds message box style flags and helpId a help context; the int result is the id of
	/// the button the user pressed.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxMessageBox(sbyte* text, uint type, uint helpId);

	/// <summary>
	/// Ends a wait cursor started by CmdTargetBeginWaitCursor on the same object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CmdTargetEndWaitCursor(CCmdTarget* self);

	/// <summary>
	/// Overload taking a string resource id instead of text; C# chooses it whenever the first
	/// argument is a uint rather than an sbyte*.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int AfxMessageBox(uint textId, uint type, uint helpId);

	/// <summary>
	/// Returns the runtime class descriptor used to identify this property type; the pointer is
	/// passed on, not freed.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* PropValueColorRefRuntimeClass();

	/// <summary>
	/// Counterpart of PropValueColorRefConstruct; run once on the constructed pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropValueColorRefDestruct(COfmPropValueColorRef* self);

	/// <summary>
	/// Returns the stored colour as a uint; ColorValueTryGet is the variant that also reports
	/// whether a value was present.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ColorValueGet(dk* self);

	/// <summary>
	/// value must point at writable uint storage; the bool says whether it was filled. U1
	/// marshalling matches a one-byte native bool, whereas the default four-byte form would also
	/// read three unrelated bytes.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ColorValueTryGet(dk* self, uint* value);

	/// <summary>
	/// Shares its shape with the other property constructors: the owning properties object, the
	/// property id, name, description and category ids, flags, and a default value, all passed as
	/// uints.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmPropValueColorRef* PropValueColorRefConstruct(COfmPropValueColorRef* self, COfmProperties* properties, uint id, uint nameId, uint descriptionId, uint categoryId, uint flags, uint defaultValue);

	/// <summary>
	/// Sets the id as an int, unlike most ids in this class, which are uint.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EntityPropertiesSetId(CEntityProperties* self, int id);

	/// <summary>
	/// name is zero-terminated narrow text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EntityPropertiesSetName(CEntityProperties* self, sbyte* name);

	/// <summary>
	/// action comes from the enum nested in CFilterAction; filter is narrow text and items is the
	/// completion set the action works on.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFilterAction* FilterActionConstruct(CFilterAction* self, CFilterAction.eAction action, sbyte* filter, CCompletionItems* items);

	/// <summary>
	/// One of two NodeActionConstruct overloads: this one takes an action value, the other copies
	/// an existing CNodeAction.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CNodeAction* NodeActionConstruct(CNodeAction* self, CNodeAction.eNodeAction action);

	/// <summary>
	/// name is zero-terminated narrow text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void NodeActionSetName(CNodeAction* self, sbyte* name);

	/// <summary>
	/// flag is marshalled as a one-byte bool to match the native parameter width.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAnalyseResults* AnalyseResultsConstruct(CAnalyseResults* self, CAnalyseResults.eResultsView view, [MarshalAs(UnmanagedType.U1)] bool flag);

	/// <summary>
	/// Same one-byte bool marshalling as the constructor's flag.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AnalyseResultsSetFlag(CAnalyseResults* self, [MarshalAs(UnmanagedType.U1)] bool flag);

	/// <summary>
	/// Counterpart of AnalyseResultsConstruct; run once on the constructed pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AnalyseResultsDestruct(CAnalyseResults* self);

	/// <summary>
	/// Builds the message object that SendAppMessage takes.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAppMessageObject* AppMessageObjectConstruct(CAppMessageObject* self);

	/// <summary>
	/// Copy constructor: other supplies the contents and self receives them, so NodeActionDestruct
	/// is needed for both objects.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CNodeAction* NodeActionConstruct(CNodeAction* self, CNodeAction* other);

	/// <summary>
	/// Applies to objects from either NodeActionConstruct overload.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void NodeActionDestruct(CNodeAction* self);

	/// <summary>
	/// Counterpart of FilterActionConstruct; run once on the constructed pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FilterActionDestruct(CFilterAction* self);

	/// <summary>
	/// Returns the element count of the eb list; EntityListAdd's int result sits alongside it.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EntityListGetCount(eb* self);

	/// <summary>
	/// Copy constructor for entity properties; self and other are separate objects afterwards, each
	/// needing EntityPropertiesDestruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CEntityProperties* EntityPropertiesConstruct(CEntityProperties* self, CEntityProperties* other);

	/// <summary>
	/// Adds the item to the list and returns an int; comparing EntityListGetCount before and after
	/// shows the growth, for example 3 then 4.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EntityListAdd(eb* self, CEntityProperties* item);

	/// <summary>
	/// Resets the object's contents without ending its life, so it can be filled again before
	/// EntityPropertiesDestruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EntityPropertiesClear(CEntityProperties* self);

	/// <summary>
	/// Counterpart of both EntityPropertiesConstruct overloads.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EntityPropertiesDestruct(CEntityProperties* self);

	/// <summary>
	/// Default constructor; the object is then filled through EntityPropertiesSetId and
	/// EntityPropertiesSetName.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CEntityProperties* EntityPropertiesConstruct(CEntityProperties* self);

	/// <summary>
	/// Replaces every occurrence and returns how many were replaced; for example replacing "a" with
	/// "b" in "banana" gives "bbnbnb" and returns 3, while no match returns 0 and leaves the text
	/// unchanged.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CStringReplace(ap* self, sbyte* oldText, sbyte* newText);

	/// <summary>
	/// Returns how many items the ec list holds.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompletionItemListGetCount(ec* self);

	/// <summary>
	/// Adds an item to the ec list and returns an int.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompletionItemListAdd(ec* self, CCompletionItem* item);

	/// <summary>
	/// name is passed as an ap object, so narrow text is wrapped with CStringConstruct first; flag
	/// is a one-byte bool. The result is a pointer to the matching item.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CCompletionItem* CompletionItemsFind(CCompletionItems* self, ap* name, [MarshalAs(UnmanagedType.U1)] bool flag);

	/// <summary>
	/// Cdecl accessor with no arguments; its result is the starting point of the chain
	/// EntitiesGetCompletionCollection then CompletionCollectionGetItems.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CEntities* Entities();

	/// <summary>
	/// Second step of the chain that begins at Entities().
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CCompletionCollection* EntitiesGetCompletionCollection(CEntities* self);

	/// <summary>
	/// Last step of the chain, yielding the CCompletionItems object that CompletionItemsFind
	/// searches.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CCompletionItems* CompletionCollectionGetItems(CCompletionCollection* self);

	/// <summary>
	/// Counterpart for the ec list; run once on the same pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CompletionItemListDestruct(ec* self);

	/// <summary>
	/// Counterpart of CompletionItemsConstruct; run once on the same pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CompletionItemsDestruct(CCompletionItems* self);

	/// <summary>
	/// Builds an empty completion set in caller memory.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CCompletionItems* CompletionItemsConstruct(CCompletionItems* self);

	/// <summary>
	/// Takes a message built with AppMessageObjectConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SendAppMessage(CAppMessageObject* message);

	/// <summary>
	/// Cdecl with no arguments; the int result is a status code.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int CloseOfmProject();

	/// <summary>
	/// mode is an int passed through unchanged; the int result is a status code.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int OpenOfmProject(int mode);

	/// <summary>
	/// Both paths are zero-terminated narrow strings; flags and options are ints passed through
	/// unchanged.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CheckOfmProject(sbyte* projectPath, sbyte* workspacePath, int flags, int options);

	/// <summary>
	/// Waits until the target window has processed the message and returns its window procedure's
	/// result, so pointers passed in wParam or lParam need only stay valid for the duration of the
	/// call.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SendMessageA(HWND__* window, uint message, uint wParam, int lParam);

	/// <summary>
	/// ThisCall on the main frame object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void MainFrameRefresh(CMainFrame* self);

	/// <summary>
	/// Cdecl with no arguments and no result.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void SetSkipSaveDlg();

	/// <summary>
	/// Cdecl with no arguments and no result.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ForceSaveXMLFile();

	/// <summary>
	/// Returns an int flag, so it is tested against zero rather than compared with 1.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int IsProjectOpened();

	/// <summary>
	/// Sends an event built with EventArgsConstruct and EventArgsSetData; the bool result is
	/// marshalled as one byte.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool OfmSendEvent(CEventArgs* args);

	/// <summary>
	/// Stores an untyped pointer, so sender and receiver must agree on what it points to, and the
	/// pointed-to data has to stay alive while the event is handled.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EventArgsSetData(CEventArgs* self, void* data);

	/// <summary>
	/// Run after OfmSendEvent returns, once per EventArgsConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EventArgsDestruct(CEventArgs* self);

	/// <summary>
	/// type and id identify the event; EventArgsGetId returns the same id later.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CEventArgs* EventArgsConstruct(CEventArgs* self, OFM_RTTI* type, uint id);

	/// <summary>
	/// Copies another ap object into self; the ap* result is the assigned object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* CStringAssign(ap* self, ap* other);

	/// <summary>
	/// One-byte bool result; a true value means the object holds no text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SimpleStringIsEmpty(cd* self);

	/// <summary>
	/// Copy constructor: self receives other's contents and both later need CStringDestruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* CStringConstruct(ap* self, ap* other);

	/// <summary>
	/// Narrow-text assignment; the char* overload above reads 16-bit units instead, and C# picks
	/// between them by the pointer type passed.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* CStringAssign(ap* self, sbyte* text);

	/// <summary>
	/// One-byte bool result telling whether the application object reports itself ready.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool OfmAppIsReady(COfmApp* self);

	/// <summary>
	/// ThisCall on a child window built with ChildWndConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ChildWndInitialize(COFMChildWnd* self);

	/// <summary>
	/// The returned pointer is a zero-terminated class name; it is copied if it has to persist.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* AfxRegisterWndClass(uint classStyle, HICON__* cursor, HBRUSH__* background, HICON__* icon);

	/// <summary>
	/// Fills windowClass when the named class is registered for that instance and returns nonzero;
	/// a zero result leaves nothing to read.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetClassInfoA(HINSTANCE__* instance, sbyte* className, tagWNDCLASSA* windowClass);

	/// <summary>
	/// Picks the index-th field of fullText split at separator into result, returning nonzero when
	/// the field exists: with "a;b;c" and ';', index 1 gives "b" and index 3 returns zero.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxExtractSubString(ap* result, sbyte* fullText, int index, sbyte separator);

	/// <summary>
	/// Loads a string resource into self and returns nonzero when the id was found.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CStringLoadString(ap* self, uint resourceId);

	/// <summary>
	/// Counterpart of ChildWndConstruct; run once on the same pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ChildWndDestruct(COFMChildWnd* self);

	/// <summary>
	/// Builds a child window object in caller memory.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COFMChildWnd* ChildWndConstruct(COFMChildWnd* self);

	/// <summary>
	/// Runtime class descriptor for the child window type, one of the three passed to
	/// MultiDocTemplateConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* ChildWndRuntimeClass();

	/// <summary>
	/// Returns the zero-based position of the first match or -1 when text does not occur, so
	/// "abcabc" searched for "ca" gives 2.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CStringFind(ap* self, sbyte* text);

	/// <summary>
	/// Parses a leading number and stops at the first character that cannot belong to it: "12.5abc"
	/// gives 12.5, and text with no leading number gives 0.0, which cannot be told apart from a
	/// real zero.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double atof(sbyte* p0);

	/// <summary>
	/// Like atof but for int: "42x" gives 42 and "x" gives 0.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int atoi(sbyte* p0);

	/// <summary>
	/// Returns the date as a double, the same form VariantTimeToSystemTime and the double
	/// OfmDateConstruct take.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double OfmDateGetValue(COfmDate* self);

	/// <summary>
	/// Parses the held text as a double.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double StringToTypeGetDouble(COfmStringToType* self);

	/// <summary>
	/// Writes value, formatted with the narrow format string, into result. C# picks this overload
	/// or the int one by argument type, so 3 formats as int and 3.0 as double.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringToTypeFormat(COfmStringToType* self, double value, ap* result, sbyte* format);

	/// <summary>
	/// Returns the position of name in the enum; XmlEnumNameAt maps a position back to its name.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int XmlEnumIndexOf(CXMLEnum* self, sbyte* name);

	/// <summary>
	/// Inverse of XmlEnumIndexOf: the name at a given position.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* XmlEnumNameAt(CXMLEnum* self, int index);

	/// <summary>
	/// Returns the enum that describes valueType for this node.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CXMLEnum* XmlNodeGetEnum(CXMLNode* self, eXMLValueType valueType);

	/// <summary>
	/// Maps a narrow key to an int; ColorKeyFromIndex maps the other way.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OfmColorIndexFromKey(sbyte* p0);

	/// <summary>
	/// Inverse of OfmColorIndexFromKey.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* ColorKeyFromIndex(int p0);

	/// <summary>
	/// Returns the date's status as an int, read next to OfmDateGetValue.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OfmDateGetStatus(COfmDate* self);

	/// <summary>
	/// Builds a date from six int fields, year first and second last.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmDate* OfmDateConstruct(COfmDate* self, int year, int month, int day, int hour, int minute, int second);

	/// <summary>
	/// Pairs with SimpleStringGetBuffer: after writing into the buffer, length tells the object how
	/// many characters are now valid, for example 5 after writing "hello".
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SimpleStringReleaseBuffer(cd* self, int length);

	/// <summary>
	/// The whole part of variantTime counts days and the fractional part is the time of day, so a
	/// fraction of 0.5 is noon; a nonzero result means systemTime was filled.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantTimeToSystemTime(double variantTime, _SYSTEMTIME* systemTime);

	/// <summary>
	/// Counterpart of both OfmDateConstruct overloads.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OfmDateDestruct(COfmDate* self);

	/// <summary>
	/// Builds a date from the double form OfmDateGetValue returns, so a value read there
	/// round-trips through here.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmDate* OfmDateConstruct(COfmDate* self, double value);

	/// <summary>
	/// Maps a narrow name to an int id; OfmMultiplierNameOfFieldUnits maps the other way.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OfmMultiplierIDFieldUnits(sbyte* p0);

	/// <summary>
	/// Inverse of OfmMultiplierIDFieldUnits.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* OfmMultiplierNameOfFieldUnits(int p0);

	/// <summary>
	/// Maps a narrow description to an int id; OfmUnitDescription maps the other way.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OfmUnitIdFromDescription(sbyte* p0);

	/// <summary>
	/// Inverse of OfmUnitIdFromDescription.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* OfmUnitDescription(int p0);

	/// <summary>
	/// One-byte bool result telling whether the node carries a value.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool XmlNodeHasValue(CXMLNode* self);

	/// <summary>
	/// Parses the held text as an int.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int StringToTypeGetInt(COfmStringToType* self);

	/// <summary>
	/// int overload of StringToTypeFormat; see the double overload for how C# chooses between them.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringToTypeFormat(COfmStringToType* self, int value, ap* result, sbyte* format);

	/// <summary>
	/// Returns the parent node; the pointer is checked before use.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CXMLNode* XmlNodeGetParent(CXMLNode* self);

	/// <summary>
	/// Cdecl allocation of size bytes returning untyped memory.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AllocateMemory(uint size);

	/// <summary>
	/// Writes the value found under name into result, using defaultValue when none is found, and
	/// reports through the one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool XmlNodeGetValue(CXMLNode* self, ap* result, sbyte* name, sbyte* defaultValue, eXMLValueType valueType);

	/// <summary>
	/// Writes count bytes from buffer to the archive.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ArchiveWrite(CArchive* self, void* buffer, uint count);

	/// <summary>
	/// Returns how many bytes were read, which can be fewer than count near the end of the data, so
	/// the result rather than count decides how much of buffer is valid.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ArchiveRead(CArchive* self, void* buffer, uint count);

	/// <summary>
	/// Raises an archive exception and does not return normally, so code after the call is not
	/// reached.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AfxThrowArchiveException(int cause, sbyte* archiveName);

	/// <summary>
	/// Reads a count value from the archive; ArchiveWriteCount writes one.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ArchiveReadCount(CArchive* self);

	/// <summary>
	/// Writes a count that ArchiveReadCount reads back.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ArchiveWriteCount(CArchive* self, uint count);

	/// <summary>
	/// Counterpart of StringToTypeConstruct; run once on the same pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringToTypeDestruct(COfmStringToType* self);

	/// <summary>
	/// Takes the narrow text that the GetDouble, GetInt and GetByte calls then parse.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmStringToType* StringToTypeConstruct(COfmStringToType* self, sbyte* text);

	/// <summary>
	/// One-byte bool result telling whether the node has no content.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool XmlNodeIsEmpty(CXMLNode* self);

	/// <summary>
	/// Cdecl check on a node pointer, returning a one-byte bool; it is used before calling methods
	/// on a node of doubtful origin.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsValidXmlNode(CXMLNode* p0);

	/// <summary>
	/// Fills the eg collection with the node's children and returns an int.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int XmlNodeGetChildren(CXMLNode* self, eg* children);

	/// <summary>
	/// Adds a child with the given narrow name and value and returns the new node.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CXMLNode* XmlNodeAddChild(CXMLNode* self, sbyte* name, sbyte* value);

	/// <summary>
	/// Reads the value named name from element; flags is a uint and the result is a one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool XmlUtilReadValue(CXMLutil* self, ai* element, sbyte* name, uint flags);

	/// <summary>
	/// Sets a narrow attribute and returns a one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool XmlNodeSetAttribute(CXMLNode* self, sbyte* name, sbyte* value);

	/// <summary>
	/// Same result-storage form as the other class-returning getters: result is filled and its
	/// address returned.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ai* XmlNodeGetElement(CXMLNode* self, ai* result);

	/// <summary>
	/// Reads the int named name from element, with flags passed through.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int XmlUtilReadInt(CXMLutil* self, ai* element, sbyte* name, uint flags);

	/// <summary>
	/// Returns the attribute's narrow text as a raw pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* XmlNodeGetAttribute(CXMLNode* self, sbyte* name);

	/// <summary>
	/// Returns the helper object that XmlUtilReadValue and XmlUtilReadInt take as self.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CXMLutil* XmlNodeGetUtil(CXMLNode* self);

	/// <summary>
	/// One-byte bool result telling whether the node has been loaded.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool XmlNodeIsLoaded(CXMLNode* self);

	/// <summary>
	/// Counterpart of OfmDataConstruct; run once on the same pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OfmDataDestruct(COfmData* self);

	/// <summary>
	/// module selects which enumOfmModules member the data object is built for.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmData* OfmDataConstruct(COfmData* self, enumOfmModules module);

	/// <summary>
	/// Parses a 64-bit integer in base p2 and stores the first unparsed position through p1: "0x1F"
	/// with base 0 gives 31, with base 10 gives 0 and stops at 'x'. Out-of-range text sets errno,
	/// readable through _errno.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long _strtoi64(sbyte* p0, sbyte** p1, int p2);

	/// <summary>
	/// Raises an invalid-argument exception and does not return normally.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();

	/// <summary>
	/// Returns a writable buffer of at least minLength characters; SimpleStringReleaseBuffer must
	/// follow before the object is used in other ways.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* SimpleStringGetBuffer(cd* self, int minLength);

	/// <summary>
	/// Raises a memory exception and does not return normally.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();

	/// <summary>
	/// Returns a pointer to the calling thread's errno, so a value read through it reflects only
	/// calls made on the same thread.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int* _errno();

	/// <summary>
	/// Invokes the C runtime's invalid-parameter handler.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo();

	/// <summary>
	/// Unsized counterpart of the ObjectDelete taking a size; it binds to native code in this
	/// image.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ObjectDelete(void* pointer);

	/// <summary>
	/// Returns the current character count of the object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SimpleStringGetLength(cd* self);

	/// <summary>
	/// Same constructor shape as the other property types, except that the last argument is a
	/// command id.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPropItemButton* PropItemButtonConstruct(CPropItemButton* self, COfmProperties* properties, uint id, uint nameId, uint descriptionId, uint categoryId, uint flags, uint commandId);

	/// <summary>
	/// Counterpart of PropItemButtonConstruct; run once on the same pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropItemButtonDestruct(CPropItemButton* self);

	/// <summary>
	/// Releases the whole chain of blocks linked from self.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PlexFreeDataChain(CPlex* self);

	/// <summary>
	/// Allocates a block for count elements of elementSize bytes and links it at the front of the
	/// chain *head points to, so head is updated; count 10 with elementSize 8 asks for 80 bytes of
	/// element space.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPlex* PlexCreate(CPlex** head, uint count, uint elementSize);

	/// <summary>
	/// Copies at most p3 characters of p2 into p1 of capacity p1 bytes and always terminates on
	/// success: capacity 4 and count 3 with "abcdef" give "abc". A zero result means success.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);

	/// <summary>
	/// Copies the resource string into buffer, truncated to bufferSize - 1 characters plus a
	/// terminator, and returns the characters copied, 0 when the id is not found.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LoadStringA(HINSTANCE__* instance, uint id, sbyte* buffer, int bufferSize);

	/// <summary>
	/// name is zero-terminated narrow text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertySetName(COfmProperty* self, sbyte* name);

	/// <summary>
	/// Narrow-text overload; the uint overload takes a resource id instead, and C# picks by
	/// argument type.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertySetDescription(COfmProperty* self, sbyte* description);

	/// <summary>
	/// Counterpart of PropValueIntConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropValueIntDestruct(COfmPropValueInt* self);

	/// <summary>
	/// Counterpart of PropValueDoubleConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropValueDoubleDestruct(COfmPropValueDouble* self);

	/// <summary>
	/// Counterpart of PropValueStringConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropValueStringDestruct(COfmPropValueString* self);

	/// <summary>
	/// result is uninitialised caller storage that the callee constructs; the returned address
	/// equals result and CStringDestruct runs on it later.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* StringValueGet(dl* self, ap* result);

	/// <summary>
	/// value must already be a constructed ap object, unlike StringValueGet's result; the one-byte
	/// bool tells whether it was assigned.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool StringValueTryGet(dl* self, ap* value);

	/// <summary>
	/// Counterpart of StringValueConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringValueDestruct(dl* self);

	/// <summary>
	/// Returns the value directly; IntValueTryGet also reports whether one is present.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int IntValueGet(dm* self);

	/// <summary>
	/// value must point at writable int storage; when the result is false it is not read.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IntValueTryGet(dm* self, int* value);

	/// <summary>
	/// Returns the value directly; DoubleValueTryGet also reports presence.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double DoubleValueGet(dn* self);

	/// <summary>
	/// value must point at writable double storage; when the result is false it is not read.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool DoubleValueTryGet(dn* self, double* value);

	/// <summary>
	/// Returns the value directly; ByteValueTryGet also reports presence.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern byte ByteValueGet(dp* self);

	/// <summary>
	/// value must point at one writable byte; when the result is false it is not read.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ByteValueTryGet(dp* self, byte* value);

	/// <summary>
	/// Counterpart of ByteValueConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ByteValueDestruct(dp* self);

	/// <summary>
	/// Counterpart of ByteItemConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ByteItemDestruct(en* self);

	/// <summary>
	/// Same shape as the other property constructors, with the last argument named as an id rather
	/// than a value.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern dl* StringValueConstruct(dl* self, COfmProperties* properties, uint id, uint nameId, uint descriptionId, uint categoryId, uint flags, uint defaultValueId);

	/// <summary>
	/// defaultValue is passed as a uint even though the property holds a byte.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern dp* ByteValueConstruct(dp* self, COfmProperties* properties, uint id, uint nameId, uint descriptionId, uint categoryId, uint flags, uint defaultValue);

	/// <summary>
	/// ThisCall on an item built with ByteItemConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ByteItemRefresh(en* self);

	/// <summary>
	/// Returns the item's display text as a raw narrow pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* ByteItemGetText(en* self);

	/// <summary>
	/// Sets the byte value and returns a one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ByteItemSetValue(en* self, byte value);

	/// <summary>
	/// One-byte bool result telling whether a value is set.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ByteItemIsSet(en* self);

	/// <summary>
	/// Returns the item's byte value.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern byte ByteItemGetValue(en* self);

	/// <summary>
	/// Builds the item over the dq source it is given.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern en* ByteItemConstruct(en* self, dq* source);

	/// <summary>
	/// caption and value are narrow text, and binding is an ap object passed by pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CXTPPropertyGridItem* GridItemConstruct(CXTPPropertyGridItem* self, sbyte* caption, sbyte* value, ap* binding);

	/// <summary>
	/// Parses the held text as a byte.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern byte StringToTypeGetByte(COfmStringToType* self);

	/// <summary>
	/// Counterpart of GridItemConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GridItemDestruct(CXTPPropertyGridItem* self);

	/// <summary>
	/// ThisCall on a property-control command object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertyCtrlCmdOnChange(COfmPropertyCtrlCmd* self);

	/// <summary>
	/// Base handler run when the item gains selection; GridItemOnDeselect is its counterpart.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GridItemOnSelect(CXTPPropertyGridItem* self);

	/// <summary>
	/// Counterpart of GridItemOnSelect.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GridItemOnDeselect(CXTPPropertyGridItem* self);

	/// <summary>
	/// Fills result with the value area's rectangle and returns the same address; result is caller
	/// storage.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRect* GridItemGetValueRect(CXTPPropertyGridItem* self, CRect* result);

	/// <summary>
	/// Base handler for a press of an in-place button on the item.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GridItemOnInplaceButtonDown(CXTPPropertyGridItem* self, CXTPPropertyGridInplaceButton* button);

	/// <summary>
	/// index must already lie within the size set by StringArraySetSize, so after a size of 3 the
	/// valid indexes are 0 to 2.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringArraySetAt(CStringArray* self, int index, sbyte* text);

	/// <summary>
	/// Same as the narrow-text overload but copying from an ap object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringArraySetAt(CStringArray* self, int index, ap* text);

	/// <summary>
	/// Resource-id overload of PropertySetDescription.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertySetDescription(COfmProperty* self, uint descriptionId);

	/// <summary>
	/// Builds an empty array; StringArraySetSize gives it room before StringArraySetAt.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringArray* StringArrayConstruct(CStringArray* self);

	/// <summary>
	/// Same constructor shape as the other property types, for int values.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmPropValueInt* PropValueIntConstruct(COfmPropValueInt* self, COfmProperties* properties, uint id, uint nameId, uint descriptionId, uint categoryId, uint flags, uint defaultValue);

	/// <summary>
	/// Sets the element count; growBy is the growth step for later enlargement.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringArraySetSize(CStringArray* self, int size, int growBy);

	/// <summary>
	/// Counterpart of StringArrayConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringArrayDestruct(CStringArray* self);

	/// <summary>
	/// format is zero-terminated narrow text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertySetFormat(COfmProperty* self, sbyte* format);

	/// <summary>
	/// Same constructor shape as the other property types, for double values.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmPropValueDouble* PropValueDoubleConstruct(COfmPropValueDouble* self, COfmProperties* properties, uint id, uint nameId, uint descriptionId, uint categoryId, uint flags, uint defaultValue);

	/// <summary>
	/// One-byte bool here, while GridItemSetReadOnly takes an int flag; the two are not
	/// interchangeable.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertySetReadOnly(COfmProperty* self, [MarshalAs(UnmanagedType.U1)] bool readOnly);

	/// <summary>
	/// One-byte bool result.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PropertyIsReadOnly(COfmProperty* self);

	/// <summary>
	/// ThisCall on a property-control command object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertyCtrlCmdOnClick(COfmPropertyCtrlCmd* self);

	/// <summary>
	/// Takes the new value as an ap object, so narrow text is wrapped first.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GridItemSetValue(CXTPPropertyGridItem* self, ap* value);

	/// <summary>
	/// Adds one narrow constraint string and returns an int.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GridItemConstraintsAdd(CXTPPropertyGridItemConstraints* self, sbyte* constraint);

	/// <summary>
	/// Returns the item's constraint collection that GridItemConstraintsAdd fills.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CXTPPropertyGridItemConstraints* GridItemGetConstraints(CXTPPropertyGridItem* self);

	/// <summary>
	/// Same constructor shape as the other property types, for string values.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmPropValueString* PropValueStringConstruct(COfmPropValueString* self, COfmProperties* properties, uint id, uint nameId, uint descriptionId, uint categoryId, uint flags, uint defaultValueId);

	/// <summary>
	/// Replaces the item's flags with a uint value.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GridItemSetFlags(CXTPPropertyGridItem* self, uint flags);

	/// <summary>
	/// Computes a uint hash of a zero-terminated narrow key; equal keys give equal hashes.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint HashKey(sbyte* key);

	/// <summary>
	/// Serialises count ap objects starting at elements; the pointer must cover all count of them.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SerializeElements(CArchive* archive, ap* elements, int count);

	/// <summary>
	/// Counterpart of the properties array's construction.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertiesArrayDestruct(COfmPropertiesArray* self);

	/// <summary>
	/// Appends a properties object and returns an int.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PropertiesArrayAdd(COfmPropertiesArray* self, COfmProperties* properties);

	/// <summary>
	/// Both flag and result are one-byte bools.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PropertiesArrayUpdate(COfmPropertiesArray* self, [MarshalAs(UnmanagedType.U1)] bool flag);

	/// <summary>
	/// modified is a one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertiesSetModified(COfmProperties* self, [MarshalAs(UnmanagedType.U1)] bool modified);

	/// <summary>
	/// Removes the entry at index and returns an int; positions after it move down by one.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonComboBoxDeleteItem(CBCGPRibbonComboBox* self, int index);

	/// <summary>
	/// Frees a caught exception object; a handler calls it once when done, instead of delete,
	/// because it also handles exceptions that were not heap-allocated.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ExceptionDelete(CException* self);

	/// <summary>
	/// Returns nonzero when the caller may go on closing the document, zero when the close should
	/// stop.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OfmDocSaveModified(COfmDoc* self);

	/// <summary>
	/// Runtime class descriptor for the document type, one of the three passed to
	/// MultiDocTemplateConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* OfmDocRuntimeClass();

	/// <summary>
	/// Counterpart of OfmDocConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OfmDocDestruct(COfmDoc* self);

	/// <summary>
	/// Builds a document object in caller memory.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmDoc* OfmDocConstruct(COfmDoc* self);

	/// <summary>
	/// Returns a pointer to the node's name object.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ap* OfmNodeGetName(COfmNode* self);

	/// <summary>
	/// Returns the node's name as a raw narrow pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* AnalysisNodeGetName(CAnalysisNode* self);

	/// <summary>
	/// Returns nonzero if the window was disabled before this call, so the result reports the
	/// previous state rather than success.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnableWindow(HWND__* window, int enable);

	/// <summary>
	/// message is zero-terminated narrow text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TraceMessage(sbyte* message);

	/// <summary>
	/// Cdecl with no arguments.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void TraceFlush();

	/// <summary>
	/// Invokes the invalid-parameter handler and does not return.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Returns a pointer to the slot holding the element, so it is dereferenced once to reach the
	/// properties; index must be below PropertiesListGetCount.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmProperties** PropertiesListElementAt(ex* self, int index);

	/// <summary>
	/// Upper bound for PropertiesListElementAt's index.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PropertiesListGetCount(ex* self);

	/// <summary>
	/// One-byte bool result telling whether the manager is open.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PropertyViewManagerIsOpen(CPropertyViewManager* self);

	/// <summary>
	/// Base OnCreate handler: returns 0 to continue creation and -1 to stop it.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ViewOnCreate(CView* self, tagCREATESTRUCTA* createStruct);

	/// <summary>
	/// Returns the previous parent's handle, or null if the call failed.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* SetParent(HWND__* child, HWND__* newParent);

	/// <summary>
	/// Binds the handle to the CWnd object; WndDetach undoes it.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WndAttach(CWnd* self, HWND__* window);

	/// <summary>
	/// Base OnDestroy handler.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewOnDestroy(CView* self);

	/// <summary>
	/// Base OnInitialUpdate handler.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewOnInitialUpdate(CView* self);

	/// <summary>
	/// x, y, width and height are ignored when flags tell the call not to move or size, and
	/// insertAfter is ignored when flags keep the z-order.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetWindowPos(HWND__* window, HWND__* insertAfter, int x, int y, int width, int height, uint flags);

	/// <summary>
	/// Client coordinates start at 0,0, so a rectangle of 0,0,300,200 means a width of 300 and a
	/// height of 200.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetClientRect(HWND__* window, tagRECT* rect);

	/// <summary>
	/// Returns the thread object for the calling thread.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWinThread* AfxGetThread();

	/// <summary>
	/// ThisCall on a view target built with ViewTargetConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewTargetInitialize(COfmViewTarget* self);

	/// <summary>
	/// activate is an int flag; the two view pointers name the views gaining and losing activation.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewOnActivateView(CView* self, int activate, CView* activateView, CView* deactiveView);

	/// <summary>
	/// Paints at once if the update region is not empty, instead of waiting for the next paint
	/// message.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UpdateWindow(HWND__* window);

	/// <summary>
	/// A null rect marks the whole client area; erase nonzero also erases the background. Painting
	/// happens later unless UpdateWindow forces it.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InvalidateRect(HWND__* window, tagRECT* rect, int erase);

	/// <summary>
	/// Base print-preparation handler returning an int flag.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ViewOnPreparePrinting(CView* self, CPrintInfo* printInfo);

	/// <summary>
	/// Both title and subTitle are zero-terminated narrow text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewTargetSetTitle(COfmViewTarget* self, sbyte* title, sbyte* subTitle);

	/// <summary>
	/// Returns nonzero to go on creating the window; changes made to createStruct affect the window
	/// that gets created.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ViewPreCreateWindow(CView* self, tagCREATESTRUCTA* createStruct);

	/// <summary>
	/// name is zero-terminated narrow text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void NodePluginSetName(CNodePlugin* self, sbyte* name);

	/// <summary>
	/// name is zero-terminated narrow text.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void NodeInternalPluginSetName(CNodeInternalPlugin* self, sbyte* name);

	/// <summary>
	/// Returns the analysis node the view target is tied to.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAnalysisNode* ViewTargetGetNode(COfmViewTarget* self);

	/// <summary>
	/// ThisCall on a view target.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewTargetOnActivate(COfmViewTarget* self);

	/// <summary>
	/// May hand back a temporary CWnd that MFC frees during idle processing, so the pointer is used
	/// immediately and not stored.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWnd* WndFromHandle(HWND__* window);

	/// <summary>
	/// Returns the handle and clears it from the CWnd, so WndDestruct later no longer acts on that
	/// window.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* WndDetach(CWnd* self);

	/// <summary>
	/// Sends the command id and returns a one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CmdMessageSend(COfmCmdMessage* self, uint commandId);

	/// <summary>
	/// Counterpart of WndConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WndDestruct(CWnd* self);

	/// <summary>
	/// Builds a window object in caller memory; WndAttach binds it to a handle.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWnd* WndConstruct(CWnd* self);

	/// <summary>
	/// Counterpart of ViewTargetConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewTargetDestruct(COfmViewTarget* self);

	/// <summary>
	/// Builds a view target in caller memory.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmViewTarget* ViewTargetConstruct(COfmViewTarget* self);

	/// <summary>
	/// Counterpart of ViewConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewDestruct(CView* self);

	/// <summary>
	/// Builds a view object in caller memory.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CView* ViewConstruct(CView* self);

	/// <summary>
	/// Destroys the window and returns nonzero on success.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WndDestroyWindow(CWnd* self);

	/// <summary>
	/// Runtime class descriptor for the view target type, one of the three passed to
	/// MultiDocTemplateConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* ViewTargetRuntimeClass();

	/// <summary>
	/// Returns the id given to EventArgsConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint EventArgsGetId(CEventArgs* self);

	/// <summary>
	/// Throws a C++ exception described by p1 with p0 as its object; it does not return normally.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Returns a one-byte bool for the given uint id.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsViewOpen(uint p0);

	/// <summary>
	/// p0 is a uint id, p1 narrow text, p2 a document type and p3 untyped extra data.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDocument* OpenDocOfResourceId(uint p0, sbyte* p1, eDocType p2, void* p3);

	/// <summary>
	/// Registers a template built with MultiDocTemplateConstruct with the application.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WinAppAddDocTemplate(CWinApp* self, CDocTemplate* template);

	/// <summary>
	/// Looks up a template by uint resource id.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDocTemplate* DocTemplateOfResourceID(uint p0);

	/// <summary>
	/// Counterpart of MultiDocTemplateConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void MultiDocTemplateDestruct(COfmMultiDocTemplate* self);

	/// <summary>
	/// The three runtime classes come from OfmDocRuntimeClass, ChildWndRuntimeClass and
	/// ViewTargetRuntimeClass.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmMultiDocTemplate* MultiDocTemplateConstruct(COfmMultiDocTemplate* self, uint resourceId, CRuntimeClass* documentClass, CRuntimeClass* frameClass, CRuntimeClass* viewClass);

	/// <summary>
	/// hidden is a one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertySetHidden(COfmProperty* self, [MarshalAs(UnmanagedType.U1)] bool hidden);

	/// <summary>
	/// readOnly is an int flag, unlike the one-byte bool of PropertySetReadOnly.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GridItemSetReadOnly(CXTPPropertyGridItem* self, int readOnly);

	/// <summary>
	/// sender names a view to leave out of the update, with null updating every view; hint and
	/// hintObject pass through to each view.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DocumentUpdateAllViews(CDocument* self, CView* sender, int hint, CObject* hintObject);

	/// <summary>
	/// Adds a property and returns a one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PropertiesAdd(COfmProperties* self, COfmProperty* property);

	/// <summary>
	/// Removes every property, leaving the object alive for reuse.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertiesRemoveAll(COfmProperties* self);

	/// <summary>
	/// Counterpart of PropertiesConstruct.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertiesDestruct(COfmProperties* self);

	/// <summary>
	/// parent links the new object under another properties object; flag is a one-byte bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COfmProperties* PropertiesConstruct(COfmProperties* self, COfmProperties* parent, [MarshalAs(UnmanagedType.U1)] bool flag);

	/// <summary>
	/// Native code in this image, bound without DllImport.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AtlComModuleTerm(CAtlComModule* self);

	/// <summary>
	/// Releases memory from the C allocation functions.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	/// <summary>
	/// Returns null on success and the original handle on failure.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalFree(void* memory);

	/// <summary>
	/// Returns the same id for the same name throughout the session, in the range 0xC000 to 0xFFFF,
	/// or 0 on failure.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RegisterWindowMessageA(sbyte* messageName);

	/// <summary>
	/// Fills the cl collection with the category's elements.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonCategoryGetElements(CBCGPRibbonCategory* self, cl* elements);

	/// <summary>
	/// The three int flags restrict the search and take 0 or 1; the result is a base element
	/// pointer.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPBaseRibbonElement* RibbonBarFindById(CBCGPRibbonBar* self, uint id, int visibleOnly, int excludeQuickAccess, int nonCustomOnly);

	/// <summary>
	/// Looks up a category by uint id.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonCategory* OfmRibbonBarGetCategory(COfmRibbonBar* self, uint id);

	/// <summary>
	/// after names the category the new one follows; color is a BCGPRibbonCategoryColor value.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonCategory* OfmRibbonBarAddCategory(COfmRibbonBar* self, sbyte* name, uint id, BCGPRibbonCategoryColor color, CBCGPRibbonCategory* after);

	/// <summary>
	/// Returns the frame's ribbon bar, the starting point for RibbonBarFindById.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBCGPRibbonBar* MDIFrameGetRibbonBar(CBCGPMDIFrameWnd* self);

	/// <summary>
	/// Returns an opaque pointer-sized id that is compared for equality only.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Runs C runtime exit cleanup without ending the process.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// The thread pauses at least the given milliseconds; 0 gives up the rest of the time slice.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint milliseconds);

	/// <summary>
	/// Ends the process abnormally and does not return.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	/// <summary>
	/// Native code in this image with no arguments or result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Returns an int filter decision for the exception described by p0.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Ends the process and does not return.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Native code in this image; timeout is in milliseconds and the one-byte bool result reports
	/// the wait's outcome.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool _Init_thread_wait(uint timeout);

	/// <summary>
	/// Wakes threads waiting in _Init_thread_wait.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	/// <summary>
	/// Releases the lock taken by _Init_thread_lock.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	/// <summary>
	/// Pair with _Init_thread_unlock; both are native code in this image.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();
}
