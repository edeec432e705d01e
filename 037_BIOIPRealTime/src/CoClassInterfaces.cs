namespace BIO_IP_RealTime
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces: each one carries the GUID of its default interface and names the class
    /// that COM creates for it, so "new BIO_IP_RT()" creates a BIO_IP_RTClass.
    /// </summary>
    [ComImport]
    [Guid("47922F23-43C6-4A92-B0A5-78D711E86C53")]
    [CoClass(typeof(BIO_IP_RTClass))]
    public interface BIO_IP_RT : _BIO_IP_RT, __BIO_IP_RT_Event
    {
    }

    [ComImport]
    [Guid("5F513544-808A-4840-9793-C34CADCED59C")]
    [CoClass(typeof(CrachasClass))]
    public interface Crachas : _Crachas
    {
    }

    [ComImport]
    [Guid("CD31680E-BCE4-49F5-B67D-D5FCA2DAD1BB")]
    [CoClass(typeof(ListaCrachasClass))]
    public interface ListaCrachas : _ListaCrachas
    {
    }

    [ComImport]
    [Guid("A0A2EC4F-235B-414F-8654-37FC116F1C79")]
    [CoClass(typeof(ListaTemplatesClass))]
    public interface ListaTemplates : _ListaTemplates
    {
    }

    [ComImport]
    [Guid("67F844F5-23AF-4B9E-8B92-5A9C187658B0")]
    [CoClass(typeof(TemplatesClass))]
    public interface Templates : _Templates
    {
    }

    /// <summary>
    /// A badge and a fingerprint template, passed to Crachas.Add and Templates.Add as COM
    /// interfaces. Their type-library entries (GUIDs and members) are not in the repository, so
    /// they are declared without members and nothing here creates them.
    /// </summary>
    public interface Cracha
    {
    }

    public interface Template
    {
    }
}
