using System;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Caldazo.Academy.Lib.Entities;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// An AcademyEntities context on the database the program is connected to (the connection
    /// string of the installed default factory). Free and Dispose both end it.
    /// </summary>
    public class IntelliContext : IDisposable
    {
        private IntelliContext(AcademyEntities context)
        {
            Context = context;
        }

        public AcademyEntities Context { get; private set; }

        public static IntelliContext Create()
        {
            IDbConnection connection = FactoryManager.Instance.DefaultFactory.Connection;
            return new IntelliContext(new AcademyEntities(connection.ConnectionString));
        }

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
            Context.Dispose();
        }
    }
}
