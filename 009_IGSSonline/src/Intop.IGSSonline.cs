/*
 * Declares COM interop bindings for an alarm collection, a database-style object and a log reader,
 * plus two sink classes that relay COM change notifications to .NET delegates. Calls on the
 * imported interfaces are bound by the runtime to the COM interface identified by each Guid.
 * Arguments are marshalled as BSTR strings, VARIANTs or plain integers, as the attributes on each
 * parameter specify. Each sink holds one public delegate field per notification and invokes it
 * only when it is non-null, so a notification with no handler attached is ignored. TypeLibType
 * 4160 is the same value as the 0x1040 used on the atom interfaces.
 */
#pragma warning disable 1591

namespace IGSSonline
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Versioning;
    using System.Security.Permissions;

    [ComImport, TypeLibType(4160), Guid("5B381A71-3BA0-11D4-90F8-00105A48FF0C")]
    public interface IDIGSSALARMS : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void ClearAllFilters();
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly. AlarmID travels as a VARIANT, so the accepted key type is decided by the COM
        /// object, not by this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGSSALARM get__Item([MarshalAs(UnmanagedType.Struct), In] object AlarmID);
        /// <summary>
        /// DispId -4 is the standard COM enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator. The new modifier hides IEnumerable.GetEnumerator, so
        /// foreach over this interface goes through the COM enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)1), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, TypeLibType(4160), Guid("846148FC-36EF-11D4-90F7-00105A48FF0C")]
    public interface IDIGSSDB
    {
        /// <summary>
        /// The result is a boxed VARIANT, so callers must cast it to the type they expect. The
        /// address goes across as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadDB([MarshalAs(UnmanagedType.BStr), In] string DBaddresss);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        void WriteDB([MarshalAs(UnmanagedType.BStr), In] string DBaddress, [MarshalAs(UnmanagedType.Struct), In] object Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        void StartConfig();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        void StopConfig();
        /// <summary>
        /// Both strings are marshalled as BSTRs, and a null string crosses as a null BSTR. The
        /// meaning of the returned int is defined entirely by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        int Login([MarshalAs(UnmanagedType.BStr), In] string UserName, [MarshalAs(UnmanagedType.BStr), In] string PassWord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        void Logout();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        int GetUserByName([MarshalAs(UnmanagedType.BStr), In] string UserName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserByID([In] int userID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        int CheckUser([MarshalAs(UnmanagedType.BStr), In] string UserName, [MarshalAs(UnmanagedType.BStr), In] string PassWord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        void ManualScan();
        /// <summary>
        /// The enum crosses as its underlying integer. ComAliasName only records the type-library
        /// alias and does not change how the value is marshalled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        int HasAccessRights([In, ComAliasName("IGSSonline.SYSACCRIGHTS")] SYSACCRIGHTS right);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        void SelectUnitSet([In] int unitSetId);
        /// <summary>
        /// This is a property getter that takes two arguments, so C# cannot use property syntax for
        /// it. Callers invoke get_convertToBaseUnit as an ordinary method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(41)]
        double get_convertToBaseUnit([In] double fromVal, [In] int baseUnit);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        int HasAccessRightsUser([MarshalAs(UnmanagedType.BStr), In] string UserName, [In, ComAliasName("IGSSonline.SYSACCRIGHTS")] SYSACCRIGHTS right);
    }

    [ComImport, Guid("5B381A76-3BA0-11D4-90F8-00105A48FF0C"), TypeLibType(4160)]
    public interface IDIGSSLOG
    {
        /// <summary>
        /// Returns a boxed VARIANT for the given AtomName and Time. Time is marshalled as a COM
        /// DATE, so precision finer than that type holds is lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object LogValue([In, MarshalAs(UnmanagedType.BStr)] string AtomName, [In] DateTime Time);
    }

    /// <summary>
    /// Both callbacks carry no arguments. A handler learns only that a change happened and must
    /// query the COM object again for any details.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IEIGSSDB_SinkHelper : IEIGSSDB
    {
        // Fields
        public IGSSonline.IEIGSSDB_AfterAlarmChangeEventHandler m_AfterAlarmChangeDelegate;
        public IGSSonline.IEIGSSDB_AfterConfigChangeEventHandler m_AfterConfigChangeDelegate;
        public int m_dwCookie;

        // Methods
        public void AfterAlarmChange()
        {
            if (this.m_AfterAlarmChangeDelegate != null)
            {
                this.m_AfterAlarmChangeDelegate();
            }
        }

        public void AfterConfigChange()
        {
            if (this.m_AfterConfigChangeDelegate != null)
            {
                this.m_AfterConfigChangeDelegate();
            }
        }

        /// <summary>
        /// New sinks start with both delegates null, so every notification is ignored until a
        /// handler is assigned.
        /// </summary>
        internal IEIGSSDB_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_AfterAlarmChangeDelegate = null;
            this.m_AfterConfigChangeDelegate = null;
        }
    }

    /// <summary>
    /// The extended callback adds objectId and atomId ahead of the same value, time and quality
    /// payload that the atom sink forwards.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IEIGSSOBJECT_SinkHelper : IEIGSSOBJECT
    {
        // Fields
        public IGSSonline.IEIGSSOBJECT_AfterObjectChangeEventHandler m_AfterObjectChangeDelegate;
        public IGSSonline.IEIGSSOBJECT_AfterObjectChangeExEventHandler m_AfterObjectChangeExDelegate;
        public int m_dwCookie;

        // Methods
        public void AfterObjectChange()
        {
            if (this.m_AfterObjectChangeDelegate != null)
            {
                this.m_AfterObjectChangeDelegate();
            }
        }

        /// <summary>
        /// The arguments are passed straight through in the delegate's order. Swapping objectId and
        /// atomId, or the two quality codes, would still compile and silently hand values to the
        /// wrong parameters, because each pair shares the int type.
        /// </summary>
        public void AfterObjectChangeEx(int objectId, int atomId, object value, DateTime time, int opcquality, int igssquality)
        {
            if (this.m_AfterObjectChangeExDelegate != null)
            {
                this.m_AfterObjectChangeExDelegate(objectId, atomId, value, time, opcquality, igssquality);
            }
        }

        internal IEIGSSOBJECT_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_AfterObjectChangeDelegate = null;
            this.m_AfterObjectChangeExDelegate = null;
        }
    }
}
#pragma warning restore 1591
