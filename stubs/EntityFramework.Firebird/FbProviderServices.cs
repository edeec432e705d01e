// A stand-in for an Entity Framework 6 provider for Firebird, which the package feed does not
// serve: turns EF command trees into FbCommands.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using FirebirdSql.Data.FirebirdClient;

namespace EntityFramework.Firebird
{
    public class FbProviderServices : DbProviderServices
    {
        public const string ProviderInvariantName = "FirebirdSql.Data.FirebirdClient";
        public static readonly FbProviderServices Instance = new FbProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var generator = new FbSqlGenerator();
            var command = new FbCommand(generator.Generate(commandTree));
            // Parameters of the tree (LINQ closure values); EF sets their values by name.
            foreach (var parameter in commandTree.Parameters)
            {
                var fbParameter = command.CreateParameter();
                fbParameter.ParameterName = parameter.Key;
                fbParameter.DbType = FbSqlGenerator.GetDbType(parameter.Value);
                command.Parameters.Add(fbParameter);
            }
            // Constants of insert, update and delete trees, sent as parameters.
            foreach (var constant in generator.Constants)
            {
                var fbParameter = command.CreateParameter();
                fbParameter.ParameterName = constant.Name;
                fbParameter.DbType = FbSqlGenerator.GetDbType(constant.Type);
                fbParameter.Value = FbSqlGenerator.ToStoreValue(constant.Value);
                command.Parameters.Add(fbParameter);
            }
            return CreateCommandDefinition(command);
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            parameter.Value = FbSqlGenerator.ToStoreValue(value);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return FbProviderManifest.Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new FbProviderManifest();
        }
    }
}
