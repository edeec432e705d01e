// Namespaces that files of this part import with "using" but whose types none of them uses;
// declared here so those using lines resolve.
namespace Bridevan.Biblioteca.LogLib { }
namespace Bridevan.Biblioteca.DataObject { }
namespace Bridevan.Biblioteca.DataObjects { }
namespace Bridevan.Biblioteca.WebUserLib.SecondaryActions { }
namespace Bridevan.Biblioteca.Plugin { }
namespace Bridevan.Biblioteca.Logger { }
namespace Bridevan.Biblioteca.Objects { }
namespace Bridevan.Biblioteca.DatabaseLib.Connection { }
namespace Bridevan.Biblioteca.DatabaseLib.Exceptions { }
namespace Bridevan.Biblioteca.DatabaseLib.Operations { }
namespace Bridevan.Biblioteca.DatabaseLib.Logic { }
namespace SoftwareERP.Lib.Configuration { }
namespace SoftwareERP.Lib.Enumerators { }
namespace SoftwareERP.Lib.DataObjects.findParams { }
