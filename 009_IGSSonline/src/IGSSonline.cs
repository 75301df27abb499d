#pragma warning disable 1591

namespace IGSSonline
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Versioning;
    using System.Security.Permissions;


    /// <summary>
    /// ComImport makes the runtime bind calls to the COM interface with exactly this Guid, so the
    /// Guid must not be edited.
    /// </summary>
    [ComImport,
    TypeLibType(0x1040),
    DefaultMember("_Value"),
    Guid("D79C35D9-3B81-11D4-90F8-00105A48FF0C")]
    public interface IDIGSSATOM
    {
        /// <summary>
        /// There is no body: the runtime routes the call to the COM object. Value is marshalled as
        /// a VARIANT, so any boxed primitive or string can be passed, and Time crosses as a COM
        /// DATE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall),
        DispId(0x13)]
        void UpdateAll([In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int OPCQuality, [In] int IGSSQuality, [In] DateTime Time);
    }

    /// <summary>
    /// Callbacks arriving here are forwarded to the matching public delegate field. If that field
    /// is null the callback is dropped silently, so nothing is raised and no exception escapes.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IEIGSSATOM_SinkHelper : IEIGSSATOM
    {
        public IEIGSSATOM_AfterAtomChangeEventHandler m_AfterAtomChangeDelegate;
        public IEIGSSATOM_AfterAtomChangeExEventHandler m_AfterAtomChangeExDelegate;
        public int m_dwCookie;

        public void AfterAtomChange()
        {
            if (m_AfterAtomChangeDelegate != null)
            {
                m_AfterAtomChangeDelegate();
            }
        }

        /// <summary>
        /// Arguments are forwarded in the order time first, then the two quality codes. This
        /// differs from UpdateAll's order, so handlers must take (value, time, opcquality,
        /// igssquality).
        /// </summary>
        public void AfterAtomChangeEx(object value, DateTime time, int opcquality, int igssquality)
        {
            if (m_AfterAtomChangeExDelegate != null)
            {
                m_AfterAtomChangeExDelegate(value, time, opcquality, igssquality);
            }
        }

        /// <summary>
        /// Because the constructor is internal, only this assembly can create a sink. Each sink
        /// starts with no delegates attached and a zero cookie.
        /// </summary>
        internal IEIGSSATOM_SinkHelper()
        {
            m_dwCookie = 0;
            m_AfterAtomChangeDelegate = null;
            m_AfterAtomChangeExDelegate = null;
        }
    }

    [ComImport,
    Guid("D79C35DC-3B81-11D4-90F8-00105A48FF0C"),
    TypeLibType(0x1040)]
    public interface IDIGSSATOMS : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall),
        SpecialName,
        DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGSSATOM get__Item([In, MarshalAs(UnmanagedType.Struct)] object AtomID);
        [MethodImpl(MethodImplOptions.InternalCall),
        DispId(-4),
        TypeLibFunc((short)1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

}
