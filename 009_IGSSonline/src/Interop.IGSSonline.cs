/*
 * Declares the managed view of the IGSSonline COM type library: enums, dual and dispatch-only
 * interfaces, event delegates, and coclasses whose extern members the CLR forwards to a COM
 * server. Each coclass is marked ComImport, so constructing one asks COM to create the object
 * registered under its Guid, and every call then crosses into that server. The object, atom and
 * alarm collections have a DispId 0 indexer that takes a VARIANT key, and a DispId -4 enumerator
 * that a custom marshaler turns into an IEnumerator, so foreach works on them. The object,
 * database and atom classes also act as event sources. Their IE* dispatch interfaces are named in
 * ComSourceInterfaces, and the delegate types here mirror those interfaces' method signatures.
 */
namespace IGSSonline
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Reflection;
    
    /// <summary>
    /// Values start at 1, so default(IGSSALARMSTATE), which is 0, matches no named member.
    /// </summary>
    [Guid("846148F3-36EF-11D4-90F7-00105A48FF0C")]
    public enum IGSSALARMSTATE
    {
        ALMSTATE_SYSACK = 1,
        ALMSTATE_OPACK = 2,
        ALMSTATE_NOTACK = 3
    }
    
    
    /// <summary>
    /// PIC (1), GPH (2) and the values 64 through 4096 are each a single distinct bit; OBJTYPE_ANY
    /// is 0 and sets no bit.
    /// </summary>
    [Guid("846148F2-36EF-11D4-90F7-00105A48FF0C")]
    public enum IGSSOBJECTTYPE
    {
        OBJTYPE_ANY = 0,
        OBJTYPE_PIC = 1,
        OBJTYPE_GPH = 2,
        OBJTYPE_ARA = 64,
        OBJTYPE_SCL = 128,
        OBJTYPE_DIG = 256,
        OBJTYPE_ANA = 512,
        OBJTYPE_CNT = 1024,
        OBJTYPE_TAB = 2048,
        OBJTYPE_STR = 4096,
        /// <summary>
        /// 33024 is 32768 + 256, which is OBJTYPE_DIG with bit 15 also set; TANA (32768 + 512) and
        /// TCNT (32768 + 1024) follow the same pattern.
        /// </summary>
        OBJTYPE_TDIG = 33024,
        OBJTYPE_TANA = 33280,
        OBJTYPE_TCNT = 33792,
        OBJTYPE_TTAB = 33816
    }
    
    
    /// <summary>
    /// IOMODE_INOUT (3) equals IOMODE_IN (1) OR IOMODE_OUT (2), so IN and OUT behave as bits and
    /// LOCAL (0) has neither.
    /// </summary>
    [Guid("846148F4-36EF-11D4-90F7-00105A48FF0C")]
    public enum IOMODE
    {
        IOMODE_LOCAL = 0,
        IOMODE_IN = 1,
        IOMODE_OUT = 2,
        IOMODE_INOUT = 3
    }
    
    
    /// <summary>
    /// TypeLibType 4160 is 0x1040, the FDual and FDispatchable flags, so the interface can be
    /// called through its vtable or through IDispatch by DispId. Deriving from IEnumerable lets
    /// foreach use the GetEnumerator declared below.
    /// </summary>
    [ComImport, TypeLibType(((short)4160)), Guid("846148F9-36EF-11D4-90F7-00105A48FF0C")]
    public interface IDIGSSOBJECTS : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, so late-bound callers can index the
        /// collection directly. Index is marshaled as a VARIANT whose type follows the boxed value
        /// passed in.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGSSOBJECT get__Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM and TypeLibFunc 1 is FRestricted. The COM method returns an
        /// IEnumVARIANT, which EnumeratorToEnumVariantMarshaler wraps as a managed IEnumerator. The
        /// new modifier hides the inherited IEnumerable.GetEnumerator behind this marshaled one.
        /// </summary>
        [TypeLibFunc(((short)1)), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetAllFilters();
    }
    
    
    /// <summary>
    /// Because of ComImport and ClassInterfaceType.None, each virtual extern member has no managed
    /// body and is routed by the runtime to the COM object. A failing HRESULT comes back as a
    /// COMException, since no member here uses PreserveSig. The DispIds repeat those on
    /// IDIGSSOBJECTS.
    /// </summary>
    [ComImport, Guid("846148FB-36EF-11D4-90F7-00105A48FF0C"), ClassInterface(ClassInterfaceType.None)]
    public class IGSSOBJECTSClass : IDIGSSOBJECTS, IGSSOBJECTS, IEnumerable
    {
        
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGSSOBJECT get__Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetAllFilters();
        
        [TypeLibFunc(((short)1)), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    
    /// <summary>
    /// Dual interface for a single object. DispIds 41 and 46 each appear twice, as the get and put
    /// halves of one indexed property.
    /// </summary>
    [ComImport, TypeLibType(((short)4160)), Guid("846148F6-36EF-11D4-90F7-00105A48FF0C")]
    public interface IDIGSSOBJECT
    {
        
        [DispId(37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearAlarm(int AlarmNo);
        
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAlarm(int AlarmNo);
        
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AckAlarm(int AlarmNo);
        
        /// <summary>
        /// ComAliasName keeps the type-library alias for the OBJACCRIGHTS argument. The answer
        /// comes back as an int, not a bool.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_HasAccessRights([ComAliasName("IGSSonline.OBJACCRIGHTS")] OBJACCRIGHTS s);
        
        /// <summary>
        /// Indexed property getter: AtomID goes as a VARIANT and convUnit as an int. The value
        /// returns as a VARIANT boxed into object, so callers cast or convert it.
        /// </summary>
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_AtomValue([In, MarshalAs(UnmanagedType.Struct)] object AtomID, [In] int convUnit);
        
        /// <summary>
        /// Put half of DispId 41. It takes the same AtomID and convUnit as the getter, with the new
        /// value last as pVal, matching the COM rule that the property value follows the index
        /// arguments.
        /// </summary>
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_AtomValue([In, MarshalAs(UnmanagedType.Struct)] object AtomID, [In] int convUnit, [In, MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Get and put of DispId 46 use the alarm number as the index and carry the inhibit setting
        /// as an int.
        /// </summary>
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_AlarmInhibit([In] int almNo);
        
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_AlarmInhibit([In] int almNo, [In] int pVal);
        
        [DispId(49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowInSupervise();
        
        /// <summary>
        /// values travels as one VARIANT; a managed array passed here becomes a SAFEARRAY inside
        /// it.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteFullTable([MarshalAs(UnmanagedType.Struct)] object values);
        
        /// <summary>
        /// stateBits goes as an int, and the name returns as a BSTR converted to a managed string.
        /// </summary>
        [DispId(52), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DigStateNameFromBits([In] int stateBits);
        
        [DispId(53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_ListDigStatesEx([In] int stateBits);
    }
    
    /// <summary>
    /// The delegate types are hidden from COM. Each one mirrors the parameter list of the
    /// IEIGSSOBJECT method with the same suffix.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEIGSSOBJECT_AfterObjectChangeEventHandler();
    
    /// <summary>
    /// ChgTime arrives as an OLE DATE converted to DateTime, and Value arrives as a VARIANT unboxed
    /// to object.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEIGSSOBJECT_AfterObjectChangeExEventHandler([In] int ObjectIndex, [In] int AtomNo, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] DateTime ChgTime, [In] int OPCQuality, [In] int IGSSQuality);
    
    /// <summary>
    /// InterfaceType 2 is InterfaceIsIDispatch, so the server reaches these sink methods only
    /// through IDispatch::Invoke with DispIds 1 and 2. TypeLibType 4096 is FDispatchable.
    /// </summary>
    [ComImport, TypeLibType(((short)4096)), Guid("846148F7-36EF-11D4-90F7-00105A48FF0C"), InterfaceType(((short)2))]
    public interface IEIGSSOBJECT
    {
        
        /// <summary>
        /// PreserveSig keeps the signature as written with no HRESULT rewriting, so the void sink
        /// method returns nothing to the caller.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AfterObjectChange();
        
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AfterObjectChangeEx([In] int ObjectIndex, [In] int AtomNo, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] DateTime ChgTime, [In] int OPCQuality, [In] int IGSSQuality);
    }
    
    /// <summary>
    /// ComSourceInterfaces takes the source interface names as one string with \0 separators and a
    /// double \0 end. The runtime uses IEIGSSOBJECT to build the connection-point sink behind the
    /// IEIGSSOBJECT_Event events.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("IGSSonline.IEIGSSOBJECT\0\0"), Guid("846148F8-36EF-11D4-90F7-00105A48FF0C")]
    public class IGSSOBJECTClass : IDIGSSOBJECT, IGSSOBJECT, IEIGSSOBJECT_Event
    {
        
        /// <summary>
        /// Same DispIds as on IDIGSSOBJECT, so a call through the class or through either interface
        /// reaches the same dispatch member.
        /// </summary>
        [DispId(37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearAlarm(int AlarmNo);
        
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAlarm(int AlarmNo);
        
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AckAlarm(int AlarmNo);
        
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_HasAccessRights([ComAliasName("IGSSonline.OBJACCRIGHTS")] OBJACCRIGHTS s);
        
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_AtomValue([In, MarshalAs(UnmanagedType.Struct)] object AtomID, [In] int convUnit);
        
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_AtomValue([In, MarshalAs(UnmanagedType.Struct)] object AtomID, [In] int convUnit, [In, MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_AlarmInhibit([In] int almNo);
        
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_AlarmInhibit([In] int almNo, [In] int pVal);
        
        [DispId(49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowInSupervise();
        
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteFullTable([MarshalAs(UnmanagedType.Struct)] object values);
        
        [DispId(52), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DigStateNameFromBits([In] int stateBits);
        
        [DispId(53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_ListDigStatesEx([In] int stateBits);
    }
    
    /// <summary>
    /// Event source for the database object, dispatched by IDispatch with DispIds 1 and 2. Neither
    /// notification carries arguments, so a handler gets no data from the call itself.
    /// </summary>
    [ComImport, Guid("846148FD-36EF-11D4-90F7-00105A48FF0C"), InterfaceType(((short)2)), TypeLibType(((short)4096))]
    public interface IEIGSSDB
    {
        
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AfterAlarmChange();
        
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AfterConfigChange();
    }
    
    /// <summary>
    /// TypeLibType 2 is FCanCreate, which marks the coclass creatable. Its events come from
    /// IEIGSSDB through ComSourceInterfaces, in the same way as for IGSSOBJECTClass.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("846148FE-36EF-11D4-90F7-00105A48FF0C"), TypeLibType(((short)2)), ComSourceInterfaces("IGSSonline.IEIGSSDB\0\0")]
    public class IGSSDBClass : IDIGSSDB, IGSSDB, IEIGSSDB_Event
    {
        
        /// <summary>
        /// The address goes as a BSTR and the value returns as a VARIANT boxed into object. WriteDB
        /// takes the same kind of address, with the value sent as a VARIANT.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ReadDB([In, MarshalAs(UnmanagedType.BStr)] string DBaddresss);
        
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteDB([In, MarshalAs(UnmanagedType.BStr)] string DBaddress, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartConfig();
        
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopConfig();
        
        /// <summary>
        /// The credentials cross as BSTRs, and the int result is returned as is. CheckUser (DispId
        /// 32) takes the same two arguments.
        /// </summary>
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Login([In, MarshalAs(UnmanagedType.BStr)] string UserName, [In, MarshalAs(UnmanagedType.BStr)] string PassWord);
        
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Logout();
        
        /// <summary>
        /// GetUserByName maps a name to an int id, and GetUserByID maps an int id back to a BSTR
        /// name.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetUserByName([In, MarshalAs(UnmanagedType.BStr)] string UserName);
        
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetUserByID([In] int userID);
        
        [DispId(32), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int CheckUser([In, MarshalAs(UnmanagedType.BStr)] string UserName, [In, MarshalAs(UnmanagedType.BStr)] string PassWord);
        
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ManualScan();
        
        /// <summary>
        /// Takes a SYSACCRIGHTS value under its type-library alias and answers with an int.
        /// HasAccessRightsUser (DispId 44) asks the same question for a user named by a BSTR.
        /// </summary>
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int HasAccessRights([In, ComAliasName("IGSSonline.SYSACCRIGHTS")] SYSACCRIGHTS right);
        
        [DispId(36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SelectUnitSet([In] int unitSetId);
        
        /// <summary>
        /// Getter of an indexed property, so C# calls it like a method: fromVal and baseUnit go in
        /// and the converted double comes back.
        /// </summary>
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_convertToBaseUnit([In] double fromVal, [In] int baseUnit);
        
        [DispId(44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int HasAccessRightsUser([In, MarshalAs(UnmanagedType.BStr)] string UserName, [In, ComAliasName("IGSSonline.SYSACCRIGHTS")] SYSACCRIGHTS right);
    }
    
    /// <summary>
    /// Argument-less delegates matching the two IEIGSSDB notifications.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEIGSSDB_AfterAlarmChangeEventHandler();
    
    [ComVisible(false)]
    public delegate void IEIGSSDB_AfterConfigChangeEventHandler();
    
    /// <summary>
    /// Delegates that mirror IEIGSSATOM. The Ex form carries the value, its change time and two
    /// quality codes as ints.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEIGSSATOM_AfterAtomChangeEventHandler();
    
    [ComVisible(false)]
    public delegate void IEIGSSATOM_AfterAtomChangeExEventHandler([In, MarshalAs(UnmanagedType.Struct)] object Value, [In] DateTime ChgTime, [In] int OPCQuality, [In] int IGSSQuality);
    
    /// <summary>
    /// TypeLibType 4112 is 0x1010, FDispatchable plus FHidden, so type-library browsers hide this
    /// interface. Like IEIGSSOBJECT, it is dispatch-only.
    /// </summary>
    [ComImport, TypeLibType(((short)4112)), Guid("D79C35DB-3B81-11D4-90F8-00105A48FF0C"), InterfaceType(((short)2))]
    public interface IEIGSSATOM
    {
        
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AfterAtomChange();
        
        /// <summary>
        /// Unlike AfterObjectChangeEx, this carries no object index or atom number, only the value,
        /// the time and the two qualities.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AfterAtomChangeEx([In, MarshalAs(UnmanagedType.Struct)] object Value, [In] DateTime ChgTime, [In] int OPCQuality, [In] int IGSSQuality);
    }
    
    /// <summary>
    /// Atom collection: a DispId 0 indexer keyed by an AtomID VARIANT, plus a DispId -4 enumerator
    /// wrapped by the same custom marshaler as IGSSOBJECTSClass.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("D79C35DD-3B81-11D4-90F8-00105A48FF0C")]
    public class IGSSATOMSClass : IDIGSSATOMS, IGSSATOMS, IEnumerable
    {
        
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGSSATOM get__Item([In, MarshalAs(UnmanagedType.Struct)] object AtomID);
        
        [TypeLibFunc(((short)1)), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// DefaultMemberAttribute names _Value as the default member, which reflection and late-bound
    /// callers use when no member name is given.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("D79C35DA-3B81-11D4-90F8-00105A48FF0C"), ComSourceInterfaces("IGSSonline.IEIGSSATOM\0\0")]
    [System.Reflection.DefaultMemberAttribute("_Value")]
    public class IGSSATOMClass : IDIGSSATOM, IGSSATOM, IEIGSSATOM_Event
    {
        
        /// <summary>
        /// Sends the value, the OPC quality, the IGSS quality and the timestamp in one call. Time
        /// comes after the qualities here, while AfterAtomChangeEx passes ChgTime before them, so
        /// the argument order must not be copied between the two.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateAll([In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int OPCQuality, [In] int IGSSQuality, [In] DateTime Time);
    }
    
    /// <summary>
    /// Creatable coclass (TypeLibType 2) whose only member declared here is LogValue.
    /// </summary>
    [ComImport, Guid("5B381A77-3BA0-11D4-90F8-00105A48FF0C"), ClassInterface(ClassInterfaceType.None), TypeLibType(((short)2))]
    public class IGSSLOGClass : IDIGSSLOG, IGSSLOG
    {
        
        /// <summary>
        /// AtomName goes as a BSTR, and Time as an OLE DATE. An OLE DATE has no time-zone field, so
        /// the DateTime Kind is not sent.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object LogValue([In, MarshalAs(UnmanagedType.BStr)] string AtomName, [In] DateTime Time);
    }
    
    /// <summary>
    /// Alarm collection: a DispId 0 indexer keyed by an AlarmID VARIANT, a DispId -4 enumerator and
    /// ClearAllFilters.
    /// </summary>
    [ComImport, TypeLibType(((short)2)), Guid("5B381A72-3BA0-11D4-90F8-00105A48FF0C"), ClassInterface(ClassInterfaceType.None)]
    public class IGSSALARMSClass : IDIGSSALARMS, IGSSALARMS, IEnumerable
    {
        
        /// <summary>
        /// DispId 11 on this collection, whereas the objects collection uses DispId 7 for
        /// ResetAllFilters.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearAllFilters();
        
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGSSALARM get__Item([In, MarshalAs(UnmanagedType.Struct)] object AlarmID);
        
        [TypeLibFunc(((short)1)), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
}
