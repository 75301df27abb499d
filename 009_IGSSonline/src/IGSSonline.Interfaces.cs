// The per-class and event interfaces that the coclasses, the collections and the event providers
// name. Each per-class interface carries the IID of its dispatch interface, so the runtime hands
// back the server's object under that name, and adds no member of its own.
namespace IGSSonline
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("D79C35D9-3B81-11D4-90F8-00105A48FF0C"), CoClass(typeof(IGSSATOMClass))]
    public interface IGSSATOM : IDIGSSATOM
    {
    }

    [ComImport, Guid("D79C35DC-3B81-11D4-90F8-00105A48FF0C"), CoClass(typeof(IGSSATOMSClass))]
    public interface IGSSATOMS : IDIGSSATOMS
    {
    }

    [ComImport, Guid("846148F6-36EF-11D4-90F7-00105A48FF0C"), CoClass(typeof(IGSSOBJECTClass))]
    public interface IGSSOBJECT : IDIGSSOBJECT
    {
    }

    [ComImport, Guid("846148F9-36EF-11D4-90F7-00105A48FF0C"), CoClass(typeof(IGSSOBJECTSClass))]
    public interface IGSSOBJECTS : IDIGSSOBJECTS
    {
    }

    [ComImport, Guid("846148FC-36EF-11D4-90F7-00105A48FF0C"), CoClass(typeof(IGSSDBClass))]
    public interface IGSSDB : IDIGSSDB
    {
    }

    [ComImport, Guid("5B381A76-3BA0-11D4-90F8-00105A48FF0C"), CoClass(typeof(IGSSLOGClass))]
    public interface IGSSLOG : IDIGSSLOG
    {
    }

    [ComImport, Guid("5B381A71-3BA0-11D4-90F8-00105A48FF0C"), CoClass(typeof(IGSSALARMSClass))]
    public interface IGSSALARMS : IDIGSSALARMS
    {
    }

    /// <summary>
    /// One alarm of the alarm list. Its dispatch interface is not in these files and no caller
    /// reads a member of it, so it declares none.
    /// </summary>
    public interface IGSSALARM
    {
    }

    /// <summary>
    /// The event interfaces that the coclasses and their event providers implement. They declare
    /// no events: the providers' add_/remove_ methods cannot implement C# events, and the
    /// coclasses would then have to declare them too.
    /// </summary>
    public interface IEIGSSATOM_Event
    {
    }

    public interface IEIGSSDB_Event
    {
    }

    public interface IEIGSSOBJECT_Event
    {
    }
}
