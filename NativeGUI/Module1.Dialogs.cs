/*
 * Declares the native entry points the dialog code calls, and implements each dialog's data
 * exchange, factory, init, OK and notification handlers; the handlers are the ones registered by
 * the maps in Module1.Dialogs.Members.cs. Every object is native memory reached through byte
 * offsets. DoDataExchange binds each control ID to the member at an offset, and the constructors,
 * handlers and OnOK routines must use those same offsets. The usual sequence is: CreateObject
 * allocates and constructs, OnInitDialog runs the base data exchange that pushes the members into
 * the controls, handlers call UpdateData(TRUE) before reading members, and OnOK copies members or
 * combo indices into Settings.Current. Managed objects that native structures must reach are held
 * in GCHandle slots, and the last group answers the application's restart and recovery queries.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC;
using ATL;
using Quanorel.Hitbase.Configuration;
using Quanorel.Hitbase.DataBaseEngine;
using Quanorel.Hitbase.SoundEngine;

internal partial class Module1
{
	/// <summary>
	/// ThisCall imports take the native object as their first argument. The Cdecl and StdCall
	/// imports are free functions whose arguments are passed as declared.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringIsEmpty", SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool StringIsEmpty(CSimpleStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "StringConcatenate", SetLastError = true)]
	internal unsafe static extern void StringConcatenate(CSimpleStringT* p0, char* p1, int p2, char* p3, int p4);

	/// <summary>
	/// StringConstruct is overloaded by entry point. There is a plain constructor, one with a
	/// string manager, one from text, and StringConstructCopy from another string; the argument
	/// types select which one is called.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringConstructWithManager", SetLastError = true)]
	internal unsafe static extern CStringT* StringConstruct(CStringT* p0, IAtlStringMgr* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringGetManager", SetLastError = true)]
	internal unsafe static extern IAtlStringMgr* StringGetManager(CStringT* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DialogCreate", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DialogCreate(CDialog* p0, char* p1, CWnd* p2);

	/// <summary>
	/// EditArchive calls this after destroying the two string members it constructed itself.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DialogDestruct", SetLastError = true)]
	internal unsafe static extern void DialogDestruct(CDialog* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxMessageBox", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxMessageBox(char* p0, uint p1, uint p2);

	[DllImport("mfc", EntryPoint = "ComboGetLBText", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ComboGetLBText(CComboBox* p0, int p1, CStringT* p2);

	/// <summary>
	/// The second argument works as a flag. Several handlers pass a check member (0 or 1) straight
	/// through instead of computing a separate value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndEnableWindow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int WndEnableWindow(CWnd* p0, int p1);

	/// <summary>
	/// StringAssign has three overloads, each with its own entry point: ANSI text here, and further
	/// down wide text (used by AssignString) and another string object.
	/// </summary>
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringAssignAnsi", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringT* StringAssign(CStringT* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FileDialogGetPathName", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringT* FileDialogGetPathName(CFileDialog* p0, CStringT* p1);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "NewFileDialogShow", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int NewFileDialogShow(CNewFileDialog* p0, CStringT* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FileDialogGetOFN", SetLastError = true)]
	internal unsafe static extern tagOFNW* FileDialogGetOFN(CFileDialog* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "NewFileDialogDestruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void NewFileDialogDestruct(CNewFileDialog* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "NewFileDialogConstruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CNewFileDialog* NewFileDialogConstruct(CNewFileDialog* p0, int p1, char* p2, char* p3, uint p4, char* p5, CWnd* p6);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringLoad", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int StringLoad(CStringT* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringConstructFromText", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringT* StringConstruct(CStringT* p0, char* p1);

	[DllImport("mfc", EntryPoint = "SelectDirectory", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CStringT* SelectDirectory(CStringT* p0, CWnd* p1, CStringT* p2, CStringT* p3);

	/// <summary>
	/// An argument of 1 reads the controls into the members, and 0 writes the members into the
	/// controls. Handlers call it with 1 before they read any member a click may have changed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndUpdateData", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WndUpdateData(CWnd* p0, int p1);

	/// <summary>
	/// Both the result and lParam are declared as 32-bit ints, so a pointer passed as lParam, as in
	/// ComboAddString, is cast to int.
	/// </summary>
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "SendMessageW", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[DllImport("mfc", EntryPoint = "get_string", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringT* get_string(CStringT* p0, int p1);

	[DllImport("mfc", EntryPoint = "WndSetWindowText", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void WndSetWindowText(CWnd* p0, char* p1);

	/// <summary>
	/// The OnInitDialog routines call this base first and set up controls after it.
	/// OptSymbolOnInitDialog is the exception: it sets its members before calling it, because this
	/// call runs the exchange that shows them.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DialogOnInitDialog", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int DialogOnInitDialog(CDialog* p0);

	/// <summary>
	/// DDX_Text is overloaded. This form exchanges a string member; the DDX_TextInt entry further
	/// down exchanges an int member, such as the proxy port at 620.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_Text", SetLastError = true)]
	internal unsafe static extern void DDX_Text(CDataExchange* p0, int p1, CStringT* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_CBIndex", SetLastError = true)]
	internal unsafe static extern void DDX_CBIndex(CDataExchange* p0, int p1, int* p2);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_CBString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DDX_CBString(CDataExchange* p0, int p1, CStringT* p2);

	/// <summary>
	/// Check values are 32-bit ints. The constructors store Settings flags as 1 or 0, and the OnOK
	/// routines treat any nonzero value as true.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_Check", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DDX_Check(CDataExchange* p0, int p1, int* p2);

	/// <summary>
	/// Binding a control through this is what sets the window handle that the handlers read at
	/// offset 32 of the control object.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_Control", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "StringToInt", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int StringToInt(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringAssign", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringT* StringAssign(CStringT* p0, char* p1);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "EditDestruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EditDestruct(CEdit* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringDestruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void StringDestruct(CStringT* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringConstruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CStringT* StringConstruct(CStringT* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ButtonDestruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ButtonDestruct(CButton* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndConstruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWnd* WndConstruct(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndDestruct", SetLastError = true)]
	internal unsafe static extern void WndDestruct(CWnd* p0);

	[DllImport("mfc", EntryPoint = "MemoryFree", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void MemoryFree(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ComboBoxDestruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ComboBoxDestruct(CComboBox* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "delete", SetLastError = true)]
	internal unsafe static extern void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "EnableWindow", SetLastError = true)]
	internal unsafe static extern int EnableWindow(HWND__* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DialogOnOK", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DialogOnOK(CDialog* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DialogConstruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CDialog* DialogConstruct(CDialog* p0, uint p1, CWnd* p2);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringGetText", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* StringGetText(CSimpleStringT* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringGetLength", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int StringGetLength(CSimpleStringT* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringAssignString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringT* StringAssign(CStringT* p0, CStringT* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcstok", SetLastError = true)]
	internal unsafe static extern char* wcstok(char* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StdioFileWriteString", SetLastError = true)]
	internal unsafe static extern void StdioFileWriteString(CStdioFile* p0, char* p1);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "UIntArraySetAtGrow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void UIntArraySetAtGrow(CUIntArray* p0, int p1, uint p2);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StdioFileClose", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StdioFileClose(CStdioFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertyPageOnSetActive", SetLastError = true)]
	internal unsafe static extern int PropertyPageOnSetActive(CPropertyPage* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndMessageBox", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WndMessageBox(CWnd* p0, char* p1, char* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StdioFileOpen", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int StdioFileOpen(CStdioFile* p0, char* p1, uint p2, CFileException* p3);

	[DllImport("mfc", EntryPoint = "wcscpy_s", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);

	/// <summary>
	/// This buffer form fills a caller-supplied buffer up to the given length. The overload further
	/// down, with entry point WndGetWindowText, fills a string object instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndGetWindowTextBuffer", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WndGetWindowText(CWnd* p0, char* p1, int p2);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CmdTargetBeginWaitCursor", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CmdTargetBeginWaitCursor(CCmdTarget* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CmdTargetEndWaitCursor", SetLastError = true)]
	internal unsafe static extern void CmdTargetEndWaitCursor(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetModuleState", SetLastError = true)]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetModuleState();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "UIntArrayDestruct", SetLastError = true)]
	internal unsafe static extern void UIntArrayDestruct(CUIntArray* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "UIntArrayConstruct", SetLastError = true)]
	internal unsafe static extern CUIntArray* UIntArrayConstruct(CUIntArray* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StdioFileDestruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void StdioFileDestruct(CStdioFile* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StdioFileConstruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStdioFile* StdioFileConstruct(CStdioFile* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FieldListLoad", SetLastError = true)]
	internal unsafe static extern void FieldListLoad(CFieldList* p0, CStringT* p1, HKEY__* p2);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FieldListAddField", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void FieldListAddField(CFieldList* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndSetDlgItemText", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WndSetDlgItemText(CWnd* p0, int p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertyPageOnKillActive", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int PropertyPageOnKillActive(CPropertyPage* p0);

	[DllImport("mfc", EntryPoint = "RegistryWriteInt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RegistryWriteInt(HKEY__* p0, CStringT* p1, int p2);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndGetCheckedRadioButton", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WndGetCheckedRadioButton(CWnd* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertyPageOnWizardNext", SetLastError = true)]
	internal unsafe static extern int PropertyPageOnWizardNext(CPropertyPage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RegistryWriteString", SetLastError = true)]
	internal unsafe static extern void RegistryWriteString(HKEY__* p0, CStringT* p1, CStringT* p2);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndGetWindowText", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void WndGetWindowText(CWnd* p0, CStringT* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RegistryReadString", SetLastError = true)]
	internal unsafe static extern CStringT* RegistryReadString(CStringT* p0, HKEY__* p1, CStringT* p2, CStringT* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "WndFromHandle", SetLastError = true)]
	internal unsafe static extern CWnd* WndFromHandle(HWND__* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetParent", SetLastError = true)]
	internal unsafe static extern HWND__* GetParent(HWND__* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RegistryRelease", SetLastError = true)]
	internal unsafe static extern void RegistryRelease(HKEY__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ListBoxGetText", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ListBoxGetText(CListBox* p0, int p1, CStringT* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FieldListSave", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FieldListSave(CFieldList* p0, CStringT* p1, HKEY__* p2);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FieldListConstruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFieldList* FieldListConstruct(CFieldList* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FieldListDestruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void FieldListDestruct(CFieldList* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FieldListCreate", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CFieldList* FieldListCreate(CFieldList* p0, uint p1);

	[DllImport("mfc", EntryPoint = "RegistryOpenKey", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HKEY__* RegistryOpenKey(CStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegCloseKey", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegCloseKey(HKEY__* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndCheckRadioButton", SetLastError = true)]
	internal unsafe static extern void WndCheckRadioButton(CWnd* p0, int p1, int p2, int p3);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegQueryValueExW", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxThrowInvalidArgException", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegCreateKeyExW", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "SimpleStringConstruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSimpleStringT* SimpleStringConstruct(CSimpleStringT* p0, IAtlStringMgr* p1);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetStringManager", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern IAtlStringMgr* AfxGetStringManager();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "SimpleStringDestruct", SetLastError = true)]
	internal unsafe static extern void SimpleStringDestruct(CSimpleStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StaticDestruct", SetLastError = true)]
	internal unsafe static extern void StaticDestruct(CStatic* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "PostMessageW", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ListBoxDestruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ListBoxDestruct(CListBox* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertyPageDestruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertyPageDestruct(CPropertyPage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertyPageConstruct", SetLastError = true)]
	internal unsafe static extern CPropertyPage* PropertyPageConstruct(CPropertyPage* p0, uint p1, uint p2, uint p3);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "PropertyPageRuntimeClass", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CRuntimeClass* PropertyPageRuntimeClass();

	/// <summary>
	/// The factories and EditArchive allocate with this. Memory from it goes back through
	/// FreeObject, which calls delete.
	/// </summary>
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "new", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "MaintainStateDestruct", SetLastError = true)]
	internal unsafe static extern void MaintainStateDestruct(AFX_MAINTAIN_STATE2* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetStaticModuleState();

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "MaintainStateConstruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	/// <summary>
	/// Both OnCreate handlers and WndOnMouseActivate hand the current message to default processing
	/// through this call. The OnCreate handlers treat a result of -1 as failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndDefault", SetLastError = true)]
	internal unsafe static extern int WndDefault(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertySheetAddPage", SetLastError = true)]
	internal unsafe static extern void PropertySheetAddPage(CPropertySheet* p0, CPropertyPage* p1);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertySheetDestruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void PropertySheetDestruct(CPropertySheet* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertySheetConstruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPropertySheet* PropertySheetConstruct(CPropertySheet* p0, uint p1, CWnd* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "PropertySheetRuntimeClass", SetLastError = true)]
	internal unsafe static extern CRuntimeClass* PropertySheetRuntimeClass();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetThread", SetLastError = true)]
	internal unsafe static extern CWinThread* AfxGetThread();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ShowWindowMessage", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ShowWindowMessage(CWnd* p0, CStringT* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "LoadCursorW", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

	/// <summary>
	/// The archive page calls this with state and mask 2 to select a row again after refilling the
	/// list.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ListCtrlSetItemState", SetLastError = true)]
	internal unsafe static extern int ListCtrlSetItemState(CListCtrl* p0, int p1, uint p2, uint p3);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ListCtrlSetItem", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ListCtrlSetItem(CListCtrl* p0, int p1, int p2, uint p3, char* p4, int p5, uint p6, uint p7, int p8);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ListCtrlInsertItem", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ListCtrlInsertItem(CListCtrl* p0, uint p1, int p2, char* p3, uint p4, uint p5, int p6, int p7);

	/// <summary>
	/// The result is -1 when no row is selected. The archive page handlers rely on that value in
	/// their range checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GridListGetSelectedItem", SetLastError = true)]
	internal unsafe static extern int GridListGetSelectedItem(CGridListCtrl* p0);

	/// <summary>
	/// EditArchive treats a result of 1 as OK and writes the edited values back only in that case.
	/// </summary>
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DialogDoModal", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DialogDoModal(CDialog* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ListCtrlInsertColumn", SetLastError = true)]
	internal unsafe static extern int ListCtrlInsertColumn(CListCtrl* p0, int p1, char* p2, int p3, int p4, int p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GdiObjectAttach", SetLastError = true)]
	internal unsafe static extern int GdiObjectAttach(CGdiObject* p0, void* p1);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateFontW", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HFONT__* CreateFontW(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, char* p13);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GdiObjectDeleteObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int GdiObjectDeleteObject(CGdiObject* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GridListDestruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GridListDestruct(CGridListCtrl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GridListConstruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGridListCtrl* GridListConstruct(CGridListCtrl* p0, uint p1);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndOnDestroy", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WndOnDestroy(CWnd* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertySheetOnInitDialog", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PropertySheetOnInitDialog(CPropertySheet* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndOnVScroll", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void WndOnVScroll(CWnd* p0, uint p1, uint p2, CScrollBar* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndGetDlgCtrlID", SetLastError = true)]
	internal unsafe static extern int WndGetDlgCtrlID(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "time2long", SetLastError = true)]
	internal unsafe static extern int time2long(CStringT* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertyPageOnOK", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PropertyPageOnOK(CPropertyPage* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LongToTime", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CStringT* LongToTime(CStringT* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_Radio", SetLastError = true)]
	internal unsafe static extern void DDX_Radio(CDataExchange* p0, int p1, int* p2);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDV_MinMaxInt", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DDV_MinMaxInt(CDataExchange* p0, int p1, int p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_TextInt", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DDX_Text(CDataExchange* p0, int p1, int* p2);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "SpinButtonDestruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SpinButtonDestruct(CSpinButtonCtrl* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DialogRuntimeClass", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* DialogRuntimeClass();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "ShellExecuteW", SetLastError = true)]
	internal unsafe static extern HINSTANCE__* ShellExecuteW(HWND__* p0, char* p1, char* p2, char* p3, char* p4, int p5);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AppendNumber", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void AppendNumber(CStringT* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CopyString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void CopyString(CStringT* p0, CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FindCharacter", SetLastError = true)]
	internal unsafe static extern int FindCharacter(CStringT* p0, int p1);

	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CombineStrings", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringT* CombineStrings(CStringT* p0, CStringT* p1, CStringT* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringGetAt", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U2)]
	internal unsafe static extern char StringGetAt(CSimpleStringT* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringAppend", SetLastError = true)]
	internal unsafe static extern CStringT* StringAppend(CStringT* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringReplace", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int StringReplace(CStringT* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringFind", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int StringFind(CStringT* p0, char* p1, int p2);

	/// <summary>
	/// StringMid has two overloads: this one takes everything from the start index on, and
	/// StringMidCount below also takes a count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringMid", SetLastError = true)]
	internal unsafe static extern CStringT* StringMid(CStringT* p0, CStringT* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringMidCount", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CStringT* StringMid(CStringT* p0, CStringT* p1, int p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringLeft", SetLastError = true)]
	internal unsafe static extern CStringT* StringLeft(CStringT* p0, CStringT* p1, int p2);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "MultiByteToWideChar", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "lstrlenA", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int lstrlenA(sbyte* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "MemoryAllocate", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* MemoryAllocate(uint p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ExceptionConstruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CException* ExceptionConstruct(CException* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "WideCharToMultiByte", SetLastError = true)]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "lstrlenW", SetLastError = true)]
	internal unsafe static extern int lstrlenW(char* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringConstructCopy", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringT* StringConstruct(CStringT* p0, CStringT* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FileDestruct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void FileDestruct(CFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FileConstruct", SetLastError = true)]
	internal unsafe static extern CFile* FileConstruct(CFile* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "SimpleStringEmpty", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SimpleStringEmpty(CSimpleStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WinAppInitInstance", SetLastError = true)]
	internal unsafe static extern int WinAppInitInstance(CWinApp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WinAppDestruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WinAppDestruct(CWinApp* p0);

	[DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WinAppConstruct", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CWinApp* WinAppConstruct(CWinApp* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DeleteCriticalSection", SetLastError = true)]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", SetLastError = true)]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Several IDs are bound twice, once as a control and once as a value: 1086 (combo at 148, text
	/// at 616), 1322 (combo at 264, index at 620), 1409 (756 and check 632) and 1386 (640 and check
	/// 628). UpdateControls relies on this table, in which ID 1 at 380 is the OK button.
	/// </summary>
	internal unsafe static void CDArchiveNewDlgDoDataExchange(CCDArchiveNewDlg* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1086, (CWnd*)((byte*)p + 148));
		DDX_Control(pDX, 1322, (CWnd*)((byte*)p + 264));
		DDX_Control(pDX, 1, (CWnd*)((byte*)p + 380));
		DDX_Control(pDX, 1144, (CWnd*)((byte*)p + 496));
		DDX_Check(pDX, 1323, (int*)((byte*)p + 612));
		DDX_CBString(pDX, 1086, (CStringT*)((byte*)p + 616));
		DDX_CBIndex(pDX, 1322, (int*)((byte*)p + 620));
		DDX_Check(pDX, 1012, (int*)((byte*)p + 624));
		DDX_Check(pDX, 1386, (int*)((byte*)p + 628));
		DDX_Check(pDX, 1409, (int*)((byte*)p + 632));
		DDX_Control(pDX, 1386, (CWnd*)((byte*)p + 640));
		DDX_Text(pDX, 1410, (CStringT*)((byte*)p + 636));
		DDX_Control(pDX, 1409, (CWnd*)((byte*)p + 756));
		DDX_Control(pDX, 1410, (CWnd*)((byte*)p + 872));
	}

	/// <summary>
	/// The instance pointer is not used, so every dialog of this type gets the one cached map.
	/// </summary>
	internal unsafe static AFX_MSGMAP* CDArchiveNewDlgGetMessageMap(CCDArchiveNewDlg* p)
	{
		return CDArchiveNewDlgGetThisMessageMap();
	}

	/// <summary>
	/// Which controls are enabled for each type index: 0 enables 496, 1 enables 640, 2 enables 756,
	/// 3 enables 640 and 756, 4 enables 496, and 5 enables 496 and 756. The control at 872 also
	/// needs the 632 check, and OK also needs a name. With type -1, all of them are disabled, OK
	/// included.
	/// </summary>
	internal unsafe static void CDArchiveNewDlgUpdateControls(CCDArchiveNewDlg* p)
	{
		// UpdateData(TRUE) pulls the current control values into the members, so the tests below
		// see what is on screen and not stale values.
		WndUpdateData((CWnd*)p, 1);
		// The archive type is the combo index from DDX_CBIndex and is -1 when nothing is selected.
		// Each control below is enabled only for a fixed set of type indices.
		int archiveType = *(int*)((byte*)p + 620);
		int enable = (archiveType == 0 || archiveType == 4 || archiveType == 5) ? 1 : 0;
		WndEnableWindow((CWnd*)((byte*)p + 496), enable);

		// OK needs both a selected type (index >= 0) and a non-empty archive name.
		enable = (*(int*)((byte*)p + 620) >= 0 && !StringIsEmpty((CSimpleStringT*)((byte*)p + 616))) ? 1 : 0;
		WndEnableWindow((CWnd*)((byte*)p + 380), enable);

		archiveType = *(int*)((byte*)p + 620);
		enable = (archiveType == 1 || archiveType == 3) ? 1 : 0;
		WndEnableWindow((CWnd*)((byte*)p + 640), enable);

		archiveType = *(int*)((byte*)p + 620);
		enable = (archiveType == 2 || archiveType == 3 || archiveType == 5) ? 1 : 0;
		WndEnableWindow((CWnd*)((byte*)p + 756), enable);

		// This control needs both the check box at offset 632 and a type of 2, 3 or 5. The inner
		// test repeats the type check made for offset 756.
		enable = 0;
		if (*(int*)((byte*)p + 632) != 0)
		{
			archiveType = *(int*)((byte*)p + 620);
			if (archiveType == 2 || archiveType == 3 || archiveType == 5)
			{
				enable = 1;
			}
		}
		WndEnableWindow((CWnd*)((byte*)p + 872), enable);
	}

	/// <summary>
	/// This handler runs for clicks on 1409 and for selection changes in the type combo 1322, so
	/// the enabled controls follow both the check box and the chosen type.
	/// </summary>
	internal unsafe static void CDArchiveNewDlgOnCheckChanged(CCDArchiveNewDlg* p)
	{
		CDArchiveNewDlgUpdateControls(p);
	}

	internal unsafe static void CDArchiveNewDlgOnSelChangeArchive(CCDArchiveNewDlg* p)
	{
		// Message 327 is CB_GETCURSEL, which returns -1 when there is no selection. In that case
		// the name string is left unchanged.
		int selected = SendMessageW(*(HWND__**)((byte*)p + 180), 327u, 0u, 0);
		if (selected >= 0)
		{
			// The chosen list entry is copied into the name member and pushed back with
			// UpdateData(FALSE). During a selection change the combo's edit text does not yet show
			// the new entry, so a later UpdateData(TRUE) would otherwise read the old text.
			ComboGetLBText((CComboBox*)((byte*)p + 148), selected, (CStringT*)((byte*)p + 616));
			WndUpdateData((CWnd*)p, 0);
		}
		// This runs whether or not there is a selection, so the controls always reflect the
		// current state.
		CDArchiveNewDlgUpdateControls(p);
	}

	/// <summary>
	/// This runs on every edit in the name combo 1086. The UpdateData(TRUE) inside UpdateControls
	/// reads the typed text into 616, so OK is enabled as soon as the name is non-empty.
	/// </summary>
	internal unsafe static void CDArchiveNewDlgOnEditChange(CCDArchiveNewDlg* p)
	{
		CDArchiveNewDlgUpdateControls(p);
	}

	internal unsafe static int DialogCreate(CDialog* p, uint nIDTemplate, CWnd* pParentWnd)
	{
		// An integer template ID is passed as a resource pointer, the MAKEINTRESOURCE form. The ID
		// is truncated to 16 bits.
		return DialogCreate(p, (char*)(ushort)nIDTemplate, pParentWnd);
	}

	internal unsafe static int ComboAddString(CComboBox* p, char* lpszString)
	{
		// Message 323 is CB_ADDSTRING. It returns the new index, or a negative error code.
		return SendMessageW(*(HWND__**)((byte*)p + 32), 323u, 0u, (int)lpszString);
	}

	/// <summary>
	/// These base overrides are empty: serialization, validity checks and dumps do nothing for
	/// these objects.
	/// </summary>
	internal unsafe static void ObjectSerialize(CObject* p, CArchive* ar)
	{
	}

	internal unsafe static void ObjectAssertValid(CObject* p)
	{
	}

	internal unsafe static void ObjectDump(CObject* p, CDumpContext* dc)
	{
	}

	/// <summary>
	/// The base exchange binds nothing. Each dialog binds its own controls in its own
	/// DoDataExchange.
	/// </summary>
	internal unsafe static void WndDoDataExchange(CWnd* p, CDataExchange* pDX)
	{
	}

	internal unsafe static void WndDisable(CWnd* p)
	{
		// The window handle is read at offset 32 of the CWnd object, the same layout used by every
		// SendMessageW call here.
		EnableWindow(*(HWND__**)((byte*)p + 32), 0);
	}

	internal unsafe static void WndEnable(CWnd* p)
	{
		EnableWindow(*(HWND__**)((byte*)p + 32), 1);
	}

	/// <summary>
	/// Each GetBaseClass returns the runtime class of the base: property page here and for the
	/// pages, property sheet for the two sheets, and dialog for HTMLExportDlg.
	/// </summary>
	internal unsafe static CRuntimeClass* HitExportTextPage1GetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// The 520-byte allocation ends right after the last control (404 + 116). Each factory below
	/// repeats this pattern with its own size, and that size must cover the highest member offset
	/// its object uses.
	/// </summary>
	internal unsafe static CObject* HitExportTextPage2CreateObject()
	{
		// The object is allocated here and freed only when construction throws. On success the
		// caller owns it. A null allocation yields null without calling the constructor.
		CHitExportTextPage2* ptr = (CHitExportTextPage2*)@new(520u);
		bool constructed = false;
		CHitExportTextPage2* result;
		try
		{
			result = ((ptr == null) ? null : HitExportTextPage2Construct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				// The raw allocation is released through delete. No destructor runs here, because
				// construction did not complete.
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* HitExportTextPage2GetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	internal unsafe static CObject* HitExportTextPage3CreateObject()
	{
		// 1100 bytes end right after the last control (984 + 116).
		CHitExportTextPage3* ptr = (CHitExportTextPage3*)@new(1100u);
		bool constructed = false;
		CHitExportTextPage3* result;
		try
		{
			result = ((ptr == null) ? null : HitExportTextPage3Construct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* HitExportTextPage3GetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	internal unsafe static CObject* HitExportTextPage4CreateObject()
	{
		// Page 4 has the same layout as page 3, so it uses the same 1100 bytes.
		CHitExportTextPage4* ptr = (CHitExportTextPage4*)@new(1100u);
		bool constructed = false;
		CHitExportTextPage4* result;
		try
		{
			result = ((ptr == null) ? null : HitExportTextPage4Construct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* HitExportTextPage4GetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	internal unsafe static CObject* HitExportTextPage5CreateObject()
	{
		// 412 bytes end right after the last control (296 + 116).
		CHitExportTextPage5* ptr = (CHitExportTextPage5*)@new(412u);
		bool constructed = false;
		CHitExportTextPage5* result;
		try
		{
			result = ((ptr == null) ? null : HitExportTextPage5Construct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* HitExportTextPage5GetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	internal unsafe static void HitExportTextPage1DoDataExchange(CHitExportTextPage1* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1064, (CWnd*)((byte*)p + 172));
	}

	/// <summary>
	/// The three controls at 172, 288 and 404 are the offsets HitExportTextPage2Construct
	/// constructs.
	/// </summary>
	internal unsafe static void HitExportTextPage2DoDataExchange(CHitExportTextPage2* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1102, (CWnd*)((byte*)p + 172));
		DDX_Control(pDX, 1138, (CWnd*)((byte*)p + 288));
		DDX_Control(pDX, 1137, (CWnd*)((byte*)p + 404));
	}

	/// <summary>
	/// This table defines the roles HitExportTextPage3UpdateButtons passes. 868 and 984 are the
	/// lists 1052 and 1063, and the six other offsets are the buttons listed in that method's
	/// summary.
	/// </summary>
	internal unsafe static void HitExportTextPage3DoDataExchange(CHitExportTextPage3* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1060, (CWnd*)((byte*)p + 172));
		DDX_Control(pDX, 1057, (CWnd*)((byte*)p + 288));
		DDX_Control(pDX, 1101, (CWnd*)((byte*)p + 404));
		DDX_Control(pDX, 1056, (CWnd*)((byte*)p + 520));
		DDX_Control(pDX, 1058, (CWnd*)((byte*)p + 636));
		DDX_Control(pDX, 1100, (CWnd*)((byte*)p + 752));
		DDX_Control(pDX, 1052, (CWnd*)((byte*)p + 868));
		DDX_Control(pDX, 1063, (CWnd*)((byte*)p + 984));
	}

	internal unsafe static AFX_MSGMAP* HitExportTextPage3GetMessageMap(CHitExportTextPage3* p)
	{
		return HitExportTextPage3GetThisMessageMap();
	}

	/// <summary>
	/// The offsets match page 3 but are bound in another order: here 404 is 1056 and 636 is 1100.
	/// HitExportTextPage4UpdateButtons follows this table, not page 3's.
	/// </summary>
	internal unsafe static void HitExportTextPage4DoDataExchange(CHitExportTextPage4* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1060, (CWnd*)((byte*)p + 172));
		DDX_Control(pDX, 1057, (CWnd*)((byte*)p + 288));
		DDX_Control(pDX, 1056, (CWnd*)((byte*)p + 404));
		DDX_Control(pDX, 1058, (CWnd*)((byte*)p + 520));
		DDX_Control(pDX, 1100, (CWnd*)((byte*)p + 636));
		DDX_Control(pDX, 1101, (CWnd*)((byte*)p + 752));
		DDX_Control(pDX, 1065, (CWnd*)((byte*)p + 868));
		DDX_Control(pDX, 1064, (CWnd*)((byte*)p + 984));
	}

	internal unsafe static AFX_MSGMAP* HitExportTextPage4GetMessageMap(CHitExportTextPage4* p)
	{
		return HitExportTextPage4GetThisMessageMap();
	}

	/// <summary>
	/// The two controls start at 180, not at 172 like the other export pages.
	/// </summary>
	internal unsafe static void HitExportTextPage5DoDataExchange(CHitExportTextPage5* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1150, (CWnd*)((byte*)p + 180));
		DDX_Control(pDX, 1230, (CWnd*)((byte*)p + 296));
	}

	internal unsafe static AFX_MSGMAP* HitExportTextPage5GetMessageMap(CHitExportTextPage5* p)
	{
		return HitExportTextPage5GetThisMessageMap();
	}

	/// <summary>
	/// A selection change in either list only recomputes the button states. Nothing moves between
	/// the lists.
	/// </summary>
	internal unsafe static void HitExportTextPage3OnSelChangeAvailable(CHitExportTextPage3* p)
	{
		HitExportTextPage3UpdateButtons(p);
	}

	internal unsafe static void HitExportTextPage3OnSelChangeSelected(CHitExportTextPage3* p)
	{
		HitExportTextPage3UpdateButtons(p);
	}

	/// <summary>
	/// Double clicking an available entry adds it, and double clicking a chosen entry removes it.
	/// Both paths go through MoveListEntry and then refresh the buttons.
	/// </summary>
	internal unsafe static void HitExportTextPage3OnDblClkAvailable(CHitExportTextPage3* p)
	{
		HitExportTextPage3AddField(p);
	}

	internal unsafe static void HitExportTextPage3OnDblClkSelected(CHitExportTextPage3* p)
	{
		HitExportTextPage3RemoveField(p);
	}

	/// <summary>
	/// Page 4 has the same double click behavior, using its own lists 1065 and 1064.
	/// </summary>
	internal unsafe static void HitExportTextPage4OnDblClkAvailable(CHitExportTextPage4* p)
	{
		HitExportTextPage4AddField(p);
	}

	internal unsafe static void HitExportTextPage4OnDblClkSelected(CHitExportTextPage4* p)
	{
		HitExportTextPage4RemoveField(p);
	}

	internal unsafe static void HitExportTextPage4OnSelChangeAvailable(CHitExportTextPage4* p)
	{
		HitExportTextPage4UpdateButtons(p);
	}

	internal unsafe static void HitExportTextPage4OnSelChangeSelected(CHitExportTextPage4* p)
	{
		HitExportTextPage4UpdateButtons(p);
	}

	/// <summary>
	/// GCHandle.Alloc(null) creates a normal handle with no target. The handle's IntPtr is stored
	/// in the first pointer-sized slot of the native struct, so native memory can refer to a
	/// managed Condition. Construct must run before Assign, Get or Deref, because they all read
	/// that slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ConditionRoot* ConditionRootConstruct(ConditionRoot* p)
	{
		*(IntPtr*)p = (IntPtr)GCHandle.Alloc(null);
		return p;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ConditionRootDestruct(ConditionRoot* p)
	{
		// Destruct must be called exactly once per Construct. Freeing twice or reading after Free
		// fails because the slot is zeroed and the handle is gone.
		GCHandle handle = (GCHandle)(*(IntPtr*)p);
		handle.Free();
		*(IntPtr*)p = IntPtr.Zero;
	}

	/// <summary>
	/// Only the handle's target changes; the slot keeps the same handle value. While a Condition is
	/// assigned, the normal handle keeps it from being collected until Destruct frees the handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ConditionRoot* ConditionRootAssign(ConditionRoot* p, Condition t)
	{
		GCHandle handle = (GCHandle)(*(IntPtr*)p);
		handle.Target = t;
		return p;
	}

	[SecuritySafeCritical]
	internal unsafe static Condition ConditionRootGet(ConditionRoot* p)
	{
		// The cast fails if the handle's target holds an object of another type. A null target
		// returns null.
		return (Condition)((GCHandle)(*(IntPtr*)p)).Target;
	}

	/// <summary>
	/// Deref does the same as ConditionRootGet: both cast the current target.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Condition ConditionRootDeref(ConditionRoot* p)
	{
		return (Condition)((GCHandle)(*(IntPtr*)p)).Target;
	}

	/// <summary>
	/// This is the same handle-slot pattern as ConditionRoot, holding a SortFieldCollection.
	/// Construct and Destruct must again pair exactly once.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static SortFieldsRoot* SortFieldsRootConstruct(SortFieldsRoot* p)
	{
		*(IntPtr*)p = (IntPtr)GCHandle.Alloc(null);
		return p;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SortFieldsRootDestruct(SortFieldsRoot* p)
	{
		GCHandle handle = (GCHandle)(*(IntPtr*)p);
		handle.Free();
		*(IntPtr*)p = IntPtr.Zero;
	}

	/// <summary>
	/// Assigning null empties the slot's target, but the handle itself stays allocated until
	/// Destruct.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static SortFieldsRoot* SortFieldsRootAssign(SortFieldsRoot* p, SortFieldCollection t)
	{
		GCHandle handle = (GCHandle)(*(IntPtr*)p);
		handle.Target = t;
		return p;
	}

	[SecuritySafeCritical]
	internal unsafe static SortFieldCollection SortFieldsRootGet(SortFieldsRoot* p)
	{
		return (SortFieldCollection)((GCHandle)(*(IntPtr*)p)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SortFieldCollection SortFieldsRootDeref(SortFieldsRoot* p)
	{
		return (SortFieldCollection)((GCHandle)(*(IntPtr*)p)).Target;
	}

	/// <summary>
	/// The same pattern holds a DataBase. Its Construct, Destruct and Assign appear further down,
	/// and Construct must come first.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DataBase DataBaseRootGet(DataBaseRoot* p)
	{
		return (DataBase)((GCHandle)(*(IntPtr*)p)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static DataBase DataBaseRootDeref(DataBaseRoot* p)
	{
		return (DataBase)((GCHandle)(*(IntPtr*)p)).Target;
	}

	internal unsafe static CWinApp* AfxGetApp()
	{
		// This reads the application pointer from the module state at offset 4. The module state
		// for this module has to be active, otherwise another module's app comes back.
		return *(CWinApp**)((byte*)AfxGetModuleState() + 4);
	}

	internal unsafe static uint* UIntArrayElementAt(CUIntArray* p, int nIndex)
	{
		// An index outside 0 to count - 1 throws an invalid-argument exception, so the null return
		// after it is never used. The count is at offset 8 and the data pointer at offset 4.
		if (nIndex >= 0 && nIndex < *(int*)((byte*)p + 8))
		{
			// With a count of 3, indices 0 to 2 return the data pointer plus 0, 4 or 8 bytes.
			// Because the pointer is read as a 32-bit int, this layout holds only where pointers
			// are 32 bits.
			return (uint*)(*(int*)((byte*)p + 4)) + nIndex;
		}
		AfxThrowInvalidArgException();
		return null;
	}

	internal unsafe static int ComboSetCurSel(CComboBox* p, int nSelect)
	{
		// Message 334 is CB_SETCURSEL. Passing -1 clears the selection.
		return SendMessageW(*(HWND__**)((byte*)p + 32), 334u, (uint)nSelect, 0);
	}

	internal unsafe static int ListBoxGetCount(CListBox* p)
	{
		// Message 395 is LB_GETCOUNT.
		return SendMessageW(*(HWND__**)((byte*)p + 32), 395u, 0u, 0);
	}

	internal unsafe static void FreeObject(void* p)
	{
		delete(p);
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal unsafe static CRuntimeClass* HitExportTextSheetGetBaseClass()
	{
		return PropertySheetRuntimeClass();
	}

	internal unsafe static int HitExportTextSheetOnCreate(CHitExportTextSheet* p, tagCREATESTRUCTW* lpCreateStruct)
	{
		// Default processing runs first so the window exists. On failure -1 is returned, which
		// aborts creation.
		if (WndDefault((CWnd*)p) == -1)
		{
			return -1;
		}
		// Message 1136 is posted, not sent, so it is handled after creation finishes.
		PostMessageW(*(HWND__**)((byte*)p + 32), 1136u, 0u, 6);
		// Returning 0 lets creation continue.
		return 0;
	}

	/// <summary>
	/// This is the same handle slot as ConditionRoot. DataBaseRootDestruct below must run exactly
	/// once for each construct.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static DataBaseRoot* DataBaseRootConstruct(DataBaseRoot* p)
	{
		*(IntPtr*)p = (IntPtr)GCHandle.Alloc(null);
		return p;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DataBaseRootDestruct(DataBaseRoot* p)
	{
		GCHandle handle = (GCHandle)(*(IntPtr*)p);
		handle.Free();
		*(IntPtr*)p = IntPtr.Zero;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static DataBaseRoot* DataBaseRootAssign(DataBaseRoot* p, DataBase t)
	{
		GCHandle handle = (GCHandle)(*(IntPtr*)p);
		handle.Target = t;
		return p;
	}

	/// <summary>
	/// 552 bytes cover the int members up to 544 that OptCDPlayerDoDataExchange exchanges.
	/// </summary>
	internal unsafe static CObject* OptCDPlayerCreateObject()
	{
		COptCDPlayer* ptr = (COptCDPlayer*)@new(552u);
		bool constructed = false;
		COptCDPlayer* result;
		try
		{
			result = ((ptr == null) ? null : OptCDPlayerConstruct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* OptCDPlayerGetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// This binds three controls (168 to 400), then an int from edit 1017, four radio group indices
	/// and three check values.
	/// </summary>
	internal unsafe static void OptCDPlayerDoDataExchange(COptCDPlayer* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1019, (CWnd*)((byte*)p + 168));
		DDX_Control(pDX, 1001, (CWnd*)((byte*)p + 284));
		DDX_Control(pDX, 1002, (CWnd*)((byte*)p + 400));
		int* value = (int*)((byte*)p + 516);
		DDX_Text(pDX, 1017, value);
		// The value is validated to 1 to 90 when saving. Outside that range MFC shows a message
		// and the exchange fails.
		DDV_MinMaxInt(pDX, *value, 1, 90);
		// DDX_Radio keeps the zero-based index of the checked button in the group that starts at
		// 1037, so 0 means the first button of that group.
		DDX_Radio(pDX, 1037, (int*)((byte*)p + 520));
		DDX_Radio(pDX, 1087, (int*)((byte*)p + 524));
		DDX_Radio(pDX, 1009, (int*)((byte*)p + 528));
		DDX_Check(pDX, 1154, (int*)((byte*)p + 532));
		DDX_Radio(pDX, 1224, (int*)((byte*)p + 536));
		DDX_Check(pDX, 1413, (int*)((byte*)p + 540));
		DDX_Check(pDX, 1495, (int*)((byte*)p + 544));
	}

	internal unsafe static CObject* OptDatabaseCreateObject()
	{
		// 1036 bytes end right after the last check member at 1032.
		COptDatabase* ptr = (COptDatabase*)@new(1036u);
		bool constructed = false;
		COptDatabase* result;
		try
		{
			result = ((ptr == null) ? null : OptDatabaseConstruct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* OptDatabaseGetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// Two IDs are bound twice: 1255 as the edit at 284 and its text at 536, and 1339 as the edit
	/// at 548 and its text at 544. The checks 1254 (532) and 1018 (520) are the members that
	/// OnSamplerFixedArtist and OnAutoBackup read.
	/// </summary>
	internal unsafe static void OptDatabaseDoDataExchange(COptDatabase* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1256, (CWnd*)((byte*)p + 168));
		DDX_Control(pDX, 1255, (CWnd*)((byte*)p + 284));
		DDX_Check(pDX, 1155, (int*)((byte*)p + 516));
		DDX_Check(pDX, 1018, (int*)((byte*)p + 520));
		DDX_Check(pDX, 1247, (int*)((byte*)p + 528));
		DDX_Check(pDX, 1254, (int*)((byte*)p + 532));
		DDX_Text(pDX, 1255, (CStringT*)((byte*)p + 536));
		DDX_Check(pDX, 1258, (int*)((byte*)p + 540));
		DDX_Text(pDX, 1339, (CStringT*)((byte*)p + 544));
		DDX_Control(pDX, 1339, (CWnd*)((byte*)p + 548));
		DDX_Control(pDX, 1425, (CWnd*)((byte*)p + 664));
		DDX_Control(pDX, 1460, (CWnd*)((byte*)p + 780));
		DDX_Control(pDX, 1489, (CWnd*)((byte*)p + 896));
		DDX_Check(pDX, 1533, (int*)((byte*)p + 1012));
		DDX_Check(pDX, 1014, (int*)((byte*)p + 1016));
		DDX_Check(pDX, 1534, (int*)((byte*)p + 1020));
		DDX_Check(pDX, 1573, (int*)((byte*)p + 1024));
		DDX_Check(pDX, 1604, (int*)((byte*)p + 1028));
		DDX_Check(pDX, 1605, (int*)((byte*)p + 1032));
	}

	internal unsafe static AFX_MSGMAP* OptDatabaseGetMessageMap(COptDatabase* p)
	{
		return OptDatabaseGetThisMessageMap();
	}

	/// <summary>
	/// UpdateData(TRUE) comes first so the member at 532 reflects the click. The member's 0 or 1
	/// then enables or disables the edit at 284 (1255) and the control at 168 (1256).
	/// </summary>
	internal unsafe static void OptDatabaseOnSamplerFixedArtist(COptDatabase* p)
	{
		WndUpdateData((CWnd*)p, 1);
		WndEnableWindow((CWnd*)((byte*)p + 284), *(int*)((byte*)p + 532));
		WndEnableWindow((CWnd*)((byte*)p + 168), *(int*)((byte*)p + 532));
	}

	/// <summary>
	/// This is the same pattern for the check at 520 (1018), which governs the backup directory
	/// edit at 548 (1339) and the control at 664 (1425).
	/// </summary>
	internal unsafe static void OptDatabaseOnAutoBackup(COptDatabase* p)
	{
		WndUpdateData((CWnd*)p, 1);
		WndEnableWindow((CWnd*)((byte*)p + 548), *(int*)((byte*)p + 520));
		WndEnableWindow((CWnd*)((byte*)p + 664), *(int*)((byte*)p + 520));
	}

	internal unsafe static void OptDatabaseOnOK(COptDatabase* p)
	{
		// The base OnOK runs first. The members are not refreshed here, so they hold the values
		// from the last data exchange.
		PropertyPageOnOK((CPropertyPage*)p);
		Settings.Current.AutoBackup = *(int*)((byte*)p + 520) != 0;
		Settings.Current.ShowOnlyUsedCodes = *(int*)((byte*)p + 516) != 0;
		Settings.Current.AutoSaveCDs = *(int*)((byte*)p + 1024) != 0;
		Settings.Current.AutoDateToday = *(int*)((byte*)p + 528) != 0;
		Settings.Current.SamplerUseFixedArtist = *(int*)((byte*)p + 532) != 0;
		// new string copies the native text, so the setting does not depend on the page's string
		// buffer after the page closes.
		Settings.Current.SamplerFixedArtistText = new string(StringGetText((CSimpleStringT*)((byte*)p + 536)));
		Settings.Current.NoDuplicateArchiveNumbers = *(int*)((byte*)p + 540) != 0;
		Settings.Current.AutoBackupDirectory = new string(StringGetText((CSimpleStringT*)((byte*)p + 544)));
		Settings.Current.FreeArchiveNumberSearchWithGaps = *(int*)((byte*)p + 1032) != 0;
		// Message 327 is CB_GETCURSEL on the combo handle inside the control at offset 780 (handle
		// at 780 + 32). It yields -1 when nothing is selected, and that -1 is stored as is.
		int adjustSpelling = SendMessageW(*(HWND__**)((byte*)p + 812), 327u, 0u, 0);
		Settings.Current.AdjustSpelling = adjustSpelling;
		// Same as above for the combo at 896. A -1 is stored when there is no selection.
		int artistDisplay = SendMessageW(*(HWND__**)((byte*)p + 928), 327u, 0u, 0);
		Settings.Current.ArtistDisplay = artistDisplay;
		Settings.Current.AutoCompleteArtist = *(int*)((byte*)p + 1012) != 0;
		Settings.Current.AutoCompleteCDTitle = *(int*)((byte*)p + 1016) != 0;
		Settings.Current.AutoCompleteTrackname = *(int*)((byte*)p + 1020) != 0;
		Settings.Current.SortArchiveNumberNumeric = *(int*)((byte*)p + 1028) != 0;
	}

	internal unsafe static CRuntimeClass* OptionsSheetGetBaseClass()
	{
		return PropertySheetRuntimeClass();
	}

	internal unsafe static int OptionsSheetOnCreate(COptionsSheet* p, tagCREATESTRUCTW* lpCreateStruct)
	{
		int result = -1;
		if (WndDefault((CWnd*)p) != -1)
		{
			// ~(-1) is 0, so this returns 0 on success and -1 on failure.
			result = ~result;
		}
		return result;
	}

	internal unsafe static int OptionsSheetOnInitDialog(COptionsSheet* p)
	{
		return PropertySheetOnInitDialog((CPropertySheet*)p);
	}

	internal unsafe static CObject* OptMiscCreateObject()
	{
		// 312 bytes end right after the combo at 196 (196 + 116).
		COptMisc* ptr = (COptMisc*)@new(312u);
		bool constructed = false;
		COptMisc* result;
		try
		{
			result = ((ptr == null) ? null : OptMiscConstruct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* OptMiscGetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// Combo 1005 is bound last, at 196. Its handle at 228 is the one OptMiscOnOK queries.
	/// </summary>
	internal unsafe static void OptMiscDoDataExchange(COptMisc* p, CDataExchange* pDX)
	{
		DDX_Check(pDX, 1132, (int*)((byte*)p + 168));
		DDX_Check(pDX, 1389, (int*)((byte*)p + 172));
		DDX_Check(pDX, 1012, (int*)((byte*)p + 176));
		DDX_Text(pDX, 1402, (CStringT*)((byte*)p + 180));
		DDX_Check(pDX, 1133, (int*)((byte*)p + 184));
		DDX_Check(pDX, 1134, (int*)((byte*)p + 188));
		DDX_Check(pDX, 1013, (int*)((byte*)p + 192));
		DDX_Control(pDX, 1005, (CWnd*)((byte*)p + 196));
	}

	internal unsafe static void OptMiscOnOK(COptMisc* p)
	{
		// The controls are read into the members before the settings are copied, because this page
		// calls UpdateData itself instead of relying on the base OnOK.
		WndUpdateData((CWnd*)p, 1);
		Settings.Current.ShowSplashScreen = *(int*)((byte*)p + 168) != 0;
		Settings.Current.AutoCheckNewVersion = *(int*)((byte*)p + 172) != 0;
		Settings.Current.AutoCheckAnnouncement = *(int*)((byte*)p + 176) != 0;
		Settings.Current.DefaultCDCoverPath = new string(StringGetText((CSimpleStringT*)((byte*)p + 180)));
		Settings.Current.UseMCI = *(int*)((byte*)p + 184) != 0;
		Settings.Current.DisableCDText = *(int*)((byte*)p + 188) != 0;
		Settings.Current.DisableScreenSaver = *(int*)((byte*)p + 192) != 0;
		// The combo index is cast straight to TimeFormat, so the list order must follow the enum
		// order. Nothing selected gives (TimeFormat)(-1).
		int timeFormat = SendMessageW(*(HWND__**)((byte*)p + 228), 327u, 0u, 0);
		Settings.Current.TimeFormat = (TimeFormat)timeFormat;
		PropertyPageOnOK((CPropertyPage*)p);
	}

	internal unsafe static CObject* OptSymbolCreateObject()
	{
		// 200 bytes end right after the last check at 196.
		COptSymbol* ptr = (COptSymbol*)@new(200u);
		bool constructed = false;
		COptSymbol* result;
		try
		{
			result = ((ptr == null) ? null : OptSymbolConstruct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* OptSymbolGetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// The IDs are not in bit order. Offset 172 is ID 102 and offset 176 is ID 101, and the bit
	/// each box maps to follows its offset, as OptSymbolOnInitDialog and OptSymbolOnDestroy show.
	/// </summary>
	internal unsafe static void OptSymbolDoDataExchange(COptSymbol* p, CDataExchange* pDX)
	{
		DDX_Check(pDX, 100, (int*)((byte*)p + 168));
		DDX_Check(pDX, 102, (int*)((byte*)p + 172));
		DDX_Check(pDX, 101, (int*)((byte*)p + 176));
		DDX_Check(pDX, 104, (int*)((byte*)p + 180));
		DDX_Check(pDX, 103, (int*)((byte*)p + 184));
		DDX_Check(pDX, 105, (int*)((byte*)p + 188));
		DDX_Check(pDX, 1012, (int*)((byte*)p + 192));
		DDX_Check(pDX, 1249, (int*)((byte*)p + 196));
	}

	internal unsafe static int OptSymbolOnInitDialog(COptSymbol* p)
	{
		// ShowSymbol is a bit mask with one bit per check box: bit 0 goes to offset 168, bit 1 to
		// 172, bit 2 to 176, bits 3 to 5 to 180, 184 and 188, and bit 6 to 196. A stored value of
		// 0x45 (binary 1000101) checks 168, 176 and 196 and clears the rest.
		int showSymbol = Settings.Current.ShowSymbol;
		*(int*)((byte*)p + 168) = showSymbol & 1;
		*(int*)((byte*)p + 172) = (showSymbol >> 1) & 1;
		*(int*)((byte*)p + 176) = (showSymbol >> 2) & 1;
		*(int*)((byte*)p + 196) = (showSymbol >> 6) & 1;
		*(int*)((byte*)p + 180) = (showSymbol >> 3) & 1;
		*(int*)((byte*)p + 184) = (showSymbol >> 4) & 1;
		*(int*)((byte*)p + 188) = (showSymbol >> 5) & 1;
		*(int*)((byte*)p + 192) = (Settings.Current.SymbolInTaskbar ? 1 : 0);
		// The flags are set before the base OnInitDialog call because that call runs the data
		// exchange that pushes the members into the check boxes. Moving the call earlier would
		// show the old check states.
		DialogOnInitDialog((CDialog*)p);
		return 1;
	}

	internal unsafe static void OptSymbolOnDestroy(COptSymbol* p)
	{
		// The mask is rebuilt from zero, so any bit above bit 6 in the stored ShowSymbol is lost
		// when the page closes. Each check box must map back to the same bit that
		// OptSymbolOnInitDialog reads, for example offset 196 to 64.
		WndOnDestroy((CWnd*)p);
		// WndOnDestroy has already run, but the members are plain memory inside the page object
		// and still hold their last exchanged values.
		Settings.Current.SymbolInTaskbar = *(int*)((byte*)p + 192) != 0;
		// This runs on destroy rather than on OK and reads the members without an UpdateData call,
		// so it saves whatever the last data exchange left in them.
		Settings.Current.ShowSymbol = 0;
		if (*(int*)((byte*)p + 168) != 0)
		{
			Settings.Current.ShowSymbol |= 1;
		}
		if (*(int*)((byte*)p + 172) != 0)
		{
			Settings.Current.ShowSymbol |= 2;
		}
		if (*(int*)((byte*)p + 176) != 0)
		{
			Settings.Current.ShowSymbol |= 4;
		}
		if (*(int*)((byte*)p + 196) != 0)
		{
			Settings.Current.ShowSymbol |= 64;
		}
		if (*(int*)((byte*)p + 180) != 0)
		{
			Settings.Current.ShowSymbol |= 8;
		}
		if (*(int*)((byte*)p + 184) != 0)
		{
			Settings.Current.ShowSymbol |= 16;
		}
		if (*(int*)((byte*)p + 188) != 0)
		{
			Settings.Current.ShowSymbol |= 32;
		}
	}

	internal unsafe static CObject* OptionsCDArchivPageCreateObject()
	{
		// 2344 bytes end right after the last check at 2340.
		COptionsCDArchivPage* ptr = (COptionsCDArchivPage*)@new(2344u);
		bool constructed = false;
		COptionsCDArchivPage* result;
		try
		{
			result = ((ptr == null) ? null : OptionsCDArchivPageConstruct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* OptionsCDArchivPageGetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// 1316 is the list at 168, the control the map's notifications name. 1095 (1740) is move down
	/// and 1094 (1856) is move up. 110 (1972), 1093 (2088) and 1003 (2204) are the item buttons
	/// that UpdateButtons enables for any selection.
	/// </summary>
	internal unsafe static void OptionsCDArchivPageDoDataExchange(COptionsCDArchivPage* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1095, (CWnd*)((byte*)p + 1740));
		DDX_Control(pDX, 1094, (CWnd*)((byte*)p + 1856));
		DDX_Control(pDX, 110, (CWnd*)((byte*)p + 1972));
		DDX_Control(pDX, 1093, (CWnd*)((byte*)p + 2088));
		DDX_Control(pDX, 1003, (CWnd*)((byte*)p + 2204));
		DDX_Control(pDX, 1316, (CWnd*)((byte*)p + 168));
		DDX_Check(pDX, 1341, (int*)((byte*)p + 2320));
		DDX_Check(pDX, 1493, (int*)((byte*)p + 2332));
		DDX_Check(pDX, 1342, (int*)((byte*)p + 2336));
		DDX_Check(pDX, 1343, (int*)((byte*)p + 2340));
	}

	internal unsafe static AFX_MSGMAP* OptionsCDArchivPageGetMessageMap(COptionsCDArchivPage* p)
	{
		return OptionsCDArchivPageGetThisMessageMap();
	}

	/// <summary>
	/// The base OnOK runs first, then the four check values are copied. The archive order is not
	/// written here: MoveUp and MoveDown change Settings.Current.CDArchives directly.
	/// </summary>
	internal unsafe static void OptionsCDArchivPageOnOK(COptionsCDArchivPage* p)
	{
		PropertyPageOnOK((CPropertyPage*)p);
		Settings.Current.DontSearchDataCDsInCDArchive = *(int*)((byte*)p + 2320) != 0;
		Settings.Current.AutoInsertQueue = *(int*)((byte*)p + 2332) != 0;
		Settings.Current.AutoSearchCover = *(int*)((byte*)p + 2336) != 0;
		Settings.Current.AutoSearchLyrics = *(int*)((byte*)p + 2340) != 0;
	}

	internal unsafe static void OptionsCDArchiveFieldsDlgOnOK(COptionsCDArchiveFieldsDlg* p)
	{
		DialogOnOK((CDialog*)p);
	}

	internal unsafe static void OptionsCDArchivPageUpdateButtons(COptionsCDArchivPage* p)
	{
		// The selected index is -1 when nothing is selected. The three item buttons need any
		// selection, Move Up needs index > 0 and Move Down needs index < count - 1.
		int selected = GridListGetSelectedItem((CGridListCtrl*)((byte*)p + 168));
		WndEnableWindow((CWnd*)((byte*)p + 2088), (selected >= 0) ? 1 : 0);
		WndEnableWindow((CWnd*)((byte*)p + 2204), (selected >= 0) ? 1 : 0);
		WndEnableWindow((CWnd*)((byte*)p + 1972), (selected >= 0) ? 1 : 0);
		WndEnableWindow((CWnd*)((byte*)p + 1856), (selected > 0) ? 1 : 0);
		// Message 4100 is LVM_GETITEMCOUNT. With 3 rows, Move Down is enabled only for selections
		// 0 and 1.
		int canMoveDown = ((selected >= 0 && selected < SendMessageW(*(HWND__**)((byte*)p + 200), 4100u, 0u, 0) - 1) ? 1 : 0);
		WndEnableWindow((CWnd*)((byte*)p + 1740), canMoveDown);
	}

	/// <summary>
	/// The list sends this for every item change on 1316, including a row losing its selection, so
	/// the buttons follow each change. The 0 in pResult is the handled result.
	/// </summary>
	internal unsafe static void OptionsCDArchivPageOnItemChangedList(COptionsCDArchivPage* p, tagNMHDR* pNMHDR, int* pResult)
	{
		OptionsCDArchivPageUpdateButtons(p);
		*pResult = 0;
	}

	/// <summary>
	/// A double click opens the archive dialog for the selected row. With no selection, EditArchive
	/// returns at once.
	/// </summary>
	internal unsafe static void OptionsCDArchivPageOnDblClkList(COptionsCDArchivPage* p, tagNMHDR* pNMHDR, int* pResult)
	{
		OptionsCDArchivPageEditArchive(p);
		*pResult = 0;
	}

	internal unsafe static void OptionsCDArchivPageOnMoveUp(COptionsCDArchivPage* p)
	{
		// The caller has to ensure a row above the selection exists. UpdateButtons enables this
		// button only when the selection is greater than 0, and with selection 0 the target would
		// be index -1.
		int selected = GridListGetSelectedItem((CGridListCtrl*)((byte*)p + 168));
		int target = selected - 1;
		// The entries in Settings.Current.CDArchives are swapped through a temporary so each keeps
		// its configuration. List row n has to match CDArchives[n] for the swap to move the row
		// the user chose.
		CDArchiveConfig swapped = Settings.Current.CDArchives[target];
		Settings.Current.CDArchives[target] = Settings.Current.CDArchives[selected];
		Settings.Current.CDArchives[selected] = swapped;
		// The list is refilled from the swapped settings before the moved row is selected again
		// with LVIS_SELECTED (2). Selecting first would mark a row that the refill then replaces.
		OptionsCDArchivPageFillList(p);
		ListCtrlSetItemState((CListCtrl*)((byte*)p + 168), target, 2u, 2u);
		OptionsCDArchivPageUpdateButtons(p);
	}

	internal unsafe static void OptionsCDArchivPageOnMoveDown(COptionsCDArchivPage* p)
	{
		// The target is selected + 1, so this depends on UpdateButtons enabling Move Down only
		// when the selection is below the last row. With 5 rows, selection 4 would index 5, past
		// the end.
		int selected = GridListGetSelectedItem((CGridListCtrl*)((byte*)p + 168));
		int target = selected + 1;
		CDArchiveConfig swapped = Settings.Current.CDArchives[target];
		Settings.Current.CDArchives[target] = Settings.Current.CDArchives[selected];
		Settings.Current.CDArchives[selected] = swapped;
		OptionsCDArchivPageFillList(p);
		ListCtrlSetItemState((CListCtrl*)((byte*)p + 168), target, 2u, 2u);
		OptionsCDArchivPageUpdateButtons(p);
	}

	internal unsafe static CObject* OptionsPlayPageCreateObject()
	{
		// 1116 bytes end right after the last control (1000 + 116).
		COptionsPlayPage* ptr = (COptionsPlayPage*)@new(1116u);
		bool constructed = false;
		COptionsPlayPage* result;
		try
		{
			result = ((ptr == null) ? null : OptionsPlayPageConstruct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* OptionsPlayPageGetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// Four IDs are each bound as both a control and a check value: 1012 (168 and 404), 1001 (408
	/// and 640), 1020 (884 and 876) and 1021 (1000 and 880). 1678 is the password edit at 284, with
	/// its text at 400.
	/// </summary>
	internal unsafe static void OptionsPlayPageDoDataExchange(COptionsPlayPage* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1012, (CWnd*)((byte*)p + 168));
		DDX_Control(pDX, 1678, (CWnd*)((byte*)p + 284));
		DDX_Text(pDX, 1678, (CStringT*)((byte*)p + 400));
		DDX_Check(pDX, 1012, (int*)((byte*)p + 404));
		DDX_Control(pDX, 1001, (CWnd*)((byte*)p + 408));
		DDX_Control(pDX, 1002, (CWnd*)((byte*)p + 524));
		DDX_Check(pDX, 1001, (int*)((byte*)p + 640));
		DDX_Control(pDX, 1003, (CWnd*)((byte*)p + 644));
		DDX_Control(pDX, 1004, (CWnd*)((byte*)p + 760));
		DDX_Check(pDX, 1020, (int*)((byte*)p + 876));
		DDX_Check(pDX, 1021, (int*)((byte*)p + 880));
		DDX_Control(pDX, 1020, (CWnd*)((byte*)p + 884));
		DDX_Control(pDX, 1021, (CWnd*)((byte*)p + 1000));
	}

	internal unsafe static AFX_MSGMAP* OptionsPlayPageGetMessageMap(COptionsPlayPage* p)
	{
		return OptionsPlayPageGetThisMessageMap();
	}

	internal unsafe static void OptionsPlayPageOnOK(COptionsPlayPage* p)
	{
		PropertyPageOnOK((CPropertyPage*)p);
		Settings.Current.ScrobbleActive = *(int*)((byte*)p + 640) != 0;
		Settings.Current.PartyModusEnablePassword = *(int*)((byte*)p + 404) != 0;
		// The password is stored exactly as typed, and an empty edit stores an empty string.
		Settings.Current.PartyModusPassword = new string(StringGetText((CSimpleStringT*)((byte*)p + 400)));
		Settings.Current.PartyModeAllowPlayNext = *(int*)((byte*)p + 876) != 0;
		Settings.Current.PartyModeAllowPlayLast = *(int*)((byte*)p + 880) != 0;
	}

	internal unsafe static void OptionsPlayPageOnPartyModePassword(COptionsPlayPage* p)
	{
		OptionsPlayPageUpdateControls(p);
	}

	internal unsafe static void OptionsPlayPageUpdateControls(COptionsPlayPage* p)
	{
		// UpdateData(TRUE) comes first so the two check members reflect the click that triggered
		// this handler.
		WndUpdateData((CWnd*)p, 1);
		// The password edit and the two play-next and play-last checks follow the password check
		// box at 404. The scrobble-related controls follow the check box at 640.
		WndEnableWindow((CWnd*)((byte*)p + 284), *(int*)((byte*)p + 404));
		WndEnableWindow((CWnd*)((byte*)p + 884), *(int*)((byte*)p + 404));
		WndEnableWindow((CWnd*)((byte*)p + 1000), *(int*)((byte*)p + 404));
		WndEnableWindow((CWnd*)((byte*)p + 284), *(int*)((byte*)p + 404));
		// The control at 524 (1002) is the one whose click reaches OnAuthorizeScrobbler, so
		// authorization can be started only while the scrobble check at 640 is set.
		WndEnableWindow((CWnd*)((byte*)p + 524), *(int*)((byte*)p + 640));
		WndEnableWindow((CWnd*)((byte*)p + 644), *(int*)((byte*)p + 640));
	}

	/// <summary>
	/// The page pointer is not used. Authorization runs entirely through the static Authorize call.
	/// </summary>
	internal unsafe static void OptionsPlayPageOnAuthorizeScrobbler(COptionsPlayPage* p)
	{
		Quanorel.Hitbase.SoundEngine.Last.fm.ScrobblerClass.Authorize();
	}

	internal unsafe static void OptionsPlayPageOnScrobbleActive(COptionsPlayPage* p)
	{
		OptionsPlayPageUpdateControls(p);
	}

	/// <summary>
	/// Mouse activation is left to default processing.
	/// </summary>
	internal unsafe static int WndOnMouseActivate(CWnd* p, CWnd* pWnd, uint nHitTest, uint message)
	{
		return WndDefault(p);
	}

	internal unsafe static CRuntimeClass* HTMLExportDlgGetBaseClass()
	{
		return DialogRuntimeClass();
	}

	/// <summary>
	/// The title (1487) at 148 and the file name (1488) at 152 are the strings the change handlers
	/// test. 184 is the OK button (ID 1) that they enable.
	/// </summary>
	internal unsafe static void HTMLExportDlgDoDataExchange(CHTMLExportDlg* p, CDataExchange* pDX)
	{
		DDX_Text(pDX, 1487, (CStringT*)((byte*)p + 148));
		DDX_Text(pDX, 1488, (CStringT*)((byte*)p + 152));
		DDX_Text(pDX, 1230, (CStringT*)((byte*)p + 156));
		DDX_Text(pDX, 1150, (CStringT*)((byte*)p + 160));
		DDX_Check(pDX, 1612, (int*)((byte*)p + 180));
		DDX_Control(pDX, 1, (CWnd*)((byte*)p + 184));
	}

	internal unsafe static AFX_MSGMAP* HTMLExportDlgGetMessageMap(CHTMLExportDlg* p)
	{
		return HTMLExportDlgGetThisMessageMap();
	}

	internal unsafe static void HTMLExportDlgOnChangeTitle(CHTMLExportDlg* p)
	{
		WndUpdateData((CWnd*)p, 1);
		// OK needs both the text at 152 and the text at 148 to be non-empty. The same test is used
		// for the title and file name changes so either edit keeps it current.
		int enable = (!StringIsEmpty((CSimpleStringT*)((byte*)p + 152)) && !StringIsEmpty((CSimpleStringT*)((byte*)p + 148))) ? 1 : 0;
		WndEnableWindow((CWnd*)((byte*)p + 184), enable);
	}

	/// <summary>
	/// This uses the same test as the title handler: with either string empty, OK stays disabled.
	/// </summary>
	internal unsafe static void HTMLExportDlgOnChangeFilename(CHTMLExportDlg* p)
	{
		WndUpdateData((CWnd*)p, 1);
		int enable = (!StringIsEmpty((CSimpleStringT*)((byte*)p + 152)) && !StringIsEmpty((CSimpleStringT*)((byte*)p + 148))) ? 1 : 0;
		WndEnableWindow((CWnd*)((byte*)p + 184), enable);
	}

	internal unsafe static void NativeGUIAppDestruct(CNativeGUIApp* p)
	{
		WinAppDestruct((CWinApp*)p);
	}

	internal unsafe static int NativeGUIAppInitInstance(CNativeGUIApp* p)
	{
		// The base InitInstance result is ignored and 1 is always returned, so startup continues
		// even if the base call fails.
		WinAppInitInstance((CWinApp*)p);
		return 1;
	}

	internal unsafe static uint WinAppGetApplicationRecoveryPingInterval(CWinApp* p)
	{
		// The recovery ping interval is 5000 milliseconds.
		return 5000u;
	}

	/// <summary>
	/// No recovery parameter is supplied.
	/// </summary>
	internal unsafe static void* WinAppGetApplicationRecoveryParameter(CWinApp* p)
	{
		return null;
	}

	internal unsafe static uint WinAppGetApplicationRestartFlags(CWinApp* p)
	{
		return 0u;
	}

	internal unsafe static int WinAppRestoreAutosavedFilesAtRestart(CWinApp* p)
	{
		// The restart-manager flags are bits of the int at offset 172: 1 restart manager, 2
		// recovery, 4 autosave at restart, 8 autosave at interval, 0x10 reopen files, 0x20 restore
		// autosaved files. The result is the masked bit, not 0 or 1.
		return *(int*)((byte*)p + 172) & 0x20;
	}

	/// <summary>
	/// Example: a value of 0x30 at 172 makes this return 0x10 and RestoreAutosavedFilesAtRestart
	/// return 0x20. Callers must test for nonzero, not for 1.
	/// </summary>
	internal unsafe static int WinAppReopenPreviousFilesAtRestart(CWinApp* p)
	{
		return *(int*)((byte*)p + 172) & 0x10;
	}

	internal unsafe static int WinAppSupportsAutosaveAtInterval(CWinApp* p)
	{
		// This is bit 8 of the same flags. A value of 0x0C returns 8 here and 4 from
		// SupportsAutosaveAtRestart.
		return *(int*)((byte*)p + 172) & 8;
	}

	internal unsafe static int WinAppSupportsAutosaveAtRestart(CWinApp* p)
	{
		return *(int*)((byte*)p + 172) & 4;
	}

	internal unsafe static int WinAppSupportsApplicationRecovery(CWinApp* p)
	{
		return *(int*)((byte*)p + 172) & 2;
	}

	internal unsafe static int WinAppSupportsRestartManager(CWinApp* p)
	{
		return *(int*)((byte*)p + 172) & 1;
	}

	/// <summary>
	/// Six check values from 148 to 168. The matching OnOK only calls the base dialog OnOK and
	/// copies none of them anywhere.
	/// </summary>
	internal unsafe static void OptionsCDArchiveFieldsDlgDoDataExchange(COptionsCDArchiveFieldsDlg* p, CDataExchange* pDX)
	{
		DDX_Check(pDX, 1124, (int*)((byte*)p + 148));
		DDX_Check(pDX, 1181, (int*)((byte*)p + 152));
		DDX_Check(pDX, 1286, (int*)((byte*)p + 156));
		DDX_Check(pDX, 1204, (int*)((byte*)p + 160));
		DDX_Check(pDX, 1287, (int*)((byte*)p + 164));
		DDX_Check(pDX, 1288, (int*)((byte*)p + 168));
	}

	/// <summary>
	/// The port (1401) is the edit at 148, with an int at 620 from DDX_TextInt. The host (1355) is
	/// the edit at 264, with its text at 616. The radio group starting at 1353 keeps its index at
	/// 612.
	/// </summary>
	internal unsafe static void OptionsCDArchiveProxyDlgDoDataExchange(COptionsCDArchiveProxyDlg* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1401, (CWnd*)((byte*)p + 148));
		DDX_Control(pDX, 1355, (CWnd*)((byte*)p + 264));
		DDX_Control(pDX, 1353, (CWnd*)((byte*)p + 380));
		DDX_Control(pDX, 1354, (CWnd*)((byte*)p + 496));
		DDX_Radio(pDX, 1353, (int*)((byte*)p + 612));
		DDX_Text(pDX, 1355, (CStringT*)((byte*)p + 616));
		DDX_Text(pDX, 1401, (int*)((byte*)p + 620));
	}

	internal unsafe static AFX_MSGMAP* OptionsCDArchiveProxyDlgGetMessageMap(COptionsCDArchiveProxyDlg* p)
	{
		return OptionsCDArchiveProxyDlgGetThisMessageMap();
	}

	internal unsafe static int OptionsCDArchiveProxyDlgOnInitDialog(COptionsCDArchiveProxyDlg* p)
	{
		DialogOnInitDialog((CDialog*)p);
		WndUpdateData((CWnd*)p, 1);
		// Radio index 1 (the second radio, proxy) enables the host and port fields. Index 0
		// disables them. Data is pulled first so the radio member is current.
		WndEnableWindow((CWnd*)((byte*)p + 264), (*(int*)((byte*)p + 612) == 1) ? 1 : 0);
		WndEnableWindow((CWnd*)((byte*)p + 148), (*(int*)((byte*)p + 612) == 1) ? 1 : 0);
		return 1;
	}

	/// <summary>
	/// Both radio handlers run the same test after UpdateData(TRUE). The fields therefore follow
	/// the group index, not which button sent the message.
	/// </summary>
	internal unsafe static void OptionsCDArchiveProxyDlgOnRadioDirect(COptionsCDArchiveProxyDlg* p)
	{
		WndUpdateData((CWnd*)p, 1);
		WndEnableWindow((CWnd*)((byte*)p + 264), (*(int*)((byte*)p + 612) == 1) ? 1 : 0);
		WndEnableWindow((CWnd*)((byte*)p + 148), (*(int*)((byte*)p + 612) == 1) ? 1 : 0);
	}

	internal unsafe static void OptionsCDArchiveProxyDlgOnRadioProxy(COptionsCDArchiveProxyDlg* p)
	{
		WndUpdateData((CWnd*)p, 1);
		WndEnableWindow((CWnd*)((byte*)p + 264), (*(int*)((byte*)p + 612) == 1) ? 1 : 0);
		WndEnableWindow((CWnd*)((byte*)p + 148), (*(int*)((byte*)p + 612) == 1) ? 1 : 0);
	}

	internal unsafe static CObject* OptionsPlugInsPageCreateObject()
	{
		// 420 bytes end right after the last string at 416.
		COptionsPlugInsPage* ptr = (COptionsPlugInsPage*)@new(420u);
		bool constructed = false;
		COptionsPlugInsPage* result;
		try
		{
			result = ((ptr == null) ? null : OptionsPlugInsPageConstruct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* OptionsPlugInsPageGetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// Combo 1334 at 168 has its handle at 200, which the selection and double click handlers
	/// query.
	/// </summary>
	internal unsafe static void OptionsPlugInsPageDoDataExchange(COptionsPlugInsPage* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1334, (CWnd*)((byte*)p + 168));
		DDX_Control(pDX, 1333, (CWnd*)((byte*)p + 284));
		DDX_Text(pDX, 1331, (CStringT*)((byte*)p + 400));
		DDX_Text(pDX, 1160, (CStringT*)((byte*)p + 404));
		DDX_Text(pDX, 1335, (CStringT*)((byte*)p + 408));
		DDX_Text(pDX, 1336, (CStringT*)((byte*)p + 412));
		DDX_Text(pDX, 1016, (CStringT*)((byte*)p + 416));
	}

	internal unsafe static AFX_MSGMAP* OptionsPlugInsPageGetMessageMap(COptionsPlugInsPage* p)
	{
		return OptionsPlugInsPageGetThisMessageMap();
	}

	/// <summary>
	/// This runs on every change in edit 1331 and pulls all five text members from their controls.
	/// </summary>
	internal unsafe static void OptionsPlugInsPageOnUpdateData(COptionsPlugInsPage* p)
	{
		WndUpdateData((CWnd*)p, 1);
	}

	internal unsafe static int OptionsPlugInsPageOnInitDialog(COptionsPlugInsPage* p)
	{
		DialogOnInitDialog((CDialog*)p);
		return 1;
	}

	internal unsafe static void OptionsPlugInsPageOnAbout(COptionsPlugInsPage* p)
	{
	}

	internal unsafe static void OptionsPlugInsPageOnSelChange(COptionsPlugInsPage* p)
	{
		// Message 336 is CB_GETITEMDATA and is sent only when CB_GETCURSEL returns a valid index.
		// This does not change the current selection.
		int selected = SendMessageW(*(HWND__**)((byte*)p + 200), 327u, 0u, 0);
		if (selected >= 0)
		{
			SendMessageW(*(HWND__**)((byte*)p + 200), 336u, (uint)selected, 0);
		}
	}

	internal unsafe static void OptionsPlugInsPageOnOK(COptionsPlugInsPage* p)
	{
		PropertyPageOnOK((CPropertyPage*)p);
	}

	internal unsafe static void OptionsPlugInsPageOnDblClk(COptionsPlugInsPage* p)
	{
		SendMessageW(*(HWND__**)((byte*)p + 200), 327u, 0u, 0);
	}

	/// <summary>
	/// This handler is bound to code 0 on 1016, whose text member is at 416.
	/// </summary>
	internal unsafe static void OptionsPlugInsPageOnRefresh(COptionsPlugInsPage* p)
	{
		WndUpdateData((CWnd*)p, 1);
		// UpdateData(TRUE) then UpdateData(FALSE) copies the members back into the controls after
		// reading them.
		WndUpdateData((CWnd*)p, 0);
	}

	/// <summary>
	/// 1000 bytes end right after the last control (884 + 116).
	/// </summary>
	internal unsafe static CObject* OptionsSoundsPageCreateObject()
	{
		COptionsSoundsPage* ptr = (COptionsSoundsPage*)@new(1000u);
		bool constructed = false;
		COptionsSoundsPage* result;
		try
		{
			result = ((ptr == null) ? null : OptionsSoundsPageConstruct(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				FreeObject(ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* OptionsSoundsPageGetBaseClass()
	{
		return PropertyPageRuntimeClass();
	}

	/// <summary>
	/// The five combos bound here at 168, 284, 408, 524 and 640 are the ones OnInitDialog selects
	/// and OnOK reads. 1627 and 1628 are bound both as controls (760, 884) and as values (876,
	/// 880).
	/// </summary>
	internal unsafe static void OptionsSoundsPageDoDataExchange(COptionsSoundsPage* p, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1406, (CWnd*)((byte*)p + 168));
		DDX_Control(pDX, 1407, (CWnd*)((byte*)p + 284));
		DDX_Text(pDX, 1111, (CStringT*)((byte*)p + 400));
		DDX_Check(pDX, 1411, (int*)((byte*)p + 404));
		DDX_Control(pDX, 1479, (CWnd*)((byte*)p + 408));
		DDX_Control(pDX, 1480, (CWnd*)((byte*)p + 524));
		DDX_Control(pDX, 1481, (CWnd*)((byte*)p + 640));
		DDX_Check(pDX, 1626, (int*)((byte*)p + 756));
		DDX_Control(pDX, 1627, (CWnd*)((byte*)p + 760));
		DDX_Text(pDX, 1627, (CStringT*)((byte*)p + 876));
		DDX_Check(pDX, 1628, (int*)((byte*)p + 880));
		DDX_Control(pDX, 1628, (CWnd*)((byte*)p + 884));
	}

	internal unsafe static AFX_MSGMAP* OptionsSoundsPageGetMessageMap(COptionsSoundsPage* p)
	{
		return OptionsSoundsPageGetThisMessageMap();
	}

	internal unsafe static void OptionsSoundsPageOnOK(COptionsSoundsPage* p)
	{
		// UpdateData(TRUE) runs at the start here because the base OnOK is called only at the end.
		WndUpdateData((CWnd*)p, 1);
		// Each combo's index is stored as is. With no selection a combo stores -1, and the list
		// order must match the meaning of the setting.
		int virtualCDOutputDevice = SendMessageW(*(HWND__**)((byte*)p + 200), 327u, 0u, 0);
		Settings.Current.VirtualCDOutputDevice = virtualCDOutputDevice;
		int id3Version = SendMessageW(*(HWND__**)((byte*)p + 316), 327u, 0u, 0);
		Settings.Current.UseID3Version = id3Version;
		int bufferSize = SendMessageW(*(HWND__**)((byte*)p + 440), 327u, 0u, 0);
		Settings.Current.VirtualCDBufferSize = bufferSize;
		int outputDevice = SendMessageW(*(HWND__**)((byte*)p + 556), 327u, 0u, 0);
		Settings.Current.OutputDevice = outputDevice;
		int preListenDevice = SendMessageW(*(HWND__**)((byte*)p + 672), 327u, 0u, 0);
		Settings.Current.OutputDevicePreListen = preListenDevice;
		Settings.Current.DetectTrackInfoFromFilename = *(int*)((byte*)p + 756) != 0;
		Settings.Current.DetectTrackInfoDelimiter = new string(StringGetText((CSimpleStringT*)((byte*)p + 876)));
		Settings.Current.DeleteLeadingNumbers = *(int*)((byte*)p + 880) != 0;
		// The base OnOK runs last here, after the settings are written, unlike the database and
		// play pages.
		PropertyPageOnOK((CPropertyPage*)p);
	}

	internal unsafe static void OptionsSoundsPageOnConfigureOutput(COptionsSoundsPage* p)
	{
		OptionsSoundsPageConfigureOutput(p);
	}

	/// <summary>
	/// This handler runs for clicks on 1626. UpdateData(TRUE) refreshes the member at 756 before it
	/// is used as the enable flag.
	/// </summary>
	internal unsafe static void OptionsSoundsPageOnDetectTrackInfo(COptionsSoundsPage* p)
	{
		WndUpdateData((CWnd*)p, 1);
		// The delimiter edit and the leading-number check follow the detect check box at 756.
		WndEnableWindow((CWnd*)((byte*)p + 760), *(int*)((byte*)p + 756));
		WndEnableWindow((CWnd*)((byte*)p + 884), *(int*)((byte*)p + 756));
	}
}
