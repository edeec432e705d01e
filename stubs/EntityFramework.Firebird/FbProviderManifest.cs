// A stand-in for an Entity Framework 6 provider for Firebird, which the package feed does not
// serve: the store types of a Firebird dialect 3 database and their EDM counterparts.
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Xml;

namespace EntityFramework.Firebird
{
    public class FbProviderManifest : DbXmlEnabledProviderManifest
    {
        public const string Token = "3";

        /// <summary>
        /// Boolean columns are SMALLINT 0/1 in this database; "boolean" names that use of smallint.
        /// </summary>
        private const string ManifestXml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<ProviderManifest Namespace=""Firebird"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest"">
  <Types>
    <Type Name=""smallint"" PrimitiveTypeKind=""Int16"" />
    <Type Name=""integer"" PrimitiveTypeKind=""Int32"" />
    <Type Name=""bigint"" PrimitiveTypeKind=""Int64"" />
    <Type Name=""boolean"" PrimitiveTypeKind=""Boolean"" />
    <Type Name=""float"" PrimitiveTypeKind=""Single"" />
    <Type Name=""double precision"" PrimitiveTypeKind=""Double"" />
    <Type Name=""decimal"" PrimitiveTypeKind=""Decimal"">
      <FacetDescriptions>
        <Precision Minimum=""1"" Maximum=""18"" DefaultValue=""18"" Constant=""false"" />
        <Scale Minimum=""0"" Maximum=""18"" DefaultValue=""4"" Constant=""false"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""timestamp"" PrimitiveTypeKind=""DateTime"">
      <FacetDescriptions>
        <Precision DefaultValue=""4"" Constant=""true"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""time"" PrimitiveTypeKind=""Time"">
      <FacetDescriptions>
        <Precision DefaultValue=""4"" Constant=""true"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""varchar"" PrimitiveTypeKind=""String"">
      <FacetDescriptions>
        <MaxLength Minimum=""1"" Maximum=""32765"" DefaultValue=""8191"" Constant=""false"" />
        <Unicode DefaultValue=""true"" Constant=""false"" />
        <FixedLength DefaultValue=""false"" Constant=""true"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""char"" PrimitiveTypeKind=""String"">
      <FacetDescriptions>
        <MaxLength Minimum=""1"" Maximum=""32767"" DefaultValue=""1"" Constant=""false"" />
        <Unicode DefaultValue=""true"" Constant=""false"" />
        <FixedLength DefaultValue=""true"" Constant=""true"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""blob"" PrimitiveTypeKind=""Binary"">
      <FacetDescriptions>
        <MaxLength DefaultValue=""2147483647"" Constant=""true"" />
        <FixedLength DefaultValue=""false"" Constant=""true"" />
      </FacetDescriptions>
    </Type>
  </Types>
</ProviderManifest>";

        public FbProviderManifest()
            : base(XmlReader.Create(new StringReader(ManifestXml)))
        {
        }

        private PrimitiveType Store(string name)
        {
            return StoreTypeNameToStorePrimitiveType[name];
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var primitive = edmType.EdmType as PrimitiveType;
            if (primitive == null)
                throw new ArgumentException("Tipo não suportado: " + edmType);
            Facet facet;
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(Store("boolean"));
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(Store("smallint"));
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(Store("integer"));
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(Store("bigint"));
                case PrimitiveTypeKind.Single: return TypeUsage.CreateDefaultTypeUsage(Store("float"));
                case PrimitiveTypeKind.Double: return TypeUsage.CreateDefaultTypeUsage(Store("double precision"));
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDefaultTypeUsage(Store("timestamp"));
                case PrimitiveTypeKind.Time: return TypeUsage.CreateDefaultTypeUsage(Store("time"));
                case PrimitiveTypeKind.Binary: return TypeUsage.CreateBinaryTypeUsage(Store("blob"), false);
                case PrimitiveTypeKind.Decimal:
                    byte precision = 18, scale = 4;
                    if (edmType.Facets.TryGetValue("Precision", false, out facet) && facet.Value is byte)
                        precision = Math.Min((byte)facet.Value, (byte)18);
                    if (edmType.Facets.TryGetValue("Scale", false, out facet) && facet.Value is byte)
                        scale = Math.Min((byte)facet.Value, precision);
                    return TypeUsage.CreateDecimalTypeUsage(Store("decimal"), precision, scale);
                // Fixed length and Unicode facets are ignored in this stub, so every string
                // becomes varchar; the Firebird provider picks char for fixed-length strings.
                case PrimitiveTypeKind.String:
                    var maxLength = 8191;
                    if (edmType.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value is int)
                        maxLength = (int)facet.Value;
                    return TypeUsage.CreateStringTypeUsage(Store("varchar"), true, false, maxLength);
                default:
                    throw new NotSupportedException("Tipo não suportado: " + primitive.PrimitiveTypeKind);
            }
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var primitive = (PrimitiveType)storeType.EdmType;
            var edm = PrimitiveType.GetEdmPrimitiveType(primitive.PrimitiveTypeKind);
            Facet facet;
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Decimal:
                    byte precision = 18, scale = 4;
                    if (storeType.Facets.TryGetValue("Precision", false, out facet) && facet.Value is byte)
                        precision = (byte)facet.Value;
                    if (storeType.Facets.TryGetValue("Scale", false, out facet) && facet.Value is byte)
                        scale = (byte)facet.Value;
                    return TypeUsage.CreateDecimalTypeUsage(edm, precision, scale);
                case PrimitiveTypeKind.String:
                    var fixedLength = primitive.Name == "char";
                    if (storeType.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value is int)
                        return TypeUsage.CreateStringTypeUsage(edm, true, fixedLength, (int)facet.Value);
                    return TypeUsage.CreateStringTypeUsage(edm, true, fixedLength);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        /// <summary>
        /// Every information type throws in this stub, while the Firebird provider returns the
        /// store schema definition and mapping XML that EF asks for here.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new ProviderIncompatibleException("Informação não disponível: " + informationType);
        }
    }
}
